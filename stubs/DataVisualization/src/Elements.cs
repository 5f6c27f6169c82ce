// Stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: the chart's parts (areas, axes, legends, titles, the text note)
// and their named collections, with only the members the project uses. Most settings are kept
// for the chart to draw with (Chart.cs); an axis maps values to pixels as last laid out.

using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A part of the chart that is found by its name in its collection.</summary>
    public abstract class ChartNamedElement
    {
        public string Name { get; set; } = "";
        internal Chart Chart { get; set; }
    }

    /// <summary>The chart's areas, series, legends, titles or notes, found by index or name.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart _chart;
        internal ChartNamedElementCollection(Chart chart) { _chart = chart; }

        public T this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new ArgumentException("No chart element named '" + name + "'.");
                return this[i];
            }
        }

        public int IndexOf(string name)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == name) return i;
            return -1;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
            _chart.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _chart.Changed();
        }
    }

    /// <summary>A place and size in percent of the chart (of the area, for an inner plot).
    /// Setting any of them turns Auto off.</summary>
    public class ElementPosition
    {
        private float _x, _y, _width, _height;
        public bool Auto { get; set; } = true;
        public float X { get { return _x; } set { _x = value; Auto = false; } }
        public float Y { get { return _y; } set { _y = value; Auto = false; } }
        public float Width { get { return _width; } set { _width = value; Auto = false; } }
        public float Height { get { return _height; } set { _height = value; Auto = false; } }
        public RectangleF ToRectangleF() { return new RectangleF(_x, _y, _width, _height); }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
            AxisX2 = new Axis(this, false);
            AxisY2 = new Axis(this, true);
        }
        public ChartArea(string name) : this() { Name = name; }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisX2 { get; }
        public Axis AxisY2 { get; }
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Black;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.NotSet;
        public int BorderWidth { get; set; } = 1;
        public Color ShadowColor { get; set; } = Color.Empty;
    }

    /// <summary>3D settings: kept only (the chart draws flat).</summary>
    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int Inclination { get; set; } = 30;
        public int Rotation { get; set; } = 30;
    }

    /// <summary>The mouse cursor line of an area: kept only.</summary>
    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public double Position { get; set; } = double.NaN;
    }

    public class Axis
    {
        private double _minimum = double.NaN, _maximum = double.NaN;
        // Set by the chart each time it lays the area out: the values at the plot's two ends and
        // their pixels (for Y the first end is the bottom).
        internal double From, To;
        internal float PixFrom, PixTo;
        internal double AutoMinimum = double.NaN, AutoMaximum = double.NaN;

        internal Axis(ChartArea area, bool vertical) { Area = area; Vertical = vertical; ScaleView = new AxisScaleView(this); }

        internal ChartArea Area { get; }
        internal bool Vertical { get; }

        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color TitleForeColor { get; set; } = Color.Black;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark { Enabled = false };
        public AxisScaleView ScaleView { get; }
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public Collection<CustomLabel> CustomLabels { get; } = new Collection<CustomLabel>();
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public double Crossing { get; set; } = double.NaN;
        public bool IsLabelAutoFit { get; set; } = true;
        public int LabelAutoFitMaxFontSize { get; set; } = 10;
        public int LabelAutoFitMinFontSize { get; set; } = 6;
        public float MaximumAutoSize { get; set; } = 75f;
        public bool IsMarginVisible { get; set; } = true;
        /// <summary>The step between labels and grid lines; 0 picks one.</summary>
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }

        /// <summary>The lowest value shown; NaN lets the chart choose, and then this gives what
        /// it chose when it last laid the area out.</summary>
        public double Minimum
        {
            get { return double.IsNaN(_minimum) ? AutoMinimum : _minimum; }
            set { _minimum = value; }
        }

        public double Maximum
        {
            get { return double.IsNaN(_maximum) ? AutoMaximum : _maximum; }
            set { _maximum = value; }
        }

        internal double SetMinimum { get { return _minimum; } }
        internal double SetMaximum { get { return _maximum; } }

        public double ValueToPixelPosition(double value)
        {
            Area.Chart?.Arrange();
            return ValueToPixelPositionNow(value);
        }

        internal double ValueToPixelPositionNow(double value)
        {
            return To == From ? PixFrom : PixFrom + (value - From) / (To - From) * (PixTo - PixFrom);
        }

        public double PixelPositionToValue(double position)
        {
            Area.Chart?.Arrange();
            return PixTo == PixFrom ? From : From + (position - PixFrom) / (PixTo - PixFrom) * (To - From);
        }
    }

    /// <summary>A part of an axis's view: zooming sets the X range drawn.</summary>
    public class AxisScaleView
    {
        private readonly Axis _axis;
        private double _from = double.NaN, _to = double.NaN;
        internal AxisScaleView(Axis axis) { _axis = axis; }

        public bool Zoomable { get; set; } = true;
        public double MinSize { get; set; } = double.NaN;
        public double SmallScrollMinSize { get; set; } = 1;
        public bool IsZoomed { get { return !double.IsNaN(_from); } }
        public double ViewMinimum { get { return IsZoomed ? _from : _axis.Minimum; } }
        public double ViewMaximum { get { return IsZoomed ? _to : _axis.Maximum; } }

        public void Zoom(double viewStart, double viewEnd)
        {
            _from = viewStart;
            _to = viewEnd;
            _axis.Area.Chart?.Changed();
        }

        public void ZoomReset() { ZoomReset(1); }

        /// <summary>Undoes the zoom (every level: only one is kept).</summary>
        public void ZoomReset(int numberOfViews)
        {
            _from = _to = double.NaN;
            _axis.Area.Chart?.Changed();
        }
    }

    /// <summary>An axis's scroll bar: kept only (a zoomed view is not scrolled).</summary>
    public class AxisScrollBar
    {
        public bool Enabled { get; set; } = true;
        public bool IsPositionedInside { get; set; } = true;
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ButtonColor { get; set; } = Color.Empty;
        public Color LineColor { get; set; } = Color.Empty;
        public double Size { get; set; } = 14;
    }

    public class CustomLabel { }

    public class LabelStyle
    {
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color ForeColor { get; set; } = Color.Black;
        /// <summary>A .NET number (or date) format for the labels.</summary>
        public string Format { get; set; } = "";
        public int Angle { get; set; }
        public bool Enabled { get; set; } = true;
        public bool IsEndLabelVisible { get; set; } = true;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
    }

    public class TickMark : Grid { }

    public class Legend : ChartNamedElement
    {
        public Legend() { }
        public Legend(string name) { Name = name; }

        public bool Enabled { get; set; } = true;
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
        public string DockedToChartArea { get; set; } = "NotSet";
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; } = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public bool IsTextAutoFit { get; set; } = true;
        public int ItemColumnSpacing { get; set; } = 50;
    }

    public class Title : ChartNamedElement
    {
        public Title() { }
        public Title(string text) { Text = text; }

        public string Text { get; set; } = "";
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color ForeColor { get; set; } = Color.Black;
        public Docking Docking { get; set; } = Docking.Top;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public int DockingOffset { get; set; }
        public bool IsDockedInsideChartArea { get; set; } = true;
        public ElementPosition Position { get; } = new ElementPosition();
    }

    /// <summary>A note on the chart, placed in percent of the chart's size.</summary>
    public class Annotation : ChartNamedElement
    {
        public double X { get; set; } = double.NaN;
        public double Y { get; set; } = double.NaN;
        public double AnchorX { get; set; } = double.NaN;
        public double AnchorY { get; set; } = double.NaN;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomCenter;
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
    }

    public class TextAnnotation : Annotation
    {
        public string Text { get; set; } = "";
    }
}
