using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Core;
using Prog;
using Xunit;

namespace Tests
{
    /// <summary>The test master with SBIN and a month of its calls and puts, strikes 1000 to
    /// 1500 (the master gives contract months only once it holds 19 scrips), and TCS with a month
    /// of its own, strikes 3000 to 3500.</summary>
    public class OptionsMasterFixture : MasterFixture
    {
        public OptionsMasterFixture()
        {
            var lines = new List<string> { Nse, NoLot, "1|1003045|0|SBIN|STATE BANK OF INDIA|NSE|C|EQ|0|1|XX|0|N|S|1|3045|EQT|1|0|0.05|INE062A01020|EQ|SBIN-EQ" };
            for (int strike = 1000, token = 2047100; strike <= 1500; strike += 50)
                foreach (string type in new[] { "CE", "PE" })
                    lines.Add($"1|{++token}|1003045|SBIN|SBIN99JAN{strike}{type}|NSE|D|XX|{strike}|500|{type}|20990129|N|S|1|{token - 2000000}|OPT|3|1|0.05||XX|SBIN99JAN{strike}{type}");
            lines.Add("1|1003046|0|TCS|TATA CONSULTANCY SERVICES|NSE|C|EQ|0|1|XX|0|N|S|1|11536|EQT|1|0|0.05|INE467B01029|EQ|TCS-EQ");
            for (int strike = 3000, token = 2048100; strike <= 3500; strike += 50)
                foreach (string type in new[] { "CE", "PE" })
                    lines.Add($"1|{++token}|1003046|TCS|TCS99JAN{strike}{type}|NSE|D|XX|{strike}|175|{type}|20990129|N|S|1|{token - 2000000}|OPT|3|1|0.05||XX|TCS99JAN{strike}{type}");
            UC.GetAuthentication("STOK\r\nED20991231\r\nXC1,2\r\nMK1,NSE,20991231,A\r\nMK2,BSE,20991231,A", null);
            Symbols.Symbols.DoInit(new[] { string.Join("\r\n", lines), Bse, "!", "!" }, 1);
        }
    }

    /// <summary>The windows built on the chart control open and draw the series their own code computes.</summary>
    [Collection("Master")]
    public class ChartControlTests : IClassFixture<OptionsMasterFixture>, IClassFixture<AnalyticsFixture>
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static Form Host(Control panel)
        {
            var form = new Form { Width = 900, Height = 700 };
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            form.Show();
            return form;
        }

