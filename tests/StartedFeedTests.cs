using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using SignIn;
using SignIn.Feed;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A session as the start makes it (Startup.Run after sign-in, then CONNECT) against the
    /// stand-ins serving stubs/SignIn/data: the data server and the feed's sample quotes. It runs
    /// in a domain of its own, on a window thread of its own that keeps its messages going (the
    /// feed's updates reach the windows through it).
    /// </summary>
    public sealed class StartedSession : IDisposable
    {
        public sealed class Program : MarshalByRefObject
        {
            private Control _ui;

            public void Start(string server, int feedPort)
            {
                Exception error = null;
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    try
                    {
                        LoginManager.AllUsersPath = Path.Combine(Path.GetTempPath(), "mc-started-" + Guid.NewGuid().ToString("N")) + "/";
                        LoginManager.DataServerIP = server;
                        UC.GetAuthentication(FeedTests.StartProbe.Answer, null);
                        Assembly.Load("Start").GetType("Start.Startup").GetMethod("Run").Invoke(null, null);
                        _ui = new Control();
                        _ui.CreateControl();
                        // CONNECT, to the feed stand-in.
                        LoginManager.TcpPort = feedPort;
                        Net.NetStatus.FeedConnect = true;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    ready.Set();
                    if (error == null) Application.Run();
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
                if (error != null) throw new Exception("start: " + error);
            }

            /// <summary>What f finds, on the session's window thread.</summary>
            public T Get<T>(Func<T> f) => (T)_ui.Invoke(f);

            public void Stop()
            {
                Get(() =>
                {
                    Net.NetStatus.FeedConnect = false;
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                    Application.ExitThread();
                    return 0;
                });
            }
        }

        private readonly SignInServer _server;
        private readonly FeedServer _feed;
        private readonly AppDomain _domain;
        private readonly Program _program;

        public StartedSession()
        {
            _server = DataServerSession.StandIn();
            _feed = new FeedServer(_server.DataFolder, 0);
            _feed.Start();
            _server.Feed = _feed;
            _domain = AppDomain.CreateDomain("started", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            _program = (Program)_domain.CreateInstanceAndUnwrap(typeof(Program).Assembly.FullName, typeof(Program).FullName);
            _program.Start("127.0.0.1:" + _server.Port, _feed.Port);
        }

        public T Get<T>(Func<T> f) => _program.Get(f);

        /// <summary>What f finds once ready says so (f and ready take nothing from outside), within a minute.</summary>
        public T When<T>(Func<T> f, Func<T, bool> ready)
        {
            T found = default(T);
            for (int i = 0; i < 300 && !ready(found = Get(f)); i++) Thread.Sleep(200);
            return found;
        }

        public void Dispose()
        {
            _program.Stop();
            AppDomain.Unload(_domain);
            _feed.Dispose();
            _server.Dispose();
        }
    }

    public class StartedFeedTests : IClassFixture<StartedSession>
    {
        private const int NiftyJanFuture = 2035001, Reliance = 1002885;
        private readonly StartedSession _s;

        public StartedFeedTests(StartedSession session) { _s = session; }

        /// <summary>
        /// A future's open interest as the feed's "V" record gives it, against the previous day's
        /// that the start loaded from the EOD file: the change of open interest, and with the
        /// price up, Action in Futures lists it as a long build-up.
        /// </summary>
        [Fact]
        public void FeedOpenInterestAgainstThePreviousDaysNamesTheAction()
        {
            _s.When(() => Data.Symbol.Value(NiftyJanFuture, "SYMBOL_OI"), oi => oi != null && oi != "0");
            var seen = _s.Get(() =>
            {
                var panel = new Controls.ActionInFutures();
                panel.Refill();
                return new[]
                {
                    Data.Symbol.Value(NiftyJanFuture, "SYMBOL_OI"), Data.Symbol.Value(NiftyJanFuture, "SYMBOL_PREVOI"),
                    Data.Symbol.Value(NiftyJanFuture, "SYMBOL_CHANGEOI"), Controls.ActionInFutures.Action(NiftyJanFuture),
                    panel.Rows.Contains(NiftyJanFuture).ToString(),
                };
            });
            // The previous day's as the EOD file's NIFTY99JANFUT row has it.
            Assert.Equal("113727600", seen[1]);
            Assert.Equal(long.Parse(seen[0]) - 113727600, long.Parse(seen[2]));
            Assert.Equal(new[] { "Long Build-up", "True" }, seen.Skip(3));
        }

        /// <summary>
        /// The trend scanner as the start starts it and its window shows it: RELIANCE, asked for as
        /// a window asks, trades above its previous day's level-2 resistance, a bullish rule.
        /// </summary>
        [Fact]
        public void TrendScannerListsABullishSymbolOfTheFeed()
        {
            _s.Get(() =>
            {
                // The window's list is within the subscription's symbol limit (unpaid: 0).
                typeof(FeatureMaster).GetProperty("TotalSymbol").SetValue(null, 50);
                Data.DataParseSnap.AddOnDemandFnOTokens(new List<int> { Reliance });
                // TRENDSCANNER after its check.
                WorkSpace.SetWorkSpaceManager(new Prog.WorkSpaces.MDIWorkSpace());
                WorkSpace.Manager.Create("FrmTrendScan", null, WindowsBound.Get("FrmTrendScan"));
                return 0;
            });
            var listed = _s.When(() =>
            {
                var window = Application.OpenForms.OfType<Prog.FrmTrendScan>().Single().Controls.OfType<Prog.FrmTrendScanner>().Single();
                var rows = (List<int>)typeof(Prog.FrmTrendScanner).GetField("_bullish", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                return rows.Select(i => Prog.TrendProcess.GetBullishData(i)).Select(d => d.token + " " + d.con).ToArray();
            }, rows => rows != null && rows.Length > 0);
            Assert.Contains(Reliance + " 9", listed);
        }

        /// <summary>
        /// NIFTY 50's Time and Sales as the index panel opens it (TSSYMBOL after its check) and the
        /// index chart's tick query (by name): each lists the values the feed streamed for the
        /// index, one a record in the feed's order, the later polls (from the bytes held) only the
        /// newer ones.
        /// </summary>
        [Fact]
        public void IndexTimeAndSalesAndChartQueryListTheFeedsIndexValues()
        {
            var first = _s.When(() =>
            {
                // The tick queries go to the stand-in's port (the session's address names none).
                LoginManager.CurrentPubIP = LoginManager.DataServerIP;
                if (!Application.OpenForms.OfType<Prog.FrmIndexTimeSales>().Any())
                {
                    WorkSpace.SetWorkSpaceManager(new Prog.WorkSpaces.MDIWorkSpace());
                    WorkSpace.Manager.Create("FrmIndexTimeSales", "NIFTY 50", WindowsBound.Get("FrmIndexTimeSales"));
                    TQData.Trades.InitTokenForChart("NIFTY 50");
                    TQData.Trades.AddTqToken("NIFTY 50");
                }
                return IndexLists();
            }, l => l != null && l.All(v => v.Length > 0));
            var later = _s.When(IndexLists, l => l.Zip(first, (now, then) => now.Length >= then.Length + 2).All(grown => grown));
            string[] values = "22481.35 22490.10 22502.75 22496.40 22488.05 22479.60 22491.20 22507.85 22515.30 22509.65 22498.90 22493.15".Split(' ');
            foreach (var listed in later)
            {
                Assert.Contains(listed.FirstOrDefault(), values);
                for (int i = 1; i < listed.Length; i++)
                    Assert.Equal(values[(Array.IndexOf(values, listed[i - 1]) + 1) % values.Length], listed[i]);
            }
        }

        /// <summary>The Time and Sales window's prices and the chart's ticks of NIFTY 50, oldest first.</summary>
        private static string[][] IndexLists()
        {
            var grid = NewsTests.Find<DataGridView>(Application.OpenForms.OfType<Prog.FrmIndexTimeSales>().Single());
            return new[]
            {
                grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["SYMBOL_TPRICE"].FormattedValue)).Reverse().ToArray(),
                (TQData.Trades.GetTickData("NIFTY 50", 0) ?? new List<TQData.TickData>()).Select(t => (t.tprice / 100m).ToString("0.00")).ToArray(),
            };
        }

        /// <summary>
        /// A watch row's right-click ▸ 1 Year Meter fills the meter of the row's symbol: its
        /// 52-week low (1950.00 on 6 Jan 2026) and high (2965.00 on 14 Aug 2026) from the scanner file.
        /// </summary>
        [Fact]
        public void RowMenusYearMeterShowsTheSymbolsFiftyTwoWeekRange()
        {
            var meter = _s.Get(() =>
            {
                var features = (HashSet<string>)typeof(FeatureMaster).GetField("Features", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                features.Add("YRMETER");
                WorkSpace.SetWorkSpaceManager(new Prog.WorkSpaces.MDIWorkSpace());
                var menu = new Controls.SymCMenu { selectedToken = Reliance };
                menu.MkMenu(false).Items["ONEYRTAP"].PerformClick();
                features.Remove("YRMETER");
                var form = Application.OpenForms.OfType<Controls.Frmyrtap>().Single();
                var bar = NewsTests.Find<Controls.DayRangeBar>(form);
                var days = new[] { new DateTime(2026, 1, 6), new DateTime(2026, 8, 14) }.Select(d => " % in " + (LoginManager.CurrentDate - d).Days + " days");
                var dated = new[] { "chgperLbl1", "chgperLbl2" }.Zip(days, (n, d) => NewsTests.Find<Label>(form, n).Text.EndsWith(d)).All(b => b);
                var seen = new object[] { form.Text, bar.MinValue, bar.MaxValue, dated };
                form.Close();
                return seen;
            });
            Assert.StartsWith("52-Week Range-RELIANCE", (string)meter[0]);
            Assert.Equal(new object[] { 1950f, 2965f, true }, meter.Skip(1));
        }

        /// <summary>
        /// NIFTY 50's index-panel menu ▸ Option Strategy Workspace (its item's handler, after the
        /// menu's check, told the index's name and panel position as the panel tells it): the window
        /// is named for NIFTY, its payoff offers NIFTY and shows every button whole, and the chart
        /// beside it draws NIFTY 50 (1026000) at the feed's index values.
        /// </summary>
        [Fact]
        public void IndexMenusOptionStrategyIsNamedForTheIndexAndShowsItsPayoffWhole()
        {
            var seen = _s.Get(() =>
            {
                // The tick queries go to the stand-in's port (the session's address names none).
                LoginManager.CurrentPubIP = LoginManager.DataServerIP;
                WorkSpace.SetWorkSpaceManager(new Prog.WorkSpaces.MDIWorkSpace());
                var menu = new Controls.SecCmenu { idxname = "NIFTY 50", selectedToken = Data.Index.IndexPosition("NIFTY 50") };
                typeof(Controls.SecCmenu).GetMethod("OptionStrategy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { null, EventArgs.Empty });
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(25); }
                var form = Application.OpenForms.OfType<Prog.FrmOptionStrategy>().Single();
                var pay = JoinTests.Descendants(form).OfType<Prog.OptionPayOffCus>().Single();
                var shown = System.Drawing.Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), pay.RectangleToScreen(pay.ClientRectangle));
                var hidden = JoinTests.Descendants(pay).OfType<Button>().Where(b => !shown.Contains(b.RectangleToScreen(b.ClientRectangle))).Select(b => b.Text);
                return new object[]
                {
                    form.Text, JoinTests.Descendants(pay).OfType<SearchableComboBox>().Single().Items.Cast<string>().Contains("NIFTY"),
                    JoinTests.Descendants(form).OfType<Prog.FrmCTXChart>().Single().Token, string.Join(",", hidden),
                };
            });
            Assert.Equal(new object[] { "Option Strategy Workspace : NIFTY", true, 1026000, "" }, seen);
            double close = _s.When(() =>
            {
                var chart = JoinTests.Descendants(Application.OpenForms.OfType<Prog.FrmOptionStrategy>().Single()).OfType<AxSTOCKCHARTXLib.AxStockChartX>().Single();
                return chart.RecordCount > 0 ? chart.GetValue("NIFTY.close", chart.RecordCount) : 0;
            }, v => v > 0);
            _s.Get(() => { Application.OpenForms.OfType<Prog.FrmOptionStrategy>().Single().Close(); return 0; });
            Assert.InRange(close, 22479.60, 22515.30);
        }
    }
}
