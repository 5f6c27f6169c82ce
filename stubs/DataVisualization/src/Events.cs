// Stand-in for the Windows Forms chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement: what the chart tells its callers (what lies under a pixel, the
// tool tip asked for it, a changed view), with only the members the project uses.

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        /// <summary>The point (for a data point) or the area (for the plotting area).</summary>
        public object Object { get; internal set; }
        public Series Series { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
        public ChartArea ChartArea { get; internal set; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        internal ToolTipEventArgs(int x, int y, string text, HitTestResult result)
        {
            X = x; Y = y; Text = text; HitTestResult = result;
        }
        public int X { get; }
        public int Y { get; }
        public string Text { get; set; }
        public HitTestResult HitTestResult { get; }
    }

    /// <summary>Raised when the user scrolls or zooms an axis's view; this chart has no such
    /// interaction, so it is never raised.</summary>
    public class ViewEventArgs : EventArgs { }
}