        private static void PumpUntil(Func<bool> done, int ms = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) WindowRun.Pump(50);
        }

        private readonly List<DataPoint> _payoff = new List<DataPoint>();
        private DataPointCollection _custom;
        private Series _sectors, _trend, _nearHigh, _nearLow;
        private List<List<double>> _pulseBars;

        [Fact]
        public void ChartWindowsDrawTheirSeries()
        {
            ControlsTests.SignedIn();
            string customIndex = LoginManager.AllUsersPath + "\\Data\\Charts\\CustomIndex\\DHistory\\";
            Directory.CreateDirectory(customIndex);
            File.WriteAllText(customIndex + "MYINDEX.dat", "20240502,1010\r\n20240503,1025.5\r\n20240506,1018\r\n");
            var run = WindowRun.OnSta(r =>
            {
                try { Open(r); }
                catch (Exception ex) { r.Failures.Add(r.Current + ": " + WindowRun.Describe(ex)); }
                finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
            });
            Assert.True(run.Failures.Count == 0, string.Join(Environment.NewLine, run.Failures));

            // Bull call spread, one lot of 500, no premiums on the feed: nothing below 1300, the
            // full 100 points (50,000) above 1400, half of it at 1350.
            Assert.NotEmpty(_payoff);
            Assert.Equal(0, _payoff.Where(p => p.XValue <= 1300).Max(p => p.YValues[0]));
            Assert.Equal(50000, _payoff.Where(p => p.XValue >= 1400).Min(p => p.YValues[0]));
            Assert.Equal(25000, _payoff.Single(p => p.XValue == 1350).YValues[0]);

            Assert.Equal(new[] { 1010, 1025.5, 1018 }, _custom.Select(p => p.YValues[0]));
            Assert.Equal(new DateTime(2024, 5, 2), DateTime.FromOADate(_custom[0].XValue));

            // The analysis stand-in splits 6,000 of HDFCBANK and 2,000 of INFY by sector.
            Assert.Equal(new[] { "BANKS", "IT" }, _sectors.Points.Select(p => p.AxisLabel));
            Assert.Equal(new[] { 75d, 25 }, _sectors.Points.Select(p => p.YValues[0]));

            // NIFTY 50's five sample members: two near their 52-week high, one near its low.
            Assert.Equal(new[] { 40d, 20 }, _trend.Points.Select(p => p.YValues[0]));
            Assert.Equal(2, _nearHigh.Points.Single().YValues[0]);
            Assert.Equal(1, _nearLow.Points.Single().YValues[0]);
            // The five days' net equity flows of FII.txt and DII.txt (newest first there), oldest first.
            Assert.Equal(new[] { 429.65, 1105.55, -690.60, -769.85, 1255.45 }, _pulseBars[0]);
            Assert.Equal(new[] { 655.25, 880.20, -630.25, -769.25, 1559.45 }, _pulseBars[1]);
        }

        [Fact]
        public void ABoughtCallLosesItsPremiumBelowTheStrikeAndGainsAboveStrikePlusPremium()
        {
            ControlsTests.SignedIn();
            // The feed trades SBIN's 1200 call at 42.40.
            var packet = new List<byte> { (byte)'T' };
            foreach (var v in new[] { 2047109, 1000, 10, 4240, 500 }) packet.AddRange(BitConverter.GetBytes(v));
            FeedDay.Start();
            Data.DataParse.PutData(packet.ToArray());
            for (int i = 0; i < 100 && Data.Symbol.Value(2047109, "SYMBOL_TPRICE") != "42.40"; i++) System.Threading.Thread.Sleep(50);

            var payoff = new List<DataPoint>();
            string title = null;
            var run = WindowRun.OnSta(r =>
            {
                var pay = new OptionPayOffCus();
                Form form = Host(pay);
                WindowRun.Pump(300);
                Field<ComboBox>(pay, "cboStrike").SelectedItem = 1200f;
                Field<ComboBox>(pay, "cboBuySell").SelectedIndex = 0;
                Field<Button>(pay, "btnAdd").PerformClick();
                Field<Button>(pay, "btnCompute").PerformClick();
                var chart = Field<Chart>(pay, "chart1");
                PumpUntil(() => chart.Series[0].Points.Count > 0);
                payoff.AddRange(chart.Series[0].Points);
                title = chart.Titles[0].Text;
                form.Close();
            });
            Assert.Empty(run.Failures);

            // One lot of 500: 500 x 42.40 lost at or below 1200, a gain past 1242.40 that grows.
            Assert.NotEmpty(payoff);
            Assert.All(payoff.Where(p => p.XValue <= 1200), p => Assert.Equal(-21200, p.YValues[0], 0));
            var above = payoff.Where(p => p.XValue > 1242.4).Select(p => p.YValues[0]).ToList();
            Assert.True(above.Count > 1 && above.All(y => y > 0) && above.SequenceEqual(above.OrderBy(y => y)), string.Join(",", above.Take(5)));
            Assert.Equal("Profit above 1,242", title);
        }

        [Fact]
        public void DoubleClickingABlankRowBelowThePayoffLegsDoesNothing()
        {
            OnPayoff(pay =>
            {
                Field<ComboBox>(pay, "cboStrike").SelectedItem = 1200f;
                Field<Button>(pay, "btnAdd").PerformClick();
                // One leg, and the table pads itself to six rows; the fourth is blank.
                var grid = Field<Core.Table.Table>(pay, "_tbl").Grid;
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 3) });
            });
        }

        [Fact]
        public void ASymbolPickedAgainSubscribesItsOwnOptions()
        {
            var tokens = new List<int>();
            OnPayoff(pay =>
            {
                // SBIN is picked first; then TCS, then SBIN again from the strike cache.
                var symbol = Field<SearchableComboBox>(pay, "cboSymbol");
                symbol.SelectValue("TCS");
                symbol.SelectValue("SBIN");
                tokens.AddRange(Field<List<int>>(pay, "_tokenList"));
            });
            Assert.NotEmpty(tokens);
            Assert.All(tokens, t => Assert.Equal("SBIN", Symbols.Symbols.Ticker(t)));
        }

        /// <summary>Opens the payoff window signed in, runs the steps on it, and fails on an error.</summary>
        private static void OnPayoff(Action<OptionPayOffCus> steps)
        {
            ControlsTests.SignedIn();
            var run = WindowRun.OnSta(r =>
            {
                r.Current = "OptionPayOffCus";
                var pay = new OptionPayOffCus();
                Form form = Host(pay);
                try
                {
                    WindowRun.Pump(300);
                    steps(pay);
                }
                catch (Exception ex) { r.Failures.Add(r.Current + ": " + WindowRun.Describe(ex)); }
                finally { form.Close(); }
            });
            Assert.True(run.Failures.Count == 0, string.Join(Environment.NewLine, run.Failures));
        }

        private void Open(WindowRun r)
        {
            // The payoff chart: a 1300 call bought and a 1400 call sold, then Compute.
            r.Current = "OptionPayOffCus";
            var pay = new OptionPayOffCus();
            Form form = Host(pay);
            WindowRun.Pump(300);
            var strike = Field<ComboBox>(pay, "cboStrike");
            var side = Field<ComboBox>(pay, "cboBuySell");
            strike.SelectedItem = 1300f;
            side.SelectedIndex = 0;
            Field<Button>(pay, "btnAdd").PerformClick();
            strike.SelectedItem = 1400f;
            side.SelectedIndex = 1;
            Field<Button>(pay, "btnAdd").PerformClick();
            Field<Button>(pay, "btnCompute").PerformClick();
            var chart = Field<Chart>(pay, "chart1");
            PumpUntil(() => chart.Series[0].Points.Count > 0);
            _payoff.AddRange(chart.Series[0].Points);
            form.Close();

            // A custom index's daily history, from the file the custom-index manager keeps.
            r.Current = "FrmCustomIndexChart";
            var custom = new FrmCustomIndexChart { Args = new object[] { "MYINDEX" } };
            custom.Show();
            WindowRun.Pump(500);
            _custom = Field<Chart>(custom, "chart1").Series[0].Points;
            custom.Close();

            // Market pulse's FII and DII trend bars, from the files the start stores from the data server.
            r.Current = "FrmMarketPulse";
            foreach (string file in new[] { "FII.txt", "DII.txt" })
                SDManager.WriteBytes(SDManager.GetCompressData(LoginManager.HttpProtocal + LoginManager.DataServerIP + "/Data/" + file, out _), file);
            var pulse = new FrmMarketPulse();
            pulse.Show();
            WindowRun.Pump(500);
            _pulseBars = JoinTests.Descendants(pulse).Select(c => c.Tag).OfType<List<double>>().ToList();
            pulse.Close();

            // The windows below load on awaits: their continuations run on this thread's messages.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new LoginTests.ThreadContext());

            // Portfolio analysis, as the portfolio manager's analysis cell opens it.
            r.Current = "PortfolioAnalysisV2";
            var request = new Controls.PortfolioAnalysisRequest
            {
                PortfolioName = "Mine",
                Stocks = new List<Controls.StockData>
                {
                    new Controls.StockData { Ticker = "HDFCBANK", CurrentValue = 6000, CostValue = 5000 },
                    new Controls.StockData { Ticker = "INFY", CurrentValue = 2000, CostValue = 2500 },
                },
            };
            var analysis = new Controls.PortfolioAnalysisV2(request, new Dictionary<string, double>(), new Dictionary<string, float>(), "PORTFOLIOTRACKER", new List<string>());
            analysis.Show();
            var sector = Field<Chart>(analysis, "_sector");
            PumpUntil(() => sector.Series.Count > 0);
            _sectors = sector.Series[0];
            analysis.Close();

            // The trend indicator (FrmIndexIndicator, which nothing opens) and its panel.
            r.Current = "FrmIndexIndicator";
            var trendForm = new FrmIndexIndicator();
            trendForm.Show();
            var trend = Field<IndexIndicatorUC>(trendForm, "indexIndicator");
            var bar = Field<Chart>(trend, "chartBar");
            PumpUntil(() => bar.Series["NearHighCount"].Points.Count > 0 && Field<Chart>(trend, "chartPie").Series[0].Points.Count > 0);
            _trend = Field<Chart>(trend, "chartPie").Series["NearHighLow"];
            _nearHigh = bar.Series["NearHighCount"];
            _nearLow = bar.Series["NearLowCount"];
            trendForm.Close();

            WindowRun.Pump(200);
        }
    }
}
