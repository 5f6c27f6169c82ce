// Stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: a series and the points it keeps, with only the members the
// project uses. The chart draws them (Chart.cs); nothing here computes beyond keeping values.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : ChartNamedElement
    {
        private readonly Dictionary<string, string> _custom = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Series() { Points = new DataPointCollection(this); }
        public Series(string name) : this() { Name = name; }

        public DataPointCollection Points { get; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        /// <summary>The name of the chart area it is drawn in; empty means the first.</summary>
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public bool IsVisibleInLegend { get; set; } = true;
        public Color Color { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackImageTransparentColor { get; set; } = Color.Empty;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8f);
        public Color LabelBackColor { get; set; } = Color.Empty;
        public Color LabelForeColor { get; set; } = Color.Black;
        public MarkerStyle MarkerStyle { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        /// <summary>Points are placed by their order (1, 2, …) instead of their X values.</summary>
        public bool IsXValueIndexed { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public ChartValueType XValueType { get; set; }
        /// <summary>Shown for a point under the mouse that has no text of its own; #VALX and #VALY
        /// stand for the point's X (or its label) and first Y.</summary>
        public string ToolTip { get; set; } = "";

        /// <summary>Named drawing settings ("PointWidth", "DoughnutRadius", …): kept, only read
        /// for the column width.</summary>
        public string this[string name]
        {
            get { return _custom.TryGetValue(name, out var v) ? v : null; }
            set { _custom[name] = value; }
        }

        /// <summary>The same settings as one "Name=Value, Name=Value" text.</summary>
        public string CustomProperties
        {
            get { return string.Join(", ", System.Linq.Enumerable.Select(_custom, p => p.Key + "=" + p.Value)); }
            set
            {
                _custom.Clear();
                foreach (string part in (value ?? "").Split(','))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0) _custom[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
                }
            }
        }
    }

    public class DataPoint
    {
        public DataPoint() { }

        public double XValue { get; set; }
        public double[] YValues { get; set; } = { 0d };
        /// <summary>The X axis text under this point (a text X value becomes this label).</summary>
        public string AxisLabel { get; set; } = "";
        public string Label { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }

        /// <summary>Sets X and the Y values. Text X values become the axis label (X stays 0),
        /// dates their OLE number; text Y values are read as numbers.</summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            if (xValue is string text) { AxisLabel = text; XValue = 0; }
            else if (xValue is DateTime date) XValue = date.ToOADate();
            else XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            var ys = new double[Math.Max(1, yValue.Length)];
            for (int i = 0; i < yValue.Length; i++)
                ys[i] = yValue[i] is string s ? double.Parse(s, CultureInfo.InvariantCulture)
                      : yValue[i] is DateTime d ? d.ToOADate()
                      : Convert.ToDouble(yValue[i], CultureInfo.InvariantCulture);
            YValues = ys;
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;
        internal DataPointCollection(Series series) { _series = series; }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            _series.Chart?.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _series.Chart?.Changed();
        }

        /// <summary>Adds a point and gives back its index.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint();
            point.SetValueXY(xValue, yValue);
            Add(point);
            return Count - 1;
        }
    }
}
