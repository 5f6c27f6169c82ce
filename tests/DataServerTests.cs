/*
 * Starts a session against a local sign-in server that serves stubs/SignIn/data, then checks the
 * values the program reads from the downloaded files. DataServerSession starts the server, creates
 * a separate AppDomain and a Program object inside it; Start sets the data folder, signs in from a
 * fixed authentication text, points LoginManager at the server and calls the startup's private
 * LoadData. Tests pass lambdas to Get, which runs them inside that domain, so the statics they
 * read belong to the session. xUnit creates the session once for the test class and disposes it
 * afterwards, which unloads the domain and stops the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Core;
using ExData;
using SignIn;
using Symbols;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A session's start against the data server stand-in serving stubs/SignIn/data: markets 1, 2
    /// and 3, the start's downloads (master, index lists, the data folder's files) and what it
    /// reads from them. It runs in a domain of its own, with its own data folder, so the
    /// program's per-session statics are this session's alone.
    /// </summary>
    public sealed class DataServerSession : IDisposable
    {
        /// <summary>
        /// Deriving from MarshalByRefObject gives the caller a proxy, so every call on this object
        /// runs in the session domain.
        /// </summary>
        public sealed class Program : MarshalByRefObject
        {
            public void Start(string server, string folder)
            {
                // AllUsersPath is set before the other steps so that everything the session stores
                // goes to its own folder.
                LoginManager.AllUsersPath = folder;
                UC.GetAuthentication("STOK\r\nED20991231\r\nXC1,2,3\r\nMK1,NSE,20991231,A\r\nMK2,BSE,20991231,A\r\nMK3,MCX,20991231,A", null);
                LoginManager.DataServerIP = server;
                // Startup is in the Start assembly and LoadData is private and static, so both are
                // reached by name through reflection; passing true makes GetType throw if the type
                // cannot be loaded.
                Type.GetType("Start.Startup, Start", true).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }

            /// <summary>
            /// f is serialized into the session domain and T is serialized back, which is why f
            /// must capture nothing from the caller.
            /// </summary>
            public T Get<T>(Func<T> f) => f();
        }

        private readonly SignInServer _server;
        private readonly AppDomain _domain;
        private readonly Program _program;

        /// <summary>The sign-in and data server stand-in for "demo", serving stubs/SignIn/data, started.</summary>
        internal static SignInServer StandIn()
        {
            // The stub folder is found three directory levels above the test binaries.
            string stub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn");
            // Port 0 is passed here; the session later addresses the server through its Port
            // property.
            var server = new SignInServer("demo", 0, new X509Certificate2(Path.Combine(stub, "cert", "signin.pfx"), ""), LoginManager.Version, "0")
            {
                DataFolder = Path.Combine(stub, "data"),
            };
            server.Start();
            return server;
        }

        public DataServerSession()
        {
            _server = StandIn();
            // The new domain uses the test's base directory, so it loads the same assemblies.
            _domain = AppDomain.CreateDomain("session", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            _program = (Program)_domain.CreateInstanceAndUnwrap(typeof(Program).Assembly.FullName, typeof(Program).FullName);
            // A new GUID under the temp path keeps each session's files apart; the folder ends
            // with a slash because file names are appended to it directly.
            string folder = Path.Combine(Path.GetTempPath(), "mc-dataserver-" + Guid.NewGuid().ToString("N")) + "/";
            _program.Start("127.0.0.1:" + _server.Port, folder);
        }

        /// <summary>What f finds in the session (f takes nothing from outside).</summary>
        public T Get<T>(Func<T> f) => _program.Get(f);

        public void Dispose()
        {
            // Unloading the domain discards all of the session's statics, and the server is
            // stopped after that.
            AppDomain.Unload(_domain);
            _server.Dispose();
        }
    }

    public class DataServerTests : IClassFixture<DataServerSession>
    {
        private readonly DataServerSession _s;

        public DataServerTests(DataServerSession session) { _s = session; }

        /// <summary>
        /// Looks up the EQ token for the ticker in market 1; because the method is static, lambdas
        /// can call it and still capture nothing.
        /// </summary>
        private static int Tcs() => Symbols.Symbols.Token(1, "TCS", "EQ");

        [Fact]
        public void EodFilesGivePreviousDayValuesOfCashFuturesAndOptions()
        {
            // Five previous-day values are read in a single call into the session: the cash
            // scrip's close and open, a future's close, an option's open and a market 2 scrip's
            // close.
            Assert.Equal(new[] { 3870.00, 3910.45, 22510.00, 595.95, 812.55 }, _s.Get(() => new[]
            {
                EODDatas.GetPDayClose(Tcs()), EODDatas.GetPDayOpen(Tcs()),
                EODDatas.GetPDayClose("NIFTY99JANFUT"), EODDatas.GetOptPDayOpen("NIFTY99JAN22000CE"),
                EODDatas.GetPDayClose(Symbols.Symbols.Token(2, "SBIN", "EQ")),
            }));
            // The market's last trading day is the one the EOD file is for.
            Assert.Equal(new DateTime(2026, 12, 11), _s.Get(() => LoginManager.GetLTDateFromServer(1)));
        }

        [Fact]
        public void PivotLevelsOfTheDayWeekAndMonth()
        {
            // The day's from the EOD row (H 3913.10, L 3849.20, C 3870.00), the week's and month's
            // as the level files give them.
            Assert.Equal(new[] { 3877.43f, 3976.15f, 4103.10f, 3383.00f, 4106.00f, 4292.30f }, _s.Get(() => new[]
            {
                EODDatas.GetRSValues(1, "TCSEQ", "PP", 'D', Tcs()),
                EODDatas.GetRSValues(1, "TCS", "PP", 'W', Tcs()), EODDatas.GetRSValues(1, "TCS", "RL1", 'W', Tcs()),
                EODDatas.GetWkMnRslDataByToken(Tcs()).Wsl3,
                EODDatas.GetRSValues(1, "TCS", "PP", 'M', Tcs()), EODDatas.GetRSValues(1, "TCS", "RL1", 'M', Tcs()),
            }));
            // The Fibonacci weekly pivot is expected to equal the plain weekly pivot, 3976.15.
            Assert.Equal(3976.15f, _s.Get(() => EODDatas.GetFiboWkMnRslDataByToken(Symbols.Symbols.Token(1, "TCS", "EQ")).Wpp));
        }

        [Fact]
        public void LiveScannerFileGivesBandsAnd52WeekFiguresOnTheEodDay()
        {
            Assert.Equal(new[] { "4493.10", "20260427", "3210.50", "27.10" }, _s.Get(() => new[]
            {
                LiveScannerData.GetW52High(Tcs()), LiveScannerData.GetW52HighDate(Tcs()), LiveScannerData.GetW52Low(Tcs()),
                LiveScannerData.GetLSItems(Tcs()).peratio,
            }));
            // Bands: the previous close 3870.00 ± 20 %, on the 0.05 tick.
            var bands = _s.Get(() => new[] { LiveScannerData.GetUpperBand(Tcs()), LiveScannerData.GetLowerBand(Tcs()) });
            // 3870.00 × 1.2 = 4644.00 and 3870.00 × 0.8 = 3096.00, and both already fall on the
            // 0.05 tick.
            Assert.Equal(4644.00, bands[0], 2);
            Assert.Equal(3096.00, bands[1], 2);
            Assert.Equal(142.92, _s.Get(() => LiveScannerData.GetLSItems(Tcs()).epsVal), 2);
            // The 52-week high can also be looked up by an index name.
            Assert.Equal("28646.85", _s.Get(() => LiveScannerData.GetW52High("NIFTY 50")));
        }

        [Fact]
        public void SurveillanceStagesAreKeyedByToken()
        {
            Assert.Equal(new[] { "Stage II", "LTASM", "Stage I" }, _s.Get(() =>
            {
                // A single record holds both stages and the list type for the token.
                var sm = LoadASMGSMData.GetSMData(Symbols.Symbols.Token(1, "SBIN", "EQ"));
                return new[] { sm.SMStage, sm.SMType, sm.MSMStage };
            }));
        }

        [Fact]
        public void IndexTokensAreTheListsPlusTheMarketsBase()
        {
            // The lowercase name is expected to find the same token as its uppercase form, and the
            // last name is expected to give 0.
            Assert.Equal(new[] { 1026000, 4000001, 0 }, _s.Get(() => new[]
            {
                IndexTokenList.GetIdxToken("nifty 50"), IndexTokenList.GetIdxToken("SENSEX"), IndexTokenList.GetIdxToken("NIFTY MIDCAP"),
            }));
            // The index's options are the F&O contracts whose underlying is that token.
            Assert.Equal(6, _s.Get(() => Symbols.Symbols.UnderlyingOptions(IndexTokenList.GetIdxToken("NIFTY 50")).Count));
        }

        [Fact]
        public void InvestmentCalculatorHasPastClosesOfScripsAndIndices()
        {
            Assert.Equal(new[] { 3870.00f, 4052.70f, 3318.00f }, _s.Get(() => new[]
            {
                Stockperfrce.Getclose(Tcs()), Stockperfrce.Getwkclose(Tcs()), Stockperfrce.Get1yrclose(Tcs()),
            }));
        }

        [Fact]
        public void BrokerListsNameMasterTokens()
        {
            Assert.Equal(new[] { "Top Picks", "Banking Picks", "F&O Picks" }, _s.Get(() => WL.WList.GetBkrWL()));
            Assert.Equal(new[] { 1001333, 1003045 }, _s.Get(() => WL.WList.GetBrWLItems("Banking Picks").ToArray()));
        }

        [Fact]
        public void CommodityFilesGiveRangesAndContractInfo()
        {
            // The range is formatted with thousands separators and two decimals, lower figure
            // first.
            Assert.Equal("67,690.00 - 74,810.00", _s.Get(() => Symbols.Symbols.GetDpr(5000101)));
            Assert.Equal(new[] { "GOLD", "KGS", "1 KG" }, _s.Get(() =>
            {
                var c = Symbols.Symbols.CommodityInfo(5000101);
                return new[] { c.UnderAsset, c.QtyUnit, c.DeliverUnit };
            }));
        }

        [Fact]
        public void SpreadMasterGivesSpreadContracts()
        {
            Assert.Equal(new[] { 2090001, 2090002 }, _s.Get(() => Symbols.Symbols.SpreadTokens().ToArray()));
            Assert.Equal(new[] { "NIFTY JAN-FEB SPD", "JAN99FEB99" }, _s.Get(() => new[]
            {
                Symbols.Symbols.SpreadName(2090001), Symbols.Symbols.SpreadSymbolData(2090001).ExpDate,
            }));
        }

        [Fact]
        public void CompanyFactsAndSectorsComeFromTheCompanyFile()
        {
            // A long is needed because 3618087518 is greater than int.MaxValue.
            Assert.Equal(3618087518L, _s.Get(() => Groups.GetTotalShares(1, "TCS")));
            // An unknown ticker gives an empty face value rather than an error.
            Assert.Equal(new[] { "5", "INFY.BO", "" }, _s.Get(() => new[]
            {
                Groups.GetFaceValue(1, "INFY"), Groups.GetReusterCode(2, "INFY"), Groups.GetFaceValue(1, "NOSUCH"),
            }));
            // The list is sorted before the comparison, so the check does not depend on the order
            // the file gives.
            Assert.Equal(new[] { 1001333, 1003045 }, _s.Get(() => Groups.SectorialList(1, "banks").OrderBy(t => t).ToArray()));
            // MCX has no cash scrips: its sector lists are its contracts.
            Assert.Equal(new[] { 5000101 }, _s.Get(() => SIMap.MappedTokensList(3, "BULLION", "Cash").ToArray()));
        }

        [Fact]
        public void IndexGroupsOfEveryMarketMapToMasterTokens()
        {
            Assert.Equal(new[] { "BANKS", "IT", "ENERGY" }, _s.Get(() => Groups.Sectors(1)));
            Assert.Equal(new[] { "IT SERVICES" }, _s.Get(() => Groups.Peergroups(2)));
            Assert.Equal(new[] { 1011536, 1001594 }, _s.Get(() => Groups.PeerGroupList(1, 1).ToArray()));
            Assert.Equal(new[] { 1002885, 1011536, 1001333 }, _s.Get(() => SIMap.MappedTokensList(1, "LARGE CAPS").ToArray()));
            Assert.Equal(new[] { "BULLION", "ENERGY" }, _s.Get(() => Groups.Sectors(3)));
        }

        [Fact]
        public void FiiAndDiiNetFiguresOfTheLatestDay()
        {
            // The figures come back as text, and BuyOrSold follows the sign: 1255.45 is BOUGHT and
            // -330.70 is SOLD.
            Assert.Equal(new[] { "1255.45", "BOUGHT", "-330.70", "SOLD", "1559.45" }, _s.Get(() => new[]
            {
                Prog.SDManager.GetNewFlashUIFIIData("FIIEquity").Value, Prog.SDManager.GetNewFlashUIFIIData("FIIEquity").BuyOrSold,
                Prog.SDManager.GetNewFlashUIFIIData("FIIDebt").Value, Prog.SDManager.GetNewFlashUIFIIData("FIIDebt").BuyOrSold,
                Prog.SDManager.GetNewFlashUIFIIData("DIIEquity").Value,
            }));
        }

        [Fact]
        public void TopStockHistoryIsReadAsTheWindowStoresIt()
        {
            // As TSHistory fetches it when the server's versions flag it: stored as it comes.
            Assert.Equal(new[] { "20261211", "3870.00", "-6" }, _s.Get(() =>
            {
                // The server's version flag for this file must be set before the file is fetched
                // and stored.
                Assert.True(Prog.SDManager.FData["NSETSH"]);
                // The compressed file is fetched over HTTPS from the session's server and written
                // into the data folder as 1.TSH.txt, which FileRead then reads back.
                var data = Prog.SDManager.GetCompressData("https://" + LoginManager.DataServerIP + "/1/TSHistory/1.TSHnewXc.txt", out bool ok);
                Prog.SDManager.WriteBytes(data, "1.TSH.txt");
                var read = new Prog.TSHFileRead();
                read.FileRead(LoginManager.AllUsersPath + "\\Data\\1.TSH.txt", 1);
                var infy = read.TSHHistory[Symbols.Symbols.Token(1, "INFY", "EQ")];
                return new[] { read.Date[0], read.TSHHistory[Symbols.Symbols.Token(1, "TCS", "EQ")].LClose.ToString("0.00"), infy.YChgp.ToString("0") };
            }));
        }

        /// <summary>
        /// Standard and Trades' Time and Sales panel, on INFY's trades of the day (as its tick
        /// queries keep them): From 14:00 To 14:01 and OK, with the feed's clock at 14:02:10, show
        /// the volume-weighted price of the two trades in range, (1516 × 100 + 1517 × 300) / 400.
        /// </summary>
        [Fact]
        public void WorkSpaceTimeAndSalesShowsTheVwapOfTheTradesInTheRange()
        {
            Assert.Equal("1516.75", _s.Get(() =>
            {
                Directory.CreateDirectory(LoginManager.AllUsersPath + "Data/TQ/");
                // Each tick row holds seconds of the day, the price in hundredths, the quantity
                // and 0. 50410 (14:00:10) and 50480 (14:01:20) fall in the range, while 50520
                // (14:02:00) does not: (151600 + 455100) / 400 = 1516.75.
                File.WriteAllText(LoginManager.AllUsersPath + "Data/TQ/" + Symbols.Symbols.Token(1, "INFY", "EQ") + ".dat",
                    "50410\t151600\t100\t0\r\n50480\t151700\t300\t0\r\n50520\t153000\t50\t0\r\n");
                // The feed clock is set to 50530 seconds, 14:02:10, which is after the end of the
                // range.
                LoginManager.JDTime = 50530;
                WorkSpace.SetWorkSpaceManager(new Prog.WorkSpaces.MDIWorkSpace());
                // Loading the system work space opens its windows, and one of them holds the Time
                // and Sales panel.
                Prog.WorkSpaces.WorkSpaceManager.LoadSystemWS("StandardAndTrades");
                var forms = Application.OpenForms.Cast<Form>().ToList();
                try
                {
                    var ts = forms.SelectMany(f => f.Controls.OfType<Prog.TqTimeSales>()).Single();
                    ts.Controls.Find("txtfrom", true)[0].Text = "1400";
                    ts.Controls.Find("txtTo", true)[0].Text = "1401";
                    ((Button)ts.Controls.Find("btnCalc", true)[0]).PerformClick();
                    var vwap = ts.Controls.Find("lblvwapval", true)[0];
                    // The result may arrive later, so messages are pumped up to 100 times at 50 ms
                    // intervals, about 5 s, until the label no longer reads "0".
                    for (int i = 0; i < 100 && vwap.Text == "0"; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    return vwap.Text;
                }
                finally
                {
                    // The work space's forms are closed even when the search or the click throws.
                    forms.ForEach(f => f.Close());
                }
            }));
        }
    }

    /// <summary>Symbols crossing S/R levels add a broken-out token on every tick: it is listed once.</summary>
    public class RowVectorTests
    {
        [Fact]
        public void ATokenAddedOnEachTickIsOneRow()
        {
            var rows = new Controls.RowVector();
            foreach (var t in new[] { 1002885, 1002885, 0, 0, 1011536 }) rows.Add(t);
            // A repeat of a real token is expected to be dropped, while token 0 is kept each time
            // it is added.
            Assert.Equal(new[] { 1002885, 0, 0, 1011536 }, rows.Tokens);
        }
    }
}
