// Stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization.Chart),
// which Mono does not implement (adding an area or a series, or BeginInit, throws), so the
// windows built on it could not open. This is a plain Windows Forms control with only the
// members the project uses: it keeps the areas, series and points it is given and draws them
// plainly — lines (a spline as a line), columns (stacked or side by side), filled areas, points,
// pie and doughnut slices — with grid lines and axis labels from the values (or the points' own
// labels), titles, legends and text notes as text. It answers what lies under a pixel (HitTest),
// maps values to pixels and back, and shows a point's tool tip. Scroll bars, cursors and 3D
// settings are kept only.

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Colors =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75),
        };

        /// <summary>An area as last laid out: its plot, series and axis labels.</summary>
        private sealed class Plot
        {
            public ChartArea Area;
            public RectangleF Box, Inner;
            public List<Series> Series;
            public bool Indexed, Pie;
            public readonly List<KeyValuePair<double, string>> XTicks = new List<KeyValuePair<double, string>>();
            public readonly List<KeyValuePair<double, string>> YTicks = new List<KeyValuePair<double, string>>();
        }

        /// <summary>Where a point is drawn: a column's box, or a line point's place (Box around
        /// it, Low for the lower edge of a filled area), or a pie slice.</summary>
        private sealed class Mark
        {
            public Plot Plot;
            public Series Series;
            public int Index;
            public RectangleF Box;
            public PointF Center;
            public float Low;
            public bool Slice;
            public float Radius, Hole, Start, Sweep;
        }

        private readonly List<Plot> _plots = new List<Plot>();
        private readonly List<Mark> _marks = new List<Mark>();
        private readonly List<KeyValuePair<RectangleF, Title>> _titles = new List<KeyValuePair<RectangleF, Title>>();
        private readonly List<Tuple<RectangleF, Legend, List<KeyValuePair<Color, string>>>> _legends = new List<Tuple<RectangleF, Legend, List<KeyValuePair<Color, string>>>>();
        private readonly ToolTip _tip = new ToolTip();
        private string _tipText = "";
        private bool _pending;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Titles = new ChartNamedElementCollection<Title>(this);
            Annotations = new ChartNamedElementCollection<Annotation>(this);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public ChartNamedElementCollection<Title> Titles { get; }
        public ChartNamedElementCollection<Annotation> Annotations { get; }
        public Color BorderlineColor { get; set; } = Color.White;
        public int BorderlineWidth { get; set; } = 1;
        public ChartDashStyle BorderlineDashStyle { get; set; } = ChartDashStyle.NotSet;
        /// <summary>
        /// Palette is kept only. Series and pie points without their own color take the fixed
        /// Colors list in turn by index, unlike the real chart, which takes unset colors from this
        /// palette.
        /// </summary>
        public ChartColorPalette Palette { get; set; }

        /// <summary>Asked when the mouse moves, with the point's own tool tip text (if any) to
        /// change; the text given back is shown.</summary>
        public event EventHandler<ToolTipEventArgs> GetToolTipText;
        /// <summary>
        /// This event is never raised here, unlike the real chart, which raises it after the user
        /// scrolls or zooms an axis view.
        /// </summary>
        public event EventHandler<ViewEventArgs> AxisViewChanged;

        public void BeginInit() { }
        public void EndInit() { Changed(); }

        /// <summary>Redraws soon, from any thread.</summary>
        internal void Changed()
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (!InvokeRequired) { Invalidate(); return; }
            if (_pending) return;
            _pending = true;
            try { BeginInvoke((Action)(() => { _pending = false; Invalidate(); })); }
            catch (InvalidOperationException) { _pending = false; }
        }

        /// <summary>What lies at a pixel: a point, else an area's plot, else nothing.</summary>
        public HitTestResult HitTest(int x, int y)
        {
            // Only data points and plotting areas are found here. A pixel on a legend, title, axis
            // label or grid line gives the point or area under it, or an empty result, unlike the
            // real chart, which reports those elements themselves.
            Arrange();
            Mark mark = _marks.LastOrDefault(m => Hits(m, x, y));
            if (mark != null)
                return new HitTestResult
                {
                    ChartElementType = ChartElementType.DataPoint, Object = mark.Series.Points[mark.Index],
                    Series = mark.Series, PointIndex = mark.Index, ChartArea = mark.Plot.Area
                };
            Plot plot = _plots.FirstOrDefault(p => p.Inner.Contains(x, y));
            return plot == null ? new HitTestResult()
                : new HitTestResult { ChartElementType = ChartElementType.PlottingArea, Object = plot.Area, ChartArea = plot.Area };
        }

        /// <summary>What lies at a pixel, one result for each kind asked that is there.</summary>
        public HitTestResult[] HitTest(int x, int y, bool ignoreTransparent, params ChartElementType[] requestedElement)
        {
            // ignoreTransparent is not used. Only DataPoint and PlottingArea results are ever
            // added, so asking for kinds such as LegendItem, Title or Axis gives no entry for
            // them, unlike the real chart.
            var results = new List<HitTestResult>();
            HitTestResult hit = HitTest(x, y);
            if (hit.ChartElementType == ChartElementType.DataPoint && requestedElement.Contains(ChartElementType.DataPoint))
                results.Add(hit);
            if (requestedElement.Contains(ChartElementType.PlottingArea))
            {
                Plot plot = _plots.FirstOrDefault(p => p.Inner.Contains(x, y));
                if (plot != null)
                    results.Add(new HitTestResult { ChartElementType = ChartElementType.PlottingArea, Object = plot.Area, ChartArea = plot.Area });
            }
            return results.ToArray();
        }

        private static bool Hits(Mark m, int x, int y)
        {
            if (!m.Slice) return m.Box.Contains(x, y);
            double dx = x - m.Center.X, dy = y - m.Center.Y, d = Math.Sqrt(dx * dx + dy * dy);
            if (d > m.Radius || d < m.Hole) return false;
            double angle = (Math.Atan2(dy, dx) * 180 / Math.PI - m.Start + 720) % 360;
            return angle <= m.Sweep;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            HitTestResult hit = HitTest(e.X, e.Y);
            string text = "";
            if (hit.ChartElementType == ChartElementType.DataPoint)
            {
                var point = (DataPoint)hit.Object;
                text = (string.IsNullOrEmpty(point.ToolTip) ? hit.Series.ToolTip : point.ToolTip) ?? "";
                // Only #VALX and #VALY are replaced. Other keywords the real chart expands, such
                // as #SERIESNAME or #PERCENT, stay as written. #VALY2 becomes the first Y value
                // followed by 2, not the second Y value.
                text = text.Replace("#VALX", point.AxisLabel != "" ? point.AxisLabel : FormatValue(point.XValue, ""))
                           .Replace("#VALY", FormatValue(point.YValues[0], ""));
            }
            var args = new ToolTipEventArgs(e.X, e.Y, text, hit);
            GetToolTipText?.Invoke(this, args);
            if ((args.Text ?? "") != _tipText)
            {
                _tipText = args.Text ?? "";
                _tip.SetToolTip(this, _tipText);
            }
        }

        private Color ColorOf(Series s)
        {
            return s.Color.IsEmpty ? Colors[Math.Max(0, Series.IndexOf(s)) % Colors.Length] : s.Color;
        }

        private static bool IsPie(Series s) { return s.ChartType == SeriesChartType.Pie || s.ChartType == SeriesChartType.Doughnut; }
        private static bool IsColumn(Series s) { return s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.StackedColumn; }
        private static bool IsFilled(Series s) { return s.ChartType == SeriesChartType.Area || s.ChartType == SeriesChartType.Range; }

        private static double Nice(double span, int count)
        {
            if (span <= 0 || double.IsNaN(span) || double.IsInfinity(span)) return 1;
            double raw = span / Math.Max(1, count), mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }

        private static string FormatValue(double value, string format, bool date = false)
        {
            if (date && value > -657435 && value < 2958466)
                return DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(format) ? "d" : format, CultureInfo.CurrentCulture);
            return Math.Round(value, 10).ToString(string.IsNullOrEmpty(format) ? "G" : format, CultureInfo.CurrentCulture);
        }

        private static RectangleF Percent(RectangleF p, RectangleF of)
        {
            return new RectangleF(of.X + of.Width * p.X / 100, of.Y + of.Height * p.Y / 100, of.Width * p.Width / 100, of.Height * p.Height / 100);
        }

        private static double XOf(DataPoint p, int index, bool indexed) { return indexed ? index + 1 : p.XValue; }

        private List<KeyValuePair<Color, string>> LegendItems(Legend legend)
        {
            var items = new List<KeyValuePair<Color, string>>();
            foreach (Series s in Series)
            {
                if (!s.IsVisibleInLegend || !(s.Legend == legend.Name || s.Legend == "" && Legends.IndexOf(legend) == 0)) continue;
                if (IsPie(s))
                    for (int i = 0; i < s.Points.Count; i++)
                        items.Add(new KeyValuePair<Color, string>(s.Points[i].Color.IsEmpty ? Colors[i % Colors.Length] : s.Points[i].Color,
                            s.Points[i].AxisLabel != "" ? s.Points[i].AxisLabel : FormatValue(s.Points[i].YValues[0], "")));
                else if ((s.LegendText != "" ? s.LegendText : s.Name) != "")
                    items.Add(new KeyValuePair<Color, string>(ColorOf(s), s.LegendText != "" ? s.LegendText : s.Name));
            }
            return items;
        }

        /// <summary>Lays out titles, legends and areas for the present size and points: the axes'
        /// ranges and pixels, the labels and where each point is drawn.</summary>
        internal void Arrange()
        {
            _plots.Clear();
            _marks.Clear();
            _titles.Clear();
            _legends.Clear();
            RectangleF whole = ClientRectangle, rest = whole;
            if (BorderlineDashStyle != ChartDashStyle.NotSet) rest.Inflate(-BorderlineWidth - 1, -BorderlineWidth - 1);
            using (var bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                foreach (Title t in Titles)
                {
                    if (string.IsNullOrEmpty(t.Text)) continue;
                    float h = g.MeasureString(t.Text, t.Font).Height;
                    RectangleF box;
                    // A title docked Left or Right falls to the last branch and is placed across
                    // the top, unlike the real chart, which lays it along that side.
                    if (!t.Position.Auto) box = Percent(t.Position.ToRectangleF(), whole);
                    else if (t.Docking == Docking.Bottom) { box = new RectangleF(rest.X, rest.Bottom - h, rest.Width, h); rest.Height -= h; }
                    else { box = new RectangleF(rest.X, rest.Y, rest.Width, h); rest.Y += h; rest.Height -= h; }
                    _titles.Add(new KeyValuePair<RectangleF, Title>(box, t));
                }
                foreach (Legend legend in Legends)
                {
                    var items = LegendItems(legend);
                    if (!legend.Enabled || items.Count == 0) continue;
                    float line = g.MeasureString("Ag", legend.Font).Height + 2, head = legend.Title != "" ? g.MeasureString(legend.Title, legend.TitleFont).Height : 0;
                    var widths = items.Select(i => 18 + g.MeasureString(i.Value, legend.Font).Width).ToList();
                    RectangleF box;
                    if (legend.Docking == Docking.Top || legend.Docking == Docking.Bottom)
                    {
                        // A top or bottom legend is a single row no wider than the free space.
                        // Items past that width are drawn beyond the box, where the real legend
                        // wraps them into more rows.
                        float w = Math.Min(widths.Sum() + 8, rest.Width), h = line + head + 4;
                        float x = legend.Alignment == StringAlignment.Near ? rest.X : legend.Alignment == StringAlignment.Far ? rest.Right - w : rest.X + (rest.Width - w) / 2;
                        box = new RectangleF(x, legend.Docking == Docking.Top ? rest.Y : rest.Bottom - h, w, h);
                        if (legend.Docking == Docking.Top) rest.Y += h;
                        rest.Height -= h;
                    }
                    else
                    {
                        float w = Math.Min(widths.Max() + 8, rest.Width / 2), h = Math.Min(line * items.Count + head + 4, rest.Height);
                        box = new RectangleF(legend.Docking == Docking.Left ? rest.X : rest.Right - w, rest.Y + (rest.Height - h) / 2, w, h);
                        if (legend.Docking == Docking.Left) rest.X += w;
                        rest.Width -= w;
                    }
                    _legends.Add(Tuple.Create(box, legend, items));
                }
                int autos = ChartAreas.Count(a => a.Position.Auto), k = 0;
                foreach (ChartArea area in ChartAreas)
                {
                    var plot = new Plot { Area = area };
                    plot.Box = area.Position.Auto ? new RectangleF(rest.X, rest.Y + rest.Height * k++ / autos, rest.Width, rest.Height / autos)
                                                  : Percent(area.Position.ToRectangleF(), whole);
                    plot.Series = Series.Where(s => s.ChartArea == area.Name || ChartAreas.IndexOf(s.ChartArea) < 0 && ChartAreas.IndexOf(area) == 0).ToList();
                    plot.Pie = plot.Series.Any(IsPie);
                    if (plot.Pie) ArrangePie(plot);
                    else ArrangeAxes(plot, g);
                    _plots.Add(plot);
                }
            }
        }

        private void ArrangePie(Plot plot)
        {
            ChartArea area = plot.Area;
            plot.Inner = area.InnerPlotPosition.Auto ? RectangleF.Inflate(plot.Box, -4, -4) : Percent(area.InnerPlotPosition.ToRectangleF(), plot.Box);
            foreach (Series s in plot.Series.Where(IsPie))
            {
                double total = s.Points.Sum(p => Math.Abs(p.YValues[0]));
                float radius = Math.Max(1, Math.Min(plot.Inner.Width, plot.Inner.Height) / 2);
                float hole = 0;
                if (s.ChartType == SeriesChartType.Doughnut)
                    hole = radius * (1 - (float.TryParse(s["DoughnutRadius"], NumberStyles.Float, CultureInfo.InvariantCulture, out float r) ? r : 60) / 100);
                float start = float.TryParse(s["PieStartAngle"], NumberStyles.Float, CultureInfo.InvariantCulture, out float a) ? a : 0;
                var center = new PointF(plot.Inner.X + plot.Inner.Width / 2, plot.Inner.Y + plot.Inner.Height / 2);
                for (int i = 0; i < s.Points.Count && total > 0; i++)
                {
                    float sweep = (float)(Math.Abs(s.Points[i].YValues[0]) / total * 360);
                    _marks.Add(new Mark { Plot = plot, Series = s, Index = i, Slice = true, Center = center, Radius = radius, Hole = hole, Start = start, Sweep = sweep });
                    start += sweep;
                }
            }
        }

        private void ArrangeAxes(Plot plot, Graphics g)
        {
            ChartArea area = plot.Area;
            Axis ax = area.AxisX, ay = area.AxisY;
            var drawn = plot.Series.Where(s => s.Points.Count > 0).ToList();
            plot.Indexed = drawn.Any(s => s.IsXValueIndexed || s.Points.All(p => p.XValue == 0));
            var xs = drawn.SelectMany(s => s.Points.Select((p, i) => XOf(p, i, plot.Indexed))).Distinct().OrderBy(x => x).ToList();
            double gap = 1;
            for (int i = 1; i < xs.Count; i++) gap = i == 1 ? xs[1] - xs[0] : Math.Min(gap, xs[i] - xs[i - 1]);
            double xMin = xs.Count > 0 ? xs[0] : 0, xMax = xs.Count > 0 ? xs[xs.Count - 1] : 1;
            if (plot.Indexed || drawn.Any(IsColumn)) { xMin -= gap / 2; xMax += gap / 2; }
            if (xMin == xMax) { xMin -= 1; xMax += 1; }
            ax.AutoMinimum = xMin;
            ax.AutoMaximum = xMax;

            double yMin = double.MaxValue, yMax = double.MinValue;
            var up = new Dictionary<double, double>();
            var down = new Dictionary<double, double>();
            foreach (Series s in drawn)
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    if (s.ChartType != SeriesChartType.StackedColumn)
                    {
                        foreach (double v in p.YValues) { yMin = Math.Min(yMin, v); yMax = Math.Max(yMax, v); }
                        continue;
                    }
                    double x = XOf(p, i, plot.Indexed), y = p.YValues[0];
                    var sums = y >= 0 ? up : down;
                    sums[x] = (sums.TryGetValue(x, out double sum) ? sum : 0) + y;
                    yMin = Math.Min(yMin, sums[x]);
                    yMax = Math.Max(yMax, sums[x]);
                }
            if (yMin > yMax) { yMin = 0; yMax = 1; }
            if (drawn.Any(s => IsColumn(s) || IsFilled(s))) { yMin = Math.Min(yMin, 0); yMax = Math.Max(yMax, 0); }
            if (yMin == yMax) { yMin -= 1; yMax += 1; }
            double yStep = ay.Interval > 0 ? ay.Interval : Nice(yMax - yMin, 5);
            ay.AutoMinimum = Math.Floor(yMin / yStep) * yStep;
            ay.AutoMaximum = Math.Ceiling(yMax / yStep) * yStep;
            double yFrom = ay.Minimum, yTo = ay.Maximum;
            if (yTo <= yFrom) yTo = yFrom + 1;
            if (ay.Interval <= 0) yStep = Nice(yTo - yFrom, 5);
            for (double v = Math.Ceiling(yFrom / yStep - 1e-9) * yStep; v <= yTo + yStep * 1e-9; v += yStep)
                plot.YTicks.Add(new KeyValuePair<double, string>(v, FormatValue(v, ay.LabelStyle.Format)));

            float labelWidth = plot.YTicks.Count == 0 ? 0 : plot.YTicks.Max(t => g.MeasureString(t.Value, ay.LabelStyle.Font).Width);
            float labelHeight = g.MeasureString("0", ax.LabelStyle.Font).Height;
            float yTitle = ay.Title != "" ? g.MeasureString(ay.Title, ay.TitleFont).Height : 0;
            float xTitle = ax.Title != "" ? g.MeasureString(ax.Title, ax.TitleFont).Height : 0;
            RectangleF box = plot.Box;
            plot.Inner = area.InnerPlotPosition.Auto
                ? new RectangleF(box.X + labelWidth + yTitle + 6, box.Y + 6, box.Width - labelWidth - yTitle - 16, box.Height - labelHeight - xTitle - 12)
                : Percent(area.InnerPlotPosition.ToRectangleF(), box);
            RectangleF inner = plot.Inner;

            double from = ax.ScaleView.IsZoomed ? ax.ScaleView.ViewMinimum : ax.Minimum;
            double to = ax.ScaleView.IsZoomed ? ax.ScaleView.ViewMaximum : ax.Maximum;
            if (to <= from) to = from + 1;
            ax.From = from; ax.To = to; ax.PixFrom = inner.Left; ax.PixTo = inner.Right;
            ay.From = yFrom; ay.To = yTo; ay.PixFrom = inner.Bottom; ay.PixTo = inner.Top;

            bool date = drawn.Any(s => s.XValueType == ChartValueType.DateTime || s.XValueType == ChartValueType.Date)
                        || ax.IntervalType != DateTimeIntervalType.Auto && ax.IntervalType != DateTimeIntervalType.Number && ax.IntervalType != DateTimeIntervalType.NotSet;
            int fit = Math.Max(2, (int)(inner.Width / 70));
            double xStep = ax.Interval > 0 ? ax.Interval : plot.Indexed ? Math.Max(1, Math.Ceiling((to - from) / fit)) : Nice(to - from, fit);
            if ((to - from) / xStep > 500) xStep = Nice(to - from, fit);
            double first = plot.Indexed ? Math.Max(1, Math.Ceiling(from)) : !double.IsNaN(ax.SetMinimum) && !ax.ScaleView.IsZoomed ? from : Math.Ceiling(from / xStep - 1e-9) * xStep;
            for (double v = first; v <= to + xStep * 1e-9; v += xStep)
            {
                string label = null;
                foreach (Series s in drawn)
                    for (int i = 0; i < s.Points.Count && label == null; i++)
                        if (s.Points[i].AxisLabel != "" && Math.Abs(XOf(s.Points[i], i, plot.Indexed) - v) < 1e-9) label = s.Points[i].AxisLabel;
                plot.XTicks.Add(new KeyValuePair<double, string>(v, label ?? FormatValue(v, ax.LabelStyle.Format, date)));
            }

            var columns = drawn.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            int groups = columns.Count + (drawn.Any(s => s.ChartType == SeriesChartType.StackedColumn) ? 1 : 0);
            float slot = (float)Math.Abs(ax.ValueToPixelPositionNow(from + gap) - ax.ValueToPixelPositionNow(from));
            float zero = (float)ay.ValueToPixelPositionNow(Math.Max(yFrom, Math.Min(yTo, 0)));
            up.Clear();
            down.Clear();
            foreach (Series s in drawn)
            {
                float width = slot * (float.TryParse(s["PointWidth"], NumberStyles.Float, CultureInfo.InvariantCulture, out float pw) ? pw : 0.8f) / Math.Max(1, groups);
                int group = s.ChartType == SeriesChartType.Column ? columns.IndexOf(s) : columns.Count;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    double x = XOf(p, i, plot.Indexed);
                    float px = (float)ax.ValueToPixelPositionNow(x), py = (float)ay.ValueToPixelPositionNow(p.YValues[0]);
                    var mark = new Mark { Plot = plot, Series = s, Index = i, Center = new PointF(px, py), Low = zero };
                    if (IsColumn(s))
                    {
                        float bottom = zero;
                        if (s.ChartType == SeriesChartType.StackedColumn)
                        {
                            var sums = p.YValues[0] >= 0 ? up : down;
                            double below = sums.TryGetValue(x, out double sum) ? sum : 0;
                            sums[x] = below + p.YValues[0];
                            bottom = (float)ay.ValueToPixelPositionNow(below);
                            py = (float)ay.ValueToPixelPositionNow(below + p.YValues[0]);
                        }
                        float left = px - width * groups / 2 + group * width;
                        mark.Box = RectangleF.FromLTRB(left, Math.Min(py, bottom), left + width, Math.Max(py, bottom));
                    }
                    else
                    {
                        if (s.ChartType == SeriesChartType.Range && p.YValues.Length > 1) mark.Low = (float)ay.ValueToPixelPositionNow(p.YValues[1]);
                        mark.Box = new RectangleF(px - 5, py - 5, 10, 10);
                    }
                    _marks.Add(mark);
                }
            }
        }

        private static Pen MakePen(Color color, float width, ChartDashStyle dash)
        {
            var pen = new Pen(color, Math.Max(1, width));
            if (dash == ChartDashStyle.Dash) pen.DashStyle = DashStyle.Dash;
            else if (dash == ChartDashStyle.Dot) pen.DashStyle = DashStyle.Dot;
            else if (dash == ChartDashStyle.DashDot) pen.DashStyle = DashStyle.DashDot;
            else if (dash == ChartDashStyle.DashDotDot) pen.DashStyle = DashStyle.DashDotDot;
            return pen;
        }

        private static void DrawText(Graphics g, string text, Font font, Color color, RectangleF box, StringAlignment across, StringAlignment down)
        {
            using (var brush = new SolidBrush(color.IsEmpty ? Color.Black : color))
            using (var format = new StringFormat { Alignment = across, LineAlignment = down, FormatFlags = StringFormatFlags.NoWrap })
                g.DrawString(text, font, brush, box, format);
        }

        private static StringAlignment Across(ContentAlignment a)
        {
            string name = a.ToString();
            return name.EndsWith("Left") ? StringAlignment.Near : name.EndsWith("Right") ? StringAlignment.Far : StringAlignment.Center;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Arrange();
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Plot plot in _plots)
            {
                ChartArea area = plot.Area;
                if (!area.BackColor.IsEmpty && area.BackColor.A > 0)
                    using (var back = new SolidBrush(area.BackColor)) g.FillRectangle(back, plot.Inner);
                if (!plot.Pie) DrawAxes(g, plot);
                Region clip = g.Clip;
                g.SetClip(RectangleF.Inflate(plot.Inner, 1, 1));
                foreach (Series s in plot.Series) DrawSeries(g, s, _marks.Where(m => m.Series == s && m.Plot == plot).ToList());
                g.Clip = clip;
            }
            foreach (var title in _titles)
                DrawText(g, title.Value.Text, title.Value.Font, title.Value.ForeColor, title.Key, Across(title.Value.Alignment), StringAlignment.Center);
            foreach (var legend in _legends) DrawLegend(g, legend.Item1, legend.Item2, legend.Item3);
            // Only text annotations are drawn, at X and Y read as percentages of the control with
            // unset values taken as 0. Anchoring is ignored and other annotation kinds are not
            // shown, unlike the real chart.
            foreach (TextAnnotation note in Annotations.OfType<TextAnnotation>())
            {
                var at = new PointF(Width * (float)(double.IsNaN(note.X) ? 0 : note.X) / 100, Height * (float)(double.IsNaN(note.Y) ? 0 : note.Y) / 100);
                using (var brush = new SolidBrush(note.ForeColor)) g.DrawString(note.Text, note.Font, brush, at);
            }
            if (BorderlineDashStyle != ChartDashStyle.NotSet)
                using (Pen pen = MakePen(BorderlineColor, BorderlineWidth, BorderlineDashStyle)) g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        private static void DrawAxes(Graphics g, Plot plot)
        {
            Axis ax = plot.Area.AxisX, ay = plot.Area.AxisY;
            RectangleF inner = plot.Inner;
            foreach (var tick in plot.YTicks)
            {
                float y = (float)ay.ValueToPixelPositionNow(tick.Key);
                if (ay.MajorGrid.Enabled && ay.MajorGrid.LineDashStyle != ChartDashStyle.NotSet)
                    using (Pen pen = MakePen(ay.MajorGrid.LineColor, ay.MajorGrid.LineWidth, ay.MajorGrid.LineDashStyle)) g.DrawLine(pen, inner.Left, y, inner.Right, y);
                if (ay.LabelStyle.Enabled)
                    DrawText(g, tick.Value, ay.LabelStyle.Font, ay.LabelStyle.ForeColor, new RectangleF(plot.Box.X, y - 10, inner.Left - plot.Box.X - 2, 20), StringAlignment.Far, StringAlignment.Center);
            }
            float labelHeight = g.MeasureString("0", ax.LabelStyle.Font).Height;
            foreach (var tick in plot.XTicks)
            {
                float x = (float)ax.ValueToPixelPositionNow(tick.Key);
                if (ax.MajorGrid.Enabled && ax.MajorGrid.LineDashStyle != ChartDashStyle.NotSet)
                    using (Pen pen = MakePen(ax.MajorGrid.LineColor, ax.MajorGrid.LineWidth, ax.MajorGrid.LineDashStyle)) g.DrawLine(pen, x, inner.Top, x, inner.Bottom);
                // X labels are always drawn level and centred in 120-pixel boxes. They are never
                // turned, staggered or shrunk when they crowd, as the real chart's label auto-fit
                // does.
                if (ax.LabelStyle.Enabled)
                    DrawText(g, tick.Value, ax.LabelStyle.Font, ax.LabelStyle.ForeColor, new RectangleF(x - 60, inner.Bottom + 2, 120, labelHeight), StringAlignment.Center, StringAlignment.Near);
            }
            using (Pen pen = MakePen(ax.LineColor, 1, ax.LineDashStyle)) g.DrawLine(pen, inner.Left, inner.Bottom, inner.Right, inner.Bottom);
            using (Pen pen = MakePen(ay.LineColor, 1, ay.LineDashStyle)) g.DrawLine(pen, inner.Left, inner.Top, inner.Left, inner.Bottom);
            if (ax.Title != "")
                DrawText(g, ax.Title, ax.TitleFont, ax.TitleForeColor, RectangleF.FromLTRB(inner.Left, inner.Bottom + labelHeight + 2, inner.Right, plot.Box.Bottom), StringAlignment.Center, StringAlignment.Center);
            if (ay.Title != "")
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(plot.Box.X, inner.Bottom);
                g.RotateTransform(-90);
                DrawText(g, ay.Title, ay.TitleFont, ay.TitleForeColor, new RectangleF(0, 0, inner.Height, g.MeasureString(ay.Title, ay.TitleFont).Height), StringAlignment.Center, StringAlignment.Near);
                g.Restore(state);
            }
        }

        private void DrawSeries(Graphics g, Series s, List<Mark> marks)
        {
            Color color = ColorOf(s);
            if (marks.Count == 0) return;
            if (IsPie(s))
            {
                foreach (Mark m in marks)
                {
                    DataPoint p = s.Points[m.Index];
                    using (var brush = new SolidBrush(p.Color.IsEmpty ? Colors[m.Index % Colors.Length] : p.Color))
                        g.FillPie(brush, m.Center.X - m.Radius, m.Center.Y - m.Radius, m.Radius * 2, m.Radius * 2, m.Start, Math.Max(m.Sweep, 0.01f));
                }
                Mark c = marks[0];
                // The doughnut hole is painted over with the back color rather than left empty, so
                // grid lines or other series under it are hidden, unlike the real chart, which
                // draws the slices as a ring.
                if (c.Hole > 0)
                    using (var hole = new SolidBrush(BackColor.A == 0 ? Parent?.BackColor ?? Color.White : BackColor))
                        g.FillEllipse(hole, c.Center.X - c.Hole, c.Center.Y - c.Hole, c.Hole * 2, c.Hole * 2);
                return;
            }
            if (IsColumn(s))
            {
                foreach (Mark m in marks)
                {
                    Color own = s.Points[m.Index].Color;
                    using (var brush = new SolidBrush(own.IsEmpty ? color : own)) g.FillRectangle(brush, m.Box);
                }
            }
            else if (IsFilled(s))
            {
                var outline = marks.Select(m => m.Center).Concat(marks.Select(m => new PointF(m.Center.X, m.Low)).Reverse()).ToArray();
                using (var brush = new SolidBrush(color)) g.FillPolygon(brush, outline);
            }
            else if (s.ChartType == SeriesChartType.Point || marks.Count == 1)
            {
                // Point series, and a line series with only one point, are drawn as 6-pixel
                // circles whatever their marker style or size, unlike the real chart.
                using (var brush = new SolidBrush(color))
                    foreach (Mark m in marks) g.FillEllipse(brush, m.Center.X - 3, m.Center.Y - 3, 6, 6);
            }
            else
            {
                using (Pen pen = MakePen(color, s.BorderWidth, s.BorderDashStyle)) g.DrawLines(pen, marks.Select(m => m.Center).ToArray());
                // Every marker style other than None is drawn as the same 6-pixel filled circle in
                // the series color, unlike the real chart, which draws the chosen shape at its set
                // size.
                if (s.MarkerStyle != MarkerStyle.None)
                    using (var brush = new SolidBrush(color))
                        foreach (Mark m in marks) g.FillEllipse(brush, m.Center.X - 3, m.Center.Y - 3, 6, 6);
            }
            foreach (Mark m in marks)
            {
                DataPoint p = s.Points[m.Index];
                string label = p.Label != "" ? p.Label : s.IsValueShownAsLabel ? FormatValue(p.YValues[0], "") : "";
                if (label != "")
                    DrawText(g, label, s.Font, s.LabelForeColor, new RectangleF(m.Center.X - 40, Math.Min(m.Box.Top, m.Center.Y) - 16, 80, 14), StringAlignment.Center, StringAlignment.Far);
            }
        }

        private static void DrawLegend(Graphics g, RectangleF box, Legend legend, List<KeyValuePair<Color, string>> items)
        {
            if (!legend.BackColor.IsEmpty && legend.BackColor.A > 0)
                using (var back = new SolidBrush(legend.BackColor)) g.FillRectangle(back, box);
            float line = g.MeasureString("Ag", legend.Font).Height + 2, x = box.X + 4, y = box.Y + 2;
            if (legend.Title != "")
            {
                float h = g.MeasureString(legend.Title, legend.TitleFont).Height;
                DrawText(g, legend.Title, legend.TitleFont, Color.Black, new RectangleF(box.X, y, box.Width, h), legend.TitleAlignment, StringAlignment.Near);
                y += h;
            }
            bool row = legend.Docking == Docking.Top || legend.Docking == Docking.Bottom;
            foreach (var item in items)
            {
                float w = 18 + g.MeasureString(item.Value, legend.Font).Width;
                using (var brush = new SolidBrush(item.Key)) g.FillRectangle(brush, x, y + line / 2 - 4, 10, 8);
                DrawText(g, item.Value, legend.Font, Color.Black, new RectangleF(x + 14, y, w, line), StringAlignment.Near, StringAlignment.Center);
                if (row) x += w; else y += line;
            }
        }
    }
}
