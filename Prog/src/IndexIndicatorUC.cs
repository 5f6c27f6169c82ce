/*
 * Shows market-breadth figures for one selected index: two doughnut charts, an RSI panel, a
 * stacked bar chart with a momentum line, and a line chart of the near-high ratio with its running
 * average. The constructor rebuilds the header (exchange and index combos, OK button, help button,
 * top-index panel), styles the charts and creates two timers. OnLoad then moves the designer
 * controls into bordered cards, fetches data and starts the timers. RefreshData calls three JSON
 * endpoints built from the selected exchange and index and passes each result to a Load method; a
 * 3-minute timer repeats this, and a 1-second timer rewrites the top index value from Data.Index.
 * The loaders find their labels by name inside pieCard, and the shared _zoomChanged flag decides
 * whether reloads zoom the bar and line charts back onto the latest points.
 */
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Images;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ChartSelection = Controls.ChartSelection;

namespace Prog
{
    public partial class IndexIndicatorUC : UserControl
    {
        /// <summary>
        /// Fires RefreshData every three minutes. It is created in InitializeTimer and started only
        /// at the end of OnLoad, after the cards exist and the first refresh has completed.
        /// </summary>
        private Timer refreshTimer;
        /// <summary>
        /// Values below 5 are raised to 5, so setting 2 stores 5. LoadBarChart and LoadLineChart
        /// read this count to decide whether the scroll bar is enabled and how many of the newest
        /// points the first view shows.
        /// </summary>
        public int VisibleDataPoints
        {
            get => visibleDataPoints;
            set => visibleDataPoints = Math.Max(5, value);
        }
        /// <summary>
        /// Up and down colours shared by the bull slice, the near-high bars, the advance slice and
        /// a rising momentum line; BearRed plays the same part for the falling side.
        /// </summary>
        private static readonly Color BullGreen = Color.FromArgb(46, 204, 113);
        private static readonly Color BearRed = Color.FromArgb(231, 76, 60);
        public bool AutoScrollToLatest
        {
            get => autoScrollToLatest;
            set => autoScrollToLatest = value;
        }

        /// <summary>
        /// The chart loaders read this field directly rather than through the property, so only the
        /// property setter enforces the minimum of 5.
        /// </summary>
        private int visibleDataPoints = 30; // default 30 points visible at once
        private bool autoScrollToLatest = true;

