using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Core;
using K4os.Compression.LZ4;
using Symbols;
using Xunit;

namespace Tests
{
    /// <summary>A local HTTP server on 127.0.0.1 that gives every request the same body.</summary>
    internal sealed class OneAnswerServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public readonly string Address;
        public string LastRequest;

        public OneAnswerServer(byte[] body)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://" + Address + "/");
            _listener.Start();
            Task.Run(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = _listener.GetContext(); } catch { return; }
                    LastRequest = c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            });
        }

        public void Dispose() { _listener.Close(); }
    }

    /// <summary>
    /// A new trading day for the feed's trades: the feed drops a trade whose total volume is not
    /// above the last one of its token, so each test's trades start a day of their own.
    /// </summary>
    internal static class Session
    {
        /// <summary>
        /// Points a server address that a class read once (as the program reads them once a
        /// session) at this test's server: an earlier test may have made the class first.
        /// </summary>
        public static void Repoint(Type type, string field, string url) =>
            type.GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, url);
    }

    internal static class FeedDay
    {
        public static void Start() => typeof(Data.Symbol).Assembly.GetType("Data.Trades").GetMethod("Init").Invoke(null, null);
    }

    /// <summary>The program's data folder for these tests, set before Symbols or TQData read it.</summary>
    internal static class TestFolder
    {
        private static readonly object Lock = new object();
        private static bool _set;

        public static void Use()
        {
            lock (Lock)
            {
                if (_set) return;
                LoginManager.AllUsersPath = Path.Combine(Path.GetTempPath(), "mc-tests-" + Guid.NewGuid().ToString("N")) + "/";
                // The program reads its servers from Res.dll beside it; the test host runs from elsewhere.
                if (LoginManager.DataServerIP == null) LoginManager.DataServerIP = global::Res.Strings.Get("DATASERVERIP");
                Directory.CreateDirectory(LoginManager.AllUsersPath);
                _set = true;
            }
        }
    }

    /// <summary>
    /// The master as a session loads it: a first session caches it (no market active, so nothing
    /// is downloaded), the next one reads that cache and applies the server's update lines, then
    /// the index associations.
    /// </summary>
    public class MasterFixture
    {
        public const string Nse = "1|1001|0|RELIANCE|RELIANCE INDUSTRIES|NSE|C|EQ|0|1|XX|0|N|S|1|2885|EQT|1|0|0.05|INE002A01018|EQ|RELIANCE-EQ";
        public const string Bse = "2|4000001|0|RELIND|RELIANCE INDUSTRIES|BSE|C|EQ|0|1|XX|0|N|S|2|500325|EQT|1|0|0.05|INE002A01018|A|RELIND";
        public const string NoLot = "1|1002|0|NOLOT|NO LOT LTD|NSE|C|EQ|0|0|XX|0|N|S|1|77|EQT|1|0|0.05|INE000X01010|EQ|NOLOT-EQ";

        public MasterFixture()
        {
            TestFolder.Use();
            UC.GetAuthentication("STOK\r\nED20991231", null);
            Symbols.Symbols.DoInit(new[] { "!", "!", "!", "!" }, 0);
            UC.GetAuthentication("STOK\r\nED20991231\r\nXC1,2\r\nMK1,NSE,20991231,A\r\nMK2,BSE,20991231,A", null);
            Symbols.Symbols.DoInit(new[] { Nse + "\r\n" + NoLot, Bse, "!", "!" }, 1);
            SIMap.IdxInit(1, "M\t\r\nNIFTY 50\t");
            SIMap.UpdateAssociation(1, new[] { "NIFTY 50\tRELIANCE\tEQ" });
        }
    }

    [Collection("Master")]
    public class SymbolsTests : IClassFixture<MasterFixture>
    {
        [Fact]
        public void MasterLinesAreParsedAndLookedUp()
        {
            int token = Symbols.Symbols.Token(1, "RELIANCE", "EQ");
            Assert.Equal(1001, token);
            Assert.Equal("RELIANCE INDUSTRIES", Symbols.Symbols.Name(token));
            Assert.Equal("NSE", Symbols.Symbols.MarketName(token));
            Assert.Equal(2885, Symbols.Symbols.TokenOriginal(token));
            Assert.Equal("INE002A01018", Symbols.Symbols.GetISINByToken(token));
            Assert.Equal(4000001, Symbols.Symbols.Token(2, "RELIND", "EQ"));
            // A line with no market lot is left out.
            Assert.False(Symbols.Symbols.Exist(1002));
        }

        [Fact]
        public void OtherExchangeTickerIsFoundByIsin()
        {
            Assert.Equal("RELIND", Groups.GetALtticker(1, "RELIANCE"));
            Assert.Equal("RELIANCE", Groups.GetALtticker(2, "RELIND"));
            Assert.Equal(new[] { "A" }, Groups.BSEGroupId());
        }

        [Fact]
        public void IndexAssociationMapsToMasterTokens()
        {
            Assert.Equal(new[] { "NIFTY 50" }, SIMap.Indices(false, 1, "M"));
            Assert.Equal(new[] { 1001 }, SIMap.MappedTokens(1, "Nifty 50"));
            Assert.Equal(1, SIMap.IndexMarketID("nifty 50"));
        }

        [Fact]
        public void SnapshotIsLz4UnpackedAsTheServerPacksIt()
        {
            const string snap = "T,1001,33300,10,1,0\r\nB,1001,245050,10,245100,5";
            string protocol = LoginManager.HttpProtocal;
            using (var server = new OneAnswerServer(LZ4Pickler.Pickle(Encoding.ASCII.GetBytes(snap))))
            {
                LoginManager.CurrentPubIP = server.Address;
                LoginManager.HttpProtocal = "http://"; // the server's scheme
                DataSubscribe.CancellationTokenSource = new CancellationTokenSource();
                string text = DataSubscribe.GetSnapData(new List<int> { 1001 }, "CM").Result;
                LoginManager.HttpProtocal = protocol;
                Assert.Equal(snap, text);
                Assert.Equal("POST /api/refs/CM", server.LastRequest);
            }
        }

        /// <summary>The subscriptions carry the session's keys: they go by the scheme the session chose.</summary>
        [Fact]
        public void SubscriptionsGoByTheSessionsScheme()
        {
            string protocol = LoginManager.HttpProtocal;
            using (var server = new OneAnswerServer(new byte[0]))
            {
                try
                {
                    LoginManager.CurrentPubIP = server.Address;
                    DataSubscribe.CancellationTokenSource = new CancellationTokenSource();
                    LoginManager.HttpProtocal = "http://";
                    DataSubscribe.Subscribe("1001", "CM", true).Wait();
                    Assert.StartsWith("POST /api/Stream/SUB/", server.LastRequest);
                    server.LastRequest = null;
                    LoginManager.HttpProtocal = "https://";
                    DataSubscribe.Subscribe("1001", "CM", true).Wait();
                    DataSubscribe.IndexSubscribe(new List<string> { "NIFTY 50" }, true).Wait();
                    Assert.Null(server.LastRequest);
                }
                finally
                {
                    LoginManager.HttpProtocal = protocol;
                }
            }
        }

        /// <summary>The watch-list file brings back only the types the rollover writes to it.</summary>
        [Fact]
        public void WatchListFileIsReadOnlyWithItsOwnTypes()
        {
            if (LoginManager.UserPath == null)
            {
                LoginManager.UserName = "symtest";
                LoginManager.LoadAppData();
            }
            string file = LoginManager.UserPath + "\\uslist.dat";
            string trace = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt";
            var rollover = typeof(Symbols.Symbols).GetMethod("AutoRolloverNearContracts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            Func<string> traced = () => File.Exists(trace) ? File.ReadAllText(trace) : "";
            try
            {
                string before = traced();
                using (var fs = new FileStream(file, FileMode.Create))
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, new Dictionary<string, List<int>> { { "Banks", new List<int> { 1001 } } });
                rollover.Invoke(null, null);
                Assert.DoesNotContain("SerializationException", traced().Substring(before.Length));
                using (var fs = new FileStream(file, FileMode.Create))
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, new System.Collections.Hashtable { { "Banks", "1001" } });
                rollover.Invoke(null, null);
                // Refused, as the trace tells, instead of being brought back.
                Assert.Contains("System.Collections.Hashtable", traced().Substring(before.Length));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
