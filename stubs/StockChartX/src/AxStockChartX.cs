// Stand-in for the StockChartX ActiveX chart control (AxSTOCKCHARTXLib.AxStockChartX, the
// Windows Forms wrapper placed on the project's forms). The real control is a licensed renderer
// that no package registry serves, so the program could not be built or run without it.
// This is a plain Windows Forms control with only the members the project calls: it keeps the
// series values it is given (records share one date axis, numbered from 1) and draws them as
// lines, candles, bars or volume columns scaled to the control. Indicators and line studies it is
// asked for are recorded by name and kind only; their calculation is the project's own code.
// Buy/sell marks it is given are drawn as small arrows at their dates.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    /// <summary>
    /// Every series keeps one value per record, in the order of the sorted date list, with NaN
    /// where nothing was set, so a new date from AppendValue inserts a record into all series at
    /// once. Layout, scaling and the width of a record are worked out again on each paint and mouse
    /// press. A drawing started by AddUserTrendLine or DrawLineStudy takes its two points from the
    /// next left-button press and drag.
    /// </summary>
    public class AxStockChartX : Control, ISupportInitialize
    {
        private sealed class Series
        {
            public string Name;
            public SeriesType Type;
            public int Panel;
            public Indicator? Kind;
            public readonly List<double> Values = new List<double>();
            public Color? Color;
            public int Weight = 1;
            public bool Visible = true;
            public Color? Up, Down;
        }

        private sealed class HLine
        {
            public int Panel;
            public double Value;
            public string Text;
            public Color Color;
            public bool Selectable = true;
        }

        /// <summary>A user trend line or line study: two points as (record, value).</summary>
        private sealed class UserLine
        {
            public string Key;
            public StudyType? Study;
            public int Panel;
            public double R1, V1, R2, V2;
            public Color Color;
            public bool ExtendLeft, ExtendRight;
        }

        /// <summary>A buy (up arrow under the value) or sell (down arrow over it) at a date.</summary>
        private struct Mark
        {
            public int Panel;
            public double JDate, Value;
            public bool Buy;
        }

        /// <summary>Where a panel lies on the control and the value range it shows.</summary>
        private sealed class View
        {
            public int Panel;
            public Rectangle Area, Plot;
            public double Min, Max;
            public float Y(double v) => Plot.Bottom - (float)((v - Min) / (Max - Min) * Plot.Height);
            public double Value(int y) => Min + (Plot.Bottom - y) * (Max - Min) / Plot.Height;
        }

        private readonly List<double> _dates = new List<double>();
        private readonly List<Series> _series = new List<Series>();
        private readonly Dictionary<(ObjectType, string), HLine> _objects = new Dictionary<(ObjectType, string), HLine>();
        private readonly Dictionary<string, UserLine> _lines = new Dictionary<string, UserLine>();
        private readonly Dictionary<string, Mark[]> _marks = new Dictionary<string, Mark[]>();
        private readonly Dictionary<string, double> _lastTicks = new Dictionary<string, double>();
        private readonly Dictionary<int, int> _panelY1 = new Dictionary<int, int>();
        private readonly Dictionary<int, double> _panelMargin = new Dictionary<int, double>();
        private int _panels;
        private int _first = 1, _last;
        private UserLine _pending;
        private bool _dragging;
        private Point? _mouse;
        private float _plotLeft, _slot = 1;

        public AxStockChartX()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        #region Events

        public event EventHandler<_DStockChartXEvents_EnumIndicatorEvent> EnumIndicator;
        public event EventHandler<_DStockChartXEvents_PaintEvent> PaintEvent;
        public event EventHandler ClickEvent;
        public event EventHandler ShowDialog;
        public event EventHandler DialogCancel;
        public event EventHandler HideDialog;

        #endregion

        #region Settings

        /// <summary>Kept only: the stand-in has no vendor licence to check.</summary>
        public string License { get; set; }

        /// <summary>Kept only: series here always share one record axis.</summary>
        public bool IgnoreSeriesLengthErrors { get; set; }

        /// <summary>The designer's saved control state; not used.</summary>
        public AxHost.State OcxState { get; set; }

        public string Symbol { get; set; } = "";
        public int ScalePrecision { get; set; } = 2;
        /// <summary>True labels the time axis with times of day, false with dates.</summary>
        public bool RealTimeXLabels { get; set; }
        public bool DisplayTitles { get; set; } = true;
        public bool DisplayTitleBorder { get; set; }
        public bool DisplayInfoText { get; set; }
        public bool ThreeDStyle { get; set; }
        public Color ChartBackColor { get; set; } = Color.White;
        public Color ChartForeColor { get; set; } = Color.Black;
        public Color UpColor { get; set; } = Color.Green;
        public Color DownColor { get; set; } = Color.Red;
        public Color CandleUpOutlineColor { get; set; } = Color.Green;
        public Color CandleDownOutlineColor { get; set; } = Color.Red;
        public bool XGrid { get; set; }
        public bool YGrid { get; set; }
        public int RightDrawingSpacePixels { get; set; }
        public bool HorizontalSeparators { get; set; }
        public Color HorizontalSeparatorColor { get; set; } = Color.Gray;
        /// <summary>Line series drawn rising in UpColor and falling in DownColor.</summary>
        public bool UseLineSeriesUpDownColors { get; set; }
        public Color LineColor { get; set; } = Color.Black;

        public bool CrossHairs
        {
            get => _crossHairs;
            set { _crossHairs = value; Invalidate(); }
        }
        private bool _crossHairs;

        /// <summary>Key of the series or object last clicked, or "" when nothing was hit.</summary>
        public string SelectedKey { get; private set; } = "";

        /// <summary>
        /// BeginInit and EndInit do nothing here, unlike AxHost, the base class of generated
        /// ActiveX wrappers. Its EndInit completes setting up the hosted control after the designer
        /// code has set its properties.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Redraws the chart with what it now holds.</summary>
        public new void Update()
        {
            Invalidate();
            base.Update();
        }

        #endregion

        #region Records

        public int RecordCount
        {
            get => _dates.Count;
            set
            {
                int n = Math.Max(0, value);
                if (n >= _dates.Count)
                    return;
                _dates.RemoveRange(n, _dates.Count - n);
                foreach (Series s in _series)
                    s.Values.RemoveRange(n, s.Values.Count - n);
                _last = Math.Min(_last, n);
                _first = Math.Max(1, Math.Min(_first, Math.Max(_last, 1)));
            }
        }

        public int FirstVisibleRecord
        {
            get => _first;
            set => _first = value;
        }

        public int LastVisibleRecord
        {
            get => _last;
            set => _last = value;
        }

        public int VisibleRecordCount
        {
            get => _last >= _first ? _last - _first + 1 : 0;
            set => _first = Math.Max(1, _last - value + 1);
        }

        /// <summary>The most records shown at once; new records scroll older ones out.</summary>
        public int MaxDisplayRecords { get; set; }

        /// <summary>Julian day number of a date and time (noon-based astronomical count).</summary>
        public double ToJulianDate(int year, int month, int day, int hour, int minute, int second)
        {
            return new DateTime(year, month, day, hour, minute, second).ToOADate() + 2415018.5;
        }

        /// <summary>Sets a value at the record of jdate, adding the record when it is new.</summary>
        public void AppendValue(string name, double jdate, double value)
        {
            Series s = Find(name);
            if (s == null)
                return;
            s.Values[RecordAt(jdate)] = value;
        }

        /// <summary>Changes the value at an existing record of jdate; other dates are ignored.</summary>
        public void EditValue(string name, double jdate, double value)
        {
            Series s = Find(name);
            int i = _dates.BinarySearch(jdate);
            if (s != null && i >= 0)
                s.Values[i] = value;
        }

        /// <summary>The value at a record (from 1), or NaN where there is none.</summary>
        public double GetValue(string name, int record)
        {
            Series s = Find(name);
            return s != null && record >= 1 && record <= _dates.Count ? s.Values[record - 1] : double.NaN;
        }

        /// <summary>The date of a record (from 1), or 0 where there is none.</summary>
        public double GetJDate(string name, int record)
        {
            return Find(name) != null && record >= 1 && record <= _dates.Count ? _dates[record - 1] : 0;
        }

        private int RecordAt(double jdate)
        {
            int i = _dates.BinarySearch(jdate);
            if (i >= 0)
                return i;
            i = ~i;
            bool atEnd = i == _dates.Count;
            bool following = _last >= _dates.Count;
            _dates.Insert(i, jdate);
            foreach (Series s in _series)
                s.Values.Insert(i, double.NaN);
            if (atEnd && following)
            {
                _last = _dates.Count;
                if (_first < 1)
                    _first = 1;
                if (MaxDisplayRecords > 0 && _last - _first + 1 > MaxDisplayRecords)
                    _first = _last - MaxDisplayRecords + 1;
            }
            return i;
        }

        #endregion

        #region Panels and series

        /// <summary>Adds a panel below the others and returns its number (from 0).</summary>
        public int AddChartPanel()
        {
            return _panels++;
        }

        /// <summary>Puts the top of a panel at y pixels; the panel above ends there.</summary>
        public void set_PanelY1(int panel, int y)
        {
            _panelY1[panel] = y;
        }

        /// <summary>Pixels kept free above and below the values of a panel.</summary>
        public void PanelMargin(short panel, double margin)
        {
            _panelMargin[panel] = margin;
        }

        public void AddSeries(string name, SeriesType type, int panel)
        {
            RemoveSeries(name);
            var s = new Series { Name = name, Type = type, Panel = panel };
            for (int i = 0; i < _dates.Count; i++)
                s.Values.Add(double.NaN);
            _series.Add(s);
        }

        public void RemoveSeries(string name)
        {
            _series.RemoveAll(s => s.Name == name);
            _lastTicks.Remove(name);
        }

        /// <summary>Removes every series, record, panel and object.</summary>
        public void RemoveAllSeries()
        {
            _series.Clear();
            _dates.Clear();
            _objects.Clear();
            _lines.Clear();
            _marks.Clear();
            _lastTicks.Clear();
            _panelY1.Clear();
            _panels = 0;
            _first = 1;
            _last = 0;
            _pending = null;
            _dragging = false;
            SelectedKey = "";
        }

        /// <summary>Empties every series (the records go); the series and panels stay.</summary>
        public void ClearAllSeries()
        {
            foreach (Series s in _series)
                s.Values.Clear();
            _dates.Clear();
            _lastTicks.Clear();
            _first = 1;
            _last = 0;
        }

        /// <summary>Nobody in the project listens for the series list, so there is nothing to raise.</summary>
        public void EnumSeries()
        {
        }

        public int GetPanelBySeriesName(string name)
        {
            return Find(name)?.Panel ?? -1;
        }

        public void set_SeriesColor(string name, int oleColor)
        {
            Series s = Find(name);
            if (s != null)
                s.Color = ColorTranslator.FromOle(oleColor);
        }

        public void set_SeriesWeight(string name, int weight)
        {
            Series s = Find(name);
            if (s != null)
                s.Weight = Math.Max(1, weight);
        }

        public void set_SeriesVisible(string name, bool visible)
        {
            Series s = Find(name);
            if (s != null)
                s.Visible = visible;
        }

        public void SetSeriesUpDownColors(string name, uint upOleColor, uint downOleColor)
        {
            Series s = Find(name);
            if (s == null)
                return;
            s.Up = ColorTranslator.FromOle(unchecked((int)upOleColor));
            s.Down = ColorTranslator.FromOle(unchecked((int)downOleColor));
        }

        /// <summary>Marks the value on the price scale beside the series' panel.</summary>
        public void ShowLastTick(string name, double value)
        {
            if (Find(name) != null)
                _lastTicks[name] = value;
        }

        private Series Find(string name)
        {
            return _series.Find(s => s.Name == name);
        }

        #endregion

        #region Indicators

        private static readonly string[] IndicatorTitles =
        {
            "Volume", "MACD", "Bollinger Bands", "Aroon", "Directional Movement System", "Fractal Chaos Bands",
            "High/Low Bands", "Moving Average Envelope", "Ichimoku", "Super Trend", "Keltner Channel",
        };

        /// <summary>Raises EnumIndicator once for each indicator the chart offers.</summary>
        public void EnumIndicators()
        {
            foreach (Indicator ind in Enum.GetValues(typeof(Indicator)))
                EnumIndicator?.Invoke(this, new _DStockChartXEvents_EnumIndicatorEvent((int)ind, IndicatorTitles[(int)ind]));
        }

        public int GetIndicatorCountByType(Indicator kind)
        {
            return _series.FindAll(s => s.Kind == kind).Count;
        }

        /// <summary>
        /// Records an indicator series (no values: the project calculates and appends them by name).
        /// Without useDefaultParams the caller expects the parameter dialog; the stand-in has none,
        /// so it reports the dialog as shown and hidden at once.
        /// </summary>
        public void AddIndicatorSeries(Indicator kind, string name, int panel, bool useDefaultParams)
        {
            AddSeries(name, SeriesType.Line, panel);
            Find(name).Kind = kind;
            if (!useDefaultParams)
            {
                ShowDialog?.Invoke(this, EventArgs.Empty);
                HideDialog?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Objects and user drawings

        public void DrawHorizontalLine(int panel, double value, string key, string text)
        {
            _objects[(ObjectType.HorizontalLine, key)] = new HLine { Panel = panel, Value = value, Text = text, Color = LineColor };
        }

        public void RemoveObject(ObjectType type, string key)
        {
            _objects.Remove((type, key));
        }

        public void set_ObjectColor(ObjectType type, string key, uint oleColor)
        {
            if (_objects.TryGetValue((type, key), out HLine h))
                h.Color = ColorTranslator.FromOle(unchecked((int)oleColor));
        }

        public void set_ObjectSelectable(ObjectType type, string key, bool selectable)
        {
            if (_objects.TryGetValue((type, key), out HLine h))
                h.Selectable = selectable;
        }

        /// <summary>The next press and drag of the left button draws a trend line under this key.</summary>
        public void AddUserTrendLine(string key)
        {
            _pending = new UserLine { Key = key };
        }

        /// <summary>The next press and drag of the left button records a study under this key.</summary>
        public void DrawLineStudy(StudyType study, string key)
        {
            _pending = new UserLine { Key = key, Study = study };
        }

        /// <summary>Replaces the buy/sell marks kept under a key: one mark a date, at a value of a panel.</summary>
        public void SetSignalMarks(string key, int panel, double[] jdates, double[] values, bool[] buys)
        {
            var marks = new Mark[jdates.Length];
            for (int i = 0; i < marks.Length; i++)
                marks[i] = new Mark { Panel = panel, JDate = jdates[i], Value = values[i], Buy = buys[i] };
            _marks[key ?? ""] = marks;
        }

        /// <summary>True from AddUserTrendLine or DrawLineStudy until the drawing is released.</summary>
        public bool DrawingPending => _pending != null;

        public void set_ExtendTrendLineRight(string key, bool extend)
        {
            if (_lines.TryGetValue(key ?? "", out UserLine l))
                l.ExtendRight = extend;
        }

        public void set_ExtendTrendLineLeft(string key, bool extend)
        {
            if (_lines.TryGetValue(key ?? "", out UserLine l))
                l.ExtendLeft = extend;
        }

        #endregion

        #region Layout

        private string Fmt => "F" + Math.Max(0, ScalePrecision);

        private List<View> Layout()
        {
            var views = new List<View>();
            int axisH = Font.Height + 4;
            int bottom = Math.Max(1, Height - axisH);
            int titleH = DisplayTitles ? Font.Height + 2 : 0;
            var tops = new int[_panels];
            for (int i = 0; i < _panels; i++)
            {
                int top = _panelY1.TryGetValue(i, out int y1) ? y1 : bottom * i / _panels;
                tops[i] = i == 0 ? 0 : Math.Max(tops[i - 1], Math.Min(top, bottom));
            }
            int scaleW = 0;
            for (int i = 0; i < _panels; i++)
            {
                var v = new View { Panel = i };
                Range(v);
                int pb = i + 1 < _panels ? tops[i + 1] : bottom;
                v.Area = new Rectangle(0, tops[i], Width, pb - tops[i]);
                scaleW = Math.Max(scaleW, TextRenderer.MeasureText(v.Max.ToString(Fmt), Font).Width + 8);
                scaleW = Math.Max(scaleW, TextRenderer.MeasureText(v.Min.ToString(Fmt), Font).Width + 8);
                views.Add(v);
            }
            // the bars end RightDrawingSpacePixels before the price scale
            _plotLeft = 2;
            float right = Math.Max(_plotLeft + 1, Width - scaleW);
            _slot = Math.Max(0.5f, (right - RightDrawingSpacePixels - _plotLeft) / Math.Max(1, VisibleRecordCount));
            foreach (View v in views)
            {
                int m = _panelMargin.TryGetValue(v.Panel, out double mg) ? (int)mg : 4;
                int top = v.Area.Top + titleH + m;
                v.Plot = new Rectangle((int)_plotLeft, top, (int)(right - _plotLeft), Math.Max(1, v.Area.Bottom - m - top));
            }
            return views;
        }

        private void Range(View v)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (Series s in _series)
            {
                if (s.Panel != v.Panel || !s.Visible)
                    continue;
                if (s.Type == SeriesType.Volume)
                    min = Math.Min(min, 0);
                for (int r = Math.Max(1, _first); r <= Math.Min(_last, _dates.Count); r++)
                {
                    double x = s.Values[r - 1];
                    if (double.IsNaN(x))
                        continue;
                    min = Math.Min(min, x);
                    max = Math.Max(max, x);
                }
            }
            if (max < min)
            {
                min = 0;
                max = 1;
            }
            else if (max == min)
            {
                double pad = Math.Abs(max) * 0.01 + (max == 0 ? 1 : 0);
                min -= pad;
                max += pad;
            }
            v.Min = min;
            v.Max = max;
        }

        private float X(double record) => _plotLeft + (float)((record - _first + 0.5) * _slot);

        private double RecordOf(int x) => _first + (x - _plotLeft) / _slot - 0.5;

        private static DateTime DateOf(double jdate) => DateTime.FromOADate(jdate - 2415018.5);

        /// <summary>The open, high and low series that draw with a ".close" series as price bars.</summary>
        private bool Group(Series close, out Series open, out Series high, out Series low)
        {
            open = high = low = null;
            if (close.Type == SeriesType.Line || close.Type == SeriesType.Volume || !close.Name.EndsWith(".close"))
                return false;
            string prefix = close.Name.Substring(0, close.Name.Length - 6);
            open = Find(prefix + ".open");
            high = Find(prefix + ".high");
            low = Find(prefix + ".low");
            return open != null && high != null && low != null;
        }

        private bool InGroup(Series s)
        {
            foreach (string part in new[] { ".open", ".high", ".low" })
            {
                if (s.Name.EndsWith(part))
                {
                    Series close = Find(s.Name.Substring(0, s.Name.Length - part.Length) + ".close");
                    return close != null && Group(close, out _, out _, out _);
                }
            }
            return false;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(ChartBackColor);
            List<View> views = Layout();
            using (var fore = new SolidBrush(ChartForeColor))
            using (var grid = new Pen(Color.FromArgb(60, ChartForeColor)) { DashStyle = DashStyle.Dot })
            {
                foreach (View v in views)
                {
                    PaintPanel(g, v, fore, grid);
                    PaintEvent?.Invoke(this, new _DStockChartXEvents_PaintEvent(v.Panel));
                }
                PaintTimeAxis(g, views, fore, grid);
                PaintLastTicks(g, views);
                if (_crossHairs && _mouse.HasValue)
                {
                    g.DrawLine(grid, 0, _mouse.Value.Y, Width, _mouse.Value.Y);
                    g.DrawLine(grid, _mouse.Value.X, 0, _mouse.Value.X, Height);
                }
            }
            base.OnPaint(e);
        }

        private void PaintPanel(Graphics g, View v, Brush fore, Pen grid)
        {
            if (HorizontalSeparators && v.Panel > 0)
            {
                using (var sep = new Pen(HorizontalSeparatorColor))
                    g.DrawLine(sep, 0, v.Area.Top, Width, v.Area.Top);
            }
            // price scale on the right, grid lines at its steps
            double step = Step(v.Max - v.Min, Math.Max(1, v.Plot.Height / 30));
            for (double y = Math.Ceiling(v.Min / step) * step; y <= v.Max; y += step)
            {
                float py = v.Y(y);
                if (YGrid)
                    g.DrawLine(grid, v.Plot.Left, py, v.Plot.Right, py);
                g.DrawString(y.ToString(Fmt), Font, fore, v.Plot.Right + 4, py - Font.Height / 2);
            }
            g.SetClip(v.Plot);
            float titleX = 2;
            foreach (Series s in _series)
            {
                if (s.Panel != v.Panel || !s.Visible || InGroup(s))
                    continue;
                Color c = s.Color ?? ChartForeColor;
                string title = s.Name;
                if (Group(s, out Series o, out Series h, out Series l))
                {
                    title = s.Name.Substring(0, s.Name.Length - 6);
                    PaintBars(g, v, s, o, h, l);
                }
                else if (s.Type == SeriesType.Volume)
                    PaintVolume(g, v, s, c);
                else
                    PaintLine(g, v, s, c);
                if (DisplayTitles)
                {
                    g.ResetClip();
                    using (var b = new SolidBrush(c))
                        g.DrawString(title, Font, b, titleX, v.Area.Top + 1);
                    float w = g.MeasureString(title, Font).Width;
                    if (DisplayTitleBorder)
                        using (var p = new Pen(c))
                            g.DrawRectangle(p, titleX, v.Area.Top + 1, w, Font.Height);
                    titleX += w + 8;
                    g.SetClip(v.Plot);
                }
            }
            foreach (KeyValuePair<(ObjectType, string), HLine> kv in _objects)
            {
                HLine hl = kv.Value;
                if (hl.Panel != v.Panel)
                    continue;
                float y = v.Y(hl.Value);
                using (var p = new Pen(hl.Color) { DashStyle = DashStyle.Dash })
                using (var b = new SolidBrush(hl.Color))
                {
                    g.DrawLine(p, v.Plot.Left, y, v.Plot.Right, y);
                    g.DrawString(hl.Text ?? "", Font, b, v.Plot.Left, y - Font.Height);
                }
            }
            foreach (UserLine ul in _lines.Values)
            {
                if (ul.Panel != v.Panel)
                    continue;
                PointF a = new PointF(X(ul.R1), v.Y(ul.V1)), b = new PointF(X(ul.R2), v.Y(ul.V2));
                if (a.X > b.X)
                    (a, b) = (b, a);
                if (b.X != a.X)
                {
                    float slope = (b.Y - a.Y) / (b.X - a.X);
                    if (ul.ExtendLeft)
                        a = new PointF(v.Plot.Left, a.Y - slope * (a.X - v.Plot.Left));
                    if (ul.ExtendRight)
                        b = new PointF(v.Plot.Right, b.Y + slope * (v.Plot.Right - b.X));
                }
                using (var p = new Pen(ul.Color))
                    g.DrawLine(p, a, b);
            }
            foreach (Mark[] marks in _marks.Values)
            {
                foreach (Mark m in marks)
                {
                    int r = _dates.BinarySearch(m.JDate) + 1;
                    if (m.Panel != v.Panel || r < Math.Max(1, _first) || r > _last)
                        continue;
                    float x = X(r), y = v.Y(m.Value), d = Math.Max(3, Math.Min(6, _slot / 2)), tip = m.Buy ? y + 2 : y - 2, bas = m.Buy ? tip + 2 * d : tip - 2 * d;
                    using (var b = new SolidBrush(m.Buy ? UpColor : DownColor))
                        g.FillPolygon(b, new[] { new PointF(x, tip), new PointF(x - d, bas), new PointF(x + d, bas) });
                }
            }
            g.ResetClip();
        }

        private void PaintLine(Graphics g, View v, Series s, Color c)
        {
            using (var pen = new Pen(c, s.Weight))
            using (var up = new Pen(UpColor, s.Weight))
            using (var down = new Pen(DownColor, s.Weight))
            {
                PointF? prev = null;
                double prevVal = 0;
                for (int r = Math.Max(1, _first); r <= Math.Min(_last, _dates.Count); r++)
                {
                    double val = s.Values[r - 1];
                    if (double.IsNaN(val))
                        continue;
                    var pt = new PointF(X(r), v.Y(val));
                    if (prev.HasValue)
                        g.DrawLine(UseLineSeriesUpDownColors ? (val >= prevVal ? up : down) : pen, prev.Value, pt);
                    prev = pt;
                    prevVal = val;
                }
            }
        }

        private void PaintVolume(Graphics g, View v, Series s, Color c)
        {
            float w = Math.Max(1, _slot * 0.6f);
            float zero = v.Y(Math.Max(0, v.Min));
            double prevVal = double.NaN;
            for (int r = Math.Max(1, _first); r <= Math.Min(_last, _dates.Count); r++)
            {
                double val = s.Values[r - 1];
                if (double.IsNaN(val))
                    continue;
                Color bc = s.Up.HasValue ? (double.IsNaN(prevVal) || val >= prevVal ? s.Up.Value : s.Down.Value) : c;
                float y = v.Y(val);
                using (var b = new SolidBrush(bc))
                    g.FillRectangle(b, X(r) - w / 2, Math.Min(y, zero), w, Math.Max(1, Math.Abs(zero - y)));
                prevVal = val;
            }
        }

        /// <summary>Candles for SeriesType.Candle, open-high-low-close bars for the other price styles.</summary>
        private void PaintBars(Graphics g, View v, Series close, Series open, Series high, Series low)
        {
            float w = Math.Max(1, _slot * 0.6f);
            for (int r = Math.Max(1, _first); r <= Math.Min(_last, _dates.Count); r++)
            {
                double c = close.Values[r - 1], o = open.Values[r - 1], h = high.Values[r - 1], l = low.Values[r - 1];
                if (double.IsNaN(c) || double.IsNaN(o) || double.IsNaN(h) || double.IsNaN(l))
                    continue;
                bool rising = c >= o;
                float x = X(r), yo = v.Y(o), yc = v.Y(c);
                if (close.Type == SeriesType.Candle)
                {
                    using (var outline = new Pen(rising ? CandleUpOutlineColor : CandleDownOutlineColor))
                    using (var fill = new SolidBrush(rising ? UpColor : DownColor))
                    {
                        g.DrawLine(outline, x, v.Y(h), x, v.Y(l));
                        var body = new RectangleF(x - w / 2, Math.Min(yo, yc), w, Math.Max(1, Math.Abs(yo - yc)));
                        g.FillRectangle(fill, body);
                        g.DrawRectangle(outline, body.X, body.Y, body.Width, body.Height);
                    }
                }
                else
                {
                    using (var p = new Pen(rising ? UpColor : DownColor, close.Weight))
                    {
                        g.DrawLine(p, x, v.Y(h), x, v.Y(l));
                        g.DrawLine(p, x - w / 2, yo, x, yo);
                        g.DrawLine(p, x, yc, x + w / 2, yc);
                    }
                }
            }
        }

        private void PaintTimeAxis(Graphics g, List<View> views, Brush fore, Pen grid)
        {
            if (views.Count == 0 || _dates.Count == 0)
                return;
            int every = Math.Max(1, (int)(80 / _slot));
            int y = Height - Font.Height - 2;
            for (int r = Math.Max(1, _first); r <= Math.Min(_last, _dates.Count); r += every)
            {
                float x = X(r);
                if (XGrid)
                    g.DrawLine(grid, x, 0, x, y);
                DateTime d = DateOf(_dates[r - 1]);
                g.DrawString(RealTimeXLabels ? d.ToString("HH:mm") : d.ToString("dd-MMM-yy"), Font, fore, x, y);
            }
        }

        private void PaintLastTicks(Graphics g, List<View> views)
        {
            foreach (KeyValuePair<string, double> kv in _lastTicks)
            {
                Series s = Find(kv.Key);
                if (s == null || double.IsNaN(kv.Value) || s.Panel < 0 || s.Panel >= views.Count)
                    continue;
                View v = views[s.Panel];
                string text = kv.Value.ToString(Fmt);
                float y = v.Y(kv.Value) - Font.Height / 2f;
                var box = new RectangleF(v.Plot.Right + 2, y, TextRenderer.MeasureText(text, Font).Width + 4, Font.Height);
                using (var b = new SolidBrush(s.Color ?? ChartForeColor))
                    g.FillRectangle(b, box);
                using (var t = new SolidBrush(ChartBackColor))
                    g.DrawString(text, Font, t, box.X + 2, box.Y);
            }
        }

        /// <summary>A step of 1, 2 or 5 times a power of ten giving about the wanted number of lines.</summary>
        private static double Step(double span, int lines)
        {
            double raw = span / lines;
            double pow = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / pow;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * pow;
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            View v = Layout().Find(x => x.Area.Contains(e.Location));
            if (e.Button == MouseButtons.Left && v != null)
            {
                if (_pending != null)
                {
                    _pending.Panel = v.Panel;
                    _pending.R1 = _pending.R2 = RecordOf(e.X);
                    _pending.V1 = _pending.V2 = v.Value(e.Y);
                    _pending.Color = LineColor;
                    _lines[_pending.Key ?? ""] = _pending;
                    _dragging = true;
                }
                else
                    SelectedKey = HitTest(v, e.Location);
            }
            ClickEvent?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
            {
                View v = Layout().Find(x => x.Panel == _pending.Panel);
                _pending.R2 = RecordOf(e.X);
                _pending.V2 = v.Value(e.Y);
                Invalidate();
            }
            if (_crossHairs)
            {
                _mouse = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragging)
            {
                _dragging = false;
                SelectedKey = _pending.Key ?? "";
                _pending = null;
                Invalidate();
            }
        }

        /// <summary>The key of the user line, object or series nearest the point, or "".</summary>
        private string HitTest(View v, Point p)
        {
            foreach (UserLine ul in _lines.Values)
            {
                if (ul.Panel == v.Panel && Distance(p, new PointF(X(ul.R1), v.Y(ul.V1)), new PointF(X(ul.R2), v.Y(ul.V2))) <= 4)
                    return ul.Key;
            }
            foreach (KeyValuePair<(ObjectType, string), HLine> kv in _objects)
            {
                if (kv.Value.Panel == v.Panel && kv.Value.Selectable && Math.Abs(v.Y(kv.Value.Value) - p.Y) <= 3)
                    return kv.Key.Item2;
            }
            int r = (int)Math.Round(RecordOf(p.X));
            if (r < Math.Max(1, _first) || r > Math.Min(_last, _dates.Count))
                return "";
            for (int i = _series.Count - 1; i >= 0; i--)
            {
                Series s = _series[i];
                if (s.Panel != v.Panel || !s.Visible || InGroup(s))
                    continue;
                double val = s.Values[r - 1];
                if (Group(s, out _, out Series h, out Series l))
                {
                    if (p.Y >= v.Y(h.Values[r - 1]) - 3 && p.Y <= v.Y(l.Values[r - 1]) + 3)
                        return s.Name;
                }
                else if (s.Type == SeriesType.Volume)
                {
                    if (!double.IsNaN(val) && p.Y >= v.Y(val) - 3 && p.Y <= v.Y(Math.Max(0, v.Min)))
                        return s.Name;
                }
                else if (!double.IsNaN(val) && Math.Abs(v.Y(val) - p.Y) <= 4)
                    return s.Name;
            }
            return "";
        }

        private static double Distance(Point p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        #endregion
    }
}
