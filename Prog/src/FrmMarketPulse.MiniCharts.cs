/*
 * Loads FII and DII equity flows from compressed local files, draws them as small bar charts
 * inside panels, and handles the form's tab switching, token-list lookups and teardown.
 * ReadFIIValues and ReadDIIValues fill the net-investment lists that GetMiniChartData hands to
 * CreateMiniChart, whose Paint handler draws through DrawMiniBarChart. The panel's Tag is the
 * shared link: painting always reads the current Tag, so UpdateMiniChartData can swap in new data
 * and repaint. Background loads started on tab change reach the UI only through SafeInvoke, which
 * checks the form's disposal and the cancellation source that OnFormClosed cancels.
 */
using System;
using Core;
using System.IO;
using System.Drawing;
using X.Pack;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;                         
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using AppLogs;

namespace Prog {
    public partial class FrmMarketPulse : WSForm {

        /// <summary>
        /// Static, so every instance of the form shares one ToolTip; its delays are set again each
        /// time CreateMiniChart runs.
        /// </summary>
        private static readonly ToolTip _sharedToolTip = new ToolTip();

        /// <summary>
        /// Draws a filled circle in the Color stored in the panel's Tag; panels with any other Tag
        /// paint nothing here.
        /// </summary>
        private void BallPanel_Paint(object sender, PaintEventArgs e) {
            var panel = sender as Panel;
            if (panel != null) {
                if (panel.Tag is Color ballColor) {
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                    using (var ballBrush = new SolidBrush(ballColor)) {
                        // Width - 1 and Height - 1 keep the anti-aliased edge inside the panel so
                        // the circle is not clipped on the right and bottom.
                        e.Graphics.FillEllipse(ballBrush, 0, 0, panel.Width - 1, panel.Height - 1);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a chart panel whose Tag holds the list to plot; the list comes straight from
        /// GetMiniChartData, so for FII and DII the panel shares the live list rather than a
        /// snapshot.
        /// </summary>
        private Panel CreateMiniChart(string metricType) {
			var chartPanel = new Panel {
				BackColor = Color.FromArgb(230, 230, 230),
                BorderStyle = BorderStyle.None
            };

            var chartData = GetMiniChartData(metricType);

            chartPanel.Tag = chartData;

            chartPanel.Paint += (s, e) => {
                try {
                    // Tag is read at paint time, not captured, so a list assigned later by
                    // UpdateMiniChartData is drawn on the next repaint.
                    if (chartPanel.Tag is List<double> data) {
                        DrawMiniBarChart(e.Graphics, chartPanel.ClientRectangle, data, metricType);
                    }
                } catch (Exception) {
                    using (var errorBrush = new SolidBrush(Color.Red)) {
                        e.Graphics.FillRectangle(errorBrush, 0, 0, chartPanel.Width, chartPanel.Height);
                    }
                    using (var textBrush = new SolidBrush(Color.White)) {
                        e.Graphics.DrawString("ERR", new Font("Arial", 8), textBrush, 2, 2);
                    }
                }
            };

            coloredToolTip.SetToolTip(chartPanel, GetChartTooltipText(metricType));
            _sharedToolTip.AutoPopDelay = 8000;
            _sharedToolTip.InitialDelay = 500;
            _sharedToolTip.ReshowDelay = 200;
            _sharedToolTip.ShowAlways = true;

            return chartPanel;
        }

        /// <summary>
        /// Reads path + "FII.txt", decompresses it to text, and uses only the section before the
        /// first "||"; each CRLF line is a tab-separated row. A missing file, empty text or any
        /// exception leaves the lists as they were, and exceptions are logged.
        /// </summary>
        private void ReadFIIValues() {
            try {
                string foFilePath = path + "FII.txt";
                if (!File.Exists(foFilePath)) {
                    return;
                }
                string decrypted = X.Pack.Compression.Decompress(File.ReadAllBytes(foFilePath));

                if (string.IsNullOrEmpty(decrypted)) {
                    return;
                }

                string[] parts = decrypted.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) {
                    return;
                }

                string[] regulars = parts[0].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string regular in regulars) {
                    // RemoveEmptyEntries drops empty fields, so a blank column shifts later fields
                    // left; a row needs at least seven non-empty fields to be read.
                    string[] details = regular.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    // Column 1 is matched case-insensitively here, but the dictionary below only
                    // takes rows where it is exactly "Equity".
                    if (details.Length >= 7 && details[1].ToUpper() == "EQUITY") {
                        string eqData = details[4];

                        double value = ParseFIIValue(eqData);
                        // A zero or unparsable value adds no bar, so the bar count can be lower
                        // than the row count.
                        if (value != 0) {
                            FIINetInvData.Add(value);
                        }

                        // Keyed by column 0; the first row for a key wins and later duplicates are
                        // ignored.
                        if (!FIIEqdata.ContainsKey(details[0])) {
                            if (details[1] == "Equity") {
                                FIIEqdata.Add(details[0], eqData);
                                EQdate.Add(details[0]);
                            }
                        }
                    }
                }

                // The first value read is kept as yesterday's figure before the reverse, so after
                // reversing it becomes the last element and is drawn as the rightmost bar.
                if (FIINetInvData.Count > 0) {
                    yesterdayFiiData = FIINetInvData[0];
                    FIINetInvData.Reverse();
                }
            } catch (Exception ex) {
                Logs.Error($"Failed to Load FII data : {ex}");
            }
        }

        /// <summary>
        /// Accounting-style parsing: "(1234.5)" becomes -1234.5 and "1234.5" stays positive. Null,
        /// empty or unparsable text gives 0, which callers treat as no data.
        /// </summary>
        private double ParseFIIValue(string eqdebt) {
            if (string.IsNullOrEmpty(eqdebt)) {
                return 0;
            }

            if (eqdebt.Contains("(") && eqdebt.Contains(")")) {
                if (double.TryParse(eqdebt.Replace("(", "").Replace(")", "").Trim(), out double negativeValue)) {
                    return -negativeValue;
                }
            } else if (double.TryParse(eqdebt, out double positiveValue)) {
                return positiveValue;
            }

            return 0;
        }

        /// <summary>
        /// Same rules as ParseFIIValue: parentheses mean negative, and anything unparsable gives 0.
        /// </summary>
        private double ParseDIIValue(string eqdebt) {
            if (string.IsNullOrEmpty(eqdebt)) {
                return 0;
            }

            if (eqdebt.Contains("(") && eqdebt.Contains(")")) {
                if (double.TryParse(eqdebt.Replace("(", "").Replace(")", "").Trim(), out double negativeValue)) {
                    return -negativeValue;
                }
            } else if (double.TryParse(eqdebt, out double positiveValue)) {
                return positiveValue;
            }

            return 0;
        }

        /// <summary>
        /// Reads path + "DII.txt" the same way as ReadFIIValues, but keeps empty fields and records
        /// every date key, not only Equity rows.
        /// </summary>
        private void ReadDIIValues() {
            try {
                string foFilePath = path + "DII.txt";
                if (!File.Exists(foFilePath)) {
                    return;
                }

                string decrypted = X.Pack.Compression.Decompress(File.ReadAllBytes(foFilePath));

                if (string.IsNullOrEmpty(decrypted)) {
                    return;
                }

                string[] parts = decrypted.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) {
                    return;
                }

                string[] regulars = parts[0].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string regular in regulars) {
                    // StringSplitOptions.None keeps empty fields, so column positions stay fixed
                    // even when a cell is blank.
                    string[] details = regular.Split(new[] { "\t" }, StringSplitOptions.None);
                    // The DII rows only need five fields. Only Equity rows with a non-zero fifth
                    // field add a bar.
                    if (details.Length >= 5) {
                        string eqData = details[4];
                        double value = ParseDIIValue(eqData);
                        if (value != 0 && details[1].ToUpper() == "EQUITY") {
                            DIINetInvData.Add(value);
                        }

                        if (!DIIEqdata.ContainsKey(details[0])) {
                            // A key can already be in the date list without being in the
                            // dictionary, for example after a non-Equity row, so the list is
                            // checked separately to avoid duplicates.
                            if (!DIIEQdate.Contains(details[0])) {
                                DIIEQdate.Add(details[0]);
                            }
                            if (details[1] == "Equity") {
                                DIIEqdata.Add(details[0], eqData);
                            }
                        } else {
                            // Unlike the FII reader, a later Equity row for an existing key
                            // overwrites the stored value, so the last occurrence wins.
                            if (details[1] == "Equity") {
                                DIIEqdata[details[0]] = eqData;
                            }
                        }
                    }
                }

                // As with FII, the first parsed value is stored as yesterday's figure, then the
                // order is flipped so it ends up as the last bar.
                if (DIINetInvData.Count > 0) {
                    yesterdayDiiData = DIINetInvData[0];
                    DIINetInvData.Reverse();
                }
            } catch (Exception ex) {
                Logs.Error($"Failed to Load DII data : {ex}");
            }
        }