        /// <summary>
        /// Time strings from the last LoadLineChart call, one per history item in order. The
        /// threshold-area loop indexes this list in step with the main line's points, so the two
        /// counts must match.
        /// </summary>
        private readonly List<string> _timeLabels = new List<string>();
        /// <summary>
        /// Built once, at construction, from LoginManager's protocol and host. {0} takes the
        /// selected exchange and {1} the selected index; string.Format fills them in the fetch
        /// methods. The breadth and history URLs below follow the same pattern.
        /// </summary>
        string _liveUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/indextrend/{0}/{1}";
        string _liveBreadthUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/MarketStats/{0}/{1}";
        string _historyUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/indextrend/history/{0}/{1}";
        /// <summary>
        /// Position of the selected index in Data.Index. It stays -1 until OnLoad looks it up, and
        /// the one-second tick does nothing while it is negative. btnRefresh_Click compares the new
        /// position with it to tell whether the index changed.
        /// </summary>
        int _idxPosition = -1;
        /// <summary>
        /// Ticks once a second to rewrite the top value label from Data.Index. It runs
        /// independently of the HTTP refresh.
        /// </summary>
        private System.Windows.Forms.Timer _indexUpdateTimer;
        /// <summary>
        /// Set by Dispose. OnLoad and RefreshTimer_Tick check it, so neither starts work on a
        /// disposed control.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Lets the body of OnLoad run only once, so the card layout is built a single time.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Set only around the timer's RefreshData call. A tick that arrives while the previous
        /// timer refresh is still awaiting is skipped.
        /// </summary>
        private bool _isRefreshing;
        private bool _timerInitialized;
        /// <summary>
        /// Becomes true once the user wheel-zooms either chart or ResetAllChartsZoom runs. From
        /// then on LoadBarChart keeps the current bar view, and LoadLineChart no longer zooms onto
        /// the latest points.
        /// </summary>
        private bool _zoomChanged = false;
        /// <summary>
        /// Header cell in column 1 of cTableLayoutPanel1. It holds the index name, the value and
        /// change line, and the chart and option-chain icons, and is built in CreateTopIndexPanel.
        /// </summary>
        private Panel _topIndexPanel;
        private Label _lblTopIndexName;
        private Label _lblTopIndexValue;
        private ToolTip _toolTip;
        /// <summary>
        /// Inner white panel of the two-doughnut card created in OnLoad. LoadPieChart,
        /// LoadAdvDecUnchPieChart and ClearAllCharts search it by name for their labels, so it must
        /// be set before any of them runs.
        /// </summary>
        Panel pieCard;
        /// <summary>
        /// RSI panel created in OnLoad for the selected index. btnRefresh_Click passes it the new
        /// index name when the selection changes.
        /// </summary>
        RSI rsiControl;
        public IndexIndicatorUC()
        {
            // Must run first, because every later step moves or restyles designer controls and
            // relies on the designer series names.
            this.InitializeComponent();
            // Selects exchange 0, which fires the designer-wired SelectedIndexChanged handler and
            // fills cboIndices. The index combo therefore has a selection before OnLoad reads it.
            this.LoadIndicesCombo();
            this.InitToolTips();
            this.InitOtherComponent();
            // Timers are only created here; OnLoad starts them after the first data load.
            InitializeTimer();
            // Looks up the designer series NearHighLow, NearHighCount and NearLowCount by name, so
            // it has to follow InitializeComponent.
            ConfigureChartStyles();
            this.ConfigureMouseWheelZooming();
            // Scrolling or zooming changes how many points are in view, so the x-label interval is
            // recomputed on every view change.
            this.chartBar.AxisViewChanged += ChartBar_AxisViewChanged;
            this.chartLine.AxisViewChanged += ChartLine_AxisViewChanged;
        }
        private void InitOtherComponent()
        {
            var ts = new ToolStrip();
            ToolStripButton tb = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            tb.Click += tb_Click;
            ts.Items.Add(tb);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            // The same custom renderer is used for the icon strips in the top panel and the card
            // header.
            ts.Renderer = new ToolStripOverride();
            tb.Margin = new System.Windows.Forms.Padding(1, 6, 1, 1);
            pnlHelp.Controls.Add(ts);
            this.lblUpdataTime.ForeColor = Color.DimGray;
            CreateTopIndexPanel();
        }
        /// <summary>
        /// Builds the name and value header, with the two icon buttons placed to the right of the
        /// name. The name label sizes itself to its text, so the icon strip is moved after each
        /// name change to sit 5 px past the label's new width.
        /// </summary>
        private void CreateTopIndexPanel()
        {
            _topIndexPanel = new Panel()
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0),
                Padding = new Padding(5, 3, 5, 0),
                MinimumSize = new Size(150, 34)
            };
            // Top line: the selected index name, written by LoadPieChart on each live refresh.
            _lblTopIndexName = new Label()
            {
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 8.5f, FontStyle.Bold),
                ForeColor = Color.FromArgb(44, 62, 80),  // dark blue-grey
                Location = new Point(0, 4),
                Text = "",
                BackColor = Color.Transparent
            };
            // Second line: value and percent change. LoadPieChart writes it from the API result,
            // then IndexUpdateTimer_Tick rewrites it every second from Data.Index, and its colour
            // follows the sign each time.
            _lblTopIndexValue = new Label()
            {
                AutoSize = true,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 8f, FontStyle.Regular),
                Location = new Point(0, 23),
                Text = "",
                BackColor = Color.Transparent
            };
            var tpIcons = new ToolStrip
            {
                Dock = DockStyle.None,
                AutoSize = true,
                BackColor = Color.Transparent,
                GripStyle = ToolStripGripStyle.Hidden,
                Padding = new Padding(0),
                Margin = new Padding(0),
                LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow,
                Cursor = Cursors.Hand,
                Renderer = new ToolStripOverride(),
                Location = new Point(0, 0)
            };
            var tbMain = new ToolStripButton(Images.Images.Get("CHART"))
            {
                ToolTipText = Strings.Strings.Get("ADVANCEDCHART"),
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                AutoSize = false,
                Size = new Size(20, 20),
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            tbMain.Click += MainChartButton_Click;
            tpIcons.Items.Add(tbMain);
            var tbOc = new ToolStripButton(Images.Images.Get("OPTIONCHAIN"))
            {
                ToolTipText = Strings.Strings.Get("UNDERLYINGOPT"),
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                AutoSize = false,
                Size = new Size(19, 19),
                Margin = new Padding(0),
                Padding = new Padding(0)
            };
            tbOc.Click += OcButton_Click;
            tpIcons.Items.Add(tbOc);
            // The labels are added before the strip and then brought to the front, so where they
            // overlap the icons the labels are drawn on top.
            _topIndexPanel.Controls.Add(_lblTopIndexValue);
            _topIndexPanel.Controls.Add(_lblTopIndexName);
            _topIndexPanel.Controls.Add(tpIcons);
            _lblTopIndexName.BringToFront();
            _lblTopIndexValue.BringToFront();
            _lblTopIndexName.TextChanged += (s, e) =>
            {
                // The move is queued through BeginInvoke and reads the label width when it runs.
                // For example, a name label 80 px wide puts the icons at (85, -2). A zero width
                // leaves the strip where it is.
                _topIndexPanel.BeginInvoke(new Action(() =>
                {
                    if (_lblTopIndexName.Width > 0)
                    {
                        tpIcons.Location = new Point(
                            _lblTopIndexName.Width + 5,
                            -2
                        );
                    }
                }));
            };
            // Each repaint of the panel shows both labels again.
            _topIndexPanel.Paint += (s, e) =>
            {
                _lblTopIndexName.Visible = true;
                _lblTopIndexValue.Visible = true;
            };
            // Caps the self-sizing labels' width to the panel so long text wraps instead of
            // running past the edge; a height of 0 means no height limit. For example, a 200 px
            // panel allows 170 px for the name and 190 px for the value.
            _topIndexPanel.Resize += (s, e) =>
            {
                _lblTopIndexName.MaximumSize = new Size(_topIndexPanel.Width - 30, 0);
                _lblTopIndexValue.MaximumSize = new Size(_topIndexPanel.Width - 10, 0);
            };

            // Column 1 is the designer's 200 px absolute column, between the update-time label and
            // the combos.
            this.cTableLayoutPanel1.Controls.Add(_topIndexPanel, 1, 0);
        }
        private void tb_Click(object sender, EventArgs e)
        {
            // Opens the help link stored under the ITI key. A missing key or an empty string does
            // nothing; any other string is handed to Process.Start.
            if (FeatureMaster.MenuLinks.ContainsKey("ITI"))
            {
                string url = FeatureMaster.MenuLinks["ITI"];
                if (url == "")
                    return;
                Process.Start(url);
            }
        }
        private void ChartLine_AxisViewChanged(object sender, ViewEventArgs e)
        {
            // Keeps about ten x labels visible after each scroll or zoom; LimitXAxisLabels does
            // the counting.
            LimitXAxisLabels(this.chartLine, 10);
        }
        private void ChartBar_AxisViewChanged(object sender, ViewEventArgs e)
        {
            // Ensure labels are updated dynamically
            Axis axis = chartBar.ChartAreas[0].AxisX;
            // Labels are switched back on and manual fitting restored before the interval is
            // recomputed for the new view.
            axis.LabelStyle.Enabled = true;       // enable visibility
            axis.IsLabelAutoFit = false;          // manual control
            this.LimitXAxisLabels(chartBar, 10);
        }
        /// <summary>
        /// Replaces the designer combos and OK button with flat, bordered versions in the same
        /// header columns, then loads the exchange list.
        /// </summary>
        private void LoadIndicesCombo()
        {
            // ─── REPLACE EXISTING ComboBoxes with modern wrapped ones ───
            cTableLayoutPanel1.Controls.Remove(cboXch);
            cTableLayoutPanel1.Controls.Remove(cboIndices);

            // Widths 70 and 130 equal the designer's absolute widths of columns 3 and 4, so each
            // wrapper matches its cell.
            Panel exchBorder = CreateModernCombo(cboXch, 70);
            Panel indexBorder = CreateModernCombo(cboIndices, 130);

            cTableLayoutPanel1.Controls.Add(exchBorder, 3, 0);
            cTableLayoutPanel1.Controls.Add(indexBorder, 4, 0);

            // Style the combo text color
            cboXch.ForeColor = Color.FromArgb(60, 60, 60);
            cboIndices.ForeColor = Color.FromArgb(60, 60, 60);

            // ─── REPLACE OK button with modern flat button ───
            cTableLayoutPanel1.Controls.Remove(btnRefresh);
            // The designer button has been taken out of the layout. The new button calls the same
            // btnRefresh_Click handler, so refresh behaviour is unchanged.
            Button okBtn = CreateModernButton("OK", 70);
            okBtn.Click += btnRefresh_Click;
            cTableLayoutPanel1.Controls.Add(okBtn, 5, 0);

            cboXch.Items.Clear();
            this.cboXch.Items.AddRange(new string[] { "NSE", "BSE" });
            // Selecting NSE fires the SelectedIndexChanged handler wired in the designer, which
            // fills cboIndices through LoadIndicesInCombo. Moving the combo into a wrapper panel
            // does not detach that handler.
            cboXch.SelectedIndex = 0;

        }
        /// <summary>
        /// Fills the index list for the chosen exchange. Position 0 (NSE) gets three indices; any
        /// other selection gets SENSEX alone. Both branches add at least one item, so selecting
        /// index 0 afterwards always has an item to select. The fetches and OK handler read the new
        /// selection the next time they run.
        /// </summary>
        private void LoadIndicesInCombo()
        {
            cboIndices.Items.Clear();
            if (cboXch.SelectedIndex == 0)
            {
                this.cboIndices.Items.AddRange(new string[] { "NIFTY 50", "NIFTY NEXT 50", "NIFTY BANK" });
            }
            else
            {
                this.cboIndices.Items.Add("SENSEX");
            }
            cboIndices.SelectedIndex = 0;
        }
        /// <summary>
        /// Wraps a combo in a white panel that paints a 1 px grey border. The combo fills the panel
        /// inside its padding, so the padding is the gap between the border and the combo.
        /// </summary>
        private Panel CreateModernCombo(ComboBox combo, int width)
        {
            // Wrapper panel to simulate border + padding
            Panel borderPanel = new Panel
            {
                BackColor = Color.White,
                Padding = new Padding(6, 2, 2, 3),
                Height = 24,
                Width = width,
                Anchor = AnchorStyles.Left
            };

            // DrawRectangle with a 1 px pen covers width+1 by height+1 pixels. Drawing width-1 by
            // height-1 keeps the right and bottom edges inside the panel, so a 70 px panel gets a
            // border from x 0 to 69.
            borderPanel.Paint += (s, e) =>
            {
                // Light grey 1px border
                using (var pen = new Pen(Color.FromArgb(210, 210, 210)))
                    e.Graphics.DrawRectangle(pen, 0, 0, borderPanel.Width - 1, borderPanel.Height - 1);
            };

            combo.FlatStyle = FlatStyle.Flat;
            combo.Dock = DockStyle.Fill;
            combo.Font = new Font("Segoe UI", 8.5f);
            combo.Margin = Padding.Empty;

            borderPanel.Controls.Add(combo);
            return borderPanel;
        }

        /// <summary>
        /// Flat white button that matches the combo wrappers, with lighter hover and pressed
        /// colours. It is created fresh and added in place of the designer button.
        /// </summary>
        private Button CreateModernButton(string text, int width)
        {
            return new Button
            {
                Text = text,
                Width = width,
                Height = 24,
                FlatStyle = FlatStyle.Flat,
                BackColor = Color.White,
                ForeColor = Color.FromArgb(60, 60, 60),
                Font = new Font("Segoe UI", 8.5f, FontStyle.Regular),
                Anchor = AnchorStyles.Left,
                Cursor = Cursors.Hand,
                FlatAppearance =
        {
            BorderColor          = Color.FromArgb(200, 200, 200),
            BorderSize           = 1,
            MouseOverBackColor   = Color.FromArgb(245, 245, 245),
            MouseDownBackColor   = Color.FromArgb(230, 230, 230)
        }
            };
        }
        /// <summary>
        /// Tooltips for the two combos. ShowAlways lets them appear even when the containing form
        /// is not active.
        /// </summary>
        private void InitToolTips()
        {
            _toolTip = new ToolTip
            {
                AutoPopDelay = 5000,
                InitialDelay = 500,
                ReshowDelay = 200,
                ShowAlways = true
            };
            _toolTip.SetToolTip(cboXch, "Select Exchange");
            _toolTip.SetToolTip(cboIndices, "Select Index");
        }

        /// <summary>
        /// Wheel zoom acts only on a chart that is already zoomed, whether by a loader's auto-zoom
        /// onto the latest points or by a drag selection. The new view is centred on the axis value
        /// under the mouse. Wheel up halves the span and wheel down doubles it, and both ends are
        /// clamped to 0 and the axis maximum. Any exception inside the handler is swallowed.
        /// </summary>
        private void ConfigureMouseWheelZooming()
        {
            // Add mouse wheel zoom functionality to make it more intuitive
            this.chartBar.MouseWheel += (sender, e) =>
            {
                try
                {
                    Chart chart = sender as Chart;
                    Axis axis = chart.ChartAreas[0].AxisX;
                    AxisScaleView view = axis.ScaleView;

                    // Only respond to wheel if chart is zoomed
                    if (view.IsZoomed)
                    {
                        // Get current view
                        double min = view.ViewMinimum;
                        double max = view.ViewMaximum;
                        // Example: a view of 10..30 (range 20) with the mouse at 25 becomes
                        // 15..35. Wheel up trims a quarter range from each side, giving 20..30;
                        // wheel down adds a quarter to each side, giving 10..40.
                        double range = max - min;

                        // Calculate new view based on mouse position
                        double pos = axis.PixelPositionToValue(e.Location.X);

                        // Define new range
                        double newMin = pos - (range / 2);
                        double newMax = pos + (range / 2);

                        // Adjust zoom level based on scroll direction
                        if (e.Delta > 0) // Zoom in
                        {
                            newMin += (range / 4);
                            newMax -= (range / 4);
                        }
                        else // Zoom out
                        {
                            newMin -= (range / 4);
                            newMax += (range / 4);
                        }

                        // Set the new view
                        view.Zoom(Math.Max(0, newMin), Math.Min(axis.Maximum, newMax));
                        // Marks the view as chosen by the user, so LoadBarChart keeps it on later
                        // refreshes instead of resetting it.
                        _zoomChanged = true;
                        // Update labels
                        this.chartBar.BeginInvoke(new Action(() =>
                        {
                            // Runs after the zoom has been applied, so the label interval is
                            // computed from the new view range.
                            this.LimitXAxisLabels(this.chartBar, 10);
                        }));
                    }
                }
                catch { }
            };

            this.chartLine.MouseWheel += (sender, e) =>
            {
                try
                {
                    Chart chart = sender as Chart;
                    Axis axis = chart.ChartAreas[0].AxisX;
                    AxisScaleView view = axis.ScaleView;

                    // Only respond to wheel if chart is zoomed
                    if (view.IsZoomed)
                    {
                        // Get current view
                        double min = view.ViewMinimum;
                        double max = view.ViewMaximum;
                        // Same arithmetic as the bar chart handler: centre on the mouse, then
                        // halve or double the span.
                        double range = max - min;

                        // Calculate new view based on mouse position
                        double pos = axis.PixelPositionToValue(e.Location.X);

                        // Define new range
                        double newMin = pos - (range / 2);
                        double newMax = pos + (range / 2);

                        // Adjust zoom level based on scroll direction
                        if (e.Delta > 0) // Zoom in
                        {
                            newMin += (range / 4);
                            newMax -= (range / 4);
                        }
                        else // Zoom out
                        {
                            newMin -= (range / 4);
                            newMax += (range / 4);
                        }

                        // Set the new view
                        view.Zoom(Math.Max(0, newMin), Math.Min(axis.Maximum, newMax));
                        // From here on, LoadLineChart skips its auto-zoom onto the latest points,
                        // and the bar chart keeps its current view.
                        _zoomChanged = true;
                        // Update labels
                        this.chartLine.BeginInvoke(new Action(() =>
                        {
                            this.LimitXAxisLabels(this.chartLine, 10);
                        }));
                    }
                }
                catch { }
            };
        }
        /// <summary>
        /// Creates both timers once; the guard stops a second call from attaching duplicate Tick
        /// handlers. Neither timer is started here.
        /// </summary>
        private void InitializeTimer()
        {
            if (_timerInitialized)
                return;

            refreshTimer = new Timer();
            refreshTimer.Interval = 3 * 60 * 1000; // 3 min (set as you like)
            refreshTimer.Tick += RefreshTimer_Tick;


            _indexUpdateTimer = new Timer();
            _indexUpdateTimer.Interval = 1000;    // 1 second
            _indexUpdateTimer.Tick += IndexUpdateTimer_Tick;

            _timerInitialized = true;
        }
        /// <summary>
        /// Runs on the UI thread every second once OnLoad has started the timer. It does nothing
        /// until _idxPosition is set. It then writes "&lt;value&gt; (&lt;percent&gt;%)" from
        /// Data.Index, replacing the text LoadPieChart wrote from the API.
        /// </summary>
        private void IndexUpdateTimer_Tick(object sender, EventArgs e)
        {
            if (IsDisposed || !IsHandleCreated)
                return;

            if (_idxPosition < 0)
                return;

            if (_lblTopIndexValue == null)
                return;
            string val = Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            string percValue = Data.Index.Value(_idxPosition, "INDEX_CHANGE_PERCENT");

            // always update text (value might differ slightly even if pct same)
            _lblTopIndexValue.Text = $"{val} ({percValue}%)";

            // The sign is read from the text itself: "-0.45" takes the down colour, while "0.45"
            // or "0.00" takes the up colour.
            _lblTopIndexValue.ForeColor = percValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }
        /// <summary>
        /// Declared async void because it is an event handler. Exceptions from RefreshData are
        /// caught here so they cannot reach the message loop, and the finally block clears the busy
        /// flag even when a refresh fails, so the next tick can run.
        /// </summary>
        private async void RefreshTimer_Tick(object sender, EventArgs e)
        {
            if (_isDisposed)
                return;

            if (_isRefreshing)
                return;

            try
            {
                _isRefreshing = true;
                await RefreshData();
            }
            catch (Exception)
            {

            }
            finally
            {
                _isRefreshing = false;
            }
        }
        /// <summary>
        /// Runs once from the constructor. The loaders later replace parts of this styling: the bar
        /// Y axis and every line series.
        /// </summary>
        private void ConfigureChartStyles()
        {
            // Reset chart backgrounds
            this.chartPie.BackColor = Color.Transparent;
            this.chartBar.BackColor = Color.Transparent;
            this.chartLine.BackColor = Color.Transparent;

            // Configure pie chart
            ConfigurePieChart();

            // Configure bar chart with improved X-axis handling
            ConfigureBarChartStyles();

            // Configure line chart with improved X-axis handling
            ConfigureLineChartStyles();
        }
        /// <summary>
        /// Bars are drawn by position, stacked in one group, with each point's time text as its
        /// axis label. The 0–100% Y axis set here is replaced by a count-based axis on the first
        /// LoadBarChart call.
        /// </summary>
        private void ConfigureBarChartStyles()
        {
            // Get chart area
            ChartArea area = chartBar.ChartAreas[0];

            // X-Axis Configuration (focused on date-time)
            Axis axisX = area.AxisX;
            axisX.IsLabelAutoFit = true;
            axisX.LabelStyle.Angle = -45;
            axisX.LabelStyle.IsEndLabelVisible = true;
            axisX.LabelStyle.Enabled = true;
            axisX.LabelStyle.ForeColor = Color.FromArgb(120, 120, 120);
            axisX.LabelStyle.IsEndLabelVisible = true;
            axisX.Interval = 1;
            axisX.IntervalAutoMode = IntervalAutoMode.FixedCount;
            axisX.LineColor = Color.LightGray;
            axisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            axisX.ScrollBar.BackColor = Color.FromArgb(245, 245, 245);
            axisX.ScrollBar.ButtonColor = Color.FromArgb(235, 235, 235);
            axisX.ScrollBar.LineColor = Color.FromArgb(230, 230, 230);
            axisX.ScrollBar.Size = 8;
            axisX.ScrollBar.IsPositionedInside = true;
            axisX.ScaleView.MinSize = 1;
            axisX.ScaleView.SmallScrollMinSize = 1;
            axisX.IsMarginVisible = false;
            axisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            axisX.MajorGrid.LineColor = Color.FromArgb(220, 220, 220);
            axisX.MajorTickMark.LineColor = Color.LightGray;
            axisX.MajorGrid.LineWidth = 1;
            axisX.IsMarginVisible = true;
            // Y-Axis Configuration (percentage)
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(220, 220, 220);
            area.AxisY.MajorTickMark.LineColor = Color.LightGray;
            area.AxisY.MajorGrid.LineWidth = 1;
            area.AxisY.Minimum = 0;
            area.AxisY.Maximum = 100;
            area.AxisY.Interval = 25;
            area.AxisY.LabelStyle.Format = "0'%'";
            area.AxisY.LabelStyle.ForeColor = Color.FromArgb(120, 120, 120);
            area.AxisY.LineColor = Color.LightGray;
            // Add CursorX to enable crosshair tracking
            area.CursorX.IsUserEnabled = true;
            // Cursor and range selection let the user drag across an x range to zoom into it,
            // which in turn makes the wheel zoom active.
            area.CursorX.IsUserSelectionEnabled = true;

            // Configure series appearance
            Series seriesHigh = chartBar.Series["NearHighCount"];
            Series seriesLow = chartBar.Series["NearLowCount"];

            // Bar styling
            seriesHigh.IsXValueIndexed = true;
            // Indexed X values space the points by their order, so uneven or repeated times still
            // give evenly spaced bars.
            seriesLow.IsXValueIndexed = true;
            seriesHigh.ChartType = SeriesChartType.StackedColumn;
            seriesLow.ChartType = SeriesChartType.StackedColumn;
            seriesHigh["PointWidth"] = "0.6";
            seriesLow["PointWidth"] = "0.6";
            seriesHigh.Color = BullGreen;
            seriesHigh.BackSecondaryColor = Color.Empty;
            seriesHigh.BackGradientStyle = GradientStyle.None;
            seriesHigh.BorderWidth = 0;
            seriesLow.Color = BearRed;
            seriesLow.BackSecondaryColor = Color.Empty;
            seriesLow.BackGradientStyle = GradientStyle.None;
            seriesLow.BorderWidth = 0;
            // Both series share one stack group, so each near-low bar sits on top of the near-high
            // bar at the same position and the column height is their total.
            seriesLow["StackedGroupName"] = "Ratio";
            seriesHigh["StackedGroupName"] = "Ratio";
            // Additional styling options
            chartBar.Legends[0].Docking = Docking.Top;
            chartBar.Legends[0].Font = new Font("Segoe UI Mono", 7f);
        }
        /// <summary>
        /// Sets axis styling only. LoadLineChart removes and recreates every series on each load,
        /// so it sets up each series' own look itself.
        /// </summary>
        private void ConfigureLineChartStyles()
        {
            ChartArea area = chartLine.ChartAreas[0];
            area.AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            area.AxisX.ScrollBar.BackColor = Color.FromArgb(245, 245, 245);
            area.AxisX.ScrollBar.ButtonColor = Color.FromArgb(235, 235, 235);
            area.AxisX.ScrollBar.LineColor = Color.FromArgb(230, 230, 230);
            area.AxisX.ScrollBar.Size = 8;
            area.AxisX.ScrollBar.IsPositionedInside = true;
            area.AxisX.IsLabelAutoFit = false;
            area.AxisX.LabelStyle.Angle = -45;
            area.AxisX.Interval = 1d;
            area.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            area.AxisX.LabelStyle.Font = new Font("Segoe UI Mono", 7f);
            area.AxisX.LabelStyle.IsEndLabelVisible = true;
            area.AxisX.LineColor = Color.LightGray;
            area.AxisX.LabelStyle.ForeColor = Color.FromArgb(120, 120, 120);
            // ✅ Enable zoom + scroll properly
            area.CursorX.IsUserEnabled = true;
            area.CursorX.IsUserSelectionEnabled = true;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            area.AxisX.MajorGrid.LineColor = Color.FromArgb(220, 220, 220);
            area.AxisX.MajorTickMark.LineColor = Color.LightGray;
            area.AxisX.MajorGrid.LineWidth = 1;
            // Y is fixed at 0–100 because the plotted values are ratios multiplied by 100.
            area.AxisY.Minimum = 0;
            area.AxisY.Maximum = 100;
            area.AxisY.Interval = 25;
            area.AxisY.LabelStyle.Format = "0'%'";
            area.AxisY.LabelStyle.Font = new Font("Segoe UI Mono", 7f);
            area.AxisY.LabelStyle.ForeColor = Color.FromArgb(120, 120, 120);
            area.AxisY.LineColor = Color.LightGray;
            area.AxisY.MajorGrid.LineColor = Color.FromArgb(230, 230, 230);
            area.AxisY.MajorTickMark.LineColor = Color.LightGray;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            area.AxisY.MajorGrid.LineWidth = 1;
            area.AxisY.Minimum = 0;
            area.AxisY.Maximum = 100;
            area.AxisY.Interval = 25;
            area.AxisY.LabelStyle.Format = "0'%'";

            chartLine.Legends[0].Docking = Docking.Top;
            chartLine.Legends[0].Font = new Font("Segoe UI Mono", 7f);
        }
        /// <summary>
        /// Turns the designer's 3D pie into a flat doughnut that fills the whole chart: the outer
        /// position spans 0..100% and the inner plot 2..98% wide and 0..98% high. The legend is
        /// disabled; the text lines below the chart show the figures instead.
        /// </summary>
        private void ConfigurePieChart()
        {
            // This is the critical part - ensure legend is turned off
            this.chartPie.Legends[0].Enabled = false;

            // Configure chart area
            ChartArea area = this.chartPie.ChartAreas[0];
            area.Area3DStyle.Enable3D = false;
            area.BorderDashStyle = ChartDashStyle.Solid;
            area.BorderWidth = 0;

            // Configure pie series
            Series series = this.chartPie.Series["NearHighLow"];
            series.ChartType = SeriesChartType.Doughnut;
            // Same DoughnutRadius as the breadth doughnut, so the two rings match.
            series["DoughnutRadius"] = "72";
            series.BorderWidth = 0;
            series.IsValueShownAsLabel = false;
            series.BackGradientStyle = GradientStyle.None;
            series.BackSecondaryColor = Color.Empty;
            series.BorderColor = Color.Transparent;

            // Position the pie chart
            area.Position.Auto = false;
            area.InnerPlotPosition.Auto = false;
            area.Position.X = 0;
            area.Position.Y = 0;
            area.Position.Width = 100;
            area.Position.Height = 100;
            area.InnerPlotPosition.X = 2;
            area.InnerPlotPosition.Y = 0;
            area.InnerPlotPosition.Width = 96;
            area.InnerPlotPosition.Height = 98;

            // Reset padding to ensure no offset
            this.chartPie.Padding = new Padding(0);
            this.chartPie.Margin = new Padding(0);
        }
        /// <summary>
        /// Builds the card layout once, then runs the first refresh and starts both timers. The pie
        /// card has to exist before RefreshData's loaders search it. The RSI panel has to be placed
        /// in tableLayoutPanel1 before it can be wrapped, since wrapping reads the control's
        /// parent.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            if (_isDisposed || _isLoaded)
                return;

            _isLoaded = true;
            base.OnLoad(e);

            // 1. SETUP LEFT CARD (Modern wrapped style)
            var pieContainer = SetupTwoPieCharts();
             // SetupTwoPieCharts moves chartPie into the left half of a new two-cell table and
             // adds the breadth doughnut on the right; that table is then wrapped. pieCard is the
             // card's inner panel, and its Parent is the bordered panel that sits in
             // tableLayoutPanel1.
             pieCard = CreateTwoPieChartCard(pieContainer);

            this.tableLayoutPanel1.UseWaitCursor = false;
            // 3. RSI PANEL
            rsiControl = new RSI(0, this.cboIndices.SelectedItem?.ToString() ?? "", true, true)
            { Dock = DockStyle.Fill, ToolBarVisible = false };
            rsiControl.UseWaitCursor = false;
            rsiControl.Cursor = Cursors.Default;
            // The RSI panel is built with the index selected at load time; later changes reach it
            // through IndexChanged in btnRefresh_Click. Cell (1,1) is where the designer had
            // chartPie, which has already been moved out.
            this.tableLayoutPanel1.Controls.Add(rsiControl, 1, 1);

            // 4. WRAP CARDS 
            var rsiCard = WrapExistingControlInCard(rsiControl, "RSI Levels");
            // Each wrap returns the inner panel; its Parent is the bordered card now placed in
            // tableLayoutPanel1.
            var barCard = WrapExistingControlInCard(chartBar, "Near High vs Near Low");
            var lineCard = WrapExistingControlInCard(chartLine, "Trend Analysis");
            // Cells are set explicitly because each card was re-added to tableLayoutPanel1 without
            // coordinates: pie card top-left, RSI top-right, bars bottom-left, trend line
            // bottom-right.
            this.tableLayoutPanel1.SetRow(pieCard.Parent, 1);
            this.tableLayoutPanel1.SetColumn(pieCard.Parent, 0);
            this.tableLayoutPanel1.SetRow(rsiCard.Parent, 1);
            this.tableLayoutPanel1.SetColumn(rsiCard.Parent, 1);
            this.tableLayoutPanel1.SetRow(barCard.Parent, 2);
            this.tableLayoutPanel1.SetColumn(barCard.Parent, 0);
            this.tableLayoutPanel1.SetRow(lineCard.Parent, 2);
            this.tableLayoutPanel1.SetColumn(lineCard.Parent, 1);
            // The index position is set before the first refresh, so the one-second timer has a
            // position to read as soon as it starts.
            _idxPosition = Data.Index.IndexPosition(this.cboIndices.SelectedItem?.ToString() ?? "");
            // Awaited, so the timers start only after the first data load; the wait cursor is then
            // cleared on the control and the RSI panel.
            await RefreshData();
            this.UseWaitCursor = false;
            this.Cursor = Cursors.Default;
            rsiControl.UseWaitCursor = false;
            rsiControl.Cursor = Cursors.Default;
            // 6. START REFRESH TIMER
            refreshTimer.Start();
            _indexUpdateTimer.Start();
        }
        /// <summary>
        /// Loads the three data sets in turn: the live ratio for the near-high/near-low doughnut
        /// and the header, breadth counts for the second doughnut, and history for the bar and line
        /// charts. Each fetch returns null on failure, so a failed endpoint leaves its charts
        /// unchanged while the others still update. Only exceptions thrown by the load methods
        /// reach the catch, which logs them and shows a message box.
        /// </summary>
        private async Task RefreshData()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor; // optional but nice

                // Fetch fresh data from API
                var result = await GetLiveRatio();
                // The update-time label changes only when a live ratio result with a non-null
                // result arrives.
                if (result != null && result.result != null)
                {
                    LoadPieChart(result.result);
                    this.lblUpdataTime.Text = $"Last updated: {result?.lastupdatedtime} (Refreshes every 5 mins)";
                }

                var breadthData = await GetBreadthData();
                if (breadthData != null)
                    LoadAdvDecUnchPieChart(breadthData);
                var history = await GetHistory();
                // A missing or empty history skips both time-series charts. Labels are thinned
                // after loading because the point counts may have changed.
                if (history != null && history.Count > 0)
                {
                    LoadBarChart(history);
                    LoadLineChart(history);
                    this.LimitXAxisLabels(chartBar, 10);
                    this.LimitXAxisLabels(chartLine, 10);
                }
            }
            catch (Exception ex)
            {
                Logs.Error("Error occurred during refresh: " + ex.Message);
                MessageBox.Show("Failed to refresh data: " + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Moves content into a bordered white card at the same child index in the same parent, and
        /// returns the inner panel. content must already have a parent. The RSI card gets no inner
        /// padding; other cards get 6 px.
        /// </summary>
        private Panel WrapExistingControlInCard(Control content, string title)
        {
            // Save parent and index
            var parent = content.Parent;
            // Reusing the child index keeps the card in the same place in the parent's control
            // order as the control it replaces.
            int index = parent.Controls.GetChildIndex(content);
            parent.Controls.Remove(content);

            // Create modern card border
            Panel cardBorder = new Panel()
            {
                Dock = DockStyle.Fill,
                BackColor = Color.Transparent,
                Padding = new Padding(1),
                Margin = new Padding(2)
            };

            // Same 1 px inside-border drawing as the combo wrappers, applied to the card's client
            // area.
            cardBorder.Paint += (s, e) =>
            {
                using (var pen = new Pen(Color.FromArgb(210, 210, 210)))
                {
                    Rectangle r = cardBorder.ClientRectangle;
                    r.Width -= 1;
                    r.Height -= 1;
                    e.Graphics.DrawRectangle(pen, r);
                }
            };

            // Card background panel
            Panel innerPanel = new Panel()
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                Padding = new Padding(6)
            };

            if (title == "RSI Levels")
                innerPanel.Padding = new Padding(0);

            content.Dock = DockStyle.Fill;   // <- always fill

            innerPanel.Controls.Add(content);
            cardBorder.Controls.Add(innerPanel);

            parent.Controls.Add(cardBorder);
            parent.Controls.SetChildIndex(cardBorder, index);

            return innerPanel;
        }
        /// <summary>
        /// Splits the old pie cell into two halves. The left half holds the designer chartPie with
        /// a title above and two text lines below; the right half holds a newly built chartPie2
        /// with its own title and lines. The label names are what the loaders search for under
        /// pieCard. The table is added to chartPie's old parent and returned so OnLoad can wrap it.
        /// </summary>
        private TableLayoutPanel SetupTwoPieCharts()
        {
            var oldContainer = chartPie.Parent;

            // 1. Container: 1 row, 2 columns dividing the 250px width perfectly
            var tableLayout = new TableLayoutPanel()
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 1,
                BackColor = Color.Transparent,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };

            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));

            // 2. Pie 1 (Original Chart: Trend)
            oldContainer.Controls.Remove(chartPie);

            var pieCell1 = new Panel
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(0, 0, 3, 0),
                Padding = new Padding(15, 3, 15, 5)
            };
            var lblTitle1 = new Label
            {
                Name = "lblPie1Title",
                Text = "Current Trend",
                Dock = DockStyle.Top,
                Height = 16,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 8f, FontStyle.Regular),
                ForeColor = Color.FromArgb(100, 100, 100),
                Margin = new Padding(0, 0, 0, 3) // Minor offset drop
            };
            var lblHL = new Label { Name = "lblHighLow", Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 8f, FontStyle.Regular), Margin = new Padding(0, 2, 0, 0) };
            var trendBadge1 = new Label { Name = "lblTrendBadge1", Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 8f, FontStyle.Regular), Margin = new Padding(0, 2, 0, 0) };

            // Add order sets the docking, because controls added later are docked first. The title
            // therefore takes the top, trendBadge1 the bottom edge with lblHL above it, and the
            // chart fills the middle.
            chartPie.Dock = DockStyle.Fill;
            chartPie.Margin = new Padding(0);
            pieCell1.Controls.Add(chartPie);
            pieCell1.Controls.Add(lblHL);
            pieCell1.Controls.Add(trendBadge1);
            pieCell1.Controls.Add(lblTitle1);

            // 3. Pie 2 (New Programmatic Breadth Chart)
            var pieCell2 = new Panel { Dock = DockStyle.Fill, Margin = new Padding(3, 0, 0, 0), Padding = new Padding(15, 3, 15, 5) };

            var lblTitle2 = new Label
            {
                Name = "lblPie2Title",
                Text = "Breadth",
                Dock = DockStyle.Top,
                Height = 16,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 8f, FontStyle.Regular),
                ForeColor = Color.FromArgb(100, 100, 100),
                Margin = new Padding(0, 0, 0, 3)
            };

            // Declines (red)
            var lblDec = new Label { Name = "lblDecline", Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 8f, FontStyle.Regular), ForeColor = Core.Table.TableDefaults.ChangeDownColor, Margin = new Padding(0, 2, 0, 0) };

            // Advances (green)
            var lblAdv = new Label { Name = "lblAdvance", Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 8f, FontStyle.Regular), ForeColor = Core.Table.TableDefaults.ChangeUpColor, Margin = new Padding(0, 2, 0, 0) };

            // Replaces the designer-created chart held in the field. This new chart is the one
            // shown, filled by LoadAdvDecUnchPieChart and cleared by ClearAllCharts.
            chartPie2 = new Chart() { Dock = DockStyle.Fill, Margin = new Padding(0), BackColor = Color.Transparent, Padding = new Padding(0), };

            // Area and series settings copy ConfigurePieChart so the two doughnuts match. The
            // series name AdvDecUnch is the key the loader and ClearAllCharts use.
            var area2 = new ChartArea("ChartArea2");
            area2.Area3DStyle.Enable3D = false;
            area2.BorderDashStyle = ChartDashStyle.Solid;
            area2.BorderWidth = 0;
            area2.Position.Auto = false;
            area2.InnerPlotPosition.Auto = false;
            area2.Position.X = 0;
            area2.Position.Y = 0;
            area2.Position.Width = 100;
            area2.Position.Height = 100;
            area2.InnerPlotPosition.X = 2;
            area2.InnerPlotPosition.Y = 0;
            area2.InnerPlotPosition.Width = 96;
            area2.InnerPlotPosition.Height = 98;

            chartPie2.ChartAreas.Add(area2);

            var legend2 = new Legend("Legend2");
            legend2.Enabled = false;
            chartPie2.Legends.Add(legend2);

            var series2 = new Series("AdvDecUnch");
            series2.ChartType = SeriesChartType.Doughnut;
            series2.ChartArea = "ChartArea2";
            series2["DoughnutRadius"] = "72";
            series2.BorderWidth = 0;
            series2.IsValueShownAsLabel = false;
            series2.BackGradientStyle = GradientStyle.None;
            series2.BackSecondaryColor = Color.Empty;
            series2.BorderColor = Color.Transparent;
            series2["PieLabelStyle"] = "Disabled";
            series2.Font = new Font("Segoe UI", 8f, FontStyle.Regular);
            series2["PieLineColor"] = "Transparent";

            chartPie2.Series.Add(series2);

            pieCell2.Controls.Add(chartPie2);
            // lblDec is added after lblAdv, so it docks at the very bottom with the advances line
            // above it.
            pieCell2.Controls.Add(lblAdv);
            pieCell2.Controls.Add(lblDec);
            pieCell2.Controls.Add(lblTitle2);
            tableLayout.Controls.Add(pieCell1, 0, 0);
            tableLayout.Controls.Add(pieCell2, 1, 0);

            oldContainer.Controls.Add(tableLayout);
            return tableLayout;
        }
        /// <summary>
        /// Card variant for a chart: a table with a fixed 110 px left column of stacked labels and
        /// a right column the chart fills. It uses the same border drawing, is re-inserted at the
        /// content's old child index, and returns the inner panel.
        /// </summary>
        private Panel WrapExistingControlInCard(Control content)
        {
            var parent = content.Parent;
            int index = parent.Controls.GetChildIndex(content);
            parent.Controls.Remove(content);

            Panel cardBorder = new Panel() { Dock = DockStyle.Fill, BackColor = Color.Transparent, Padding = new Padding(1), Margin = new Padding(3) };
            cardBorder.Paint += (s, e) =>
            {
                using (var pen = new Pen(Color.FromArgb(210, 210, 210)))
                {
                    Rectangle r = cardBorder.ClientRectangle;
                    r.Width -= 1; r.Height -= 1;
                    e.Graphics.DrawRectangle(pen, r);
                }
            };

            Panel innerPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White, Padding = new Padding(3) };

            // Col 1: Low Label, Col 2: Chart
            TableLayoutPanel hlLayout = new TableLayoutPanel()
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                RowCount = 1
            };
            hlLayout.ColumnStyles.Clear();
            hlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110)); // FIXED SMALL COLUMN
            hlLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));  // CHART FILLS REST

            Panel labelPanel = new Panel() { Dock = DockStyle.Fill };

            // Prominent labels: Low & High
            var headerTable = new TableLayoutPanel()
            {
                Dock = DockStyle.Top,
                AutoSize = false,
                Height = 20,
                ColumnCount = 2,
                Margin = new Padding(0, 0, 0, 3)
            };

            // Force 2 fixed columns only
            headerTable.ColumnStyles.Clear();
            headerTable.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize)); // left empty
            headerTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38)); // right button

            //  Small vertical ToolStrip on the right 
            ToolStrip tpVS = new ToolStrip();
            tpVS.Dock = DockStyle.None;
            tpVS.AutoSize = false;
            tpVS.Size = new Size(36, 18);
            tpVS.BackColor = Color.Transparent;
            tpVS.GripStyle = ToolStripGripStyle.Hidden;
            tpVS.Padding = new Padding(0);
            tpVS.Margin = new Padding(0, 3, 0, 0);
            tpVS.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tpVS.Cursor = Cursors.Hand;
            tpVS.Renderer = new ToolStripOverride();

            ToolStripButton tbChartMainNew = new ToolStripButton(Images.Images.Get("CHART"))
            {
                ToolTipText = Strings.Strings.Get("ADVANCEDCHART"),
                DisplayStyle = ToolStripItemDisplayStyle.Image
            };
            tbChartMainNew.Margin = new Padding(0);
            tbChartMainNew.Padding = new Padding(0);
            tbChartMainNew.AutoSize = false;
            tbChartMainNew.Size = new Size(18, 18);

            tbChartMainNew.Click += MainChartButton_Click;

            tpVS.Items.Add(tbChartMainNew);
            headerTable.ColumnStyles.Clear();
            headerTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            Label lblHigh = new Label()
            {
                Name = "lblHigh",
                Dock = DockStyle.Top,
                Height = 16,          // 👈 smaller
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 7.5f, FontStyle.Regular),
                ForeColor = Core.Table.TableDefaults.ChangeUpColor,
                Margin = new Padding(1, 15, 0, 1)
            };

            Label lblLow = new Label()
            {
                Name = "lblLow",
                Dock = DockStyle.Top,
                Height = 16,          // 👈 smaller
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Segoe UI", 7.5f, FontStyle.Regular),
                ForeColor = Core.Table.TableDefaults.ChangeDownColor,
                Margin = new Padding(1, 1, 0, 0)
            };

            // Stack labels on top
            labelPanel.Controls.Add(lblLow);
            labelPanel.Controls.Add(lblHigh);
            labelPanel.Controls.Add(headerTable);
            // Hidden panel holding the advance and decline count labels.
            Panel profitabilityBox = new Panel()
            {
                Dock = DockStyle.Fill,
                Visible = false
            };

            Label lblAdvCount = new Label()
            {
                Name = "lblAdvCount",
                Dock = DockStyle.Top,
                Height = 18,
                TextAlign = ContentAlignment.MiddleRight,
                Font = new Font("Segoe UI", 7.5f, FontStyle.Regular),
                ForeColor = Core.Table.TableDefaults.ChangeUpColor,         // green
                Margin = new Padding(0, 0, 2, 4)          // space before Declined
            };

            Label lblDecCount = new Label()
            {
                Name = "lblDecCount",
                Dock = DockStyle.Top,
                Height = 18,
                TextAlign = ContentAlignment.MiddleRight,
                Font = new Font("Segoe UI", 7.5f, FontStyle.Regular),
                ForeColor = Core.Table.TableDefaults.ChangeDownColor,           // red
                Margin = new Padding(0, 4, 2, 0)          // space after Advanced
            };

            profitabilityBox.Controls.Add(lblDecCount);
            profitabilityBox.Controls.Add(lblAdvCount);



            // Chart Area: Column 2 (Takes up all remaining space)
            content.Dock = DockStyle.Fill;

            // Assemble dynamic layout
            hlLayout.Controls.Add(labelPanel, 0, 0);
            // The chart takes column 1, next to the label column; the hidden count panel is added
            // at column 2.
            hlLayout.Controls.Add(content, 1, 0);
            hlLayout.Controls.Add(profitabilityBox, 2, 0); // NEW right column
            // Trend status badge (lightly styled pill)
            Label trendBadge = new Label();
            trendBadge.Name = "lblTrendBadge";
            trendBadge.Dock = DockStyle.Bottom;
            trendBadge.Height = 22;
            trendBadge.TextAlign = ContentAlignment.MiddleCenter;
            trendBadge.Font = new Font("Segoe UI", 8f, FontStyle.Regular);

            innerPanel.Controls.Add(hlLayout);
            cardBorder.Controls.Add(innerPanel);
            parent.Controls.Add(cardBorder);
            parent.Controls.SetChildIndex(cardBorder, index);

            return innerPanel;
        }
        /// <summary>
        /// Wraps the two-doughnut table the same way as WrapExistingControlInCard, with 3 px inner
        /// padding. The inner panel it returns becomes pieCard.
        /// </summary>
        private Panel CreateTwoPieChartCard(TableLayoutPanel pieContainer)
        {
            var parent = pieContainer.Parent;
            int index = parent.Controls.GetChildIndex(pieContainer);
            parent.Controls.Remove(pieContainer);

            Panel cardBorder = new Panel() { Dock = DockStyle.Fill, BackColor = Color.Transparent, Padding = new Padding(1), Margin = new Padding(2) };
            cardBorder.Paint += (s, e) =>
            {
                using (var pen = new Pen(Color.FromArgb(210, 210, 210)))
                {
                    Rectangle r = cardBorder.ClientRectangle;
                    r.Width -= 1; r.Height -= 1;
                    e.Graphics.DrawRectangle(pen, r);
                }
            };

            Panel innerPanel = new Panel() { Dock = DockStyle.Fill, BackColor = Color.White, Padding = new Padding(3) };

            pieContainer.Dock = DockStyle.Fill;
            innerPanel.Controls.Add(pieContainer);
            cardBorder.Controls.Add(innerPanel);
            parent.Controls.Add(cardBorder);
            parent.Controls.SetChildIndex(cardBorder, index);

            return innerPanel;
        }
        private void MainChartButton_Click(object sender, EventArgs e)
        {
            // Raises the MAINCHART event with a ChartSelection for the selected index name, or an
            // empty string when nothing is selected.
            Core.EventManager.Invoke("MAINCHART", new ChartSelection(this.cboIndices.SelectedItem?.ToString() ?? "", true));
        }

        private void OcButton_Click(object sender, EventArgs e)
        {
            // Opens an option-chain window only when the OP feature is accepted. The index name is
            // turned into a token, and the window is created with the token, "1" and the name,
            // using the bounds stored for FrmAllMarket.
            if (!Core.FeatureMaster.Accepted("OP"))
            {
                return;
            }
            string index = this.cboIndices.SelectedItem?.ToString() ?? "";
            int indexToken = IndexTokenList.GetIdxToken(index);
            Core.WorkSpace.Manager.Create("FrmOption", new string[] {
                indexToken.ToString(), "1", index}, Core.WindowsBound.Get("FrmAllMarket"));
            return;
        }
        /// <summary>
        /// Depth-first search that matches on both type and Name. It returns the first match in
        /// control order, or null when there is none. The loaders use it to reach labels created in
        /// SetupTwoPieCharts.
        /// </summary>
        private T FindControlRecursive<T>(Control parent, string name) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T typed && c.Name == name)
                    return typed;

                var found = FindControlRecursive<T>(c, name);
                if (found != null)
                    return found;
            }
            return null;
        }
        /// <summary>
        /// Writes the header and the left doughnut from the live result, turning ratios into
        /// percentages. nearHighRatio 0.42 gives 42, which is Range Bound (35 or more but under
        /// 65); 65 or more is Strong Uptrend, and under 35 is Weak / Bearish. The two slices are
        /// sized by their share of bullPct + bearPct, so 30 and 20 draw as 60% and 40% of the ring.
        /// </summary>
        private void LoadPieChart(ApiResult result)
        {
            var breadthData = result;
            double bullPct = breadthData.nearHighRatio * 100.0;
            double bearPct = breadthData.nearLowRatio * 100.0;

            // TOP: Index Name and Value
            if (_lblTopIndexName != null) _lblTopIndexName.Text = this.cboIndices.SelectedItem?.ToString() ?? "";
            if (_lblTopIndexValue != null)
            {
                // Example: idxValue 22450.5 and idxPercChange 0.834 show "22450.50 (+0.83%)". The
                // format forces an explicit sign, and zero is shown with a plus.
                _lblTopIndexValue.Text = $"{breadthData.idxValue:F2} ({breadthData.idxPercChange:+0.00;-0.00}%)";
                _lblTopIndexValue.ForeColor = breadthData.idxPercChange >= 0 ? Core.Table.TableDefaults.ChangeUpColor : Core.Table.TableDefaults.ChangeDownColor;
            }

            // Pie 1 Stats
            Label lblHighLow = FindControlRecursive<Label>(pieCard, "lblHighLow");
            if (lblHighLow != null)
            {
                // Math.Round rounds halves to the even number, so 42.5 shows 42 and 43.5 shows 44.
                lblHighLow.Text = $"Push Up: {Math.Round(bullPct)}%  |  Pull Dn: {Math.Round(bearPct)}%";
                lblHighLow.ForeColor = Color.FromArgb(80, 80, 80);
            }
            Label trendBadge = FindControlRecursive<Label>(pieCard, "lblTrendBadge1");
            if (trendBadge != null)
            {
                if (bullPct >= 65)
                {
                    trendBadge.Text = "● Strong Uptrend";
                    trendBadge.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
                }
                else if (bullPct >= 35)
                {
                    trendBadge.Text = "● Range Bound";
                    trendBadge.ForeColor = Color.FromArgb(243, 156, 18);
                }
                else
                {
                    trendBadge.Text = "● Weak / Bearish";
                    trendBadge.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
                }
            }

            // --- Chart 1 (Original Chart) ---
            Series series = chartPie.Series["NearHighLow"];
            // Points are cleared and re-added on each call, so the slices show only the latest
            // result.
            series.Points.Clear();
            series["PieLabelStyle"] = "Disabled";
            series.Font = new Font("Segoe UI Mono", 8f, FontStyle.Regular);
            series["PieLineColor"] = "Transparent";

            var pIdx = series.Points.AddXY("Bull", bullPct);
            series.Points[pIdx].Color = BullGreen;
            series.Points[pIdx].BackSecondaryColor = Color.Empty;
            series.Points[pIdx].BackGradientStyle = GradientStyle.None;
            series.Points[pIdx].Label = "";
            // The tooltip lists tickers three per line, or "None" when the list is null or empty.
            string bullTooltip = $"Pushing up: {bullPct:F2}%\nTickers:\n{FormatTickersTooltip(breadthData.nearHighTickers, 3)}";
            series.Points[pIdx].ToolTip = bullTooltip;

            var pIdx2 = series.Points.AddXY("Bear", bearPct);
            series.Points[pIdx2].Color = BearRed;
            series.Points[pIdx2].BackSecondaryColor = Color.Empty;
            series.Points[pIdx2].BackGradientStyle = GradientStyle.None;
            series.Points[pIdx2].Label = "";
            string bearTooltip = $"Pulling down: {bearPct:F2}%\nTickers:\n{FormatTickersTooltip(breadthData.nearLowTickers, 3)}";
            series.Points[pIdx2].ToolTip = bearTooltip;
            chartPie.Titles.Clear();
        }
        /// <summary>
        /// Draws the breadth doughnut from the advance and decline counts only. For example, 30
        /// advances and 20 declines give tooltips of 60.0% and 40.0%. If both counts are 0, each
        /// percentage is 0.0/0, which is NaN, and the tooltips show it as such.
        /// </summary>
        private void LoadAdvDecUnchPieChart(BreadthApiResult result)
        {
            int adv = result.Advances;
            int dec = result.Declines;
            int total = adv + dec;

            double advPct = (adv * 100.0) / total;
            double decPct = (dec * 100.0) / total;

            Label lblAdv = FindControlRecursive<Label>(pieCard, "lblAdvance");
            if (lblAdv != null) lblAdv.Text = $"Advances: {adv}";

            Label lblDec = FindControlRecursive<Label>(pieCard, "lblDecline");
            if (lblDec != null) lblDec.Text = $"Declines: {dec}";

            Series series = chartPie2.Series["AdvDecUnch"];
            series.Points.Clear();

            var p1 = series.Points.AddXY("Advance", adv);
            series.Points[p1].Color = BullGreen;
            series.Points[p1].BackSecondaryColor = Color.Empty;
            series.Points[p1].BackGradientStyle = GradientStyle.None;
            series.Points[p1].Label = "";
            series.Points[p1].ToolTip = $"Advancing: {adv} ({advPct:F1}%)";

            var p3 = series.Points.AddXY("Decline", dec);
            series.Points[p3].Color = BearRed;
            series.Points[p3].BackSecondaryColor = Color.Empty;
            series.Points[p3].BackGradientStyle = GradientStyle.None;
            series.Points[p3].Label = "";
            series.Points[p3].ToolTip = $"Declining: {dec} ({decPct:F1}%)";

            chartPie2.Titles.Clear();
        }
        /// <summary>
        /// Splits the tickers into lines of perLine names joined by commas. For example, seven
        /// tickers with perLine 3 give "A, B, C", "D, E, F" and "G" on three lines.
        /// </summary>
        private string FormatTickersTooltip(List<string> tickers, int perLine = 3)
        {
            if (tickers == null || tickers.Count == 0) return "None";

            var lines = new List<string>();
            for (int i = 0; i < tickers.Count; i += perLine)
            {
                var chunk = tickers.Skip(i).Take(perLine);
                lines.Add(string.Join(", ", chunk));
            }
            return string.Join("\n", lines);
        }
        /// <summary>
        /// Rebuilds the stacked bars and the momentum line from history, one position per item. The
        /// momentum series is created on the first call and reused afterwards, and
        /// ApplyTrendLineColor sets its colour from the first and last near-high counts. The Y axis
        /// is rescaled to the largest total. Unless _zoomChanged is set, the view is reset and
        /// narrowed to the newest visibleDataPoints items.
        /// </summary>
        private void LoadBarChart(List<HistoryItem> history)
        {
            var seriesHigh = chartBar.Series["NearHighCount"];
            var seriesLow = chartBar.Series["NearLowCount"];

            seriesHigh.Points.Clear();
            seriesLow.Points.Clear();

            // NEW — Momentum line series
            Series seriesMomentum;
            if (chartBar.Series.IndexOf("High Momentum") >= 0)
            {
                seriesMomentum = chartBar.Series["High Momentum"];
                seriesMomentum.Points.Clear();
            }
            else
            {
                // create once
                seriesMomentum = new Series("High Momentum")
                {
                    ChartType = SeriesChartType.Line,
                    BorderWidth = 2,
                    Color = Color.FromArgb(39, 174, 96),
                    MarkerStyle = MarkerStyle.None,
                    IsXValueIndexed = true
                };
                chartBar.Series.Add(seriesMomentum);
            }

            // The largest column height, since each column is nearHigh plus nearLow. The fallback
            // of 50 is used only for an empty list.
            int max = history.Count > 0 ? history.Max(h => h.nearHigh + h.nearLow) : 50;

            for (int i = 0; i < history.Count; i++)
            {
                // Each item adds one point to each of the three series. The momentum point repeats
                // the green bar's value, so the line traces the near-high count.
                var item = history[i];

                // Bars
                int pH = seriesHigh.Points.AddXY(i, item.nearHigh);
                seriesHigh.Points[pH].AxisLabel = item.time;

                int pL = seriesLow.Points.AddXY(i, item.nearLow);
                seriesLow.Points[pL].AxisLabel = item.time;

                // Momentum line
                seriesMomentum.Points.AddXY(i, item.nearHigh);

                // Tooltips
                string tooltip =
                    $"Time: {item.time}\n" +
                    $"Pushing up: {item.nearHigh} ({(item.nearHighRatio * 100):F1}%)\n" +
                    $"Pulling down: {item.nearLow} ({(item.nearLowRatio * 100):F1}%)\n" +
                    $"Total: {item.nearHigh + item.nearLow}";

                seriesHigh.Points[pH].ToolTip = tooltip;
                seriesLow.Points[pL].ToolTip = tooltip;
                // Points[i] is the point added in this same turn, because the series was cleared
                // first and gains exactly one point per turn.
                seriesMomentum.Points[i].ToolTip = tooltip;
            }

            seriesHigh.LegendText = "Pushing up";
            seriesLow.LegendText = "Pulling down";
            seriesMomentum.LegendText = "Momentum";

            UpdateBarChartYAxis(max);
            if (!_zoomChanged)
            {
                var axis = chartBar.ChartAreas[0].AxisX;

                axis.ScaleView.ZoomReset();
                // The scroll bar is turned on only when there are more items than the view shows;
                // for example, 20 items with 30 visible leave it off.
                axis.ScrollBar.Enabled = history.Count > visibleDataPoints;

                if (history.Count > visibleDataPoints)
                {
                    // Shows the last visibleDataPoints bars. Example: with 50 items and 30
                    // visible, the view is positions 21..50.
                    int start = history.Count - visibleDataPoints;
                    axis.ScaleView.Zoom(start + 0.5, history.Count + 0.5);
                }
            }
            ApplyTrendLineColor(seriesMomentum);
        }

        /// <summary>
        /// Colours the momentum line by the net change from its first point to its last. For
        /// example, 12 to 20 (diff 8) is green, 20 to 12 is red, and 15 to 15.5 (diff 0.5) is
        /// orange. With fewer than two points the line keeps its current colour.
        /// </summary>
        private void ApplyTrendLineColor(Series trendLine)
        {
            if (trendLine.Points.Count < 2) return;

            double start = trendLine.Points.First().YValues[0];
            double end = trendLine.Points.Last().YValues[0];
            double diff = end - start;

            // Define thresholds
            double bullThreshold = 1.0;  // Up by more than 1 → bullish
            double bearThreshold = -1.0; // Down by more than 1 → bearish

            if (diff > bullThreshold)
                trendLine.Color = BullGreen;
            else if (diff < bearThreshold)
                trendLine.Color = BearRed;
            else
                trendLine.Color = Color.FromArgb(243, 156, 18); // Orange (flat)
        }

        /// <summary>
        /// Rounds the largest total up to a multiple of 10 (at least 10) and picks a tick step of
        /// about a quarter of that, snapped to a tidy value. For example, max 47 gives top 50 and
        /// step 12, snapped to 25, so the labels are 0, 25 and 50. Max 0 gives top 10 and step 2.
        /// The format "0" replaces the percent format set in ConfigureBarChartStyles.
        /// </summary>
        private void UpdateBarChartYAxis(int maxTotal)
        {
            var y = chartBar.ChartAreas[0].AxisY;

            int top = (int)(Math.Ceiling(maxTotal / 10.0) * 10); // round up to the next 10
            if (top < 10) top = 10;

            y.Minimum = 0;
            y.Maximum = top;

            int step = top / 4;
            if (step < 1) step = 1;

            step = SnapToCleanInterval(step);

            y.Interval = step;
            y.LabelStyle.Format = "0";
            y.LabelStyle.ForeColor = Color.FromArgb(120, 120, 120);
        }
        /// <summary>
        /// Returns the first tidy value that is not below raw, so 12 gives 25. Any raw value above
        /// 500 is returned unchanged, so 700 stays 700.
        /// </summary>
        private int SnapToCleanInterval(int raw)
        {
            int[] nice = { 1, 2, 5, 10, 25, 50, 100, 250, 500 };
            foreach (var n in nice)
                if (n >= raw) return n;
            return raw;
        }
        /// <summary>
        /// Rebuilds the whole line chart on each call: every series is removed and recreated,
        /// including the designer's lineHigh and lineAvg. The main line is nearHighRatio times 100,
        /// the gold line is its running mean from the first item, and two area series plus a dashed
        /// line at 50 sit beneath them. The X view is reset on every call. It is narrowed to the
        /// newest items only when there are more than visibleDataPoints and _zoomChanged is false;
        /// otherwise the whole history shows.
        /// </summary>
        private void LoadLineChart(List<HistoryItem> history)
        {
            _timeLabels.Clear();

            // Get chart area from Line Chart
            ChartArea area = chartLine.ChartAreas[0];
            Axis axis = area.AxisX;

            // 🔥 X-Axis Scrollbar + Zoom settings (exactly like bar chart)
            axis.ScrollBar.Enabled = history.Count > visibleDataPoints;
            axis.ScrollBar.IsPositionedInside = true;
            axis.ScaleView.ZoomReset();
            axis.ScaleView.MinSize = 1;
            axis.ScaleView.SmallScrollMinSize = 1;
            axis.IsMarginVisible = false;

            chartLine.Series.Clear();

            // 1) BULLISH FILL (50 → green area)
            Series seriesAbove = new Series("AreaAbove50")
            {
                ChartType = SeriesChartType.Range,
                Color = Color.FromArgb(40, 46, 204, 113), // semi-transparent green
                IsVisibleInLegend = false
            };

            // 2) BEARISH FILL (below 50 → red area)
            Series seriesBelow = new Series("AreaBelow50")
            {
                ChartType = SeriesChartType.Area,
                Color = Color.FromArgb(40, 231, 76, 60), // semi-transparent red
                IsVisibleInLegend = false
            };

            chartLine.Series.Add(seriesAbove);
            chartLine.Series.Add(seriesBelow);
            // Dotted midline at 50
            Series midLine = new Series("MidLine")
            {
                ChartType = SeriesChartType.Line,
                Color = Color.FromArgb(180, 180, 180),
                BorderDashStyle = ChartDashStyle.Dash,  // or Dot
                BorderWidth = 1,
                IsVisibleInLegend = false,
                IsXValueIndexed = true,
            };
            chartLine.Series.Add(midLine);

            // 3) MAIN + MA LINES
            Series seriesNearHighRatio = new Series("Near High Ratio")
            {
                ChartType = SeriesChartType.Line,
                BorderWidth = 2,
                Color = Color.FromArgb(52, 152, 219), // blue
                MarkerStyle = MarkerStyle.None
            };

            Series seriesMovingAverage = new Series("Moving Average")
            {
                ChartType = SeriesChartType.Line,
                BorderWidth = 2,
                Color = Color.FromArgb(241, 196, 15), // gold
                MarkerStyle = MarkerStyle.None
            };
            seriesNearHighRatio.IsXValueIndexed = true;
            seriesMovingAverage.IsXValueIndexed = true;
            seriesAbove.IsXValueIndexed = true;
            seriesBelow.IsXValueIndexed = true;
            midLine.IsXValueIndexed = true;
            seriesNearHighRatio.LegendText = "Pushing up";
            // ✅ Populate data + time labels (like bar chart)
            double cumulative = 0;
            // This is a running mean over all items so far, not a fixed window: values 40, 60 and
            // 50 give averages 40, 50 and 50.
            for (int i = 0; i < history.Count; i++)
            {
                var item = history[i];
                double val = item.nearHighRatio * 100.0;

                cumulative += val;
                double avg = cumulative / (i + 1);

                _timeLabels.Add(item.time); // ✅ store time label

                int pt1 = seriesNearHighRatio.Points.AddXY(i, val);
                seriesNearHighRatio.Points[pt1].AxisLabel = item.time;
                seriesNearHighRatio.Points[pt1].ToolTip = $"Time: {item.time}\nPushing up: {val:F2}%";

                int pt2 = seriesMovingAverage.Points.AddXY(i, avg);
                seriesMovingAverage.Points[pt2].AxisLabel = item.time;
                seriesMovingAverage.Points[pt2].ToolTip = $"Time: {item.time}\nMoving Avg: {avg:F2}%";
            }

            // ✅ Force ALL X labels to show (no auto-gap skipping)
            axis.Interval = 1;
            axis.LabelStyle.Enabled = true;
            axis.LabelStyle.IsEndLabelVisible = true;
            axis.IsLabelAutoFit = true;
            axis.IntervalAutoMode = IntervalAutoMode.FixedCount;

            // Add lines AFTER points exist
            chartLine.Series.Add(seriesNearHighRatio);
            chartLine.Series.Add(seriesMovingAverage);


            // Clear the previously added points
            seriesAbove.Points.Clear();
            seriesBelow.Points.Clear();

            // Split data by 50 threshold
            for (int i = 0; i < _timeLabels.Count; i++)
            {
                // Splits each value around 50: 62 gives an upper point of 62 and a lower point of
                // 50, while 38 gives 50 and 38.
                double val = seriesNearHighRatio.Points[i].YValues[0];
                string label = _timeLabels[i];

                // Add bullish (above 50) area points
                int pointIndexAbove = seriesAbove.Points.AddXY(i, Math.Max(val, 50));
                seriesAbove.Points[pointIndexAbove].AxisLabel = label;

                // Add bearish (below 50) area points without x-labels
                seriesBelow.Points.AddXY(i, Math.Min(val, 50));
            }

            // Auto-scale the X axis range
            axis.Minimum = double.NaN;
            axis.Maximum = double.NaN;


            // ✅ Only FIRST load auto-zoom
            if (history.Count > visibleDataPoints && !_zoomChanged)
            {
                // Same window as the bar chart: the newest visibleDataPoints positions.
                int start = history.Count - visibleDataPoints;
                axis.ScaleView.Zoom(start + 0.5, history.Count + 0.5);
            }
            midLine.Points.Clear();

            // Extend to same X range as your main line
            foreach (var p in chartLine.Series["Near High Ratio"].Points)
            {
                // Copies each main point's X value and axis label, so the mid line spans the same
                // positions at a constant 50.
                int idx = midLine.Points.AddXY(p.XValue, 50);
                midLine.Points[idx].AxisLabel = p.AxisLabel;
            }
        }
        /// <summary>
        /// Fetches the live ratio for the selected exchange and index. The selected items fill the
        /// URL through their ToString, and a null selection gives an empty segment. Any exception
        /// is logged in full and turned into null, which RefreshData treats as no data.
        /// </summary>
        private async Task<ApiResultContainer> GetLiveRatio()
        {
            try
            {
                return await EndPointService.GetApiDataAsync<ApiResultContainer>(
                    string.Format(_liveUrl, this.cboXch.SelectedItem, this.cboIndices.SelectedItem),
                    System.Threading.CancellationToken.None);
            }
            catch (Exception ex)
            {
                Logs.Error($"Error fetching live ratio: {ex}");
                return null;
            }
        }
        /// <summary>
        /// Same pattern for the advance and decline counts: a failure is logged and returns null,
        /// so the breadth doughnut is left unchanged.
        /// </summary>
        private async Task<BreadthApiResult> GetBreadthData()
        {
            try
            {
                return await EndPointService.GetApiDataAsync<BreadthApiResult>(
                    string.Format(_liveBreadthUrl, this.cboXch.SelectedItem, this.cboIndices.SelectedItem),
                    System.Threading.CancellationToken.None);
            }
            catch (Exception ex)
            {
                Logs.Error($"Error fetching breadth data: {ex}");
                return null;
            }
        }
        /// <summary>
        /// Returns the response's result list, or null when the response itself is null or the call
        /// throws; only the exception message is logged here.
        /// </summary>
        private async Task<List<HistoryItem>> GetHistory()
        {
            try
            {
                HistoryResponse resp = await EndPointService.GetApiDataAsync<HistoryResponse>(
                    string.Format(_historyUrl, cboXch.SelectedItem, cboIndices.SelectedItem),
                    System.Threading.CancellationToken.None);
                return resp?.result;
            }
            catch (Exception ex)
            {
                Logs.Error("Error fetching history: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Stops and disposes both timers before the base class disposes the child controls, so the
        /// timers stop raising ticks first. The _isDisposed flag makes repeated calls return at
        /// once, and OnLoad and the refresh tick check it too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            if (disposing)
            {
                refreshTimer?.Stop();
                refreshTimer?.Dispose();
                _indexUpdateTimer?.Stop();
                _indexUpdateTimer?.Dispose();

                if (components != null)
                    components.Dispose();
            }

            _isDisposed = true;
            base.Dispose(disposing);
        }
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the index list whenever the exchange changes, including the selection made
            // in code by LoadIndicesCombo.
            this.LoadIndicesInCombo();
        }

        /// <summary>
        /// OK handler. RefreshData is started without being awaited, so this method carries on as
        /// soon as RefreshData reaches its first pending await, and the rest of the load finishes
        /// later. When the index position differs from the stored one, the charts and labels are
        /// cleared, the new position is stored for the one-second timer, and the RSI panel is given
        /// the new index name.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            int pos = Data.Index.IndexPosition(this.cboIndices.SelectedItem?.ToString() ?? "");
            RefreshData();
            if (_idxPosition == pos)
                return;
            ClearAllCharts();
            _idxPosition = pos;
            rsiControl.IndexChanged(this.cboIndices.SelectedItem?.ToString() ?? "");
        }
        /// <summary>
        /// Empties every chart and the pie-card labels, so values for the previous index do not
        /// stay on screen while new data loads. Line series are emptied but kept; LoadLineChart
        /// recreates them on its next run.
        /// </summary>
        private void ClearAllCharts()
        {
            // Pie chart 
            this.chartPie.Series["NearHighLow"].Points.Clear();
            this.chartPie.Titles.Clear();
            this.chartPie.Invalidate();

            // Pie chart 2 (NEW ONE)
            if (this.chartPie2 != null)
            {
                this.chartPie2.Series["AdvDecUnch"].Points.Clear();
                this.chartPie2.Titles.Clear();
                this.chartPie2.Invalidate();
            }
            Label lbl = FindControlRecursive<Label>(pieCard, "lblHighLow");
            Label trendBadge = FindControlRecursive<Label>(pieCard, "lblTrendBadge1");
            Label lblAdvance = FindControlRecursive<Label>(pieCard, "lblAdvance");
            Label lblDecline = FindControlRecursive<Label>(pieCard, "lblDecline");
            if (lbl != null) lbl.Text = "";
            if (trendBadge != null) trendBadge.Text = "";
            if (lblAdvance != null) lblAdvance.Text = "";
            if (lblDecline != null) lblDecline.Text = "";
            // Bar chart
            this.chartBar.Series["NearHighCount"].Points.Clear();
            this.chartBar.Series["NearLowCount"].Points.Clear();
            if (this.chartBar.Series.IndexOf("High Momentum") >= 0)
                this.chartBar.Series["High Momentum"].Points.Clear();

            // Line chart — clear every series
            foreach (var s in this.chartLine.Series)
                s.Points.Clear();
        }
        /// <summary>
        /// Public reset of both charts to their full range. Setting _zoomChanged stops later
        /// refreshes from zooming back onto the newest points, so both charts stay on the full
        /// range.
        /// </summary>
        public void ResetAllChartsZoom()
        {
            ResetZoom(chartBar);
            ResetZoom(chartLine);
            _zoomChanged = true;
        }
        /// <summary>
        /// ZoomReset(0) clears every stored zoom level at once instead of stepping back one level.
        /// NaN limits let the axis size itself to the data again, and the labels are then thinned
        /// for the full range.
        /// </summary>
        private void ResetZoom(Chart chart)
        {
            var axis = chart.ChartAreas[0].AxisX;

            // Reset zoom & navigation
            axis.ScaleView.ZoomReset(0);
            axis.Minimum = Double.NaN;
            axis.Maximum = Double.NaN;
            axis.ScaleView.Zoomable = true;
            axis.ScrollBar.Enabled = true;

            // Refresh labels
            this.LimitXAxisLabels(chart, 10);
        }
        /// <summary>
        /// Sets the x-label interval so that about maxLabels labels show. The point count is the
        /// largest point count among the series. When the chart is zoomed, the number of positions
        /// in view is used instead. For example, 50 points unzoomed give an interval of ceil(50/10)
        /// = 5, and a zoomed view from 20.5 to 50.5 counts 31 and gives 4. Labels are also set
        /// horizontal, replacing the -45° angle from the style setup.
        /// </summary>
        private void LimitXAxisLabels(Chart chart, int maxLabels = 10)
        {
            var area = chart.ChartAreas[0];
            var axisX = area.AxisX;

            axisX.IsLabelAutoFit = false;
            axisX.LabelStyle.Angle = 0;
            axisX.LabelStyle.IsEndLabelVisible = true;

            // how many x points do we actually have?
            int totalPoints = chart.Series
                .Where(s => s.Points.Count > 0)
                .Select(s => s.Points.Count)
                .DefaultIfEmpty(0)
                .Max();

            // if we have less points than cap → show all labels
            if (totalPoints <= maxLabels)
            {
                // A count of 0, which DefaultIfEmpty produces when no series has points, also
                // takes this branch and shows every label.
                axisX.Interval = 1;
                return;
            }

            // if zoomed → visible range count matters
            int visibleRange;

            // Casting to int drops the fraction, and the +1 counts both ends of the view.
            if (axisX.ScaleView.IsZoomed)
            {
                visibleRange =
                    (int)(axisX.ScaleView.ViewMaximum - axisX.ScaleView.ViewMinimum + 1);
            }
            else
            {
                visibleRange = totalPoints;
            }

            // Rounds up, so the number of labels shown does not exceed about maxLabels; 25 in view
            // gives interval 3.
            axisX.Interval = (int)Math.Ceiling((double)visibleRange / maxLabels);

            // Repaints the chart at once so the new interval is applied immediately.
            chart.Update();
        }
    }
}
