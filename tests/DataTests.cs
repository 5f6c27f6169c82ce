/*
 * Tests for the Data assembly that push market data into the symbol and index tables and read the
 * results back as formatted text. One test feeds a hand-built binary packet; another starts a
 * one-answer local server so that the snapshot request on connect gets an LZ4-packed text
 * snapshot. A third checks watch lists: order, a size limit, per-user separation and persistence.
 * Each test saves and restores the static login and feature settings it changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Core;
using Data;
using K4os.Compression.LZ4;
using Symbols;
using WL;
using Xunit;

namespace Tests
{
    [Collection("Master")]
    public class DataTests : IClassFixture<MasterFixture>
    {
        private const int Bse = 2700123; // a token in BSE's equity range: prices in paise

        /// <summary>
        /// Appends one record: the command character as one byte, then each value as 4 bytes in the
        /// machine's byte order from BitConverter.
        /// </summary>
        private static void Record(List<byte> packet, char cmd, params int[] values)
        {
            packet.Add((byte)cmd);
            foreach (var v in values) packet.AddRange(BitConverter.GetBytes(v));
        }

        [Fact]
        public void FeedPacketUpdatesQuotesAndIndices()
        {
            FeedDay.Start();
            var packet = new List<byte>();
            Record(packet, 'V', Bse, 10000, 10200, 9900, 10000, 10050, 0);
            Record(packet, 'T', Bse, 1000, 10, 10150, 500);
            Record(packet, 'T', Bse, 1001, 10, 99999, 500); // same total volume: already applied
            Record(packet, 'B', Bse, 10140, 7, 10160, 9);
            // An index record: 'i', the name padded to 22 ASCII bytes, then six integers.
            packet.Add((byte)'i');
            packet.AddRange(Encoding.ASCII.GetBytes("TEST 50".PadRight(22)));
            foreach (var v in new[] { 0, 2050000, 2000000, 2060000, 1990000, 2000000 })
                packet.AddRange(BitConverter.GetBytes(v));

            DataParse.PutData(packet.ToArray());
            // Waits up to 100 × 50 ms for the index to appear, because the packet is applied after
            // PutData returns.
            for (int i = 0; i < 100 && Index.IndexPosition("TEST 50") == 0; i++) Thread.Sleep(50);

            // A price of 10150 paise reads as 101.50; its change against 10000 is 1.50, or 1.50 %.
            Assert.Equal("101.50", Symbol.Value(Bse, "SYMBOL_TPRICE"));
            Assert.Equal("1.50", Symbol.Value(Bse, "SYMBOL_CHANGE"));
            Assert.Equal("1.50", Symbol.Value(Bse, "SYMBOL_CHANGEPC"));
            Assert.Equal("500", Symbol.Value(Bse, "SYMBOL_TOTVOL"));
            Assert.Equal("101.40", Symbol.Value(Bse, "SYMBOL_BID"));
            // The lookup ignores case, and the position it returns is one-based, since Name takes
            // pos - 1.
            int pos = Index.IndexPosition("test 50");
            Assert.Equal("TEST 50", Index.Name(pos - 1));
            // 2050000 reads as 20500.00, which is 2.50 % above 2000000.
            Assert.Equal("20500.00", Index.Value(pos, "INDEX_CURRENTVALUE"));
            Assert.Equal("2.50", Index.Value(pos, "INDEX_CHANGE_PERCENT"));
        }

        [Fact]
        public void SnapshotOnConnectFillsOnDemandSymbols()
        {
            FeedDay.Start();
            const string snap = "V,1001,244000,246000,243000,244500,245000,0,0,0\r\n" +
                                "T,1001,20260105 101500,10,245050,1200\r\n" +
                                "B,1001,245000,7,245100,9";
            // The server returns the LZ4-pickled snapshot, and its address is used as the public
            // IP that the snapshot request is sent to.
            using (var server = new OneAnswerServer(LZ4Pickler.Pickle(Encoding.ASCII.GetBytes(snap))))
            {
                string protocol = LoginManager.HttpProtocal;
                LoginManager.HttpProtocal = "http://";
                LoginManager.CurrentPubIP = server.Address;
                // A fresh token source, so that a source cancelled earlier does not stop this
                // request.
                DataSubscribe.CancellationTokenSource = new CancellationTokenSource();
                BList.AddOnDemandTokens(new List<int> { 1001 });
                try
                {
                    DataParseSnap.SnapshotRefsTrades().Wait();
                }
                finally
                {
                    // Runs in finally, so token 1001 does not stay subscribed on demand after this
                    // test.
                    BList.RemoveTradeFnOToken(new List<int> { 1001 }).Wait();
                    LoginManager.HttpProtocal = protocol;
                }
            }

            // 245050 reads as 2450.50, and its change of 5.50 is measured against 244500; the ask
            // 245100 reads as 2451.00.
            Assert.Equal("2450.50", Symbol.Value(1001, "SYMBOL_TPRICE"));
            Assert.Equal("5.50", Symbol.Value(1001, "SYMBOL_CHANGE"));
            Assert.Equal("1200", Symbol.Value(1001, "SYMBOL_TOTVOL"));
            // The time comes from the time of day on the trade line.
            Assert.Equal("10:15:00", Symbol.Value(1001, "SYMBOL_TIME"));
            Assert.Equal("2451.00", Symbol.Value(1001, "SYMBOL_ASK"));
            Assert.Equal("RELIANCE", Symbol.Value(1001, "Ticker"));
        }

        [Fact]
        public void WatchListsKeepOrderLimitAndPersist()
        {
            void UseUser(string name)
            {
                LoginManager.UserName = name;
                LoginManager.LoadAppData();
            }
            // TotalSymbol is set through reflection to 3, the watch-list size limit for this test,
            // and set back to 0 in finally.
            var totalSymbol = typeof(FeatureMaster).GetProperty("TotalSymbol");
            string user = LoginManager.UserName;
            UseUser("wluser");
            totalSymbol.SetValue(null, 3);
            try
            {
                // A user with no saved lists has only the default list.
                Assert.Equal(new[] { WList.DefaultList }, WList.GetWL());
                Assert.True(WList.AddWL("Banks"));
                Assert.False(WList.AddWL("Banks"));

                Assert.Equal(new List<int> { 2700001, 2700002 }, WList.AddWLItems("Banks", new List<int> { 2700001, 2700002 }, 0));
                // Present items are skipped, new ones go after the selected token, the limit stops the rest.
                Assert.Equal(new List<int> { 2700003 }, WList.AddWLItems("Banks", new List<int> { 2700002, 2700003, 2700004 }, 2700001));
                // The list is now 2700001, 2700003, 2700002; removing 2700001 leaves 2700003,
                // 2700002.
                WList.RemoveItem("Banks", 2700001);

                // Switching users loads that user's lists, and switching back reloads the saved
                // "Banks" list in its stored order.
                UseUser("someone-else");
                Assert.Equal(new[] { WList.DefaultList }, WList.GetWL());
                UseUser("wluser");
                Assert.Equal(new List<int> { 2700003, 2700002 }, WList.GetWLItems("Banks"));
                WList.DeleteWL("Banks");
                Assert.Null(WList.GetWLItems("Banks"));
            }
            finally
            {
                totalSymbol.SetValue(null, 0);
                UseUser(user);
            }
        }
    }
}
