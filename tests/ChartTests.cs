using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Charting.Graph;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The advanced chart as FrmMainChart shows it: saved preferences and settings lines, then
    /// SetMarketSymbol for RELIANCE (token 1001, market 1) of the master fixture.
    /// </summary>
    [Collection("Master")]
    public class ChartTests : IClassFixture<MasterFixture>
    {
        private const string Daily = "False,False,False,False,False,False,True,False,False,False,False";

        /// <summary>Four stored days; the fourth falls below the first three.</summary>
        private static readonly string[] History =
        {
            "20240102,9.5,11,9,10,100", "20240103,10,13,11,12,200", "20240104,12,12.5,10.5,11,300", "20240105,11,12,8,8.5,400",
        };

        private static void StoreHistory()
        {
            string dir = LoginManager.AllUsersPath + "Data/Charts/1/DHistory/CM/";
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "RELIANCE.dat", string.Join("\r\n", History) + "\r\n");
        }

        private static AxStockChartX Shown(Form f, string preferences, string settings)
        {
            Store.Insert("ChartPreferences", preferences);
            Store.Insert("ChartSettings", settings);
            var chart = new Chart { Dock = DockStyle.Fill };
            f.Controls.Add(chart);
            f.CreateControl();
            chart.SetMarketSymbol(false, "CM", "RELIANCE", 1001);
            return chart.Controls.OfType<AxStockChartX>().Single();
        }

        [Fact]
        public void SettingsLineChoosesTheSignalsAndTheirParametersAndIsSavedBack()
        {
            TestFolder.Use();
            StoreHistory();
            // RSI 2 (70/30) and EMA 3/6 on, stochastic and super trend off
            const string settings = "1|0|1|1|1|0|0|2|70|30|1|14|3|3|0|10|3|0|3|6|1";
            using (var f = new Form())
            {
                AxStockChartX c = Shown(f, Daily, settings);
                Assert.Equal(4, c.RecordCount);
                Assert.Equal(8.5, c.GetValue("RELIANCE.close", 4));
                // Wilder: gains 2, 0, 0 and losses 0, 1, 2.5 give averages 1/0.5 then 0.5/1.5
                Assert.Equal(100 - 100 / 3.0, c.GetValue("RSI", 3), 6);
                Assert.Equal(25, c.GetValue("RSI", 4), 6);
                // seeded with the average of the first three closes, then k = 0.5
                Assert.Equal(11, c.GetValue("EMA 3", 3), 6);
                Assert.Equal(9.75, c.GetValue("EMA 3", 4), 6);
                Assert.True(double.IsNaN(c.GetValue("Stochastic %K", 4)));
            }
            // closing the chart writes the settings line again
            Assert.Equal(settings, Store.Get("ChartSettings"));
        }

        [Fact]
        public void SuperTrendFollowsTheLowerBandUntilTheCloseFallsThrough()
        {
            TestFolder.Use();
            StoreHistory();
            // super trend: ATR over 2 bars, multiplier 1
            string settings = "1|0|1|1|1|0|0|14|70|30|0|14|3|3|0|2|" + 1.0f.ToString(CultureInfo.CurrentCulture) + "|1|9|21|0";
            using (var f = new Form())
            {
                AxStockChartX c = Shown(f, Daily, settings);
                // ATR 2.5, 2.25, 3.125: the lower band holds at 9.5, then the close 8.5 turns the trend
                // and the line moves to the upper band, 10 + 3.125
                Assert.True(double.IsNaN(c.GetValue("SuperTrend", 1)));
                Assert.Equal(9.5, c.GetValue("SuperTrend", 2), 6);
                Assert.Equal(9.5, c.GetValue("SuperTrend", 3), 6);
                Assert.Equal(13.125, c.GetValue("SuperTrend", 4), 6);
            }
        }

        [Fact]
        public void DailyButtonShowsTheStoredDaysAndIsSavedForTheNextChart()
        {
            TestFolder.Use();
            StoreHistory();
            using (var f = new Form())
            {
                // no preferences saved: the chart opens on 5-minute bars
                AxStockChartX c = Shown(f, "", "");
                f.Controls.OfType<Chart>().Single().Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>())
                    .Single(b => Equals(b.Tag, Charting.ChartData.ChartPreferences.TYPE_EOD)).PerformClick();
                Assert.EndsWith("RELIANCE (D)", f.Text);
                Assert.Equal(4, c.RecordCount);
                Assert.Equal(12, c.GetValue("RELIANCE.close", 2));
                Assert.Equal(8.5, c.GetValue("RELIANCE.close", 4));
            }
            Assert.Equal("False,False,False,False,False,False,True,False,False,True,False", Store.Get("ChartPreferences"));
        }

        [Fact]
        public void IntradayBarsAreMadeFromTheDaysTrades()
        {
            TestFolder.Use();
            // trades cached for the day: seconds of the day, price in paise, quantity
            string tq = LoginManager.AllUsersPath + "Data/TQ/";
            Directory.CreateDirectory(tq);
            File.WriteAllText(tq + "1001.dat", "33300\t245000\t10\t0\r\n33420\t245500\t5\t0\r\n33480\t244000\t7\t0\r\n33600\t246000\t1\t0\r\n");
            using (var f = new Form())
            {
                // no preferences saved: 5-minute bars
                AxStockChartX c = Shown(f, "", "");
                Assert.Equal(2, c.RecordCount);
                Assert.Equal(2450, c.GetValue("RELIANCE.open", 1));
                Assert.Equal(2455, c.GetValue("RELIANCE.high", 1));
                Assert.Equal(2440, c.GetValue("RELIANCE.low", 1));
                Assert.Equal(2440, c.GetValue("RELIANCE.close", 1));
                Assert.Equal(22, c.GetValue("RELIANCE.volume", 1));
                Assert.Equal(2460, c.GetValue("RELIANCE.close", 2));
            }
        }

        [Fact]
        public void MiniChartGroupsStoredDaysIntoWeeks()
        {
            TestFolder.Use();
            StoreHistory();
            // period 8 (five years), interval 1 (weekly)
            var bars = new Charting.ChartData.Data().Get("CM", 1, "RELIANCE", 8, 1, false, 1001);
            var week = Assert.Single(bars);
            Assert.Equal("20240105", week.Date);
            Assert.Equal(9.5, week.Open);
            Assert.Equal(13, week.High);
            Assert.Equal(8, week.Low);
            Assert.Equal(8.5, week.Close);
            Assert.Equal(1000, week.Vol);
        }
    }
}
