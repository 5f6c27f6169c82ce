// Stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement. Only the enums and values the project names are here.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn: lines (Spline is drawn as a line), columns (stacked or not),
    /// filled areas (Range fills between its two Y values), points, and pie or doughnut slices.</summary>
    public enum SeriesChartType
    {
        Point = 0,
        Line = 3,
        Spline = 4,
        Column = 10,
        StackedColumn = 11,
        Area = 13,
        Pie = 17,
        Doughnut = 18,
        Range = 21,
    }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum Docking { Top, Right, Bottom, Left }

    public enum ChartElementType { Nothing, PlottingArea, DataPoint }

    public enum MarkerStyle { None, Square, Circle }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    public enum LegendStyle { Column, Row, Table }

    public enum GradientStyle { None }

    public enum ChartColorPalette { None }

    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }

    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }

    public enum ScrollBarButtonStyles { None = 0, SmallScroll = 1 }
}
