/*
 * Tests that open Prog's windows as the menus and the watch tool bar do, feed them market data,
 * then read back grid cells, meter tiles, labels or chart points. Data arrives in two ways: binary
 * packets built with Record and passed to DataParse.PutData after FeedDay.Start, or files written
 * under the user data folders. Tests poll shared static state (Symbol, ScripGrid, Data.Index) for
 * up to about five seconds before opening a window. Open<T> does the common work: it creates the
 * window in a fresh MDI work space, pumps messages until a panel of type T is ready, closes every
 * open form, and fails on any failure recorded during the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Core;
using Data;
using Prog;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    /// <summary>The windows of Prog that the menus and the watch's tool bar ask for by name.</summary>
    [Collection("Master")]
    public class ProgWindowsByNameTests : IClassFixture<MasterFixture>
    {
        /// <summary>
        /// Appends one feed record: the command character as a single byte, then each int as four
        /// bytes in BitConverter's byte order, so a 'B' record with five ints is 1 + 5 × 4 = 21
        /// bytes.
        /// </summary>
        private static void Record(List<byte> packet, char cmd, params int[] values)
        {
            packet.Add((byte)cmd);
            foreach (var v in values) packet.AddRange(BitConverter.GetBytes(v));
        }

        /// <summary>Opens a window as its caller does and hands back its panel once shown.</summary>
        private static T Open<T>(string name, object args, Func<T, bool> ready) where T : Control
        {
            T panel = null;
            var run = WindowRun.OnSta(r =>
            {
                WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
                // WindowsBound.Get supplies the bounds stored under the same name the work space
                // is asked to create.
                WorkSpace.Manager.Create(name, args, WindowsBound.Get(name));
                // At most 100 rounds of 50 ms, about five seconds. If the panel is found but never
                // ready, the last one found is still returned; if it is never found,
                // Assert.NotNull fails.
                for (int i = 0; i < 100 && (panel == null || !ready(panel)); i++)
                {
                    WindowRun.Pump(50);
                    // Only controls placed directly on a form whose Name equals the window name
                    // are searched, not nested ones.
                    panel = Application.OpenForms.Cast<Form>().Where(f => f.Name == name)
                        .SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault();
                }
                // ToList copies the list first, because closing a form changes
                // Application.OpenForms. All forms are closed, not only the one opened here.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                WindowRun.Pump(50);
            });
            Assert.Empty(run.Failures);
            Assert.NotNull(panel);
            return panel;
        }

        private static Dictionary<int, Dictionary<string, string>> Cells(ScripGrid grid)
        {
            // A plain copy of the grid's rows, keyed by scrip token, each holding column name to
            // cell text.
            return grid.Rows.ToDictionary(r => r.Key, r => r.Value);
        }

        [Fact]
        public void WatchToolBarWindowsSortTheWatchsScripsByTheirQuotes()
        {
            // RELIANCE: previous close 2400, day's high 2460 and low 2430, last 2450, bids only.
            // RELIND (BSE): offers only.
            var packet = new List<byte>();
            // Prices are in hundredths: 246000 is the high of 2460, 243000 the low of 2430, 240000
            // the previous close of 2400.
            Record(packet, 'V', 1001, 243500, 246000, 243000, 240000, 244500, 0);
            // The trade sets the last price to 245000, that is 2450.
            Record(packet, 'T', 1001, 1000, 10, 245000, 5000000);
            // A bid of 2449 for 5 with both offer fields zero; the next record is the reverse for
            // 4000001, an offer of 2451 for 7.
            Record(packet, 'B', 1001, 244900, 5, 0, 0);
            Record(packet, 'B', 4000001, 0, 0, 245100, 7);
            FeedDay.Start();
            DataParse.PutData(packet.ToArray());
            // Waits for the effect of the packet's last record, the offer quantity of 7, before
            // any window reads the quotes.
            for (int i = 0; i < 100 && Symbol.Value(4000001, "SYMBOL_ASKQTY") != "7"; i++) Thread.Sleep(50);
            var args = new object[] { new List<int> { 1001, 4000001 }, "My Watch" };

            var sides = Open<onlybuyersandsellers>("Frmonlybuyersandsellers", args, g => g.Rows.Count == 2);
            Assert.Equal("Only Buyers", Cells(sides)[1001]["BUYSELL"]);
            Assert.Equal("Only Sellers", Cells(sides)[4000001]["BUYSELL"]);

            var hl = Open<HL>("FrmHL", args, g => g.Rows.Count == 2);
            // 2450 is 0.41 % under the high of 2460 and 0.82 % over the low of 2430.
            Assert.Equal("-0.41", Cells(hl)[1001]["FROMHIGHPC"]);
            Assert.Equal("0.82", Cells(hl)[1001]["FROMLOWPC"]);
        }

        [Fact]
        public void WorldMarketsListTheFlashDataSection()
        {
            ControlsTests.SignedIn();
            // Tab-separated rows of name, value, change and change %. Only the two rows between
            // the "Delivery||" header and the bare "||" line are expected in the window; Repo
            // Rate, after that line, is not.
            string text = "FII||\r\nDelivery||\r\nDow Jones\t39000.50\t120.25\t0.31\r\nNikkei 225\t38500.00\t-210.40\t-0.54\r\n||\r\nRepo Rate\t6.50\r\n";
            string dir = Path.Combine(LoginManager.AllUsersPath, "Data");
            Directory.CreateDirectory(dir);
            // The gzip stream is disposed before the file, so the compressed data is flushed
            // before the file closes.
            using (var file = File.Create(Path.Combine(dir, "FlashData.txt")))
            using (var gz = new GZipStream(file, CompressionMode.Compress))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                gz.Write(bytes, 0, bytes.Length);
            }
            // The copy written here is the current one: a data server that an earlier test left
            // reachable is not asked for its own while the window reads it.
            SDManager.FData["FLASH"] = false;
            WorldMarket world;
            // The finally block removes the FLASH flag even when Open fails, so later tests do not
            // see it.
            try { world = Open<WorldMarket>("FrmWorldMarket", null, w => w.Rows.Count > 0); }
            finally { SDManager.FData.Remove("FLASH"); }
            Assert.Equal(new[] { "Dow Jones", "Nikkei 225" }, world.Rows.Select(r => r.Name));
            Assert.Equal("-0.54", world.Rows[1].Chgper);
        }

        /// <summary>The tiles' texts of a meter in their order: name and value, one line each.</summary>
        private static List<string> TileTexts(ChangeMeter meter)
        {
            // Newlines become spaces, so a tile reading "NIFTY 50" over "0.22%" gives "NIFTY 50
            // 0.22%".
            return meter.Meter.MainPanel.Controls.Cast<Control>().Select(c => c.Text.Replace(Environment.NewLine, " ")).ToList();
        }

        [Fact]
        public void MetersTileTheIndicesAndTheTradedScripsByTheirChange()
        {
            var packet = new List<byte>();
            // Each index record is 'i', the name padded to 22 ASCII bytes, then six ints. Item2 is
            // the current value and Item3 the previous close, in hundredths: NIFTY (22500 − 22450)
            // / 22450 = +0.22 %, SENSEX (73500 − 74000) / 74000 = −0.68 %.
            foreach (var idx in new[] { Tuple.Create("NIFTY 50", 2250000, 2245000), Tuple.Create("SENSEX", 7350000, 7400000) })
            {
                packet.Add((byte)'i');
                packet.AddRange(Encoding.ASCII.GetBytes(idx.Item1.PadRight(22)));
                foreach (var v in new[] { 0, idx.Item2, idx.Item3, idx.Item2, idx.Item3, idx.Item3 }) packet.AddRange(BitConverter.GetBytes(v));
            }
            // RELIANCE: previous close 2400, last 2450; RELIND: previous close 2500, last 2450.
            Record(packet, 'V', 1001, 243500, 246000, 243000, 240000, 244500, 0);
            Record(packet, 'T', 1001, 1000, 10, 245000, 5000000);
            Record(packet, 'V', 4000001, 243500, 246000, 243000, 250000, 244500, 0);
            Record(packet, 'T', 4000001, 1000, 10, 245000, 5000000);
            FeedDay.Start();
            DataParse.PutData(packet.ToArray());
            // Waits until both the last scrip's traded price and the SENSEX index have arrived.
            for (int i = 0; i < 100 && (ScripGrid.Num(4000001, "SYMBOL_TPRICE") <= 0 || Data.Index.IndexPosition("SENSEX") == 0); i++) Thread.Sleep(50);

            // NIFTY 50 gained 0.22 %, SENSEX lost 0.68 %: the gainer's tile comes first.
            // The tiles are read while the window is open: closing it disposes them.
            var texts = new List<string>();
            // The tiles are read inside the ready test, because Open closes the window, and that
            // disposes them, before it returns.
            Open<IndexMeter>("FrmIndexMeter", null, m => (texts = TileTexts(m)).Count >= 2);
            Assert.True(texts.IndexOf("NIFTY 50 0.22%") >= 0 && texts.IndexOf("NIFTY 50 0.22%") < texts.IndexOf("SENSEX -0.68%"), string.Join("|", texts));

            // The master holds other cash scrips by the fixture that last loaded it; the traded two come in their order.
            Open<SymbolMeter>("FrmSymbolMeter", null, m => (texts = TileTexts(m)).Count >= 2);
            // RELIANCE (2450 − 2400) / 2400 = 2.08 %; RELIND (2450 − 2500) / 2500 = exactly −2,
            // shown as "-2%".
            Assert.Equal(new[] { "RELIANCE 2.08%", "RELIND -2%" }, texts.Where(t => t.StartsWith("RELI")));
        }

        [Fact]
        public void ReturnsChartButtonPressedBeforeAnyRowIsChosenOpensNothing()
        {
            var run = WindowRun.OnSta(r =>
            {
                // Labels any failure recorded in the catch below with the window under test.
                r.Current = "HistoryReturn";
                WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
                try
                {
                    WorkSpace.Manager.Create("HistoryReturn", new object[] { new List<int> { 1001 }, "Mine" }, WindowsBound.Get("FrmHistoryRtn"));
                    HistoryReturn panel = null;
                    // The panel counts as ready once its parent's caption starts with "Returns".
                    for (int i = 0; i < 100 && (panel == null || !panel.Parent.Text.StartsWith("Returns")); i++)
                    {
                        WindowRun.Pump(50);
                        panel = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<HistoryReturn>()).FirstOrDefault();
                    }
                    // Single throws unless exactly one button carries the CHARTBAR tool tip; the
                    // catch turns that into a recorded failure.
                    JoinTests.Descendants(panel).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>())
                        .Single(b => b.ToolTipText == Strings.Strings.Get("CHARTBAR")).PerformClick();
                    WindowRun.Pump(100);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "FrmReturnHisChart");
                }
                catch (Exception ex) { r.Failures.Add(r.Current + ": " + WindowRun.Describe(ex)); }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                    WindowRun.Pump(50);
                }
            });
            // The failures joined into one message show every step that failed.
            Assert.True(run.Failures.Count == 0, string.Join(Environment.NewLine, run.Failures));
        }

        /// <summary>
        /// Time and Sales on RELIANCE's three trades (level, up, up), then RELIND picked in its
        /// symbol picker: the ticks counted are RELIND's two alone (level, down). Once the window
        /// is closed, its once-a-second VWAP pass no longer runs.
        /// </summary>
        [Fact]
        public void TimeAndSalesCountsThePickedScripsTicksAloneAndStopsWhenClosed()
        {
            // The trades folder comes from the private static Path field of TQData.Trades. File
            // names are appended directly, so the path is expected to end with a separator.
            string dir = ((string)typeof(TQData.Trades).GetField("Path", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Replace('\\', '/');
            Directory.CreateDirectory(dir);
            // Each row holds time in seconds since midnight (50410 is 14:00:10), price in
            // hundredths, quantity and a last field. RELIANCE trades at 2450, 2451 and 2452:
            // level, up, up.
            File.WriteAllText(dir + "1001.dat", "50410\t245000\t100\t0\r\n50420\t245100\t100\t0\r\n50430\t245200\t100\t0\r\n");
            // RELIND trades at 2450, then 2449 for 300: level, then down.
            File.WriteAllText(dir + "4000001.dat", "50410\t245000\t100\t0\r\n50420\t244900\t300\t0\r\n");
            var form = new Form();
            var ts = new TqTimeSales(1001) { Dock = DockStyle.Fill };
            form.Controls.Add(ts);
            form.Show();
            Application.DoEvents();
            JoinTests.PickSymbol("RELIND", () => JoinTests.Descendants(ts).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<CToolButton>()).Single().PerformClick());
            // Only RELIND's ticks count: no up tick (0 %) and one down tick out of two (50 %).
            Assert.Equal(new[] { "0 (0 %) ", "1 (50 %) " }, new[] { "lblnumup", "lblNumdown" }.Select(n => ts.Controls.Find(n, true)[0].Text));

            form.Close();
            // _tsVal is read by reflection. Waiting 1.5 s lets a pass already running finish, and
            // the same reference 2.5 s later shows no new pass replaced it.
            var pass = typeof(TqTimeSales).GetField("_tsVal", BindingFlags.NonPublic | BindingFlags.Instance);
            Thread.Sleep(1500);
            object before = pass.GetValue(ts);
            Thread.Sleep(2500);
            Assert.Same(before, pass.GetValue(ts));
        }

        /// <summary>
        /// Time and Sales on RELIANCE's three trades at 14:00: From 14:00 To 14:01 shows their
        /// VWAP (2451.00); From 13:00 To 13:30, which holds no trade, then shows 0.
        /// </summary>
        [Fact]
        public void TimeAndSalesShowsNoVwapForARangeWithoutTrades()
        {
            string dir = ((string)typeof(TQData.Trades).GetField("Path", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Replace('\\', '/');
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "1001.dat", "50410\t245000\t100\t0\r\n50420\t245100\t100\t0\r\n50430\t245200\t100\t0\r\n");
            // 50530 seconds is 14:02:10, after all three trades.
            LoginManager.JDTime = 50530;
            using (var form = new Form())
            {
                var ts = new TqTimeSales(1001) { Dock = DockStyle.Fill };
                form.Controls.Add(ts);
                form.Show();
                Func<string, Control> find = n => ts.Controls.Find(n, true)[0];
                // Times are typed as hhmm, here 14:00 to 14:01.
                find("txtfrom").Text = "1400";
                find("txtTo").Text = "1401";
                ((Button)find("btnCalc")).PerformClick();
                for (int i = 0; i < 100 && find("lblvwapval").Text == "0"; i++) WindowRun.Pump(50);
                // (2450 × 100 + 2451 × 100 + 2452 × 100) / 300 = 2451.00.
                Assert.Equal("2451.00", find("lblvwapval").Text);

                // Raises the protected OnClick of the From box, as a user's click on it would,
                // before the new range is typed.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(find("txtfrom"), new object[] { EventArgs.Empty });
                find("txtfrom").Text = "1300";
                find("txtTo").Text = "1330";
                ((Button)find("btnCalc")).PerformClick();
                // No change away from "0" can be awaited here, so the window is given a fixed 2.5
                // s.
                WindowRun.Pump(2500);
                Assert.Equal("0", find("lblvwapval").Text);
            }
        }

        /// <summary>
        /// A work space's chart on RELIANCE that its watch then turns to the NIFTY 50 index draws
        /// the index's previous close (22450), not RELIANCE's (2430).
        /// </summary>
        [Fact]
        public void WorkSpaceChartTurnedToAnIndexDrawsTheIndexsPreviousClose()
        {
            string folder = Path.Combine(LoginManager.AllUsersPath, "Data");
            Directory.CreateDirectory(folder);
            // First line is the date; the sixth field of each row is the previous close the chart
            // should use: 2430 for RELIANCE, 22450.00 for NIFTY 50, after the "||" separator.
            File.WriteAllBytes(Path.Combine(folder, "1.EOD.txt"), X.Pack.Compression.Compress(
                "20260105\r\nRELIANCE,EQ,2410,2460,2400,2430,5000,10,0.41,0,0,0,2440\r\n||\r\nNIFTY 50,-,22539.25,22593.70,22402.40,22450.00,0,-162.85,0,0,0,0,22482.03\r\n"));
            // Reloads the end-of-day data so the file just written is the one read.
            ExData.EODDatas.LoadData();
            // Shown, so that closing it releases RELIANCE's trades.
            using (var form = new Form())
            {
                var chart = new FrmCTXChart("ChartIndexTest", 1001, 0, 0, Charting.ChartData.ChartingStyle.Line);
                form.Controls.Add(chart);
                form.Show();
                // Sending the chart's own name, "ChartIndexTest", with "NIFTY 50" turns the chart
                // created for token 1001 to the index.
                EventManager.Invoke("ChartIndexTest", "NIFTY 50");
                var lchart = typeof(FrmCTXChart).GetField("LChart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
                var objects = (System.Collections.IDictionary)lchart.GetType().GetField("_objects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lchart);
                // Single also asserts that exactly one object is drawn on the chart.
                var line = objects.Values.Cast<object>().Single();
                Assert.Equal(22450.0, line.GetType().GetField("Value").GetValue(line));
            }
        }

        [Fact]
        public void ReturnChartBarsTheMonthsReturnsOfPastYears()
        {
            // A year's return of 1 % fifteen years ago, 2 % fourteen years ago … and -3 % this month.
            var values = new object[] { 2450f, -3f }.Concat(Enumerable.Range(1, 15).Select(y => (object)(16f - y))).ToArray();
            // The type is created by reflection from Prog's assembly with these boxed floats as
            // its constructor arguments.
            var returns = Activator.CreateInstance(typeof(HistoryReturn).Assembly.GetType("Prog.HisReturnVal"), values);

            // The ready test always holds, so the first ReturnHisChart found is used.
            var chart = Open<ReturnHisChart>("FrmReturnHisChart", new object[] { "1001", returns, "December" }, c => true);
            var points = chart.Chart.Series[0].Points;
            // Fifteen past years plus this month make 16 bars.
            Assert.Equal(16, points.Count);
            Assert.Equal("-15", points[0].AxisLabel);
            Assert.Equal(1.0, points[0].YValues[0]);
            Assert.Equal(-3.0, points[15].YValues[0]);
            Assert.Equal("December Month - Previous Years", chart.Chart.ChartAreas[0].AxisX.Title);
        }
    }
}
