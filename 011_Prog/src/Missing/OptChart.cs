using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Prog
{
    /// <summary>
    /// Open interest (or its change since the previous day) of an expiry's calls and puts by
    /// strike, as two bar series, refreshed every few seconds from the live quotes.
    /// </summary>
    public class OptChart : UserControl
    {
        private readonly List<int> _contracts;
        private readonly bool _change;
        private readonly Chart _chart = new Chart { Dock = DockStyle.Fill };
        private readonly Timer _timer = new Timer { Interval = 5000 };

        /// <param name="underlying">the underlying's token</param>
        /// <param name="kind">1 for options</param>
        /// <param name="name">the underlying's name</param>
        /// <param name="contracts">the expiry's option contracts</param>
        /// <param name="change">the change of open interest rather than the open interest</param>
        /// <param name="expiry">the expiry (yyyyMMdd)</param>
        public OptChart(int underlying, int kind, string name, List<int> contracts, bool change, string expiry)
        {
            _contracts = contracts ?? new List<int>();
            _change = change;
            var area = new ChartArea("OI");
            area.AxisX.Title = "Strike";
            area.AxisY.Title = change ? "Change in OI" : "Open interest";
            area.AxisX.MajorGrid.LineColor = Color.Gainsboro;
            area.AxisY.MajorGrid.LineColor = Color.Gainsboro;
            _chart.ChartAreas.Add(area);
            _chart.Legends.Add(new Legend("Legend") { Docking = Docking.Top });
            _chart.Titles.Add(name + " " + expiry);
            _chart.Series.Add(new Series("Call") { ChartType = SeriesChartType.Column, Color = Color.SeaGreen });
            _chart.Series.Add(new Series("Put") { ChartType = SeriesChartType.Column, Color = Color.IndianRed });
            Controls.Add(_chart);
            Plot();
            _timer.Tick += (s, e) => Plot();
            _timer.Start();
        }

        /// <summary>The calls' and puts' figure by strike, strikes ascending.</summary>
        internal static SortedDictionary<float, double[]> ByStrike(IEnumerable<int> contracts, Func<int, double> figure)
        {
            var result = new SortedDictionary<float, double[]>();
            foreach (int t in contracts)
            {
                string type = Symbols.Symbols.OPType(t);
                if (type != "CE" && type != "PE") continue;
                float.TryParse(Symbols.Symbols.StrikePrice(t), out float strike);
                if (!result.TryGetValue(strike, out double[] v)) result[strike] = v = new double[2];
                v[type == "CE" ? 0 : 1] += figure(t);
            }
            return result;
        }

        private void Plot()
        {
            var data = ByStrike(_contracts, t =>
            {
                double.TryParse(Data.Symbol.Value(t, _change ? "SYMBOL_CHANGEOI" : "SYMBOL_OI"), out double v);
                return v;
            });
            _chart.Series["Call"].Points.Clear();
            _chart.Series["Put"].Points.Clear();
            foreach (var kv in data)
            {
                _chart.Series["Call"].Points.AddXY(kv.Key, kv.Value[0]);
                _chart.Series["Put"].Points.AddXY(kv.Key, kv.Value[1]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
