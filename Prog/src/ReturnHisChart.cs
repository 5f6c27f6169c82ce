using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Controls;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// One scrip's returns in the same month of the past fifteen years and this one, as bars, in
    /// the chart HistoryReturn draws them in: gains in the up colour, losses in the down colour.
    /// </summary>
    public class ReturnHisChart : UserControl
    {
        public Chart Chart { get; } = new Chart { Dock = DockStyle.Fill };

        internal ReturnHisChart(HisReturnVal returns, string month)
        {
            var area = new ChartArea("ChartArea1");
            area.AxisX.Interval = 1;
            area.AxisX.Title = month + " Month - Previous Years";
            area.AxisY.Title = "% Returns";
            Chart.ChartAreas.Add(area);
            var series = new Series("Series1")
            {
                ChartArea = "ChartArea1",
                ChartType = SeriesChartType.Column,
                XValueType = ChartValueType.String,
                IsVisibleInLegend = false,
                ToolTip = "Same month #VALX Previous Year\n% Return: #VALY%"
            };
            series["PointWidth"] = "0.5";
            Chart.Series.Add(series);
            HistoryReturn.AddPoints(series, returns);
            foreach (DataPoint p in series.Points)
                p.Color = p.YValues[0] < 0 ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
            Controls.Add(Chart);
        }
    }

    /// <summary>
    /// The bars of the row HistoryReturn's chart button hands over ({token as text, its
    /// HisReturnVal, the month's name}).
    /// </summary>
    public class FrmReturnHisChart : HostForm
    {
        public FrmReturnHisChart() : base("FrmReturnHisChart") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var a = Args as object[];
            if (a == null || a.Length < 3 || !(a[1] is HisReturnVal returns)) return;
            int.TryParse(a[0] as string, out int token);
            string month = a[2] as string ?? "";
            Host(new ReturnHisChart(returns, month),
                "Returns - " + month + " month past years - " + Symbols.Symbols.Ticker(token));
        }
    }
}
