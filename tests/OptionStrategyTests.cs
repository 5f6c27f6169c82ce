using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Core;
using Prog;
using Xunit;

namespace Tests
{
    /// <summary>The test master with NIFTY 50's row (token 1026000, the underlying its derivatives
    /// name) and a month of NIFTY's calls and puts, strikes 22000 to 23000, lot 75.</summary>
    public class IndexOptionsMasterFixture : MasterFixture
    {
        public IndexOptionsMasterFixture()
        {
            var lines = new List<string> { Nse, NoLot, "1|1026000|0|NIFTY|NIFTY 50|NSE|D|EQ|0|1||0|N|I|1|26000|IDX|0|0|0.05||XX|NIFTY" };
            for (int strike = 22000, token = 2035100; strike <= 23000; strike += 100)
                foreach (string type in new[] { "CE", "PE" })
                    lines.Add($"1|{++token}|1026000|NIFTY|NIFTY99JAN{strike}{type}|NSE|D|XX|{strike}|75|{type}|20990129|N|I|1|{token - 2000000}|OPT|5|1|0.05||XX|NIFTY99JAN{strike}{type}");
            UC.GetAuthentication("STOK\r\nED20991231\r\nXC1,2\r\nMK1,NSE,20991231,A\r\nMK2,BSE,20991231,A", null);
            Symbols.Symbols.DoInit(new[] { string.Join("\r\n", lines), Bse, "!", "!" }, 1);
        }
    }

    [Collection("Master")]
    public class OptionStrategyTests : IClassFixture<IndexOptionsMasterFixture>
    {
        [Fact]
        public void ABoughtCallLosesItsPremiumBelowTheStrikeAndGainsAboveStrikePlusPremium()
        {
            ControlsTests.SignedIn();
            // The feed trades NIFTY's 22500 call at 312.40.
            var packet = new List<byte> { (byte)'T' };
            foreach (var v in new[] { 2035111, 1000, 10, 31240, 500 }) packet.AddRange(BitConverter.GetBytes(v));
            FeedDay.Start();
            Data.DataParse.PutData(packet.ToArray());
            for (int i = 0; i < 100 && Data.Symbol.Value(2035111, "SYMBOL_TPRICE") != "312.40"; i++) System.Threading.Thread.Sleep(50);

            var payoff = new List<DataPoint>();
            string title = null;
            var run = WindowRun.OnSta(r =>
            {
                var pay = new OptionPayOffCus();
                Form form = ChartControlTests.Host(pay);
                WindowRun.Pump(300);
                ChartControlTests.Field<ComboBox>(pay, "cboStrike").SelectedItem = 22500f;
                ChartControlTests.Field<ComboBox>(pay, "cboBuySell").SelectedIndex = 0;
                ChartControlTests.Field<Button>(pay, "btnAdd").PerformClick();
                ChartControlTests.Field<Button>(pay, "btnCompute").PerformClick();
                var chart = ChartControlTests.Field<Chart>(pay, "chart1");
                ChartControlTests.PumpUntil(() => chart.Series[0].Points.Count > 0);
                payoff.AddRange(chart.Series[0].Points);
                title = chart.Titles[0].Text;
                form.Close();
            });
            Assert.Empty(run.Failures);

            // One lot of 75: 75 x 312.40 lost at or below 22500, a gain past 22812.40 that grows.
            Assert.NotEmpty(payoff);
            Assert.All(payoff.Where(p => p.XValue <= 22500), p => Assert.Equal(-23430, p.YValues[0], 0));
            var above = payoff.Where(p => p.XValue > 22812.4).Select(p => p.YValues[0]).ToList();
            Assert.True(above.Count > 1 && above.All(y => y > 0) && above.SequenceEqual(above.OrderBy(y => y)), string.Join(",", above.Take(5)));
            Assert.Equal("Profit above 22,812", title);
        }
    }
}
