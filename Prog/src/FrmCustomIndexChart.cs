/*
 * Shows one custom index's daily history as a spline or column chart, with X-axis zoom, hover
 * tooltips and a growth-since-inception annotation. SetText takes the index name from Args, then
 * OnLoad calls Process, which loads the date-keyed values from CustomIndexManager, configures the
 * axes, adds a refresh icon and draws. DrawChart rebuilds the series from _eodData and ends by
 * recomputing the annotation from the first and last entries. The refresh icon recomputes the data
 * on a background task and redraws on the UI thread. CustomIndexManager.ChartCount goes up in
 * OnLoad and down in OnHandleDestroyed, and Accept checks it against 3.
 */
using AppLogs;
using Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Prog
{
    public partial class FrmCustomIndexChart : WSForm
    {
        /// <summary>
        /// Windows message code for a key being released; ProcessKeyPreview compares incoming
        /// messages against it.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private string _indexName;
        private PictureBox icon;
        /// <summary>
        /// Keys are dates in yyyyMMdd form and values are index values. The whole dictionary is
        /// replaced by LoadLocalData on load and after a re-compute.
        /// </summary>
        private Dictionary<string, double> _eodData = new Dictionary<string, double>();
        /// <summary>
        /// Read by Chart1_MouseClick to decide whether a click inside the plotting area turns X
        /// zooming back on.
        /// </summary>
        private bool zoomEnabled = true;
        private readonly ToolTip tooltip = new ToolTip();
        /// <summary>
        /// Last mouse position handled by chart1_MouseMove; a move event at the same pixel returns
        /// early, so the tooltip is not removed and shown again.
        /// </summary>
        private Point? prevPosition;
        /// <summary>
        /// Used as the icon's inset from the chart's top-right corner; the tooltip hit radius in
        /// chart1_MouseMove is its own literal 10.
        /// </summary>
        private const int TooltipDistanceThreshold = 10;
        public FrmCustomIndexChart()
        {
            InitializeComponent();
            // Applies the current theme colours at once, then subscribes to later changes;
            // OnHandleDestroyed removes the subscription.
            ThemeChanged(null);
            chart1.Resize += Chart1_Resize;
            EventManager.Add("ThemeChanged", ThemeChanged);
            // Line chart is the default; DrawChart reads rdoColChart.Checked to choose Column or
            // Spline.
            rdoLineChart.Checked = true;
            Size = new Size(750, 340);
        }

        /// <summary>
        /// Keeps the refresh icon in the top-right corner; it does nothing before AddIconToChart
        /// has created the icon. Example: chart width 677 and icon width 22 give x = 677 - 22 - 10
        /// = 645 and y = 10.
        /// </summary>
        private void Chart1_Resize(object sender, EventArgs e)
        {
            if (icon != null)
            {
                icon.Location = new Point(chart1.Width - icon.Width - TooltipDistanceThreshold, TooltipDistanceThreshold);
            }
        }

        /// <summary>
        /// Expects Args to be an object array whose first element is the index name; null or empty
        /// args leave _indexName unset.
        /// </summary>
        protected override void SetText()
        {
            object[] args = (object[])Args;

            if (args == null) return;
            if (args.Length < 1) return;

            _indexName = args[0].ToString();
        }
        /// <summary>
        /// SetText must already have set _indexName, because it is used both for the title and by
        /// Process to load data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = $@"Custom Index - Daily History - {_indexName}";
            rdoColChart.Checked = false;
            rdoLineChart.Checked = true;
            // Paired with the decrement in OnHandleDestroyed; Accept compares against this count.
            CustomIndexManager.ChartCount++;
            Process();
            Activate();

        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribing here stops theme events from reaching a form whose handle is gone.
            EventManager.Remove("ThemeChanged", ThemeChanged);
            CustomIndexManager.ChartCount--;
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// The obj argument is ignored. SetChartControls later sets the grid lines to WhiteSmoke,
        /// so they stay that colour until the next theme change sets them to LightGray.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            chart1.BackColor = chart1.ChartAreas[0].BackColor = Core.Table.Themes.Color1;

            chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor = chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
            chart1.ChartAreas[0].AxisX.LineColor = chart1.ChartAreas[0].AxisY.LineColor = Core.Table.TableDefaults.ItemsColor;
            chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.LightGray;
            chart1.ChartAreas[0].AxisX.TitleForeColor = chart1.ChartAreas[0].AxisY.TitleForeColor = Core.Table.TableDefaults.ItemsColor;

            chart1.Series[0].LabelBackColor = Core.Table.Themes.Color1;
            chart1.Series[0].LabelForeColor = Core.Table.TableDefaults.ItemsColor;

            if (icon != null)
            {
                icon.BackColor = Core.Table.Themes.Color1;
            }
        }
        /// <summary>
        /// Keeps only the string elements of obj; the first must match _indexName and the second is
        /// shown as the growth text with an empty date. The update is marshalled onto the chart's
        /// thread, and any exception is swallowed.
        /// </summary>
        private void IndexGrowthUpdate(object obj)
        {
            if (obj == null) return;

            object[] args = obj as object[];
            //args[0]=scheme / index id
            //args[1]=growth since inception

            var argsArray = args.OfType<string>().ToArray();
            if (argsArray[0] != _indexName) return;
            try
            {
                if (chart1.InvokeRequired)
                {
                    chart1.Invoke(new Action(() =>
                    {
                        UpdateAnnotation("", argsArray[1]);
                    }));
                }
                else
                {
                    UpdateAnnotation("", argsArray[1]);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Must run on the UI thread. Any value that does not start with '-', including "0.00", is
        /// shown in green.
        /// </summary>
        private void UpdateAnnotation(string firstDate, string value)
        {
            textAnnotation1.Text = $"Growth since inception ({firstDate}): {value}%";
            textAnnotation1.ForeColor = value.StartsWith("-") ? Color.Red : Color.Green;
            chart1.Invalidate();
        }
        /// <summary>
        /// Measures growth from the first to the last entry in the dictionary's enumeration order,
        /// not by date. Example: first 100, last 112.5 gives diff 12.5 and 12.5 / 100 * 100 =
        /// 12.50, shown as "12.50%" in green. Math.Abs on the base keeps the sign of diff when the
        /// starting value is negative.
        /// </summary>
        private void IndexGrowthUpdate()
        {
            if (_eodData == null) { return; }
            KeyValuePair<string, double> first = _eodData.First();
            KeyValuePair<string, double> last = _eodData.Last();
            try
            {
                float diff = (float)(last.Value - first.Value);
                float chgPerFrmStart = (float)(diff / Math.Abs(first.Value) * 100);
                // When the first key does not parse, firstDt stays at DateTime's default value and
                // that date is shown.
                var isValidDate = DateTime.TryParseExact(first.Key, "yyyyMMdd", null, DateTimeStyles.None, out var firstDt);

                if (chart1.InvokeRequired)
                {
                    chart1.Invoke(new Action(() =>
                    {
                        UpdateAnnotation(firstDt.ToString("dd-MM-yyyy"), chgPerFrmStart.ToString("F2"));
                    }));
                }
                else
                {
                    UpdateAnnotation(firstDt.ToString("dd-MM-yyyy"), chgPerFrmStart.ToString("F2"));
                }
            }
            catch (Exception)
            {

            }
        }
        private void Process()
        {
            //Load data
            _eodData = CustomIndexManager.LoadLocalData(_indexName);

            // With no data the form stays empty, with no icon and no axis setup.
            if (_eodData == null || _eodData.Count <= 0) return;

            SetChartControls();
            AddIconToChart();

            DrawChart();
        }
        /// <summary>
        /// The icon is added to the chart's parent rather than to the chart, so it is a sibling
        /// drawn over the chart; BringToFront keeps it above the chart, and Chart1_Resize moves it
        /// when the chart is resized.
        /// </summary>
        private void AddIconToChart()
        {
            icon = new PictureBox
            {
                Image = Images.Images.Get("REFRESH"),
                SizeMode = PictureBoxSizeMode.StretchImage,
                Size = new Size(22, 22),
                BackColor = Core.Table.Themes.Color1
            };
            icon.Location = new Point(chart1.Width - icon.Width - TooltipDistanceThreshold, TooltipDistanceThreshold);
            icon.Click += Icon_Click;
            chart1.Parent.Controls.Add(icon);
            var iconToolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 500,
                ReshowDelay = 200,
                ShowAlways = true
            };
            iconToolTip.SetToolTip(icon, "Re-compute");
            icon.BringToFront();
        }
        /// <summary>
        /// The icon is disabled so that re-computes do not overlap. The continuation is scheduled
        /// on the synchronization context captured in this click handler, so ConfirmBox, the icon
        /// and the chart are touched on the UI thread.
        /// </summary>
        private void Icon_Click(object sender, EventArgs e)
        {
            icon.Enabled = false;
            Task.Run(() =>
            {
                CustomIndexManager.UpdateEodMktCap(true, _indexName);
            }).ContinueWith((t) =>
            {
                if (t.IsFaulted)
                {
                    Logs.Error(t.Exception);
                    ConfirmBox.Show("An error occurred in Re-compute", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    icon.Enabled = true;
                    return;
                }

                ConfirmBox.Show("Re-compute process completed", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Info);
                _eodData = CustomIndexManager.LoadLocalData(_indexName);

                if (_eodData == null || _eodData.Count <= 0) return;

                DrawChart();
                icon.Enabled = true;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        /// <summary>
        /// Keys are compared as strings, which orders yyyyMMdd dates correctly. The axis bounds and
        /// interval set here are overwritten by DrawChart, which uses a 3-day margin after the last
        /// date instead of 5.
        /// </summary>
        private void SetChartControls()
        {
            EnableZoom();
            if (_eodData != null && _eodData.Count > 0)
            {
                DateTime minDate = DateTime.ParseExact(_eodData.Keys.Min(), "yyyyMMdd", null);
                DateTime maxDate = DateTime.ParseExact(_eodData.Keys.Max(), "yyyyMMdd", null);
                chart1.ChartAreas[0].AxisX.Minimum = minDate.AddDays(-2).ToOADate();
                chart1.ChartAreas[0].AxisX.Maximum = maxDate.AddDays(5).ToOADate();
                chart1.ChartAreas[0].AxisX.Interval = 1;
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "dd-MM";
            }
            chart1.ChartAreas[0].AxisY.Title = "Index Value";

            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chart1.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.WhiteSmoke;
            chart1.ChartAreas[0].AxisX.MajorGrid.LineWidth = 1;

            chart1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chart1.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.WhiteSmoke;
            chart1.ChartAreas[0].AxisY.MajorGrid.LineWidth = 1;
            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "0";
            // Full-height, 99%-wide area at the top-left; chart1_MouseMove turns these percentages
            // into pixels to find the plot rectangle.
            chart1.ChartAreas[0].Position.Height = 100;
            chart1.ChartAreas[0].Position.X = 0;
            chart1.ChartAreas[0].Position.Y = 0;
            chart1.ChartAreas[0].Position.Width = 99;

        }

        /// <summary>
        /// Any key that fails to parse throws inside the try and is logged; IndexGrowthUpdate still
        /// runs after the catch.
        /// </summary>
        private void DrawChart()
        {
            try
            {
                if (_eodData == null || !_eodData.Any())
                {
                    Console.WriteLine("No data in _eodData.");
                    return;
                }

                foreach (Series series in chart1.Series)
                {
                    series.Points.Clear();
                    if (!rdoColChart.Checked)
                    {
                        // The border width is set only when line mode is selected.
                        series.BorderWidth = 2;
                    }
                }
                chart1.ChartAreas[0].AxisX.CustomLabels.Clear();

                // Sorts by parsed date and rounds each value to 2 decimals before plotting.
                var data = _eodData.OrderBy(tl => DateTime.ParseExact(tl.Key, "yyyyMMdd", null)).ToList()
                    .Select(tl => new DateValue<DateTime, double>(DateTime.ParseExact(tl.Key, "yyyyMMdd", null), Math.Round(tl.Value, 2))).ToList();

                chart1.Series[0].ChartType = rdoColChart.Checked ? SeriesChartType.Column : SeriesChartType.Spline;

                double min = data.Min(t => t.Value);
                double max = data.Max(t => t.Value);

                // Flat data would give a zero-height axis. Example: every value 50 gives min 49
                // and max 51, then with 10% padding the axis runs from 48.8 to 51.2.
                if (max == min)
                {
                    max++;
                    min--;
                }

                // Pads the Y axis by 10% of the span on each side. Example: min 90, max 110 gives
                // range 2 and an axis from 88 to 112.
                double range = (max - min) * 0.1;
                double minVal = min - range;
                double maxVal = max + range;

                chart1.ChartAreas[0].AxisY.Minimum = Math.Round(minVal, 2);
                chart1.ChartAreas[0].AxisY.Maximum = Math.Round(maxVal, 2);
                chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";

                chart1.ChartAreas[0].AxisX.IntervalType = DateTimeIntervalType.Days;
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "dd-M";
                // The interval depends on the number of entries, not on the calendar span between
                // them.
                int interval = GetInterval(_eodData.Count);
                chart1.ChartAreas[0].AxisX.Interval = interval;

                foreach (var item in data)
                {
                    DataPoint point = new DataPoint();
                    point.SetValueXY(item.Date.ToOADate(), item.Value);
                    chart1.Series[0].Points.Add(point);
                }

                chart1.ChartAreas[0].AxisX.Minimum = data.First().Date.AddDays(-2).ToOADate();
                chart1.ChartAreas[0].AxisX.Maximum = data.Last().Date.AddDays(3).ToOADate();

                // OADate values are in days. Splits the span into a whole number of equal steps.
                // Example: a 100-day span with interval 15 gives ceil(6.67) = 7 steps of about
                // 14.29 days.
                var range1 = chart1.ChartAreas[0].AxisX.Maximum - chart1.ChartAreas[0].AxisX.Minimum;
                var totalIntervals = Math.Ceiling(range1 / interval);
                chart1.ChartAreas[0].AxisX.Interval = range1 / totalIntervals;

                chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
                chart1.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;

                if (data.Count == 0)
                {
                    chart1.ChartAreas[0].AxisX.Minimum = DateTime.Now.AddDays(-1).ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = DateTime.Now.ToOADate();
                    chart1.ChartAreas[0].AxisY.Minimum = 0;
                    chart1.ChartAreas[0].AxisY.Maximum = 1;
                }
            }
            catch (Exception ex)
            {

                Logs.Write(ex);
            }
            // Runs even when drawing failed and was logged.
            IndexGrowthUpdate();
        }
        /// <summary>
        /// Treats 250 entries as one year of data. Results: 750 or more give 120, 500–749 give 75,
        /// 250–499 give 45, 151–249 give 20, 81–150 give 15, 51–80 give 10, 10–50 give 5, and fewer
        /// than 10, including 0, give 1.
        /// </summary>
        private int GetInterval(int count)
        {
            int interval;
            int yearFactor = count / 250;
            if (yearFactor >= 3)
                interval = 120;
            else if (yearFactor == 2)
                interval = 75;
            else if (yearFactor == 1)
                interval = 45;
            else if (count > 150)
                interval = 20;
            else if (count > 80)
                interval = 15;
            else if (count > 50)
                interval = 10;
            else if (count < 10)
                interval = 1;
            else
                interval = 5;
            return interval;
        }
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            Point currentPosition = e.Location;
            if (prevPosition.HasValue && currentPosition == prevPosition.Value)
                return;

            // The tooltip is removed on every new position, so it disappears once the mouse leaves
            // the point.
            tooltip.RemoveAll();
            prevPosition = currentPosition;

            ChartArea area = chart1.ChartAreas[0];
            RectangleF areaPosition = area.Position.ToRectangleF();

            // Converts the area's percentage position into chart pixels. Example: width 677 with
            // area width 99% gives 670 px.
            Rectangle chartArea = new Rectangle(
                (int)(chart1.Width * areaPosition.X / 100.0f),
                (int)(chart1.Height * areaPosition.Y / 100.0f),
                (int)(chart1.Width * areaPosition.Width / 100.0f),
                (int)(chart1.Height * areaPosition.Height / 100.0f)
            );

            if (!chartArea.Contains(currentPosition))
                return;

            try
            {
                DataPoint nearestPoint = null;
                double minDistance = double.MaxValue;

                try
                {
                    foreach (DataPoint point in chart1.Series[0].Points)
                    {
                        double xPosition = point.XValue;
                        double yPosition = point.YValues[0];

                        Point pixelPoint = new Point(
                            (int)area.AxisX.ValueToPixelPosition(xPosition),
                            (int)area.AxisY.ValueToPixelPosition(yPosition)
                        );

                        // Straight-line pixel distance; the closest point wins.
                        double distance = Math.Sqrt(Math.Pow(currentPosition.X - pixelPoint.X, 2) +
                                                    Math.Pow(currentPosition.Y - pixelPoint.Y, 2));

                        if (distance < minDistance)
                        {
                            minDistance = distance;
                            nearestPoint = point;
                        }
                    }


                }
                catch (Exception) { }
                // The tooltip appears only within 10 pixels of a point and is placed 15 pixels
                // above it.
                if (nearestPoint != null && minDistance <= 10)
                {
                    DateTime nearestDate = DateTime.FromOADate(nearestPoint.XValue);
                    double nearestYValue = nearestPoint.YValues[0];

                    int tooltipX = (int)area.AxisX.ValueToPixelPosition(nearestPoint.XValue);
                    int tooltipY = (int)area.AxisY.ValueToPixelPosition(nearestPoint.YValues[0]);

                    tooltip.Show($"Date: {nearestDate:dd-MM-yyyy}\nValue: {nearestYValue:F2}",
                        chart1, tooltipX, tooltipY - 15); // Adjust the Y position

                }
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
        }
        /// <summary>
        /// A click outside the plotting area hides and disables the cursor; a click inside turns X
        /// zooming back on.
        /// </summary>
        private void Chart1_MouseClick(object sender, MouseEventArgs e)
        {
            if (chart1.HitTest(e.X, e.Y).ChartElementType != ChartElementType.PlottingArea)
            {
                DisableRedLine();
                return;
            }
            if (zoomEnabled)
                EnableZoom();
        }
        /// <summary>
        /// Resets zoom on both axes, clears the cursors and disables them until the next click in
        /// the plotting area.
        /// </summary>
        private void Chart1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset();
            chart1.ChartAreas[0].CursorX.Position = double.NaN;
            chart1.ChartAreas[0].CursorY.Position = double.NaN;
            DisableRedLine();
            chart1.Invalidate();
        }
        /// <summary>
        /// Only X is zoomable: selecting a range with the X cursor zooms dates, and Y stays at the
        /// bounds DrawChart set.
        /// </summary>
        private void EnableZoom()
        {
            chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].AxisY.ScaleView.Zoomable = false;
            chart1.ChartAreas[0].CursorY.IsUserEnabled = false;
            chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
        }
        /// <summary>
        /// A NaN position hides the cursor lines.
        /// </summary>
        private void DisableRedLine()
        {
            chart1.ChartAreas[0].CursorX.IsUserEnabled = false;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = false;
            chart1.ChartAreas[0].CursorY.IsUserEnabled = false;
            chart1.ChartAreas[0].CursorY.IsUserSelectionEnabled = false;
            chart1.ChartAreas[0].CursorX.Position = double.NaN;
            chart1.ChartAreas[0].CursorY.Position = double.NaN;
            chart1.Invalidate();
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Releasing Escape closes the form; the message is still passed to the base handler.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Shows a limit message and returns true when three or more charts are counted, otherwise
        /// returns false.
        /// </summary>
        public override bool Accept(object args)
        {
            if (CustomIndexManager.ChartCount >= 3)
            {
                ConfirmBox.Show("You have exceeded maximum number of Chart's");
                return true;
            }

            return false;
        }

        private void rdoColChart_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
