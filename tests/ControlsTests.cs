/*
 * Smoke and unit tests for the Controls assembly. WindowRun opens windows on an STA thread of its
 * own and drives that thread's message loop with Pump. Meanwhile a timer closes modal forms, and
 * Application.ThreadException records exceptions under the name held in Current.
 * EveryWindowOpensByNameAndCloses first sets up the session with SignedIn. OpenAll then creates
 * each public Form or UserControl that has a parameterless constructor, by name. It shows, pumps,
 * closes and disposes each one, collecting failures instead of stopping. The other tests each
 * check one piece of logic directly: row sorting, stable sorting, sector ordering and weighting,
 * implied volatility, table conversion and symbol search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Newtonsoft.Json;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opens windows on a thread of their own (STA) where a modal message is closed as it shows
    /// and an exception in a message handler is noted against the window being opened.
    /// </summary>
    internal sealed class WindowRun
    {
        /// <summary>
        /// Messages for every exception met, whether thrown synchronously or raised in a message
        /// handler; the test fails when this holds any entry.
        /// </summary>
        public readonly List<string> Failures = new List<string>();
        /// <summary>
        /// Names of the windows whose open, pump and close all finished without throwing; failures
        /// on Dispose alone do not remove a name.
        /// </summary>
        public readonly List<string> Opened = new List<string>();
        /// <summary>
        /// Name of the window being opened, read by the ThreadException handler so that a handler
        /// exception is filed under the right window.
        /// </summary>
        public string Current = "";

        /// <summary>
        /// Runs open on a new thread and blocks the calling thread until it ends, then returns the
        /// collected results.
        /// </summary>
        public static WindowRun OnSta(Action<WindowRun> open)
        {
            var run = new WindowRun();
            var thread = new Thread(() =>
            {
                // Subscribed on the new thread itself, so it sees exceptions from message handlers
                // that run while Pump or a modal loop processes messages there.
                Application.ThreadException += (s, e) => run.Failures.Add(run.Current + ": " + Describe(e.Exception));
                // A Windows Forms timer ticks only while messages are pumped, which happens during
                // Pump and inside a modal dialog's own loop, so every 100 ms it can close a dialog
                // that would otherwise block the run.
                var watchdog = new System.Windows.Forms.Timer { Interval = 100 };
                watchdog.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.Close();
                };
                watchdog.Start();
                open(run);
                watchdog.Stop();
            });
            // Windows Forms controls need a single-threaded apartment; the test runner's thread
            // may not be one.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // If the thread hangs, for example on a dialog the timer cannot reach, the test fails
            // here instead of waiting forever.
            Assert.True(thread.Join(TimeSpan.FromMinutes(5)), "windows still open after 5 minutes");
            return run;
        }

        /// <summary>The public windows and panels of an assembly, by name.</summary>
        public static IEnumerable<Type> WindowTypes(Assembly assembly)
        {
            // Only public, non-abstract subclasses of Form or UserControl; ordering by name keeps
            // the opening order, and so the failure list, the same from run to run.
            return assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t)))
                .OrderBy(t => t.Name);
        }

        /// <summary>
        /// Keeps the message loop running for about ms milliseconds, so loads, timers and posted
        /// messages get processed; sleeping 10 ms between rounds avoids a busy spin.
        /// </summary>
        public static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Builds a one-line failure text: exception type, message and the first stack frame.
        /// </summary>
        public static string Describe(Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            // StackTrace is null for an exception that was never thrown, so an empty string stands
            // in; only the first frame is kept.
            var frame = (ex.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
            return ex.GetType().Name + ": " + ex.Message + " " + frame;
        }
    }

    /// <summary>
    /// Sharing the "Master" collection keeps these tests from running in parallel with the other
    /// classes that change the same static master and symbol data.
    /// </summary>
    [Collection("Master")]
    public class ControlsTests : IClassFixture<MasterFixture>
    {
        /// <summary>What the callers hand the windows that read their Args.</summary>
        private static readonly Dictionary<string, object> ArgsOf = new Dictionary<string, object>
        {
            { "FrmAdvisoryCal", 0 },
            { "FrmIndexDQ", "NIFTY 50" },
            { "Frmyrtap", new[] { "1001", "1" } },
        };

        /// <summary>Panels whose constructor without arguments is only the designer's.</summary>
        private static readonly HashSet<string> MadeWithArguments = new HashSet<string> { "ucIndexDQ" };

        /// <summary>
        /// The session as the program has it once signed in: the data servers (this machine), the
        /// theme, an index on the feed and a portfolio.
        /// </summary>
        internal static void SignedIn()
        {
            // The data servers are set to the loopback address, so windows that connect at load
            // reach this machine.
            LoginManager.DADIPs = new[] { "127.0.0.1" };
            Core.Table.Themes.LoadTheme(LoginManager.ThemeId);
            // The four index values are written between BeginUpdate and EndUpdate as one update
            // for "NIFTY 50", the index that FrmIndexDQ receives through ArgsOf.
            Data.Index.BeginUpdate();
            Data.Index.IndexVal("NIFTY 50", 2250000, 1026000);
            Data.Index.IndexHigh("NIFTY 50", 2260000);
            Data.Index.IndexLow("NIFTY 50", 2230000);
            Data.Index.IndexClose("NIFTY 50", 2245000);
            Data.Index.EndUpdate();
            // Adds the test portfolio only when none exists, so repeated calls from several tests
            // do not add duplicates.
            if (PortfolioManagement.portfolios.Count == 0)
            {
                PortfolioManagement.portfolios.Add(new Portfolio { Name = "Test", IsDefault = true });
                PortfolioManagement.tport.Add("Test");
                PortfolioManagement.totCHV["Test"] = 0d;
            }
        }

        /// <summary>
        /// Every window and panel of the Controls assembly made by name, as the work-space manager
        /// makes a window (the type found by its name in the assembly, then its Args), then
        /// shown, left to run its first messages, and closed; a panel is shown in a plain form. A
        /// modal message is closed and does not count: only exceptions fail.
        /// </summary>
        [Fact]
        public void EveryWindowOpensByNameAndCloses()
        {
            // Set up before the window thread starts, because windows read the theme, index and
            // portfolio while loading.
            SignedIn();
            var run = WindowRun.OnSta(OpenAll);
            // The failure messages form the assertion text, one per line, so a single run reports
            // every broken window.
            Assert.True(run.Failures.Count == 0, string.Join(Environment.NewLine, run.Failures));
            // These names must be among the opened windows, so a filter that silently dropped most
            // types would still fail the test.
            Assert.Contains("FrmHeatMap", run.Opened);
            Assert.Contains("FrmIdxHis", run.Opened);
            Assert.Contains("FrmSectorView", run.Opened);
            Assert.Contains("FrmStkinvest", run.Opened);
            Assert.Contains("FrmDMACrossOver", run.Opened);
        }

        private static void OpenAll(WindowRun run)
        {
            // The assembly that contains SymCMenu is the Controls assembly scanned here.
            var assembly = typeof(SymCMenu).Assembly;
            var names = WindowRun.WindowTypes(assembly)
                .Where(t => t.GetConstructor(Type.EmptyTypes) != null && !MadeWithArguments.Contains(t.Name))
                .Select(t => t.Name);
            foreach (var name in names)
            {
                // Set before anything is created, so exceptions raised during construction or
                // pumping are filed under this window.
                run.Current = name;
                Form form = null;
                try
                {
                    // The type name resolves under the Controls namespace, in the same way the
                    // work-space manager makes a window by its name.
                    var made = assembly.CreateInstance("Controls." + name);
                    form = made as Form;
                    if (form == null)
                    {
                        // A panel has no window of its own, so it is docked to fill a plain host
                        // form that is shown and closed in its place.
                        form = new Form();
                        ((Control)made).Dock = DockStyle.Fill;
                        form.Controls.Add((Control)made);
                    }
                    // Args are set only on WSForm windows that have an entry in ArgsOf; the others
                    // open with whatever default Args they have.
                    if (form is WSForm ws && ArgsOf.TryGetValue(name, out var args)) ws.Args = args;
                    form.Show();
                    // 400 ms lets the load handlers, first paints and early timer ticks run, so
                    // their exceptions reach ThreadException.
                    WindowRun.Pump(400);
                    form.Close();
                    // A short pump after Close lets messages sent at close time run while Current
                    // still names this window.
                    WindowRun.Pump(50);
                    run.Opened.Add(name);
                }
                catch (Exception ex)
                {
                    // Synchronous exceptions from construction, Show or Close are recorded, and
                    // the loop goes on to the next window.
                    run.Failures.Add(name + ": " + WindowRun.Describe(ex));
                }
                finally
                {
                    // Dispose runs in its own try, so a failure there is reported separately and
                    // cannot stop the rest of the run.
                    try { form?.Dispose(); } catch (Exception ex) { run.Failures.Add(name + " (dispose): " + WindowRun.Describe(ex)); }
                }
            }
        }

        [Fact]
        public void WatchRowsSortByTheColumnsValue()
        {
            Data.Symbol.SymbolClose(1001, 250000);
            Data.Symbol.SymbolClose(4000001, 249050);
            Data.Symbol.SymbolAvg(1001, 100000);
            Data.Symbol.SymbolAvg(4000001, 200000);
            var rows = new RowVector();
            rows.Add(4000001);
            rows.Add(1001);
            // Direction 1 puts the larger value first: 1001 closes at 250000, above 249050.
            rows.NSort("SYMBOL_CLOSE", 1);
            Assert.Equal(new[] { 1001, 4000001 }, rows.Tokens);
            // By average, 4000001 (200000) now comes before 1001 (100000), so the order follows
            // the named column.
            rows.NSort("SYMBOL_AVG", 1);
            Assert.Equal(new[] { 4000001, 1001 }, rows.Tokens);
            rows.ASort("Ticker", -1);
            Assert.Equal(new[] { 1001, 4000001 }, rows.Tokens);
            // After the ASort, 1001 is at row 0, which is why Flash(0) reads its counter.
            rows.UpdateFlash(1001);
            Assert.Equal(RowVector.FlashTicks, rows.Flash(0));
            // The counter starts at FlashTicks, and each DecrementFlash lowers it by one until it
            // reaches zero.
            for (int i = 0; i < RowVector.FlashTicks; i++) rows.DecrementFlash();
            Assert.Equal(0, rows.Flash(0));
        }

        /// <summary>A trade after the 1 Year Meter opened reaches its bar with that trade's change.</summary>
        [Fact]
        public void YearMeterBarTakesTheChangeOfTheTradeJustReported()
        {
            // UpdateTrades is looked up and called through reflection on Data.Trades.
            var trade = typeof(Data.Symbol).Assembly.GetType("Data.Trades").GetMethod("UpdateTrades");
            Data.Symbol.SymbolClose(1001, 100000);
            FeedDay.Start();
            // This trade is reported before the meter exists.
            trade.Invoke(null, new object[] { 1001, 36000, 1, 105000, 1 });
            using (var form = new Form())
            {
                var meter = new _52WeekMeter(1001, 1);
                form.Controls.Add(meter);
                form.Show();
                trade.Invoke(null, new object[] { 1001, 36060, 1, 110000, 2 });
                EventManager.Invoke("UpdateSTS", 1001);
                // (110000 - 100000) / 100000 × 100 = 10, so the bar shows the second trade's
                // change and not the 5 % of the first trade.
                Assert.Equal(10f, NewsTests.Find<DayRangeBar>(meter).chgper, 2);
            }
        }

        [Fact]
        public void SymbolMenuOpensOnlyOnASymbolAndOffersOrdersOnlyWithTheOrderServer()
        {
            var menu = new SymCMenu();
            using (var strip = menu.MkMenu(true))
            {
                // With selectedToken 5 the strip stays hidden after Show; with 1001 it shows.
                menu.selectedToken = 5;
                strip.Show(0, 0);
                Assert.False(strip.Visible);
                menu.selectedToken = 1001;
                strip.Show(0, 0);
                Assert.True(strip.Visible);
                // The BUY item is available exactly when LoginManager.IsOMSValid is true.
                Assert.Equal(LoginManager.IsOMSValid, strip.Items["BUY"].Available);
                Assert.True(strip.Items["DETAILEDVIEW"].Available);
                strip.Close();
            }
        }

        [Fact]
        public void SorterKeepsTheOrderOfEqualRows()
        {
            // The comparer looks only at the first letter, so "a1" and "a2" are equal to it, and
            // so are "b1" and "b2"; a stable sort keeps each pair in its input order.
            var list = new List<string> { "b1", "a1", "b2", "a2" };
            new Sorter().InsertionSort(list, (x, y) => x[0].CompareTo(y[0]));
            Assert.Equal(new[] { "a1", "a2", "b1", "b2" }, list);
        }

        [Fact]
        public void SectorMapRowsComeFromTheHeatMapAnswerBestFirst()
        {
            var answer = JsonConvert.DeserializeObject<HeatMapResponse>(
                "{\"timeStamp\":\"t\",\"data\":[{\"SectorName\":\"BANKS\",\"MktCapWtdAvgChgPer\":-0.5,\"Advances\":3}," +
                "{\"SectorName\":\"IT\",\"MktCapWtdAvgChgPer\":1.25,\"Advances\":7}]}");
            var rows = answer.data.Select(d => new SubSectorData { SectorName = d.SectorName, MktCapWtdAvgChgPer = d.MktCapWtdAvgChgPer }).ToList();
            using (var map = new SectorMap())
            {
                // SetRows orders by MktCapWtdAvgChgPer, highest first: IT at 1.25 comes before
                // BANKS at -0.5.
                map.SetRows(rows);
                Assert.Equal(new[] { "IT", "BANKS" }, map.Rows.Select(r => r.SectorName));
            }
            // Compare on the "SectorName" column tells the two names apart.
            Assert.True(SectorMap.Compare(rows[0], rows[1], "SectorName") != 0);
        }

        [Fact]
        public void MoneyMomentumSectorsWeighTheirStocksReturns()
        {
            // The first two entries (sector "SkipRow" with token 1, and token 0) have no price in
            // live, so if Sectors had priced them the dictionary lookup would have thrown; neither
            // appears among the resulting sectors.
            var entries = new List<MoneyMomentumData>
            {
                new MoneyMomentumData(1, "SkipRow", "CASH", "", 5, 0, 0, 0, 0, 0),
                new MoneyMomentumData(0, "Cash", "CASH", "", 5, 0, 0, 0, 0, 0),
                new MoneyMomentumData(1001, "Energy", "RELIANCE", "", 100, 10, 0, 0, 0, 0),
                new MoneyMomentumData(4000001, "Energy", "RELIND", "", 200, 20, 0, 0, 0, 0),
                new MoneyMomentumData(1010, "IT", "INFY", "", 101, 5, 0, 0, 0, 0),
            };
            var live = new Dictionary<int, float> { { 1001, 110 }, { 4000001, 180 }, { 1010, 102.01f } };
            var sectors = SectorView.Sectors(entries, 1, t => live[t]);
            Assert.Equal(new[] { "Energy", "IT" }, sectors.Select(r => r.Sector));
            // The Energy weight is the sum of its stocks' weights: 10 + 20 = 30.
            Assert.Equal(30, sectors[0].Weight);
            // RELIANCE gains (110 - 101) / 101 of its 10 %, RELIND loses (180 - 202) / 202 of its 20 %.
            Assert.Equal(9f / 101 * 10 - 22f / 202 * 20, sectors[0].Contribution, 3);
            // INFY bought at 101 plus 1 % brokerage (102.01) has made nothing.
            Assert.Equal(0, sectors[1].Return, 3);
        }

        [Fact]
        public void ImpliedVolatilityGivesBackTheVolatilityOfThePrice()
        {
            double price = OptionVolatility.Price(true, 100, 105, 0.25, 0.06, 0.2);
            // ImpliedVolatility answers in percent: a price made at 0.2 volatility gives back 20,
            // to two decimals.
            Assert.Equal(20, OptionVolatility.ImpliedVolatility(true, 100, 105, 0.25, 0.06, price), 2);
            double put = OptionVolatility.Price(false, 100, 95, 0.1, 0.06, 0.35);
            Assert.Equal(35, OptionVolatility.ImpliedVolatility(false, 100, 95, 0.1, 0.06, put), 2);
            // A call priced below what exercising now gives has no volatility.
            Assert.Equal(0, OptionVolatility.ImpliedVolatility(true, 120, 100, 0.25, 0.06, 10));
        }

        [Fact]
        public void IndicatorSignalsBecomeOneRowAnIndicator()
        {
            var answer = JsonConvert.DeserializeObject<ApiResponse>(
                "{\"results\":[{\"ticker\":\"RELIANCE\",\"exchange\":\"NSE\",\"isin\":\"INE002A01018\",\"indicators\":" +
                "[{\"indicator\":\"RSI\",\"value\":61.5,\"signal\":\"Buy\"},{\"indicator\":\"MACD\",\"value\":-2,\"signal\":\"Sell\"}]}," +
                "{\"ticker\":\"X\",\"indicators\":[]}],\"notProcessed\":[{\"identifier\":\"INE000\",\"reason\":\"Unknown ISIN\"}]}");
            var table = new IndicatorSignalsClient().ConvertToDataTable(answer);
            // Four rows result: one for each of the two indicators, one "No Indicators" row for
            // the ticker with an empty list, and one for the unprocessed identifier.
            Assert.Equal(4, table.Rows.Count);
            Assert.Equal("Buy", table.Rows[0]["Signal"]);
            // The value is formatted as text with four decimals.
            Assert.Equal("61.5000", table.Rows[0]["Value"]);
            Assert.Equal("No Indicators", table.Rows[2]["Indicator"]);
            Assert.Equal("Unknown ISIN", table.Rows[3]["Status"]);
        }

        [Fact]
        public void SymbolSearchFindsByTickerOrNameTickerStartFirst()
        {
            var master = new List<Symbols.MasterSymbol>
            {
                new Symbols.MasterSymbol("INFOSYS LTD", "INFY", "NSE", "1", 1010),
                new Symbols.MasterSymbol("RELIANCE INDUSTRIES", "RELIANCE", "NSE", "1", 1001),
                new Symbols.MasterSymbol("RELIANCE INDUSTRIES", "RELIND", "BSE", "1", 4000001),
                new Symbols.MasterSymbol("JIO FIN (RELIANCE)", "JIOFIN", "NSE", "1", 1020),
            };
            // The search ignores case. Tickers that start with the text come first (1001 and
            // 4000001), then symbols that match by name (1020); 1010 matches neither.
            Assert.Equal(new[] { 1001, 4000001, 1020 }, SDlg.SymbolsSelectionDialog.Find(master, "rel", "All").Select(m => m.Token));
            // An exchange filter of "BSE" keeps only 4000001, while "All" keeps every exchange.
            Assert.Equal(new[] { 4000001 }, SDlg.SymbolsSelectionDialog.Find(master, "rel", "BSE").Select(m => m.Token));
            // A blank search returns nothing.
            Assert.Empty(SDlg.SymbolsSelectionDialog.Find(master, " ", ""));
        }
    }
}
