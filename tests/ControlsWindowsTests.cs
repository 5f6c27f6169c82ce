/*
 * Opens single Controls windows through the work-space manager, against a master that has option
 * and future contracts added, after feeding in the trades and open interest each window reads.
 * Trade sets the previous close and pushes one trade through the feed's internal entry point by
 * reflection; OpenInterest sets today's and the previous open interest. Opened installs a new
 * MDIWorkSpace, runs the request, pumps messages once and returns the only control of the wanted
 * type among the open forms. CloseAll runs in every finally block, so the next test's Single
 * search finds only its own panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    /// <summary>The master of MasterFixture with a NIFTY option chain and a stock future added.</summary>
    public class FnOMasterFixture : MasterFixture
    {
        public FnOMasterFixture()
        {
            // Line builds one pipe-separated master row from a token, ticker, strike, type and
            // expiry; its last field joins the ticker and the token.
            string Line(int token, string ticker, string strike, string type, string expiry) =>
                "1|" + token + "|0|" + ticker + "|" + ticker + "|NSE|D|XX|" + strike + "|50|" + type + "|" + expiry +
                "|N|I|2|" + (token - 2000000) + "|OPT|4|1|0.05||XX|" + ticker + token;
            var lines = new[]
            {
                Nse, NoLot,
                Line(2000101, "NIFTY", "22000", "CE", "20991230"),
                Line(2000102, "NIFTY", "22000", "PE", "20991230"),
                Line(2000103, "NIFTY", "22100", "CE", "20991230"),
                Line(2000104, "NIFTY", "22100", "PE", "20991230"),
                Line(2000105, "NIFTY", "22000", "CE", "20991231"),
                Line(2000201, "RELIANCE", "0", "XX", "20991230"),
                Line(2000202, "TCS", "0", "XX", "20991230"),
            };
            // The new lines are joined with CRLF and passed as the first of the four master
            // strings, and DoInit builds the master again.
            Symbols.Symbols.DoInit(new[] { string.Join("\r\n", lines), Bse, "!", "!" }, 1);
        }
    }

    [Collection("Master")]
    public class ControlsWindowsTests : IClassFixture<FnOMasterFixture>
    {
        /// <summary>
        /// This counter is static and goes up by 10 on every Trade, so each trade carries a larger
        /// volume than the one before it, across all tests in the class.
        /// </summary>
        private static int _volume = 1000;

        /// <summary>A trade of the feed (Data's trade entry is internal) over the previous day's close.</summary>
        private static void Trade(int token, double price, double previousClose)
        {
            // Prices go in as hundredths, so a close of 98 is stored as 9800.
            Data.Symbol.SymbolClose(token, (int)Math.Round(previousClose * 100));
            FeedDay.Start();
            // Data.Trades is not public, so UpdateTrades is found by name and invoked with the
            // token, 36000, 1, the price in hundredths and the next volume.
            typeof(Data.Symbol).Assembly.GetType("Data.Trades").GetMethod("UpdateTrades")
                .Invoke(null, new object[] { token, 36000, 1, (int)Math.Round(price * 100), _volume += 10 });
        }

        private static void OpenInterest(int token, uint today, uint previous)
        {
            Data.Symbol.UpdatePrevOI(token, previous);
            Data.Symbol.SymbolOI(token, today);
        }

        /// <summary>Runs the callers' requests through the work-space manager, then finds the panel.</summary>
        private static T Opened<T>(Action open) where T : Control
        {
            // Each call installs a new MDIWorkSpace before the request runs.
            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            open();
            // A single DoEvents lets the new windows process their first messages before the
            // search.
            Application.DoEvents();
            // Single throws if no open form holds a T, or if more than one does, which is why
            // earlier windows must already be closed.
            return Application.OpenForms.Cast<Form>().Where(f => !f.IsDisposed)
                .SelectMany(f => f.Controls.OfType<T>()).Single();
        }

        private static void CloseAll()
        {
            // The forms are copied first because closing a form removes it from OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            Application.DoEvents();
        }

        [Fact]
        public void OhlWatchOfAWatchSplitsOpenAtHighFromOpenAtLow()
        {
            ControlsTests.SignedIn();
            Trade(9701, 100, 98);   // opens at 100
            Trade(9701, 99, 98);    // open = high
            Trade(9702, 50, 51);    // opens at 50
            Trade(9702, 52, 51);    // open = low
            try
            {
                // Args is an object array holding the watch's tokens and its name, and the window
                // title is expected to end with " - Mine".
                var ohl = Opened<OhlWatch>(() => WorkSpace.Manager.Create("Controls", "FrmOhlWatch",
                    (object)new object[] { new List<int> { 9701, 9702 }, "Mine" }, WindowsBound.Get("FrmOhlWatch")));
                // 9701 opened at 100 and fell only to 99, so its open is its high; 9702 opened at
                // 50 and rose to 52, so its open is its low.
                Assert.Equal(new[] { 9701 }, ohl.OpenHigh);
                Assert.Equal(new[] { 9702 }, ohl.OpenLow);
                Assert.EndsWith(" - Mine", ohl.FindForm().Text);
            }
            finally
            {
                // Closing in finally means a failed assertion does not leave windows behind for
                // the next test.
                CloseAll();
            }
        }

        [Fact]
        public void ActionInFuturesNamesThePriceAndOpenInterestChange()
        {
            ControlsTests.SignedIn();
            Trade(2000201, 2520, 2500);
            OpenInterest(2000201, 1100, 1000);   // price up, OI up 10 %
            Trade(2000202, 3900, 4000);
            OpenInterest(2000202, 1500, 2000);   // price down, OI down 25 %
            try
            {
                var action = Opened<ActionInFutures>(() => WorkSpace.Manager.Create("Controls", "FrmActionInFutures", null, WindowsBound.Get("FrmActionInFutures")));
                Assert.Equal(new[] { 2000202, 2000201 }, action.Rows);
                // Price down with open interest down is named Long Unwinding, and price up with
                // open interest up is named Long Build-up.
                Assert.Equal("Long Unwinding", ActionInFutures.Action(2000202));
                Assert.Equal("Long Build-up", ActionInFutures.Action(2000201));
            }
            finally
            {
                CloseAll();
            }
        }

        [Fact]
        public void NiftyPutCallTakesTheNearestExpiryStrikeByStrike()
        {
            ControlsTests.SignedIn();
            OpenInterest(2000101, 1000, 900);
            OpenInterest(2000102, 1500, 1500);
            OpenInterest(2000103, 2000, 2000);
            OpenInterest(2000104, 1000, 800);
            OpenInterest(2000105, 9000, 9000);   // the next expiry: not counted
            try
            {
                var pc = Opened<NiftyPutCall>(() => WorkSpace.Manager.Create("Controls", "FrmNiftyPutCall", Prog.NullEventSource.Source, WindowsBound.Get("FrmNiftyPutCall")));
                // The put/call ratio is taken per strike: at 22000 the put's 1500 over the call's
                // 1000 gives 1.5, and at 22100, 1000 over 2000 gives 0.5.
                Assert.Equal(new[] { 22000d, 22100d }, pc.Rows.Select(r => r.Price));
                Assert.Equal(1.5, pc.Rows[0].Pcr, 6);
                Assert.Equal(0.5, pc.Rows[1].Pcr, 6);
            }
            finally
            {
                CloseAll();
            }
        }

        [Fact]
        public void RbiRatesComeFromTheFlashDataSection()
        {
            ControlsTests.SignedIn();
            var folder = Path.Combine(LoginManager.AllUsersPath, "Data");
            Directory.CreateDirectory(folder);
            // The file is written compressed, and only the tab-separated rows after the three
            // sections ending in "||" are expected back as rates.
            File.WriteAllBytes(Path.Combine(folder, "FlashData.txt"), X.Pack.Compression.Compress(
                "FII||\r\nGDD||\r\nDow\t1\t2\t3||\r\nRepo Rate\t6.50\r\nBank Rate\t6.75\r\n"));
            try
            {
                var rbi = Opened<RBIRef>(() => WorkSpace.Manager.Create("Controls", "FrmRBIRef", (IEventSource)null, WindowsBound.Get("FrmRBIRef")));
                Assert.Equal(new[] { "Repo Rate=6.50", "Bank Rate=6.75" }, rbi.Rows.Select(r => r.Key + "=" + r.Value));
            }
            finally
            {
                CloseAll();
            }
        }

        [Fact]
        public void IndicesMapCountsTheMembersMoves()
        {
            ControlsTests.SignedIn();
            Trade(1001, 102, 100);
            // The map offers an index within the subscription's symbol limit (unpaid: 0).
            var totalSymbol = typeof(FeatureMaster).GetProperty("TotalSymbol");
            totalSymbol.SetValue(null, 50);
            try
            {
                var map = Opened<IndicesMap>(() => Views.Show("IndicesMap", Strings.Strings.Get("INDICESMAPIND"), WindowsBound.Get("FrmIndicesMap"), null));
                var nifty = map.Rows.Single(r => r.Name == "NIFTY 50");
                // 1001 traded at 102 against a close of 100, which gives one advance and a 2 %
                // average change.
                Assert.Equal(new[] { 1001 }, nifty.Members);
                Assert.Equal(1, nifty.Advances);
                Assert.Equal(2.0, nifty.AvgChange, 6);
            }
            finally
            {
                totalSymbol.SetValue(null, 0);
                CloseAll();
            }
        }

        [Fact]
        public void MarketGalaxyScoresTheWeightedFlags()
        {
            ControlsTests.SignedIn();
            Trade(1001, 105, 100);   // up today, and the busiest: top volume and turnover
            Trade(4000001, 40, 50);  // down today
            try
            {
                var galaxy = Opened<MktGalaxy>(() => WorkSpace.Manager.Create("Controls", "FrmMktGalaxy", (IEventSource)null, WindowsBound.Get("FrmMktGalaxy")));
                var up = galaxy.Stars.Single(s => s.Key == 1001).Value;
                Assert.True(up.tg && !up.tl);
                Assert.True(up.green > 0 && up.red == 0);
                var down = galaxy.Stars.Single(s => s.Key == 4000001).Value;
                Assert.True(down.tl && down.red > 0 && down.green == 0);
                // The score is the sum of the weights of the flags that are set: tl always for the
                // falling symbol, and tVol and tTO only if they came out set.
                Assert.Equal(MktGalaxyWeightage.tl + (down.tVol ? MktGalaxyWeightage.tVol : 0) + (down.tTO ? MktGalaxyWeightage.tTO : 0), down.score);
            }
            finally
            {
                CloseAll();
            }
        }
    }
}
