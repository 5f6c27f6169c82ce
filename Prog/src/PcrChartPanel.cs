/*
 * Draws a list of PcrData samples as two lines on one shared time axis. Each line is scaled
 * between its own lowest and highest value. SetData stores the list and the name, then asks for a
 * repaint. OnPaint finds each series' extremes, calls DrawLine once per series, and then writes
 * the scale labels, the first and last times and the name. The panel keeps the caller's list
 * itself, so later changes to that list show on the next repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// Draws an expiry's put-call ratio (left scale) and the underlying's spot price (right
    /// scale) through the day, in the legend's colours of FrmPcrChart.
    /// </summary>
    public class PcrChartPanel : Panel
    {
        private static readonly Color PcrColor = Color.FromArgb(220, 100, 60);
        private static readonly Color SpotColor = Color.FromArgb(0, 168, 150);
        private List<PcrData> _points;
        private string _name;

        public PcrChartPanel()
        {
            // Double buffering keeps repaints from flickering, and ResizeRedraw repaints the whole
            // panel on resize because the plot area is computed from Width and Height.
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// A null or empty list is accepted and paints as "No data"; the list reference is stored,
        /// not copied.
        /// </summary>
        public void SetData(List<PcrData> points, string name)
        {
            _points = points;
            _name = name;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // The margins leave 60 pixels on the left for PCR labels, 20 on top, 70 on the right
            // for spot labels and 30 at the bottom for times; for example, a 400x300 panel gives
            // an area from x 60 to 330 and y 20 to 270.
            var area = new Rectangle(60, 20, Width - 130, Height - 50);
            // Min and Max would throw on an empty list, so this check has to come before them.
            if (_points == null || _points.Count == 0 || area.Width <= 0 || area.Height <= 0)
            {
                TextRenderer.DrawText(g, "No data", Font, ClientRectangle, Color.Gray,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                return;
            }

            g.DrawRectangle(Pens.LightGray, area);
            // Each series gets its own range, so both lines fill the full height and where they
            // cross carries no meaning.
            double pMin = _points.Min(p => p.Pcr), pMax = _points.Max(p => p.Pcr);
            double sMin = _points.Min(p => p.Spot), sMax = _points.Max(p => p.Spot);
            DrawLine(g, area, p => p.Pcr, pMin, pMax, PcrColor);
            DrawLine(g, area, p => p.Spot, sMin, sMax, SpotColor);

            using (var pcrBrush = new SolidBrush(PcrColor))
            using (var spotBrush = new SolidBrush(SpotColor))
            {
                g.DrawString(pMax.ToString("F2"), Font, pcrBrush, 4, area.Top);
                g.DrawString(pMin.ToString("F2"), Font, pcrBrush, 4, area.Bottom - Font.Height);
                g.DrawString(sMax.ToString("N2"), Font, spotBrush, area.Right + 4, area.Top);
                g.DrawString(sMin.ToString("N2"), Font, spotBrush, area.Right + 4, area.Bottom - Font.Height);
            }
            g.DrawString(_points[0].Time.ToString("HH:mm"), Font, Brushes.Gray, area.Left, area.Bottom + 4);
            string last = _points[_points.Count - 1].Time.ToString("HH:mm");
            // The last time is right-aligned by subtracting its measured width from the area's
            // right edge.
            g.DrawString(last, Font, Brushes.Gray, area.Right - g.MeasureString(last, Font).Width, area.Bottom + 4);
            if (!string.IsNullOrEmpty(_name))
                g.DrawString(_name, Font, Brushes.Gray, area.Left + 4, area.Top + 4);
        }

        /// <summary>One value of every point, scaled so its lowest is at the bottom and highest at the top.</summary>
        private void DrawLine(Graphics g, Rectangle area, Func<PcrData, double> value, double min, double max, Color color)
        {
            // DrawLines needs at least two points, and one point would also divide by zero below;
            // a single sample shows only the labels.
            if (_points.Count < 2) return;
            double range = max - min;
            var pts = new PointF[_points.Count];
            for (int i = 0; i < pts.Length; i++)
            {
                // Points are spaced evenly by index, not by time; three points over a width of 270
                // starting at 60 land at 60, 195 and 330.
                float x = area.Left + area.Width * i / (float)(pts.Length - 1);
                // f runs from 0 to 1, and a flat series draws at mid-height. With min 0.8, max 1.2
                // and a value of 1.0, f is 0.5.
                double f = range > 0 ? (value(_points[i]) - min) / range : 0.5;
                // Screen y grows downward, so f is subtracted from the bottom edge.
                pts[i] = new PointF(x, (float)(area.Bottom - f * area.Height));
            }
            using (var pen = new Pen(color, 2))
                g.DrawLines(pen, pts);
        }
    }
}
