using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Controls;
using Core;
using Prog;
using SignIn;
using Xunit;

namespace Tests
{
    /// <summary>The data server stand-in serving its own data folder (stubs/SignIn/data) on a free port.</summary>
    public class DataServerFixture : IDisposable
    {
        internal readonly SignInServer Server;
        private readonly string _saved, _savedIp;

        public DataServerFixture()
        {
            // The test folder sets the program's data server address first, so that it is what is given back.
            TestFolder.Use();
            _saved = LoginManager.DataServerIP;
            _savedIp = LoginManager.DataserverIp;
            string stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn");
            string pfx = Path.Combine(stubs, "cert", "signin.pfx");
            Server = new SignInServer(null, 0, File.Exists(pfx) ? new X509Certificate2(pfx, "") : null, LoginManager.Version, "0")
            {
                DataFolder = Path.Combine(stubs, "data"),
            };
            Server.Start();
            LoginManager.DataServerIP = LoginManager.DataserverIp = "127.0.0.1:" + Server.Port;
            Session.Repoint(typeof(MktTurnoverHistoryReq), "Hurl", "https://" + LoginManager.DataServerIP);
        }

        public void Dispose()
        {
            LoginManager.DataServerIP = _saved;
            LoginManager.DataserverIp = _savedIp;
            Server.Dispose();
        }
    }

    /// <summary>The windows that read the data server's text services, through their own readers.</summary>
    [Collection("Master")]
    public class DataWindowsTests : IClassFixture<MasterFixture>, IClassFixture<DataServerFixture>
    {
        [Fact]
        public void IndicatorAlertsGetTheLastDaysOfTheTokensHistory()
        {
            // The alert manager is internal to Prog: its public reader is called as the alerts call it.
            var manager = typeof(CustomIndexManager).Assembly.GetType("Prog.Alertmanager.IndicatorsAlertManager");
            var bars = ((System.Collections.IEnumerable)manager.GetMethod("GetHistoryData").Invoke(null, new object[] { 1002885, 4 })).Cast<object>().ToList();
            object Field(object bar, string name) => bar.GetType().GetProperty(name).GetValue(bar);
            // nd=3 asks the last three bars of the token's file.
            Assert.Equal(new[] { "20261209", "20261210", "20261211" }, bars.Select(b => ((DateTime)Field(b, "DateTime")).ToString("yyyyMMdd")));
            Assert.Equal(2948.50m, Field(bars[2], "Close"));
        }

        [Fact]
        public void DmaCrossoverUpAndDownAnswerDifferentScrips()
        {
            int reliance = Symbols.Symbols.Token(1, "RELIANCE", "EQ");
            DMAReq.LoadSymInfo(1, "EQ", "50", "200", true);
            DMAReq.Getdata(new[] { reliance }.ToList(), 1);
            Assert.Equal(new[] { reliance }, DMAReq.CrossTok);
            Assert.Equal("2748.83", DMAReq.DMACrossdata[reliance].dma1);
            Assert.Equal("20261211", DMAReq.getdate);

            DMAReq.LoadSymInfo(1, "EQ", "50", "200", false);
            DMAReq.Getdata(new[] { reliance }.ToList(), 1);
            Assert.Empty(DMAReq.CrossTok);
        }

        [Fact]
        public void MarketTurnoverHasTheDaysWithinTheAskedDates()
        {
            // The market's rows that an earlier window asked for are kept and answer any dates.
            var cached = (System.Collections.IDictionary)typeof(MktTurnoverHistoryReq)
                .GetField("CashTurnoverhistory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            cached.Remove(1);
            MktTurnoverHistoryReq.MktTurnOverHistoryUC(1, "20261207", "20261211");
            var rows = MktTurnoverHistoryReq.GetData(1);
            Assert.Equal(new[] { "07-12-2026", "08-12-2026", "09-12-2026", "10-12-2026", "11-12-2026" }, rows.Select(r => r.Date));
            Assert.All(rows, r => Assert.True(r.Cashturnover > 0));
        }

        [Fact]
        public void ExchangeStatusListsEachSegment()
        {
            Symbols.DataExchangeStatus.PostStatus();
            Assert.Equal(Tuple.Create("NSE CASH", "MARKET CLOSED"), Symbols.DataExchangeStatus.GetData(0));
            Assert.Equal(Tuple.Create("MCX COMMODITY", "MARKET OPEN"), Symbols.DataExchangeStatus.GetData(3));
        }

        [Fact]
        public void HistoryBySymbolStoresTheIndexsDailyBarsThatTheChartsRead()
        {
            // The start takes the EOD file's day as the market's last trading day; the download asks up to it.
            LoginManager.LTDateFromServer[1] = new DateTime(2026, 12, 11);
            var window = new DwdHistbyDateandsym();
            window.cboCompare.SelectedIndex = 1;
            window.txtsymbol.Text = "NIFTY 50";
            window.Controls[0].Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "Download").PerformClick();
            System.Collections.Generic.List<Charting.ChartData.SymbolData> bars = null;
            for (int i = 0; i < 100 && bars == null; i++)
            {
                System.Threading.Thread.Sleep(200);
                bars = new Charting.ChartData.Data().Get("CM", 1, "NIFTY 50", 8, 0, true, 0);
            }
            // the download ends with its message box: close it on its own thread
            for (int i = 0; i < 50; i++)
            {
                var box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal);
                if (box != null) { box.Invoke(new Action(box.Close)); break; }
                System.Threading.Thread.Sleep(100);
            }
            Assert.NotNull(bars);
            Assert.Equal("20261211", bars.Last().Date);
            Assert.Equal(22450.0, bars.Last().Close);
            Assert.Equal(22402.40, bars.Last().Low);
        }
    }
}