        /// <summary>
        /// Only the two exact titles map to data; any other metric gets a new empty list, which
        /// DrawMiniBarChart renders as "NO DATA".
        /// </summary>
        private List<double> GetMiniChartData(string metricType) {

            switch (metricType) {
                case "FII NET IN EQ":
                    return FIINetInvData;
                case "DII NET IN EQ":
                    return DIINetInvData;

                default:
                    return new List<double>();
            }
        }

        /// <summary>
        /// Plots one bar per value from left to right around a horizontal centre line, green above
        /// it for values of zero or more and red below it for negatives.
        /// </summary>
        private void DrawMiniBarChart(Graphics graphics, Rectangle bounds, List<double> data, string metricType) {
            if (data == null || data.Count == 0) {
                using (var brush = new SolidBrush(Color.Gray)) {
                    graphics.DrawString("NO DATA", new Font("Arial", 7), brush, 5, bounds.Height / 2 - 5);
                }
                return;
            }

            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            using (var bgBrush = new SolidBrush(Color.FromArgb(230, 230, 230))) {
                graphics.FillRectangle(bgBrush, bounds);
            }

            // The scale comes from the largest magnitude on either side. With values {300, -500},
            // maxAbsValue is 500, so the -500 bar uses the full half-height and the 300 bar 60% of
            // it.
            float maxAbsValue = float.Parse(Math.Max(Math.Abs(data.Max()), Math.Abs(data.Min())).ToString());
            // When every value is zero there is nothing to scale against, so only a flat grey line
            // is drawn, avoiding division by zero below.
            if (maxAbsValue == 0) {
                using (var pen = new Pen(Color.Gray, 1)) {
                    float centerY = bounds.Height / 2f;
                    graphics.DrawLine(pen, 0, centerY, bounds.Width, centerY);
                }
                return;
            }

            int barWidth = 4;
            float startX = 0;
            float gap = 4;

            Color positiveColor = Color.FromArgb(76, 175, 80);
            Color negativeColor = Color.FromArgb(244, 67, 54);

            // The centre line follows the minichartheight field rather than bounds, while bar
            // lengths come from bounds.Height.
            float centerLineY = minichartheight / 2f + 2; 

            for (int i = 0; i < data.Count; i++) {
                float value = float.Parse(data[i].ToString());
                // Bar length is |value| / max times (half height - 4). For a 40 px high panel, max
                // 500 and value -250: 250/500 × 16 = 8 px.
                float normalizedValue = (Math.Abs(value) / maxAbsValue) * (bounds.Height / 2f - 4);

                // Each bar takes 4 px plus a 4 px gap, so bar i starts at 8·i; the fourth bar (i =
                // 3) starts at x = 24, and bars beyond the panel width are clipped.
                float x = startX + ((i) * (gap + barWidth));
                // Positive bars start above the centre line and grow down to it; negative bars
                // start at the line and grow downward.
                float y = value >= 0 ? centerLineY - normalizedValue : centerLineY;

                using (var brush = new SolidBrush(value >= 0 ? positiveColor : negativeColor)) {
                    graphics.FillRectangle(brush, x, y, barWidth, normalizedValue);
                }
            }

            using (var pen = new Pen(Color.DarkGray, 0.75f)) {
                graphics.DrawLine(pen, 0, centerLineY, bounds.Width, centerLineY);
            }
        }

