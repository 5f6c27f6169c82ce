using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Prog.WorkSpaces;
using Core;
using Prog;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A local HTTPS server on 127.0.0.1 (the sign-in stand-in's certificate, which
    /// stubs/SignIn/trust-cert.sh makes Mono trust) that gives every request the same text.
    /// </summary>
    internal sealed class TlsOneAnswerServer : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly string Address;
        public string LastRequest;

        public TlsOneAnswerServer(string body)
        {
            string pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn", "cert", "signin.pfx");
            var certificate = new X509Certificate2(pfx, "");
            _listener.Start();
            Address = "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;
            byte[] bytes = Encoding.ASCII.GetBytes(body);
            Task.Run(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = _listener.AcceptTcpClient(); } catch { return; }
                    using (c)
                    using (var ssl = new SslStream(c.GetStream()))
                    {
                        try
                        {
                            ssl.AuthenticateAsServer(certificate);
                            var reader = new StreamReader(ssl, Encoding.ASCII);
                            LastRequest = reader.ReadLine();
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                            ssl.Write(head, 0, head.Length);
                            ssl.Write(bytes, 0, bytes.Length);
                            ssl.Flush();
                        }
                        catch (IOException) { }
                    }
                }
            });
        }

        public void Dispose() { _listener.Stop(); }
    }

    public class ProgTests
    {
        private static SimpleQuote Bar(int day, decimal high, decimal low, decimal close)
        {
            return new SimpleQuote { DateTime = new DateTime(2024, 5, day), High = high, Low = low, Close = close };
        }

        /// <summary>Daily bars as the history service writes them: date, open, high, low, close, volume.</summary>
        private static string History(params SimpleQuote[] bars)
        {
            var sb = new StringBuilder();
            foreach (var b in bars)
                sb.Append(b.DateTime.ToString("yyyyMMdd")).Append(",0,").Append(b.High).Append(',').Append(b.Low)
                  .Append(',').Append(b.Close).Append(",1000\r\n");
            return sb.ToString();
        }

        /// <summary>The live price as the feed gives it (Data's trade entry is internal).</summary>
        private static int _volume;
        internal static void LastPrice(int token, double price, double previousClose)
        {
            var mult = Symbols.Symbols.SegmentMultiplier(token);
            Data.Symbol.SymbolClose(token, (int)Math.Round(previousClose * mult));
            FeedDay.Start();
            typeof(Data.Symbol).Assembly.GetType("Data.Trades").GetMethod("UpdateTrades")
                .Invoke(null, new object[] { token, 36000, 1, (int)Math.Round(price * mult), ++_volume });
        }

        [Fact]
        public void BollingerBandsOfFiveClosesAreTheAverageAndItsDeviations()
        {
            var queue = new FixedSizeQueue<SimpleQuote>(5);
            for (int d = 1; d <= 4; d++) queue.Enqueue(Bar(d, d, d, d));
            var bb = new BollingerBands();
            bb.SetHistoryQuotes(queue, 5, 1.65m);
            var result = bb.Compute(Bar(5, 5, 5, 5));
            // Closes 1..5: average 3, population deviation √2.
            Assert.Equal(3m, result.Sma);
            Assert.Equal(3 + 1.65 * Math.Sqrt(2), (double)result.UpperBand, 6);
            Assert.Equal(3 - 1.65 * Math.Sqrt(2), (double)result.LowerBand, 6);
            // A sixth close drops the first: 2..6 average 4.
            Assert.Equal(4m, bb.Compute(Bar(6, 6, 6, 6)).Sma);
        }

        [Fact]
        public void BollingerBandsWaitForAFullLookbackOfCloses()
        {
            // A thin token: two days of history for a five-day band, as FrmBBProgress queues it.
            var queue = new FixedSizeQueue<SimpleQuote>(5);
            queue.Enqueue(Bar(1, 10, 10, 10));
            queue.Enqueue(Bar(2, 10, 10, 10));
            var bb = new BollingerBands();
            bb.SetHistoryQuotes(queue, 5, 1.65m);
            var result = bb.Compute(Bar(3, 10, 10, 10));
            Assert.Null(result.Sma);
            Assert.Null(result.UpperBand);
            Assert.Null(result.LowerBand);
        }

        [Fact]
        public void RsiReplaysTheDailyHistoryWithWilderSmoothing()
        {
            string body = History(Bar(1, 10, 10, 10), Bar(2, 11, 11, 11), Bar(3, 12, 12, 12), Bar(6, 11, 11, 11), Bar(7, 13, 13, 13));
            using (var server = new TlsOneAnswerServer(body))
            {
                LoginManager.DataserverIp = server.Address;
                var rsi = new RelativeStrengthIndex();
                rsi.SetRsiSettings(3);
                RsiResult result = rsi.RsiCompute(9101, Bar(8, 14, 14, 14));
                Assert.StartsWith("GET /IdDataService/diDataService.aspx?cmd=hdly&bar=d&t=9101&nd=30", server.LastRequest);
                // Seed: gains 1, 1, 0 and losses 0, 0, 1 over 3 bars; then +2 and +1 smoothed:
                // average gain 29/27, average loss 4/27, RSI 100 - 100 / (1 + 29/4).
                Assert.Equal(87.8788m, result.RsiValue);
            }
        }

        [Fact]
        public void StochasticPercentKIsTheCloseWithinTheLookbackRange()
        {
            string body = History(Bar(1, 110, 90, 100), Bar(2, 108, 95, 104), Bar(3, 112, 100, 110));
            using (var server = new TlsOneAnswerServer(body))
            {
                LoginManager.DataserverIp = server.Address;
                var stoch = new StochasticOscillator();
                stoch.SetStochasticSettings(3, 1, 1);
                StochResult result = stoch.StochasticCompute(9102, Bar(6, 115, 105, 111), false);
                // Last three bars: highest high 115, lowest low 95, close 111: 100 × 16 / 20.
                Assert.Equal(80m, result.Oscillator);
                // One %D period: %D is %K and %J is 3K - 2D.
                Assert.Equal(80m, result.Signal);
                Assert.Equal(80m, result.PercentJ);
            }
        }

        [Fact]
        public void StochasticSignalIsFoundWhenSlowingExceedsTheDPeriods()
        {
            // Range 90..110 each day: fast %K 0, 25, 50, 75, then 100 for the live bar.
            string body = History(Bar(1, 110, 90, 90), Bar(2, 110, 90, 95), Bar(3, 110, 90, 100), Bar(6, 110, 90, 105));
            using (var server = new TlsOneAnswerServer(body))
            {
                LoginManager.DataserverIp = server.Address;
                var stoch = new StochasticOscillator();
                stoch.SetStochasticSettings(1, 3, 2);
                StochResult result = stoch.StochasticCompute(9103, Bar(7, 110, 90, 110), false);
                // Slowing 3: slow %K 50 then 75; %D of the last two is 62.5; %J 3 × 75 - 2 × 62.5.
                Assert.Equal(75m, result.Oscillator);
                Assert.Equal(62.5m, result.Signal);
                Assert.Equal(100m, result.PercentJ);
            }
        }

        [Fact]
        public void PriceAlertFiresOnceTheLastPriceCrossesItsTarget()
        {
            var alert = new Alert(9201, AlertType.TargetPrice, AlertCriteria.GreaterThan, 100, AlertExpiry.EndOfDay, "");
            LastPrice(9201, 100, 99);
            Assert.False(alert.CheckOccurance());
            LastPrice(9201, 101, 99);
            Assert.True(alert.CheckOccurance());
            Assert.Equal(101, alert.lastTriggeredValue);
        }

        [Fact]
        public void LossAlertComparesTheSizeOfTheMove()
        {
            var alert = new Alert(9202, AlertType.PriceLossPc, AlertCriteria.GreaterThan, 2, AlertExpiry.Never, "");
            LastPrice(9202, 98, 100);   // -2 %: not more than 2
            Assert.False(alert.CheckOccurance());
            LastPrice(9202, 97, 100);   // -3 %
            Assert.True(alert.CheckOccurance());
        }

        [Fact]
        public void LossAlertDoesNotFireOnAGain()
        {
            var alert = new Alert(9203, AlertType.PriceLossPc, AlertCriteria.GreaterThan, 2, AlertExpiry.Never, "");
            LastPrice(9203, 103, 100);  // +3 %
            Assert.False(alert.CheckOccurance());
        }

        [Fact]
        public void MenuCommandsOpenProgWindowsByName()
        {
            // As the F&O menu's put-call ratios, the tools menu's market dynamics and the option
            // chain open them (after their feature checks).
            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            try
            {
                WorkSpace.Manager.Create("Prog", "FrmPutcallRatios", (IEventSource)null, WindowsBound.Get("FrmPutcallRatios"));
                WorkSpace.Manager.Create("Prog", "FrmMarketDynamics", (IEventSource)null, WindowsBound.Get("FrmMarketDynamics"));
                WorkSpace.Manager.Create("FrmOption", null, WindowsBound.Get("FrmAllMarket"));
                Application.DoEvents();
                var open = Application.OpenForms.Cast<Form>().Where(f => !f.IsDisposed).ToList();
                Assert.Single(open.OfType<FrmPutcallRatios>().SelectMany(f => f.Controls.OfType<PutcallRatio>()));
                Assert.Single(open.OfType<FrmMarketDynamics>().SelectMany(f => f.Controls.OfType<MarketDynamics>()));
                Assert.Single(open.OfType<FrmOption>().SelectMany(f => f.Controls.OfType<Option>()));
            }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Close();
                Application.DoEvents();
            }
        }

        [Fact]
        public void MarketsMenuIsBuiltUnderItsName()
        {
            var menu = MarketUtil.MarketsMenu("MARKETWATCH", "W");
            Assert.Equal(Strings.Strings.Get("MARKETWATCH"), menu.Text);
        }
    }

    [Collection("Master")]
    public class ProgWindowsTests : IClassFixture<MasterFixture>
    {
        /// <summary>Windows that can't come up here, with the reason.</summary>
        private static readonly Dictionary<string, string> Known = new Dictionary<string, string>
        {
            { "RiskDisclosure", "the sign-in's disclosure: closed without agreeing, it ends the program (Environment.Exit)" },
            { "CreateCustomIndex", "opened after the custom-index subscription check; unpaid (MaxCusIndexHisYears 0) its date range is empty and DateTimePicker throws" },
            { "CreateCustomIndexNew", "opened after the custom-index subscription check; unpaid its date range is empty and DateTimePicker throws" },
            { "FrmCustomIndex", "opened after the custom-index subscription check; unpaid its date range is empty and DateTimePicker throws" },
            { "OptionComboAlert", "needs F&O contracts in the master; with none the original selects item 0 of an empty symbol list" },
            { "TSHistory", "needs an index within the subscription's symbol limit (unpaid: 0); with none the original reads an empty index list's selection" },
        };

        /// <summary>What the callers hand the windows that read their Args.</summary>
        private static readonly Dictionary<string, object> ArgsOf = new Dictionary<string, object>
        {
            { "FrmMainChart", new Controls.ChartSelection(1001) },
            { "FrmCTXDetailedView", 1001 },
            { "FrmAlert", 1001 },
            { "FrmBBSettings", 1001 },
            { "FrmMacdSettings", 1001 },
            { "FrmRsiSettings", 1001 },
            { "FrmStochasticSettings", 1001 },
            { "Frmpeervw", 1001 },
            { "FrmSymRS", "NIFTY 50" },
            { "FrmOptionStrategy", 0 },
            { "FrmLiveScanner", new object[] { 1 } },
            { "FrmTrendScan", new object[] { 2 } },
        };

        /// <summary>The day's trace file, where the work-space manager writes what failed to open.</summary>
        private static string Trace()
        {
            string path = Path.Combine(LoginManager.AllUsersPath, "Trace-" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt");
            if (!File.Exists(path)) return "";
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Every window and panel of Prog opened by name through the work-space manager, as
        /// WorkSpace.Manager.Create("Prog", name, …) opens it, shown, left to run its first
        /// messages and closed. A window the manager could not open (its exception is in the trace)
        /// or one that throws while it runs fails; a modal message is closed and does not count.
        /// </summary>
        [Fact]
        public void EveryWindowOpensThroughTheWorkSpaceAndCloses()
        {
            ControlsTests.SignedIn();
            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            if (AppFrame.AppForm == null || AppFrame.AppForm.IsDisposed) AppFrame.Create();
            var run = WindowRun.OnSta(r =>
            {
                foreach (Type type in WindowRun.WindowTypes(typeof(MDIWorkSpace).Assembly)
                    .Where(t => t.GetConstructor(Type.EmptyTypes) != null && !Known.ContainsKey(t.Name)))
                {
                    r.Current = type.Name;
                    var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
                    int logged = Trace().Length;
                    try
                    {
                        if (ArgsOf.TryGetValue(type.Name, out var args))
                            WorkSpace.Manager.Create("Prog", type.Name, args, WindowsBound.Get(type.Name));
                        else
                            WorkSpace.Manager.Create("Prog", type.Name, (IEventSource)null, WindowsBound.Get(type.Name));
                        WindowRun.Pump(400);
                        var opened = Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList();
                        string log = Trace().Substring(logged);
                        int at = log.IndexOf(" : Opening Prog." + type.Name, StringComparison.Ordinal);
                        if (at >= 0)
                            r.Failures.Add(type.Name + ": " + string.Join(" ", log.Substring(at).Split('\n').Skip(1).Take(2).Select(l => l.Trim())));
                        else if (opened.Count == 0)
                            r.Failures.Add(type.Name + ": not opened " + log.Trim());
                        else
                            r.Opened.Add(type.Name);
                        foreach (Form f in opened) f.Close();
                        WindowRun.Pump(50);
                    }
                    catch (Exception ex)
                    {
                        r.Failures.Add(type.Name + ": " + WindowRun.Describe(ex));
                    }
                }
            });
            Assert.True(run.Failures.Count == 0, string.Join(Environment.NewLine, run.Failures));
            Assert.Contains("FrmMarketDynamics", run.Opened);
        }

        /// <summary>
        /// The FII and DII activities window, opened as the news flash opens it, resized by the
        /// user and closed, opens again at the size it was closed at.
        /// </summary>
        [Fact]
        public void FiiActivitiesOpensAgainAtTheSizeItWasClosedAt()
        {
            ControlsTests.SignedIn();
            var sizes = new List<Size>();
            var run = WindowRun.OnSta(r =>
            {
                WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
                for (int i = 0; i < 2; i++)
                {
                    WorkSpace.Manager.Create("FrmFIIActivities", null, WindowsBound.Get("FrmFIIActivities"));
                    WindowRun.Pump(300);
                    var form = Application.OpenForms.OfType<FrmFIIActivities>().Single();
                    sizes.Add(form.Size);
                    form.Size = new Size(640, 480);
                    form.Close();
                    WindowRun.Pump(50);
                }
            });
            Assert.Empty(run.Failures);
            Assert.Equal(new Size(640, 480), sizes[1]);
        }

        /// <summary>
        /// The indicator alert manager saved at a place that lies on no screen (a monitor since
        /// removed) opens on the screen and is saved there when closed.
        /// </summary>
        [Fact]
        public void IndicatorAlertManagerSavedOffScreenComesBackOnScreen()
        {
            ControlsTests.SignedIn();
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(MDIWorkSpace).Assembly
                .GetType("Prog.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["IndicatorAlertManagerWinLocation"] = new Point(-5000, -5000);
            var run = WindowRun.OnSta(r =>
            {
                WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
                WorkSpace.Manager.Create("FrmIndicatorAlertManager", null, WindowsBound.Get("FrmAlertManager"));
                WindowRun.Pump(300);
                Application.OpenForms.OfType<FrmIndicatorAlertManager>().Single().Close();
                WindowRun.Pump(50);
            });
            Assert.Empty(run.Failures);
            var saved = (Point)settings["IndicatorAlertManagerWinLocation"];
            Assert.Contains(Screen.AllScreens, s => s.Bounds.Contains(saved));
        }

        /// <summary>The F&amp;O worksheet shown in a form; its private field of that name.</summary>
        private static T Field<T>(Volume volume, string name) =>
            (T)typeof(Volume).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(volume);

        /// <summary>
        /// The F&amp;O worksheet refreshes on live updates only while its Go button is disabled: so
        /// once loaded, and once a changed choice is applied with Go, the button is disabled.
        /// </summary>
        [Fact]
        public void VolumeGoButtonIsDisabledOnceTheChoiceIsApplied()
        {
            ControlsTests.SignedIn();
            var totalSymbol = typeof(FeatureMaster).GetProperty("TotalSymbol");
            var limit = totalSymbol.GetValue(null);
            totalSymbol.SetValue(null, 1);
            var states = new List<bool>();
            try
            {
                var run = WindowRun.OnSta(r =>
                {
                    try
                    {
                        using (var form = new Form())
                        {
                            var volume = new Volume { Dock = DockStyle.Fill };
                            form.Controls.Add(volume);
                            form.Show();
                            WindowRun.Pump(200);
                            var go = Field<Button>(volume, "btnGo");
                            states.Add(go.Enabled);
                            Field<ComboBox>(volume, "cboIdx").SelectedItem = "NIFTY 50";
                            states.Add(go.Enabled);
                            // No F&O scrips in this master: loaded, the worksheet has no rows.
                            typeof(Volume).GetField("DicVol", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                .SetValue(volume, new Dictionary<int, WorkSheet>());
                            go.PerformClick();
                            states.Add(go.Enabled);
                        }
                    }
                    catch (Exception ex) { r.Failures.Add(WindowRun.Describe(ex)); }
                });
                Assert.Empty(run.Failures);
                Assert.Equal(new[] { false, true, false }, states);
            }
            finally
            {
                totalSymbol.SetValue(null, limit);
            }
        }

        /// <summary>
        /// A scrip without support and resistance levels, read after one whose price was past
        /// its resistance, gets no level of its own rather than the previous scrip's.
        /// </summary>
        [Fact]
        public void VolumeScripWithoutLevelsTakesNoLevelFromThePreviousScrip()
        {
            var run = WindowRun.OnSta(r =>
            {
                try
                {
                    using (var volume = new Volume())
                    {
                        typeof(Volume).GetField("rslevel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(volume, 4);
                        typeof(Volume).GetMethod("Getpivotvalnrfut", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(volume, new object[] { 1001 });
                        if (Field<int>(volume, "rslevel") != 0) r.Failures.Add("level " + Field<int>(volume, "rslevel"));
                    }
                }
                catch (Exception ex) { r.Failures.Add(WindowRun.Describe(ex)); }
            });
            Assert.Empty(run.Failures);
        }

        /// <summary>
        /// BSE picked in the F&amp;O worksheet when SENSEX is not among its lists (beyond the
        /// subscription's symbol limit, or not sent): the first list is chosen instead.
        /// </summary>
        [Fact]
        public void VolumeBseWithoutSensexChoosesTheFirstList()
        {
            ControlsTests.SignedIn();
            var totalSymbol = typeof(FeatureMaster).GetProperty("TotalSymbol");
            var limit = totalSymbol.GetValue(null);
            var maps = (Array)typeof(Symbols.SIMap).GetField("MsiData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            totalSymbol.SetValue(null, 1);
            Symbols.SIMap.IdxInit(2, "M\t\r\nBSE 100\t");
            Symbols.SIMap.UpdateAssociation(2, new[] { "BSE 100\tRELIND\tEQ" });
            string chosen = null;
            try
            {
                var run = WindowRun.OnSta(r =>
                {
                    try
                    {
                        using (var volume = new Volume())
                        {
                            Field<ComboBox>(volume, "cboXcg").SelectedIndex = 1;
                            chosen = Field<ComboBox>(volume, "cboIdx").SelectedItem as string;
                        }
                    }
                    catch (Exception ex) { r.Failures.Add(WindowRun.Describe(ex)); }
                });
                Assert.Empty(run.Failures);
                Assert.Equal("All Markets", chosen);
            }
            finally
            {
                maps.SetValue(null, 2);
                totalSymbol.SetValue(null, limit);
            }
        }

        /// <summary>
        /// A scrip whose near-month future fell, in the F&amp;O worksheet of a user whose regional
        /// format writes the minus sign last (Arabic: "1.00-"): the scrip keeps its row, with its fall.
        /// </summary>
        [Fact]
        public void VolumeKeepsAScripWhoseFutureFellInAFormatWithTheMinusSignLast()
        {
            ControlsTests.SignedIn();
            // A scrip with 18 futures (the master gives contract months from 19 scrips on), the
            // first in the near month.
            var lines = new List<string> { "1|1000777|0|VOLTEST|VOLTEST LTD|NSE|C|EQ|0|1|XX|0|N|S|1|777|EQT|1|0|0.05|INE000V01010|EQ|VOLTEST-EQ" };
            for (int i = 1; i <= 18; i++)
                lines.Add($"1|{2000700 + i}|1000777|VOLTEST|VOLTEST FUT {i}|NSE|D|XX|0|50|XX|20991230|N|I|2|{700 + i}|FUT|1|{(i == 1 ? 1 : 2)}|0.05||XX|VOLTEST{i}");
            Symbols.Symbols.DoInit(new[] { string.Join("\r\n", lines), "!", "!", "!" }, 1);
            string data = Path.Combine(LoginManager.AllUsersPath, "Data");
            Directory.CreateDirectory(data);
            // Its previous open interest (the worksheet lists scrips with OI and average volumes).
            File.WriteAllBytes(Path.Combine(data, "1.EOD.txt"), X.Pack.Compression.Compress("20260105\r\nVOLTEST,EQ,100,101,99,100,5000,0,0,1000,1000,0,100\r\n"));
            ExData.EODDatas.LoadData();
            // Its 5- and 21-day average volumes.
            File.WriteAllBytes(Path.Combine(data, "1.LSData.txt"), X.Pack.Compression.Compress(
                LoginManager.GetLTDateFromServer(1).ToString("yyyyMMdd") + "\n" + "VOLTEST" + string.Concat(Enumerable.Repeat(",0", 24)) + ",4000,4000,0,0,0,0"));
            ExData.LiveScannerData.LoadData();
            ProgTests.LastPrice(1000777, 100, 100);
            ProgTests.LastPrice(2000701, 99, 100);
            Data.Symbol.SymbolOI(2000701, 1200);
            Dictionary<int, WorkSheet> rows = null;
            try
            {
                var run = WindowRun.OnSta(r =>
                {
                    try
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-AE");
                        using (var form = new Form())
                        {
                            var volume = new Volume { Dock = DockStyle.Fill };
                            form.Controls.Add(volume);
                            form.Show();
                            WindowRun.Pump(200);
                            rows = Field<Dictionary<int, WorkSheet>>(volume, "DicVol");
                        }
                    }
                    catch (Exception ex) { r.Failures.Add(WindowRun.Describe(ex)); }
                });
                Assert.Empty(run.Failures);
                Assert.Equal(new[] { 1000777 }, rows.Keys);
                Assert.Equal(-1, rows[1000777].NrPriChgPer);
            }
            finally
            {
                new MasterFixture();
            }
        }

        /// <summary>
        /// The trend scanner's Others tab applied with its "OI greater than" filter ticked and the
        /// box left empty: the window goes on without an error.
        /// </summary>
        [Fact]
        public void TrendScannersOthersApplyWithAnEmptyOIBoxRaisesNoError()
        {
            ControlsTests.SignedIn();
            var run = WindowRun.OnSta(r =>
            {
                WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
                WorkSpace.Manager.Create("Prog", "FrmTrendScan", new object[] { 2 }, WindowsBound.Get("FrmTrendScan"));
                WindowRun.Pump(300);
                var scanner = Application.OpenForms.OfType<FrmTrendScan>().Single().Controls.OfType<FrmTrendScanner>().Single();
                T Field<T>(string name) => (T)typeof(FrmTrendScanner).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(scanner);
                Field<FilterCardPanel>("chkGreaterper").Selected = true;
                Field<TextBox>("txtOIHigh").Text = "";
                r.Current = "Apply";
                try { Field<Button>("btnApply").PerformClick(); }
                catch (Exception ex) { r.Failures.Add(WindowRun.Describe(ex)); }
                WindowRun.Pump(100);
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
                WindowRun.Pump(50);
            });
            Assert.Empty(run.Failures);
        }
    }
}
