/*
 * Turns an expiry's option contracts into a strike-sorted table of call and put figures and draws
 * it as a bar chart. ByStrike does the grouping. Plot feeds it each token's open interest or
 * change from Data.Symbol.Value, swaps the result into _data and asks for a repaint. OnPaint
 * scales every bar against one shared range that always includes zero. A WinForms timer repeats
 * Plot every five seconds on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// Open interest (or its change since the previous day) of an expiry's calls and puts by
    /// strike, drawn as pairs of bars (calls green, puts red), refreshed every few seconds from
    /// the live quotes.
    /// </summary>
    public class OptChart : UserControl
    {
        private static readonly Color CallColor = Color.SeaGreen;
        private static readonly Color PutColor = Color.IndianRed;
        private readonly List<int> _contracts;
        private readonly bool _change;
        private readonly string _title;
        private readonly Timer _timer = new Timer { Interval = 5000 };
        /// <summary>
        /// Maps each strike to a two-element array, index 0 for calls and 1 for puts. Plot replaces
        /// the whole dictionary rather than editing it, so OnPaint always sees one complete set.
        /// </summary>
        private SortedDictionary<float, double[]> _data = new SortedDictionary<float, double[]>();

        /// <param name="underlying">the underlying's token</param>
        /// <param name="kind">1 for options</param>
        /// <param name="name">the underlying's name</param>
        /// <param name="contracts">the expiry's option contracts</param>
        /// <param name="change">the change of open interest rather than the open interest</param>
        /// <param name="expiry">the expiry (yyyyMMdd)</param>
        public OptChart(int underlying, int kind, string name, List<int> contracts, bool change, string expiry)
        {
            // A null list becomes empty, which makes every paint show "No data".
            _contracts = contracts ?? new List<int>();
            _change = change;
            _title = name + " " + expiry + (change ? " - change in OI" : " - open interest");
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            // The first Plot runs before the timer starts, so the first paint already has data
            // instead of waiting five seconds.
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
                // A strike that does not parse leaves strike at 0, so all such contracts share one
                // bucket at 0.
                float.TryParse(Symbols.Symbols.StrikePrice(t), out float strike);
                // v is the array stored in the dictionary, so adding to it below updates the
                // stored pair.
                if (!result.TryGetValue(strike, out double[] v)) result[strike] = v = new double[2];
                // Contracts at one strike are summed: two CE tokens at 100 with figures 5 and 7
                // give the pair [12, 0].
                v[type == "CE" ? 0 : 1] += figure(t);
            }
            return result;
        }

        private void Plot()
        {
            _data = ByStrike(_contracts, t =>
            {
                // A missing or unparseable quote counts as 0.
                double.TryParse(Data.Symbol.Value(t, _change ? "SYMBOL_CHANGEOI" : "SYMBOL_OI"), out double v);
                return v;
            });
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.DrawString(_title, Font, Brushes.Black, 8, 4);
            using (var call = new SolidBrush(CallColor))
            using (var put = new SolidBrush(PutColor))
            {
                g.FillRectangle(call, Width - 120, 8, 10, 10);
                g.DrawString("Call", Font, Brushes.Black, Width - 106, 5);
                g.FillRectangle(put, Width - 70, 8, 10, 10);
                g.DrawString("Put", Font, Brushes.Black, Width - 56, 5);

                // Leaves 70 pixels on the left for axis labels, 28 on top for the title and
                // legend, and 32 below for strike labels.
                var area = new Rectangle(70, 28, Width - 90, Height - 60);
                if (_data.Count == 0 || area.Width <= 0 || area.Height <= 0)
                {
                    TextRenderer.DrawText(g, "No data", Font, ClientRectangle, Color.Gray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    return;
                }
                // max is never below 0 and min never above 0, so the zero line always lies inside
                // the area. range falls back to 1 when every value is 0. Figures from -100 to 300
                // give range 400 and put the zero line a quarter of the height above the bottom.
                double max = Math.Max(_data.Values.Max(v => Math.Max(v[0], v[1])), 0);
                double min = Math.Min(_data.Values.Min(v => Math.Min(v[0], v[1])), 0);
                double range = max - min > 0 ? max - min : 1;
                float zero = (float)(area.Bottom - (0 - min) / range * area.Height);
                g.DrawLine(Pens.Gray, area.Left, zero, area.Right, zero);
                g.DrawString(max.ToString("N0"), Font, Brushes.Gray, 2, area.Top);
                g.DrawString(min.ToString("N0"), Font, Brushes.Gray, 2, area.Bottom - Font.Height);

                // Each strike gets an equal slot. The call bar starts 10% into it and the put bar
                // follows, each 40% wide.
                float slot = area.Width / (float)_data.Count;
                float bar = Math.Max(1, slot * 0.4f);
                int i = 0;
                // Labels are thinned to about 50 pixels apart: with a 12-pixel slot, ceil(50 / 12)
                // = 5, so every fifth strike is labelled.
                int labelEvery = Math.Max(1, (int)Math.Ceiling(50 / Math.Max(slot, 1)));
                foreach (var kv in _data)
                {
                    float x = area.Left + i * slot + slot * 0.1f;
                    Bar(g, call, x, bar, zero, kv.Value[0], min, range, area);
                    Bar(g, put, x + bar, bar, zero, kv.Value[1], min, range, area);
                    if (i % labelEvery == 0)
                        g.DrawString(kv.Key.ToString("0.##"), Font, Brushes.Black, x, area.Bottom + 4);
                    i++;
                }
            }
        }

        private static void Bar(Graphics g, Brush brush, float x, float width, float zero, double value, double min, double range, Rectangle area)
        {
            // Uses the same mapping as the zero line, so a negative value gives a y below it and
            // the bar is drawn downward from zero.
            float y = (float)(area.Bottom - (value - min) / range * area.Height);
            g.FillRectangle(brush, x, Math.Min(y, zero), width, Math.Abs(zero - y));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
