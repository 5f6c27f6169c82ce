/*
 * Drives a Windows Forms market dashboard that shows headline metrics, a news list and the best
 * and worst sectors for the exchange picked by a tab. On load a one-minute timer starts and the
 * market, news and sector loaders fetch JSON through EndPointService; the market and sector
 * loaders hand their results to the UI thread with SafeInvoke, where the news labels, sector tiles
 * and metric display are rebuilt or updated. The timer handler shares _refreshSemaphore so
 * overlapping ticks are dropped, and links the form-wide _cancellationTokenSource to a two-minute
 * timeout. GetDiffColor turns metric values into the green, orange, red or gray accent that
 * CreateCombinedMetricPanel paints on each two-metric tile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Core;
using System.Threading;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Drawing.Design;
using AppLogs;


namespace Prog
{
    public partial class FrmMarketPulse : WSForm
    {

        /// <summary>
        /// Rebuilds the news panel from scratch on each call. It disposes the old labels and the
        /// fonts they created, then lays out a bold header and one bullet label per item in
        /// 22-pixel rows. _newsItemCount is the row counter that positions each label.
        /// </summary>
        void UpdateNewsUI(List<NewsItem> newsItems)
        {
            // Layout is suspended so the many removals and additions cost a single layout pass,
            // run by ResumeLayout in the finally block even when the method returns early.
            _newsPanel.SuspendLayout();
            try
            {
                // Controls and their fonts are captured before Clear, because the fonts are still
                // needed for disposal after the controls are gone.
                var oldControls = _newsPanel.Controls.Cast<Control>().ToArray();
                // A child that never got its own font reports the panel's font, so that font is
                // excluded to keep the panel usable. Distinct ensures a shared font is disposed
                // only once.
                var oldFonts = oldControls.Select(c => c.Font)
                    .Where(f => !ReferenceEquals(f, _newsPanel.Font)).Distinct().ToArray();
                // Controls are removed from the panel before they are disposed, so the panel no
                // longer holds references to dead controls.
                _newsPanel.Controls.Clear();
                foreach (var oldControl in oldControls)
                    oldControl.Dispose();
                foreach (var oldFont in oldFonts)
                    oldFont.Dispose();
                // The row counter restarts at zero because every Y position below is computed from
                // it.
                _newsItemCount = 0;

                // A null list leaves the panel empty, with no header, after the old content has
                // been cleared.
                if (newsItems == null)
                    return;

                // Create controls in bulk
                var controls = new List<Control>();

                // The header takes row 0 at y = 0. MaximumSize with height 0 lets AutoSize wrap
                // the text at the panel width minus 40 while the height grows freely.
                var headerLabel = new Label
                {
                    Text = "Market moving news :",
                    Font = new Font("Segoe UI", 9, FontStyle.Bold),
                    ForeColor = Color.Black,
                    BackColor = Color.Transparent,
                    AutoSize = true,
                    MaximumSize = new Size(_newsPanel.Width - 40, 0),
                    Location = new Point(15, _newsItemCount * 22),
                    Padding = new Padding(0, 0, 0, 0)
                };
                controls.Add(headerLabel);
                _newsItemCount++;

                foreach (var news in newsItems)
                {
                    // Each item takes the next row at y = row × 22. For three items, the rows are
                    // 1, 2 and 3, at y = 22, 44 and 66.
                    var newsLabel = new Label
                    {
                        Text = "•  " + news.News,
                        Font = new Font("Segoe UI", 9),
                        ForeColor = Color.Black,
                        BackColor = Color.Transparent,
                        AutoSize = true,
                        MaximumSize = new Size(_newsPanel.Width - 40, 0),
                        Location = new Point(15, _newsItemCount * 22)
                    };
                    controls.Add(newsLabel);
                    _newsItemCount++;
                }

                // Add all controls at once
                _newsPanel.Controls.AddRange(controls.ToArray());

                // Adjust panel height
                if (newsItems.Count > 0)
                {
                    // The height counts the header plus one spare row, with a floor of 120. For
                    // example, a header plus 3 items gives (4 + 1) × 22 = 110, raised to 120. Nine
                    // items give (10 + 1) × 22 = 242. An empty list shows the header but keeps the
                    // old height.
                    _newsPanel.Height = Math.Max(120, ((_newsItemCount + 1) * 22));
                }
            }
            finally
            {
                _newsPanel.ResumeLayout(true);
            }
        }
        /// <summary>
        /// Chooses an accent colour from a metric's values. The Title checks run in order, so a
        /// title matching several keys takes the first branch. A null Title skips straight to the
        /// High/Low ratio test.
        /// </summary>
        private Color GetDiffColor(DashboardMetric metric)
        {
            // Special cases first
            if (metric.Title != null)
            {
                if (metric.Title.Contains("AD RATIO"))
                {
                    // High is read as a percentage and turned into a ratio. For example, High 120
                    // gives 1.20, which is green, and 80 gives 0.80, which is red. A missing High
                    // becomes 0 and so shows red.
                    double adRatio = metric.High.HasValue ? metric.High.Value / 100.0 : 0;
                    if (adRatio > 1.15) return Color.FromArgb(76, 175, 80);  // Green
                    if (adRatio < 0.85) return Color.FromArgb(244, 67, 54);  // Red
                    return Color.Orange;
                }

                if (metric.Title.Contains("TRIN"))
                {
                    // TRIN is scored the other way round, so a low reading is green. High 80 gives
                    // 0.80, which is green, and 130 gives 1.30, which is red. A missing High
                    // becomes 0 and shows green.
                    double trinValue = metric.High.HasValue ? metric.High.Value / 100.0 : 0;
                    if (trinValue < 0.85) return Color.FromArgb(76, 175, 80);  // Green
                    if (trinValue > 1.15) return Color.FromArgb(244, 67, 54);  // Red
                    return Color.Orange;
                }

                // High is used as a raw net figure with a neutral band running from -100 to 100,
                // excluding both ends. For example, 250 is green, -250 is red and 40 is orange.
                // Exactly 100 or -100 falls outside the band and is not above 100, so it returns
                // red.
                if (metric.Title.Contains("FII NET IN EQ"))
                {
                    // Get numeric value from High property
                    double value = metric.High.HasValue ? metric.High.Value : 0;

                    // Values close to zero are shown as neutral
                    if (value > -100 && value < 100)
                        return Color.Orange;

                    // Check for positive/negative
                    return value > 100 ? Color.FromArgb(76, 175, 80) : Color.FromArgb(244, 67, 54);
                }

                // Applies the same banding as the FII branch: missing values count as 0 and show
                // orange, and exactly ±100 returns red.
                if (metric.Title.Contains("DII NET IN EQ"))
                {
                    // Get numeric value from High property
                    double value = metric.High.HasValue ? metric.High.Value : 0;

                    // Values close to zero are shown as neutral
                    if (value > -100 && value < 100)
                        return Color.Orange;

                    // Check for positive/negative
                    return value > 100 ? Color.FromArgb(76, 175, 80) : Color.FromArgb(244, 67, 54);
                }

            }

            // Standard comparison
            if (metric.High.HasValue && metric.Low.HasValue && metric.Low.Value > 0)
            {
                // Low must be positive so the division is defined. For example, 300/200 = 1.5 is
                // green, 150/200 = 0.75 is red and 220/200 = 1.1 is orange.
                var ratio = (double)metric.High.Value / metric.Low.Value;
                if (ratio > 1.20) return Color.FromArgb(76, 175, 80);  // Green
                if (ratio < 0.80) return Color.FromArgb(244, 67, 54);  // Red
                return Color.Orange;
            }

            // Gray is returned when either value is missing or Low is zero or negative.
            return Color.Gray;
        }
        /// <summary>
        /// Starts the periodic refresh, fires the first NSE loads, then fixes the form's size and
        /// screen position.
        /// </summary>
        private void FrmMarketPulse_Load(object sender, EventArgs e)
        {
            // Initialize the refresh timer
            _refreshTimer = new System.Windows.Forms.Timer
            {
                Interval = 60000  // 1 minute refresh
            };
            // The handler is attached before Start so that the first tick, one minute later, is
            // handled.
            _refreshTimer.Tick += RefreshTimer_Tick;

            _refreshTimer.Start();

            // Initial API calls
            LoadMarketDataAsync("NSE");
            // These calls are not awaited, so the loads run concurrently and apply their results
            // whenever each completes. They use the default token, so _cancellationTokenSource
            // cannot cancel them.
            LoadNewsAsync();
            LoadSectorDataAsync("NSE");
            // This runs as soon as each loader reaches its first await, which is usually before
            // any data has arrived.
            this.Height = 705;
            this.Width = 670;
            this.Location = new Point(350, 20);

        }

        /// <summary>
        /// Refreshes all three sections for the selected tab. Because this is an async void event
        /// handler, it catches its own exceptions; otherwise they would escape to the UI message
        /// loop.
        /// </summary>
        private async void RefreshTimer_Tick(object sender, EventArgs e)
        {
            // Use try-finally to ensure semaphore is always released
            try
            {
                // Try to take the semaphore without waiting
                if (!_refreshSemaphore.Wait(0))
                {
                    // If we can't get the lock immediately, skip this refresh
                    return;
                }

                // The release sits in an inner finally that is reached only after Wait(0)
                // succeeded, so a skipped tick never releases a slot it did not take.
                try
                {
                    // The exchange comes from the selected tab's text, so refreshes follow
                    // whichever tab the user has chosen.
                    string _currentExchange = tabControl1.SelectedTab.Text;
                    // Create a timeout token and link it with cancellation token
                    using (var timeoutCts = new CancellationTokenSource(TimeSpan.FromMinutes(2)))
                    using (var combinedCts = CancellationTokenSource.CreateLinkedTokenSource(
                        _cancellationTokenSource.Token, timeoutCts.Token))
                    {
                        // The loads run one after another under the same combined token, so a
                        // shutdown or the two-minute timeout stops the remaining loads. The market
                        // and sector loaders catch every exception themselves, including
                        // cancellation, so the catches here see only failures from the news call
                        // or this method.
                        await LoadMarketDataAsync(_currentExchange, combinedCts.Token);
                        await LoadNewsAsync(combinedCts.Token);
                        await LoadSectorDataAsync(_currentExchange, combinedCts.Token);
                    }
                }
                finally
                {
                    // Releasing here lets the next tick run even if a load threw.
                    _refreshSemaphore.Release();
                }
            }
            catch (OperationCanceledException)
            {
                // These are expected during shutdown
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged with the full stack trace, and the status label is
                // switched through SafeInvoke.
                AppLogs.Logs.Write($"Refresh timer error: {ex}");

                // Update UI to show error state
                SafeInvoke(() =>
                {
                    _lastUpdatedLabel.Text = "Update failed";
                });
            }
        }




        /// <summary>
        /// Finds the sector grid by walking the layout tree. First it looks for a direct child of
        /// tableLayoutPanel1 that has a grandchild tagged "SectorPanel". Inside that group it takes
        /// the Fill-docked child, and inside that the tagged TableLayoutPanel. If any step fails,
        /// the method returns without changing anything.
        /// </summary>
        private void UpdateSectorPanel(List<SectorData> top2, List<SectorData> bottom2)
        {
            // Find the heatMapGroup panel in your layout structure
            var heatMapGroup = tableLayoutPanel1.Controls
                .Cast<Control>()
                .FirstOrDefault(c => c.Controls.Cast<Control>()
                    .Any(child => child.Controls.Cast<Control>()
                        .Any(grandchild => grandchild.Tag?.ToString() == "SectorPanel")));

            if (heatMapGroup == null) return;

            // Find the content panel filling the group
            var contentPanel = heatMapGroup.Controls.Cast<Control>()
                .FirstOrDefault(c => c.Dock == DockStyle.Fill);

            if (contentPanel == null) return;

            var sectorPanel = contentPanel.Controls.Cast<Control>()
                .FirstOrDefault(c => c.Tag?.ToString() == "SectorPanel") as TableLayoutPanel;

            if (sectorPanel == null) return;

            // Both pairs are sorted best first, so column 2 shows the less negative of the bottom
            // two. For example, a bottom pair of -2.5 and -1.2 shows -1.2 in column 2 and -2.5 in
            // column 3.
            var topSectors = top2.ToList().OrderByDescending(x => x.MktCapWtdAvgChgPer).ToList();
            var bottomSectors = bottom2.ToList().OrderByDescending(x => x.MktCapWtdAvgChgPer).ToList();
            // Update the sector boxes
            sectorPanel.SuspendLayout();
            heatMapGroup.SuspendLayout();
            try
            {
                // Update column 0 (Top 1) and column 1 (Top 2)
                // Update column 2 (Bottom 1) and column 3 (Bottom 2)
                for (int col = 0; col < 4; col++)
                {
                    // Each row-0 cell is expected to hold a Panel whose first child Panel is the
                    // tile that carries the labels. Cells that do not match are skipped.
                    var panelControl = sectorPanel.GetControlFromPosition(col, 0);
                    if (panelControl is Panel panel && panel.Controls.Count > 0)
                    {
                        var innerPanel = panel.Controls[0] as Panel;
                        if (innerPanel != null)
                        {
                            string sectorName;
                            double chgPer;

                            // When fewer than two sectors exist on a side, the missing tiles show
                            // "No Data" and 0.
                            if (col == 0 && topSectors.Count >= 1)
                            {
                                sectorName = topSectors[0].SectorName;
                                chgPer = topSectors[0].MktCapWtdAvgChgPer;
                            }
                            else if (col == 1 && topSectors.Count >= 2)
                            {
                                sectorName = topSectors[1].SectorName;
                                chgPer = topSectors[1].MktCapWtdAvgChgPer;
                            }
                            else if (col == 2 && bottomSectors.Count >= 1)
                            {
                                sectorName = bottomSectors[0].SectorName;
                                chgPer = bottomSectors[0].MktCapWtdAvgChgPer;
                            }
                            else if (col == 3 && bottomSectors.Count >= 2)
                            {
                                sectorName = bottomSectors[1].SectorName;
                                chgPer = bottomSectors[1].MktCapWtdAvgChgPer;
                            }
                            else
                            {
                                sectorName = "No Data";
                                chgPer = 0;
                            }

                            UpdateSectorBoxLabels(innerPanel, sectorName, chgPer);
                        }
                    }
                }

            }
            finally
            {
                // The inner grid resumes without layout and the outer group resumes with layout,
                // so one pass at the group level arranges both.
                sectorPanel.ResumeLayout(false);
                heatMapGroup.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Writes a sector's name and percentage into a tile's labels. box.Tag keeps the last
        /// percentage so the tile is repainted only when the value really moves.
        /// </summary>
        private void UpdateSectorBoxLabels(Panel box, string sectorName, double chgPer)
        {
            if (box?.Controls == null) return;

            // A null Tag on the first call counts as 0.0. Otherwise Tag must hold a boxed double,
            // as set on the next line.
            double previousValue = (double)(box.Tag ?? 0.0);
            box.Tag = chgPer;

            string displayName = sectorName;

            // Names longer than 15 characters are cut at the last space at or before index 12, if
            // that space lies beyond index 5; otherwise they are cut at 12 characters. For
            // example, "Financial Services Sector" becomes "Financial..." and "Infrastructure
            // Development" becomes "Infrastructu...".
            if (sectorName.Length > 15)
            {
                int lastSpaceIndex = sectorName.LastIndexOf(' ', 12);

                if (lastSpaceIndex > 5)
                {
                    displayName = sectorName.Substring(0, lastSpaceIndex) + "...";
                }
                else
                {
                    displayName = sectorName.Substring(0, 12) + "...";
                }
            }

            // The two labels are told apart by position: a label with Y below 15 gets the name,
            // and any lower label gets the percentage. Every label gets the full untruncated name
            // as its tooltip.
            foreach (Control ctrl in box.Controls)
            {
                try
                {
                    if (ctrl is Label label)
                    {   
                        SectortoolTip?.SetToolTip(label, sectorName);
                        // If Y position is below 15, it's the sector name label
                        if (label.Location.Y < 15)
                        {
                            // The text is assigned only when it differs, which avoids redundant
                            // repaints on each refresh. The name carries a trailing space.
                            if (label.Text != displayName + " ")
                                label.Text = displayName + " ";
                        }
                        else // Percentage label at larger Y position
                        {
                            // Shows up to two decimals with an explicit sign. For example, 1.256
                            // becomes "+1.26%", -0.5 becomes "-0.5%" and 0 becomes "0%".
                            var newText = $"{chgPer:+0.##;-0.##;0}%";
                            if (label.Text != newText)
                                label.Text = newText;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one label is logged and the loop continues with the remaining
                    // labels.
                    AppLogs.Logs.Write($"Error updating sector label: {ex}");
                }
            }
            try
            {
                SectortoolTip?.SetToolTip(box, sectorName);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write($"Error setting tooltip: {ex}");
            }
            // The tile is redrawn only for a move larger than 0.01 points. For example, 1.20 to
            // 1.25 repaints, while 1.20 to 1.205 does not.
            if (Math.Abs(previousValue - chgPer) > 0.01)
            {
                try
                {
                    box.Invalidate();
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write($"Error invalidating sector box: {ex}");
                }
            }
        }


        /// <summary>
        /// Fetches heat-map data for an exchange from the analytics host built from LoginManager's
        /// protocol and address. It then pushes the two strongest and two weakest sectors to the
        /// sector grid.
        /// </summary>
        private async Task LoadSectorDataAsync(string exchange, CancellationToken cancellationToken = default)
        {
            try
            {
                // Pass the cancellation token to the API call
                var sectorData = await EndPointService.GetApiDataAsync<SectorInfo>(
                    string.Format(LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "//api/HeatMap/{0}", exchange), cancellationToken);


                // A null response leaves the tiles as they were.
                if (sectorData == null)
                    return;
                // Sectors are sorted from best to worst. top2 takes the first two, and bottom2
                // reverses the list and takes the weakest two, lowest first. For example, changes
                // of 2, 1, 0, -1 and -3 give top2 [2, 1] and bottom2 [-3, -1]. With three sectors,
                // the middle one appears in both.
                var OrderList = sectorData.data.OrderByDescending((SectorData s) => s.MktCapWtdAvgChgPer).ToList();
                var top2 = OrderList.Take(2);
                var bottom2 = OrderList.Reverse<SectorData>().Take(2);

                // Update UI on main thread

                SafeInvoke(() =>
                {
                    // Safely update UI with all data
                    UpdateSectorPanel(
                        top2.ToList(),
                        bottom2.ToList());
                });
            }
            catch (Exception ex)
            {
                // Safely show error
                string errorMessage = $"Error loading sector data: {ex}";

                // Simple inline error handling
                if (InvokeRequired)
                {
                    // Any failure, including cancellation from a timer refresh, raises a modal
                    // error box with the full exception text. When called off the UI thread, the
                    // box is marshalled there with Invoke.
                    Invoke((Action)(() =>
                        MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error)
                    ));
                }
                else
                {
                    MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Fetches headline market data from mktpulseUrl, with the exchange filling its {0}
        /// placeholder, and passes the result to UpdateUI on the UI thread.
        /// </summary>
        private async Task LoadMarketDataAsync(string exchange, CancellationToken cancellationToken = default)
        {
            try
            {
                // Pass the cancellation token to the API call
                var data = await EndPointService.GetApiDataAsync<MarketData>(
                    string.Format(mktpulseUrl, exchange), cancellationToken);

                // Update UI on main thread
                SafeInvoke(() =>
                {
                    // The response is handed over as received, including a null one.
                    UpdateUI(data);
                });
            }
            catch (Exception ex)
            {
                // Safely update last updated label even if error occurs
                SafeInvoke(() =>
                {
                    // Every exception, cancellation included, ends here and only changes the
                    // status label.
                    _lastUpdatedLabel.Text = "Update failed";
                });

            }
        }

        /// <summary>
        /// Builds a 320×70 tile that shows two metrics side by side, one at x = 15 and one at x =
        /// 155, each 140 pixels wide. It paints a grey rounded background, a light border and a
        /// coloured left strip taken from GetDiffColor.
        /// </summary>
        private Panel CreateCombinedMetricPanel(DashboardMetric highMetric, DashboardMetric lowMetric)
        {
            int panelWidthForPad = 320;
            int panelHeight = 70;
            int leftStripWidth = 6;
            int cornerRadius = 8;

            Panel panel = new Panel
            {
                Size = new Size(panelWidthForPad, panelHeight),
                BackColor = Color.Transparent,
                BorderStyle = BorderStyle.None
            };

            // Default strip color from the first metric
            Color leftStripColor = GetDiffColor(highMetric);

            // Create a custom paint control with rounded corners and left strip
            panel.Paint += (s, e) =>
            {
                // All of the drawing happens in this Paint handler, so colours are worked out
                // again on every repaint.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Get rounded rectangle path
                var rect = new Rectangle(0, 0, panel.Width, panel.Height);
                // When GetRoundedRectPath returns null, the else branch draws square corners
                // instead.
                using (GraphicsPath path = GetRoundedRectPath(rect, cornerRadius))
                {
                    if (path != null)
                    {
                        // Set the panel's region to clip to the rounded rectangle
                        panel.Region = new Region(path);

                        // Use MetricForColor if available (which has updated colors)
                        var metricToUse = leftStripColor;
                        // Tag holds an anonymous object, so dynamic is used to read MetricForColor
                        // when painting. Storing a new Tag with another metric changes the strip
                        // colour on the next repaint. A Tag without that member would fail at
                        // runtime.
                        if (panel.Tag != null &&
                            ((dynamic)panel.Tag).MetricForColor != null)
                        {
                            metricToUse = GetDiffColor(((dynamic)panel.Tag).MetricForColor);

                        }

                        // Fill the panel background
                        using (SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            // The background fills only the rounded outline, and the Region set
                            // above clips the panel to that same shape.
                            e.Graphics.FillPath(backgroundBrush, path);
                        }

                        // Create and fill left strip with rounded corners
                        using (GraphicsPath leftStripPath = new GraphicsPath())
                        {
                            // The strip is 6 pixels wide. Its top-left and bottom-left quarter
                            // arcs use the panel's 8-pixel radius, so the strip follows the tile's
                            // rounded corners.
                            var leftRect = new Rectangle(0, 0, leftStripWidth, panel.Height);

                            // Add rounded corner to left (top-left and bottom-left corners only)
                            leftStripPath.AddArc(leftRect.X, leftRect.Y,
                                               cornerRadius * 2, cornerRadius * 2,
                                               180, 90);
                            leftStripPath.AddLine(leftRect.X + cornerRadius, leftRect.Y,
                                                leftRect.Right, leftRect.Y);
                            leftStripPath.AddLine(leftRect.Right, leftRect.Y,
                                                leftRect.Right, leftRect.Bottom);
                            leftStripPath.AddLine(leftRect.Right, leftRect.Bottom,
                                                leftRect.X + cornerRadius, leftRect.Bottom);
                            leftStripPath.AddArc(leftRect.X, leftRect.Bottom - cornerRadius * 2,
                                               cornerRadius * 2, cornerRadius * 2,
                                               90, 90);
                            leftStripPath.CloseFigure();

                            using (SolidBrush leftBrush = new SolidBrush(metricToUse))
                            {
                                e.Graphics.FillPath(leftBrush, leftStripPath);
                            }
                        }

                        // Draw border
                        using (Pen borderPen = new Pen(Color.LightGray, 1))
                        {
                            // The border is drawn last so it sits on top of both fills.
                            e.Graphics.DrawPath(borderPen, path);
                        }
                    }
                    else
                    {
                        // Fallback without rounded corners
                        using (SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(230, 230, 230)))
                        {
                            // This fallback uses the strip colour captured at creation and ignores
                            // MetricForColor in Tag.
                            e.Graphics.FillRectangle(backgroundBrush, rect);
                        }

                        using (SolidBrush leftBrush = new SolidBrush(leftStripColor))
                        {
                            e.Graphics.FillRectangle(leftBrush,
                                new Rectangle(0, 0, 6, rect.Height));
                        }
                    }
                }
            };

            // Create the caption and value labels
            string highTitle = highMetric.Title.Replace("NEW ", "").Replace("SYMBOLS ", "");
            // Titles drop "NEW " and "SYMBOLS ", so "NEW 52 WEEK HIGH" becomes "52 WEEK HIGH". The
            // stripped titles are used both as captions and as arguments to ShowTokenListDialog.
            string lowTitle = lowMetric.Title.Replace("NEW ", "").Replace("SYMBOLS ", "");

            // First caption label - smaller font, don't worry about word breaks
            Label highCaptionLabel = new Label
            {
                Text = highTitle,
                Font = new Font("Segoe UI", 8, FontStyle.Regular),
                ForeColor = Color.Black,
                AutoSize = false,
                Size = new Size(140, 15),
                Location = new Point(15, 5),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };

            // Second caption label - smaller font, don't worry about word breaks
            Label lowCaptionLabel = new Label
            {
                Text = lowTitle,
                Font = new Font("Segoe UI", 8, FontStyle.Regular),
                ForeColor = Color.Black,
                AutoSize = false,
                Size = new Size(140, 15),
                Location = new Point(155, 5),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };

            // First value label - higher position and keep large font
            Label highValueLabel = new Label
            {
                Text = highMetric.Value.ToString("N0"),
                Font = new Font("Segoe UI", 14, FontStyle.Bold),
                ForeColor = Color.Black,
                AutoSize = false,
                Size = new Size(140, 35),
                Location = new Point(15, 20),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent
            };

            // Second value label - higher position and keep large font
            Label lowValueLabel = new Label
            {
                Text = lowMetric.Value.ToString("N0"),
                Font = new Font("Segoe UI", 14, FontStyle.Bold),
                ForeColor = Color.Black,
                AutoSize = false,
                Size = new Size(140, 35),
                Location = new Point(155, 20),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.Transparent,
            };


            // If either title contains "52 WEEK", both values get a larger 20-point font.
            if (highTitle.Contains("52 WEEK") || lowTitle.Contains("52 WEEK"))
            {
                highValueLabel.Font = new Font("Segoe UI", 20, FontStyle.Bold);
                lowValueLabel.Font = new Font("Segoe UI", 20, FontStyle.Bold);
            }

            // Add controls
            panel.Controls.Add(highCaptionLabel);
            // Values are formatted with N0, meaning whole numbers with group separators in the
            // current culture. For example, 12345.6 becomes "12,346" in English cultures.
            panel.Controls.Add(lowCaptionLabel);
            panel.Controls.Add(highValueLabel);
            panel.Controls.Add(lowValueLabel);
            // Tag keeps the labels and the high metric together, so later code can reach them. The
            // Paint handler reads MetricForColor from it.
            panel.Tag = new
            {
                HighCaption = highCaptionLabel,
                LowCaption = lowCaptionLabel,
                HighValue = highValueLabel,
                LowValue = lowValueLabel,
                MetricForColor = highMetric // Store reference to the metric for updating
            };
            // The captions always show a hand cursor, even when no click handler is attached
            // below.
            highCaptionLabel.Cursor = Cursors.Hand;
            lowCaptionLabel.Cursor = Cursors.Hand;

            // Setup hover events for the captions
            highCaptionLabel.MouseEnter += (s, e) =>
            {
                // Hovering swaps in an underlined copy of the font, and leaving swaps back to
                // regular. Each swap creates a new Font.
                highCaptionLabel.Font = new Font(highCaptionLabel.Font, FontStyle.Underline);
            };

            highCaptionLabel.MouseLeave += (s, e) =>
            {
                highCaptionLabel.Font = new Font(highCaptionLabel.Font, FontStyle.Regular);
            };
            lowCaptionLabel.MouseEnter += (s, e) =>
            {
                lowCaptionLabel.Font = new Font(lowCaptionLabel.Font, FontStyle.Underline);
            };
            lowCaptionLabel.MouseLeave += (s, e) =>
            {
                lowCaptionLabel.Font = new Font(lowCaptionLabel.Font, FontStyle.Regular);
            };  
           

            // Click handlers are attached unless the tile is exactly the ADVANCING/DECLINING pair.
            // For example, a "52 WEEK HIGH"/"52 WEEK LOW" tile opens the token list for whichever
            // side is clicked.
            if (highTitle != "ADVANCING" || lowTitle != "DECLINING")
            {
                // Setup click events using direct title matching
                highCaptionLabel.Click += (s, e) => ShowTokenListDialog(highTitle);
                lowCaptionLabel.Click += (s, e) => ShowTokenListDialog(lowTitle);

                // Add click events to values as well
                highValueLabel.Cursor = Cursors.Hand;
                lowValueLabel.Cursor = Cursors.Hand;

                // The values open the same list as their captions.
                highValueLabel.Click += (s, e) => ShowTokenListDialog(highTitle);
                lowValueLabel.Click += (s, e) => ShowTokenListDialog(lowTitle);

            }
            // The tile is returned without a location, so the caller decides where it goes.
            return panel;
        }

    }
}