        /// <summary>
        /// Finds the chart by position: the first child panel with X &gt; 150, then the first panel
        /// inside it with Y &gt; 10. Only that one chart gets the new list and a repaint, and
        /// nothing happens if no control matches.
        /// </summary>
        private void UpdateMiniChartData(Panel metricPanel, string metricType, List<double> newData) {
            foreach (var miniTableControl in metricPanel.Controls) {
                if (miniTableControl is Panel miniTable && miniTable.Location.X > 150) {
                    foreach (var chartControl in miniTable.Controls) {
                        if (chartControl is Panel chartPanel && chartPanel.Location.Y > 10) {
                            chartPanel.Tag = newData;
                            chartPanel.Invalidate();
                            return; 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The timer is stopped and its Tick handler removed before disposal so no refresh starts
        /// during teardown.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e) {
            try {
                if (_refreshTimer != null) {
                    _refreshTimer.Stop();
                    _refreshTimer.Tick -= RefreshTimer_Tick;
                    _refreshTimer.Dispose();
                    _refreshTimer = null;
                }

                // cancel any in-flight async work then dispose the CTS
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();

                _refreshSemaphore?.Dispose();

                _sharedToolTip?.Dispose();
                SectortoolTip?.Dispose();
                coloredToolTip?.Dispose();
                trinToolTip?.Dispose();
            } catch (Exception ex) {
                Logs.Write($"Error during form disposal: {ex}");
            } finally {
                // Runs in finally so the base close logic still happens even if releasing a
                // resource throws.
                base.OnFormClosed(e);
            }
        }
        /// <summary>
        /// Asks the analytics endpoint for the token ids matching one metric type on one exchange.
        /// A null response or any exception becomes an empty list, so callers cannot tell a failure
        /// from no matches.
        /// </summary>
        private async Task<List<int>> FetchTokenListAsync(string exchange, string type, CancellationToken cancellationToken = default) {
            try {
                var url = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + $"/api/MarketPulse/{exchange}/tokenslistfor?type={type}";

                var response = await EndPointService.GetApiDataAsync<TokenData>(url, cancellationToken);

                return response?.Tokens ?? new List<int>();
            } catch (Exception ex) {
                Logs.Write($"Error fetching token list: {ex}");
                return new List<int>();
            }
        }

        /// <summary>
        /// async void event-style entry point. Every failure is caught here, because an exception
        /// leaving an async void method could not be caught by a caller.
        /// </summary>
        private async void ShowTokenListDialog(string metricTitle) {
            try {
                string type = GetApiTypeFromMetric(metricTitle);
                if (string.IsNullOrEmpty(type)) {
                    MessageBox.Show("Invalid metric type", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The selected tab's text ("NSE" or "BSE") is used directly as the exchange
                // segment of the URL.
                var _currentExchange = tabControl1.SelectedTab.Text;

                Cursor = Cursors.WaitCursor;
                var tokens = await FetchTokenListAsync(_currentExchange, type);
                // The count goes into the window title, so "ADVANCING" with 42 tokens becomes
                // "ADVANCING (42)".
                string titleheader = metricTitle + " (" + tokens.Count + ")";

                Cursor = Cursors.Default;

                if (tokens.Count > 0) {
                    // The tokens are handed to SList first, then the window is created and
                    // "UpdateScripList" is raised with the same title string used for that window.
                    global::Controls.SList.DisplayScripList(tokens);

                    WorkSpace.Manager.Create("Controls", "FrmScripList", "MarketPulse - " + titleheader, WindowsBound.Get("FrmScripList"));
                    EventManager.Invoke("UpdateScripList", "MarketPulse - " + titleheader);
                } else {
                    MessageBox.Show($"No scrips found for this {metricTitle}", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } catch (Exception ex) {
                // Restores the cursor here too, since an exception during the await skips the
                // reset above.
                Cursor = Cursors.Default;
                Logs.Write($"Error showing token list: {ex}");
                MessageBox.Show("Error loading token list", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exact, case-sensitive lookup of the display title; any title not in the table, including
        /// the FII and DII chart titles, returns null, and ShowTokenListDialog reports it as
        /// invalid.
        /// </summary>
        private string GetApiTypeFromMetric(string metricTitle) {
            var typeMapping = new Dictionary<string, string>
            {
                { "52 WEEK HIGH", "new52Wkh" },
                { "52 WEEK LOW", "new52Wkl" },
                { "3 MONTH HIGH", "new3Mnh" },
                { "3 MONTH LOW", "new3Mnl" },
                { "2 WEEK HIGH", "new2Wkh" },
                { "2 WEEK LOW", "new2Wkl" },
                { "ADVANCING", "advancing" },
                { "DECLINING", "declining" },
                { "ABOVE 200 DMA", "above200Dma" },
                { "BELOW 200 DMA", "below200Dma" },
                { "ABOVE 50 DMA", "above50Dma" },
                { "BELOW 50 DMA", "below50Dma" }
            };

            return typeMapping.ContainsKey(metricTitle) ? typeMapping[metricTitle] : null;
        }

        /// <summary>
        /// Runs a UI action from any thread. It is skipped when the form is disposed or disposing,
        /// when the cancellation source is cancelled, or when no window handle exists yet.
        /// </summary>
        private void SafeInvoke(Action action) {
            // Basic disposal/cancel checks
            if (IsDisposed || Disposing) { return; }
            try {
                if (_cancellationTokenSource?.Token.IsCancellationRequested == true) { return; }

                if (InvokeRequired) {
                    if (!IsHandleCreated) { return; }
                    // Invoke is synchronous, so the background caller waits until the UI thread
                    // has run the action.
                    Invoke(action);
                } else {
                    action();
                }
            } catch (ObjectDisposedException) {
            } catch (InvalidOperationException ex) {
                Logs.Error("Invalid operation during UI update: " + ex.Message);
            } catch (Exception ex) {
                Logs.Error($"Unexpected error in SafeInvoke: {ex}");
            }
        }

        /// <summary>
        /// Returns true on the first call, when nothing has been stored yet; after that it compares
        /// the 14 listed fields and reports a change if any one differs.
        /// </summary>
        private bool HasMarketDataChanged(MarketData newData) {
            if (_lastMarketData == null) {
                return true;
            }

            var oldData = _lastMarketData.Data;
            var newDataObj = newData.Data;

            return oldData.New52WKH != newDataObj.New52WKH ||
                   oldData.New52WKL != newDataObj.New52WKL ||
                   oldData.Advances != newDataObj.Advances ||
                   oldData.Declines != newDataObj.Declines ||
                   oldData.AdRatio != newDataObj.AdRatio ||
                   oldData.TRIN != newDataObj.TRIN ||
                   oldData.New3MNH != newDataObj.New3MNH ||
                   oldData.New3MNL != newDataObj.New3MNL ||
                   oldData.New2WKH != newDataObj.New2WKH ||
                   oldData.New2WKL != newDataObj.New2WKL ||
                   oldData.Above200DMA != newDataObj.Above200DMA ||
                   oldData.Below200DMA != newDataObj.Below200DMA ||
                   oldData.Above50DMA != newDataObj.Above50DMA ||
                   oldData.Below50DMA != newDataObj.Below50DMA;
        }

        #region Tab Control Events
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // The tab text is read here on the UI thread so the background task only works
                // with a string and never touches the control.
                var _currentExchange = tabControl1.SelectedTab.Text;
                // fire-and-forget using Task, catch and log any exceptions from async flow
                Task.Run(async () => {
                    try {
                        // Sector data is loaded only after market data finishes; if the market
                        // load throws, the sector load is skipped and the label shows "Update
                        // failed".
                        await LoadMarketDataAsync(_currentExchange);
                        await LoadSectorDataAsync(_currentExchange);
                    } catch (Exception ex) {
                        Logs.Write("Error loading data for exchange " + _currentExchange + ": " + ex.ToString());
                        SafeInvoke(() => {
                            _lastUpdatedLabel.Text = "Update failed";
                        });
                    }
                }).ContinueWith(t => {
                    if (t.IsFaulted && t.Exception != null) {
                        Logs.Write("Tab change task failed: " + t.Exception.ToString());
                    }
                }, TaskScheduler.Current);
            } catch (Exception ex) {
                Logs.Write($"Error in tab change: {ex}");
            }
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The outer table has five rows: 32, 30 and 93 px fixed, a flexible middle row, and 103 px
        /// at the bottom; only row 0 gets a child here, a header strip with the tab control in a
        /// stretching column and pnl, pnlOutlook and pnlhelp in three 30 px columns.
        /// </summary>
        private void InitializeComponent() {
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cTableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOutlook = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabNse = new System.Windows.Forms.TabPage();
            this.tabBse = new System.Windows.Forms.TabPage();
            this.pnlhelp = new System.Windows.Forms.Panel();
            this.pnl = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
			// 
            // tableLayoutPanel1
			// 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cTableLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.MaximumSize = new System.Drawing.Size(670, 700);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(654, 453);
            this.tableLayoutPanel1.TabIndex = 0;
			// 
            // cTableLayoutPanel1
			// 
            this.cTableLayoutPanel1.ColumnCount = 4;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.cTableLayoutPanel1.Controls.Add(this.pnlOutlook, 2, 0);
            this.cTableLayoutPanel1.Controls.Add(this.tabControl1,0,0);
            this.cTableLayoutPanel1.Controls.Add(this.pnlhelp, 3, 0);
            this.cTableLayoutPanel1.Controls.Add(this.pnl, 1, 0);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 1;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(648, 26);
            this.cTableLayoutPanel1.TabIndex = 2;
            // 
            // pnlOutlook
            // 
            this.pnlOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutlook.Location = new System.Drawing.Point(588, 0);
            this.pnlOutlook.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOutlook.Name = "pnlOutlook";
            this.pnlOutlook.Size = new System.Drawing.Size(30, 26);
            this.pnlOutlook.TabIndex = 2;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabNse);
			this.tabControl1.Controls.Add(this.tabBse);
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(113, 17);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabNse
			// 
			this.tabNse.Location = new System.Drawing.Point(4, 22);
			this.tabNse.Name = "tabNse";
			this.tabNse.Padding = new System.Windows.Forms.Padding(3);
			this.tabNse.Size = new System.Drawing.Size(105, 0);
			this.tabNse.TabIndex = 0;
			this.tabNse.Text = "NSE";
			this.tabNse.UseVisualStyleBackColor = true;
			// 
			// tabBse
			// 
			this.tabBse.Location = new System.Drawing.Point(4, 22);
			this.tabBse.Name = "tabBse";
			this.tabBse.Padding = new System.Windows.Forms.Padding(3);
			this.tabBse.Size = new System.Drawing.Size(105, 0);
			this.tabBse.TabIndex = 1;
			this.tabBse.Text = "BSE";
			this.tabBse.UseVisualStyleBackColor = true;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(618, 0);
            this.pnlhelp.Margin = new System.Windows.Forms.Padding(0);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(30, 26);
            this.pnlhelp.TabIndex = 1;
            // 
            // pnl
            // 
            this.pnl.Location = new System.Drawing.Point(558, 0);
            this.pnl.Margin = new System.Windows.Forms.Padding(0);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(30, 26);
            this.pnl.TabIndex = 3;
            // 
            // FrmMarketPulse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 453);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(670, 705);
			this.Name = "FrmMarketPulse";							
			this.Text = "Market Pulse";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
        }
    }
}
