/*
 * Shows an earnings report PDF in a WebView2 window, below a header of live quote figures for the
 * report's token. ShowFor keeps at most one open viewer per ScripCode|Sequence key in a static
 * registry. The form's Load event runs LoadSummaryAsync, which downloads the PDF once per session
 * into a temp file tracked by a static cache and then navigates to it. WebView2 starts
 * asynchronously in the constructor, so a navigation requested before it is ready is parked and
 * replayed when initialization completes. The header is filled from symbol and 52-week data on
 * construction and on each matching "UpdateSym" event, and is recoloured on "ThemeChanged"; window
 * geometry is saved on closing and restored in OnLoad.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using ExData;
using Core;



namespace Controls
{
    /// <summary>
    /// Viewer window for one EarningsReport; the report is fixed at construction and never
    /// replaced.
    /// </summary>
    public class EarningsSummaryViewerForm : WSForm
    {
        /// <summary>
        /// Key is "ScripCode|Sequence", for example "ABC|3"; a null ScripCode contributes an empty
        /// prefix, giving "|3".
        /// </summary>
        private static string BuildInstanceKey(EarningsReport item)
        {
            // A null item has no key. ShowFor returns before calling this with null, so only other
            // callers can see the null result.
            if (item == null) return null;
            return (item.ScripCode ?? string.Empty) + "|" + item.Sequence;
        }

        /// <summary>
        /// Opens at most one viewer per report key: an existing, undisposed window is restored and
        /// focused instead of creating another. Returns null for a null item.
        /// </summary>
        public static EarningsSummaryViewerForm ShowFor(IWin32Window owner, EarningsReport item)
        {
            if (item == null) return null;

            string key = BuildInstanceKey(item);
            EarningsSummaryViewerForm existing;
            // A registered instance that has been disposed is not reused; a fresh viewer replaces
            // it under the same key.
            if (_openInstances.TryGetValue(key, out existing) && existing != null && !existing.IsDisposed)
            {
                // Restoring or activating a window that is being torn down can throw; the error is
                // logged and the existing viewer is still returned.
                try
                {
                    if (existing.WindowState == FormWindowState.Minimized)
                        existing.WindowState = FormWindowState.Normal;
                    existing.BringToFront();
                    existing.Activate();
                }
                catch (Exception ex) { AppLogs.Logs.Error(ex); }
                return existing;
            }

            var viewer = new EarningsSummaryViewerForm(item);
            // The instance is registered before Show, so a second ShowFor call made while this one
            // is still opening finds it and reuses it.
            _openInstances[key] = viewer;
            // Each viewer's handler captures its own key and instance, so the registry cleanup
            // needs no other state.
            viewer.FormClosed += (s, e) =>
            {
                EarningsSummaryViewerForm removed;
                // Removes the entry only if it still points at this viewer, so closing an old
                // window never evicts a newer one registered under the same key.
                if (_openInstances.TryGetValue(key, out removed) && ReferenceEquals(removed, viewer))
                    _openInstances.TryRemove(key, out removed);
            };
            // Show is modeless, so ShowFor returns while the viewer keeps running and loading on
            // its own.
            viewer.Show(owner);
            return viewer;
        }

        /// <summary>
        /// Base address of the download endpoint; LoadSummaryAsync appends "{escaped
        /// ScripCode}/{Sequence}/download", for example "…/earnings/ABC/3/download".
        /// </summary>
        private string _pdfUrl = $"{LoginManager.HttpProtocal}{LoginManager.AnalyticsIP}/api/v1/earnings/";
        private readonly EarningsReport _item;
        /// <summary>
        /// Set in FormClosed and checked after awaits and in navigation callbacks, so late work
        /// stops touching a closed window.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Holds a URI requested while webView.CoreWebView2 is still null; the init-completed
        /// handler navigates to it and clears it.
        /// </summary>
        private string _pendingNavigationUri;

        /// <summary>
        /// Used only for its isunusual check, which picks the volume label colour.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Copy of _item.Token, read by updateLabelValues, Update52WeekRange and the detailed-quote
        /// button.
        /// </summary>
        private int token;
        /// <summary>
        /// Whole days since the 52-week low and high, returned by Get52WkLowData and
        /// Get52WkHighData.
        /// </summary>
        private int lowday;
        private int highday;
        /// <summary>
        /// 52-week low and high prices, set as side effects of the Get52Wk methods and read by the
        /// percentage and range labels.
        /// </summary>
        private float yrlow;
        private float yrhigh;
        float ltp;
        float chgpc;
        private DateTime high52WkDate;
        private DateTime currentDate;
        private DateTime low52WkDate;
        private string high52DateStr;
        private string low52DateStr;

        private System.ComponentModel.IContainer components = null;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private System.Windows.Forms.Panel pnlHeader;
        private Core.CPanel cPanel1;
        private Core.PriceChangeLabel lblPriceChange;
        private System.Windows.Forms.Label lblLtpCaption;
        private System.Windows.Forms.Label lblDayRangeCaption;
        private System.Windows.Forms.Label lblDayRangeValue;
        private System.Windows.Forms.Label lblVolumeCaption;
        private System.Windows.Forms.Label lblVolumeValue;
        private System.Windows.Forms.Label lbl52wkCaption;
        private System.Windows.Forms.Label lbl52wkValue;
        private System.Windows.Forms.Label lblUpFromLow;
        private System.Windows.Forms.Label lblDnFromHigh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Core.RoundedBtn btnDeatiledQuote;

        /// <summary>
        /// Maps "ScripCode|Sequence" to a temp file path. It is static, so it is shared by every
        /// viewer and lives for the whole process.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _pdfCache =
            new ConcurrentDictionary<string, string>(StringComparer.Ordinal);

        /// <summary>
        /// Registry used by ShowFor; entries are removed by each viewer's FormClosed handler.
        /// </summary>
        private static readonly ConcurrentDictionary<string, EarningsSummaryViewerForm> _openInstances =
            new ConcurrentDictionary<string, EarningsSummaryViewerForm>(StringComparer.Ordinal);

        public EarningsSummaryViewerForm(EarningsReport item)
        {
            // Runs first, because every later step in the constructor reads or writes the designer
            // controls.
            InitializeComponent();
            _item = item ?? throw new ArgumentNullException(nameof(item));
            token = item.Token;
            // Must exist before UpdateDisplay, which calls Contains and Add on it.
            _currentTokens = new List<int>();

            // Subscriptions are undone in the FormClosed handler below, so a closed form stops
            // receiving these events.
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("ThemeChanged", ThemeChanged);

            // The order matters: UpdateDisplay loads yrlow, yrhigh, lowday and highday, which the
            // next two calls read, and ThemeChanged runs last so its label colours win.
            UpdateDisplay();
            updateLabelValues();
            Update52WeekRange();
            ThemeChanged(null);

            // Example: a Ticker of "ABC" gives "Earnings Report Summary — ABC". Status messages
            // are appended to this base title later.
            _baseTitle = "Earnings Report Summary"
                       + (string.IsNullOrWhiteSpace(item.Ticker) ? "" : " — " + item.Ticker);
            this.Text = _baseTitle;

            FormClosing += EarningsSummaryViewerForm_FormClosing;
            FormClosed += (s, e) =>
            {
                // Sets the flag first so any async work that resumes after closing sees it.
                _isDisposed = true;
                EventManager.Remove("UpdateSym", UpdateSym);
                EventManager.Remove("ThemeChanged", ThemeChanged);
            };
            this.Load += EarningsSummaryViewerForm_Load;

            // Handlers are attached before EnsureCoreWebView2Async so the completion event cannot
            // fire before it is observed.
            webView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;
            webView.NavigationCompleted += WebView_NavigationCompleted;
            // Not awaited: initialization finishes later, and any navigation requested before then
            // is parked in _pendingNavigationUri.
            try { webView.EnsureCoreWebView2Async(null); }
            catch (Exception ex) { AppLogs.Logs.Error(ex); }
        }


        /// <summary>
        /// Raised once EnsureCoreWebView2Async finishes, successfully or not.
        /// </summary>
        private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
            {
                // On failure a parked URI stays unused, and the title shows the failure instead of
                // a blank view going unexplained.
                AppLogs.Logs.Error("WebView2 init failed: " + (e.InitializationException?.Message ?? "unknown"));
                this.Text = _baseTitle + "  —  Viewer init failed";
                return;
            }

            // Replays the one navigation requested before the core was ready. Only the latest
            // request is kept, because each new request overwrites the previous one.
            if (!string.IsNullOrEmpty(_pendingNavigationUri))
            {
                webView.CoreWebView2.Navigate(_pendingNavigationUri);
                _pendingNavigationUri = null;
            }
        }

        /// <summary>
        /// Fires for the PDF and for message pages alike; success restores the plain title,
        /// replacing "Rendering..." or a message suffix.
        /// </summary>
        private void WebView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // Navigation events can still arrive after the form has closed; the title is not
            // touched then.
            if (_isDisposed) return;
            if (!e.IsSuccess)
            {
                AppLogs.Logs.Trace("EarningsSummaryViewer nav failed: " + e.WebErrorStatus.ToString());
                // ShowMessageInWindow navigates again, so a failure of that message page would
                // raise this handler once more.
                ShowMessageInWindow("Failed to render PDF");
                return;
            }
            this.Text = _baseTitle;
        }

        /// <summary>
        /// Puts the message in the title and renders it as a centred HTML card in the WebView;
        /// HtmlEncode makes characters such as '&lt;' show as text.
        /// </summary>
        private void ShowMessageInWindow(string message)
        {
            this.Text = _baseTitle + "  —  " + message;
            var html = "<!doctype html><html><head><meta charset='utf-8'><style>"
                     + "html,body{height:100%;margin:0;}"
                     + "body{display:flex;align-items:center;justify-content:center;"
                     +   "font-family:'Segoe UI',Arial,sans-serif;font-size:15px;color:#666;"
                     +   "background:#fafafa;}"
                     + ".msg{padding:24px 32px;border:1px solid #e5e5e5;border-radius:6px;background:#fff;}"
                     + "</style></head><body><div class='msg'>"
                     + WebUtility.HtmlEncode(message ?? string.Empty)
                     + "</div></body></html>";
            // The page is sent as a data URL, so no file or server is needed. EscapeDataString
            // keeps '#' and '%' in the CSS from being read as URL syntax.
            var dataUrl = "data:text/html;charset=utf-8," + Uri.EscapeDataString(html);
            try
            {
                // Before the core exists the page is parked; a later request overwrites it, so
                // only the newest message or PDF is shown.
                if (webView.CoreWebView2 != null) webView.CoreWebView2.Navigate(dataUrl);
                else _pendingNavigationUri = dataUrl;
            }
            catch (Exception ex) { AppLogs.Logs.Error(ex); }
        }


        /// <summary>
        /// Restores the geometry saved by the FormClosing handler, after base.OnLoad has run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // If the saved location lies on no current screen, for example after a monitor is
            // removed, all saved window settings are reset to defaults.
            if (!Screen.AllScreens.Any(s => s.Bounds.Contains(Properties.Settings.Default.EarningsSummaryViewerFormWinLocation)))
            {
                // The defaults match the designer ClientSize of 720 by 640.
                Properties.Settings.Default.EarningsSummaryViewerFormWinLocation = new Point(150, 100);
                Properties.Settings.Default.EarningsSummaryViewerFormWinSize = new Size(720, 640);
                Properties.Settings.Default.EarningsSummaryViewerFormMaximised = false;
                Properties.Settings.Default.EarningsSummaryViewerFormMinimised = false;
            }
            if (Properties.Settings.Default.EarningsSummaryViewerFormMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                // Location and Size are set after Maximized, so they act as the restore bounds.
                this.Location = Properties.Settings.Default.EarningsSummaryViewerFormWinLocation;
                this.Size = Properties.Settings.Default.EarningsSummaryViewerFormWinSize;
            }
            else if (Properties.Settings.Default.EarningsSummaryViewerFormMinimised)
            {
                this.WindowState = FormWindowState.Normal;
                this.Location = Properties.Settings.Default.EarningsSummaryViewerFormWinLocation;
                this.Size = Properties.Settings.Default.EarningsSummaryViewerFormWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.EarningsSummaryViewerFormWinLocation;
                this.Size = Properties.Settings.Default.EarningsSummaryViewerFormWinSize;
            }
        }

        /// <summary>
        /// async void is required by the event signature; LoadSummaryAsync catches its own
        /// exceptions, so none escape to the message loop.
        /// </summary>
        private async void EarningsSummaryViewerForm_Load(object sender, EventArgs e)
        {
            await LoadSummaryAsync();
        }

        /// <summary>
        /// Shows the PDF from the session cache or downloads it once. Every failure path ends in an
        /// in-window message instead of leaving a blank view.
        /// </summary>
        private async Task LoadSummaryAsync()
        {
            // A report without a ScripCode cannot form a download URL, so a message is shown
            // instead.
            if (_item == null || string.IsNullOrWhiteSpace(_item.ScripCode))
            {
                ShowMessageInWindow("No data");
                return;
            }
            try
            {
                // Same "ScripCode|Sequence" form as BuildInstanceKey, so the cache and the viewer
                // registry agree on what one report is.
                string cacheKey = _item.ScripCode + "|" + _item.Sequence;
                string localPath;

                // A cache hit is trusted only when the file still exists and is non-empty. A
                // missing or empty temp file falls through to a fresh download.
                if (_pdfCache.TryGetValue(cacheKey, out localPath)
                    && !string.IsNullOrEmpty(localPath)
                    && File.Exists(localPath)
                    && new FileInfo(localPath).Length > 0)
                {
                    // PDF already on disk from a previous open this session.
                    this.Text = _baseTitle + "  —  Rendering...";
                }
                else
                {
                    this.Text = _baseTitle + "  —  Loading...";
                    // ScripCode is URL-escaped because it is a path segment; Sequence is appended
                    // as it is.
                    byte[] content = await EndPointService.DownloadBytesAsync(
                        _pdfUrl + $"{Uri.EscapeDataString(_item.ScripCode)}/{_item.Sequence}/download");
                    if (content == null || content.Length == 0)
                    {
                        ShowMessageInWindow("No content returned");
                        return;
                    }
                    // Checked after the await, because the user may close the window while the
                    // download is in flight.
                    if (_isDisposed || IsDisposed) return;

                    // Example: ScripCode "ABC" and Sequence 3 give "ABC_3.pdf"; a ScripCode with a
                    // '/' such as "A/B" gives "A_B_3.pdf".
                    string fileName = $"{_item.ScripCode}_{_item.Sequence}.pdf";
                    // Replaces every character that is invalid in a file name with '_' so the path
                    // stays valid for any ScripCode.
                    foreach (char c in Path.GetInvalidFileNameChars()) fileName = fileName.Replace(c, '_');
                    localPath = Path.Combine(Path.GetTempPath(), fileName);
                    // Viewers of the same report write the same file name, so a later download
                    // overwrites the earlier file.
                    File.WriteAllBytes(localPath, content);
                    // Recorded only after a successful write, so a failed write leaves no cache
                    // entry pointing at a bad file.
                    _pdfCache[cacheKey] = localPath;
                }

                // Checked again because the cache path also reaches this point, and the WebView
                // can be disposed on its own.
                if (_isDisposed || IsDisposed || webView.IsDisposed) return;
                // The #fragment hides the PDF toolbar and navigation panes.
                var pdfUri = new Uri(localPath).AbsoluteUri + "#toolbar=0&navpanes=0&view=FitH";
                if (webView.CoreWebView2 != null) webView.CoreWebView2.Navigate(pdfUri);
                else _pendingNavigationUri = pdfUri;
                // This suffix stays until NavigationCompleted resets the title or shows a failure.
                this.Text = _baseTitle + "  —  Rendering...";
            }
            catch (Exception ex)
            {
                // Any exception from the download, the file write or navigation ends here with
                // both an in-window message and a modal box.
                AppLogs.Logs.Error(ex);
                ShowMessageInWindow("Failed to load");
                MessageBox.Show("Failed to load summary: " + ex.Message,
                    "Earnings Report", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

/// <summary>
/// Saves the window geometry and state to user settings each time the form closes; OnLoad reads
/// these values back.
/// </summary>
private void EarningsSummaryViewerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In a maximized or minimized state, Location and Size describe that state, so
            // RestoreBounds is saved instead to keep the normal-window geometry.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.EarningsSummaryViewerFormWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.EarningsSummaryViewerFormWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.EarningsSummaryViewerFormMaximised = true;
                Properties.Settings.Default.EarningsSummaryViewerFormMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                // In the normal state the live Location and Size are the bounds to restore.
                Properties.Settings.Default.EarningsSummaryViewerFormWinLocation = this.Location;
                Properties.Settings.Default.EarningsSummaryViewerFormWinSize = this.Size;
                Properties.Settings.Default.EarningsSummaryViewerFormMaximised = false;
                Properties.Settings.Default.EarningsSummaryViewerFormMinimised = false;
            }
            else
            {
                Properties.Settings.Default.EarningsSummaryViewerFormWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.EarningsSummaryViewerFormWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.EarningsSummaryViewerFormMaximised = false;
                Properties.Settings.Default.EarningsSummaryViewerFormMinimised = true;
            }

            // Persists the settings at once, so the next viewer opened in this session gets this
            // geometry.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Designer dispose pattern; base.Dispose also disposes child controls, including webView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 92-pixel header panel docked at the top holding the quote labels and
        /// the "•••" button, with the WebView2 filling the rest of the 720 by 640 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.cPanel1 = new Core.CPanel();
            this.btnDeatiledQuote = new Core.RoundedBtn();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPriceChange = new Core.PriceChangeLabel();
            this.lblLtpCaption = new System.Windows.Forms.Label();
            this.lblDayRangeCaption = new System.Windows.Forms.Label();
            this.lblDayRangeValue = new System.Windows.Forms.Label();
            this.lblVolumeCaption = new System.Windows.Forms.Label();
            this.lblVolumeValue = new System.Windows.Forms.Label();
            this.lbl52wkCaption = new System.Windows.Forms.Label();
            this.lbl52wkValue = new System.Windows.Forms.Label();
            this.lblUpFromLow = new System.Windows.Forms.Label();
            this.lblDnFromHigh = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.webView)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView.Location = new System.Drawing.Point(0, 92);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(720, 548);
            this.webView.TabIndex = 0;
            this.webView.ZoomFactor = 1D;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.Controls.Add(this.cPanel1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(720, 92);
            this.pnlHeader.TabIndex = 1;
            // 
            // cPanel1
            // 
            this.cPanel1.Controls.Add(this.btnDeatiledQuote);
            this.cPanel1.Controls.Add(this.label4);
            this.cPanel1.Controls.Add(this.label3);
            this.cPanel1.Controls.Add(this.label2);
            this.cPanel1.Controls.Add(this.label1);
            this.cPanel1.Controls.Add(this.lblPriceChange);
            this.cPanel1.Controls.Add(this.lblLtpCaption);
            this.cPanel1.Controls.Add(this.lblDayRangeCaption);
            this.cPanel1.Controls.Add(this.lblDayRangeValue);
            this.cPanel1.Controls.Add(this.lblVolumeCaption);
            this.cPanel1.Controls.Add(this.lblVolumeValue);
            this.cPanel1.Controls.Add(this.lbl52wkCaption);
            this.cPanel1.Controls.Add(this.lbl52wkValue);
            this.cPanel1.Controls.Add(this.lblUpFromLow);
            this.cPanel1.Controls.Add(this.lblDnFromHigh);           
            this.cPanel1.Location = new System.Drawing.Point(0, 1);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.BorderColor = Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 1;
            this.cPanel1.Size = new System.Drawing.Size(720, 97);
            this.cPanel1.TabIndex = 0;
            this.cPanel1.Font = new System.Drawing.Font("Segoe UI", 9F);
            // 
            // btnDeatiledQuote
            // 
            this.btnDeatiledQuote.BackColor = System.Drawing.Color.LightGray;
            this.btnDeatiledQuote.Anchor = AnchorStyles.None;
            this.btnDeatiledQuote.BorderRadius = 6;
            this.btnDeatiledQuote.BorderWidth = 0;
            this.btnDeatiledQuote.BorderColor = Color.White;
            this.btnDeatiledQuote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeatiledQuote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeatiledQuote.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.btnDeatiledQuote.ForeColor = System.Drawing.Color.Black;
            this.btnDeatiledQuote.Location = new System.Drawing.Point(663, 12);
            this.btnDeatiledQuote.Margin = new Padding(0);
            this.btnDeatiledQuote.Name = "btnDeatiledQuote";
            this.btnDeatiledQuote.Size = new System.Drawing.Size(34, 20);
            this.btnDeatiledQuote.TabIndex = 4;
            this.btnDeatiledQuote.Text = "•\u2009•\u2009•";
            this.btnDeatiledQuote.UseVisualStyleBackColor = false;
            this.btnDeatiledQuote.Click += new System.EventHandler(this.btnDetailedQuote_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(446, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = ": ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(121, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = ": ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(121, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = ": ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(121, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = ": ";
            // 
            // lblPriceChange
            // 
            this.lblPriceChange.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceChange.ChangePercent = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lblPriceChange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPriceChange.Location = new System.Drawing.Point(137, 11);
            this.lblPriceChange.Name = "lblPriceChange";
            this.lblPriceChange.Price = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lblPriceChange.Size = new System.Drawing.Size(130, 19);
            this.lblPriceChange.TabIndex = 1;
            // 
            // lblLtpCaption
            // 
            this.lblLtpCaption.AutoSize = true;
            this.lblLtpCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblLtpCaption.ForeColor = System.Drawing.Color.DimGray;
            this.lblLtpCaption.Location = new System.Drawing.Point(49, 13);
            this.lblLtpCaption.Name = "lblLtpCaption";
            this.lblLtpCaption.Size = new System.Drawing.Size(27, 17);
            this.lblLtpCaption.TabIndex = 0;
            this.lblLtpCaption.Text = "LTP";
            // 
            // lblDayRangeCaption
            // 
            this.lblDayRangeCaption.AutoSize = true;
            this.lblDayRangeCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblDayRangeCaption.ForeColor = System.Drawing.Color.DimGray;
            this.lblDayRangeCaption.Location = new System.Drawing.Point(49, 36);
            this.lblDayRangeCaption.Name = "lblDayRangeCaption";
            this.lblDayRangeCaption.Size = new System.Drawing.Size(71, 17);
            this.lblDayRangeCaption.TabIndex = 3;
            this.lblDayRangeCaption.Text = "Day Range";
            // 
            // lblDayRangeValue
            // 
            this.lblDayRangeValue.AutoSize = true;
            this.lblDayRangeValue.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblDayRangeValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDayRangeValue.Location = new System.Drawing.Point(134, 36);
            this.lblDayRangeValue.Name = "lblDayRangeValue";
            this.lblDayRangeValue.Size = new System.Drawing.Size(71, 17);
            this.lblDayRangeValue.TabIndex = 4;
            this.lblDayRangeValue.Text = "0.00 – 0.00";
            // 
            // lblVolumeCaption
            // 
            this.lblVolumeCaption.AutoSize = true;
            this.lblVolumeCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblVolumeCaption.ForeColor = System.Drawing.Color.DimGray;
            this.lblVolumeCaption.Location = new System.Drawing.Point(49, 56);
            this.lblVolumeCaption.Name = "lblVolumeCaption";
            this.lblVolumeCaption.Size = new System.Drawing.Size(51, 17);
            this.lblVolumeCaption.TabIndex = 5;
            this.lblVolumeCaption.Text = "Volume";
            // 
            // lblVolumeValue
            // 
            this.lblVolumeValue.AutoSize = true;
            this.lblVolumeValue.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblVolumeValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblVolumeValue.Location = new System.Drawing.Point(134, 56);
            this.lblVolumeValue.Name = "lblVolumeValue";
            this.lblVolumeValue.Size = new System.Drawing.Size(15, 17);
            this.lblVolumeValue.TabIndex = 6;
            this.lblVolumeValue.Text = "0";
            // 
            // lbl52wkCaption
            // 
            this.lbl52wkCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lbl52wkCaption.ForeColor = System.Drawing.Color.DimGray;
            this.lbl52wkCaption.Location = new System.Drawing.Point(364, 15);
            this.lbl52wkCaption.Name = "lbl52wkCaption";
            this.lbl52wkCaption.Size = new System.Drawing.Size(92, 17);
            this.lbl52wkCaption.TabIndex = 7;
            this.lbl52wkCaption.Text = "52 Wk Range";
            this.lbl52wkCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl52wkValue
            // 
            this.lbl52wkValue.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lbl52wkValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl52wkValue.Location = new System.Drawing.Point(456, 15);
            this.lbl52wkValue.Name = "lbl52wkValue";
            this.lbl52wkValue.Size = new System.Drawing.Size(144, 15);
            this.lbl52wkValue.TabIndex = 8;
            this.lbl52wkValue.Text = "0.00 – 0.00";
            this.lbl52wkValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUpFromLow
            // 
            this.lblUpFromLow.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblUpFromLow.Location = new System.Drawing.Point(364, 32);
            this.lblUpFromLow.Name = "lblUpFromLow";
            this.lblUpFromLow.Size = new System.Drawing.Size(269, 26);
            this.lblUpFromLow.TabIndex = 9;
            this.lblUpFromLow.Text = "Up 0.00% from low in 0 days";
            this.lblUpFromLow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDnFromHigh
            // 
            this.lblDnFromHigh.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblDnFromHigh.Location = new System.Drawing.Point(364, 59);
            this.lblDnFromHigh.Name = "lblDnFromHigh";
            this.lblDnFromHigh.Size = new System.Drawing.Size(270, 19);
            this.lblDnFromHigh.TabIndex = 10;
            this.lblDnFromHigh.Text = "Dn 0.00% from high in 0 days";
            this.lblDnFromHigh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EarningsSummaryViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 640);
            this.Controls.Add(this.webView);
            this.Controls.Add(this.pnlHeader);
            this.Name = "EarningsSummaryViewerForm";
            this.Text = "Earnings Report Summary";
            ((System.ComponentModel.ISupportInitialize)(this.webView)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Logic for Stock Data
        /// <summary>
        /// Tokens this window displays; UpdateDisplay adds _item.Token, so it holds at most that
        /// one token.
        /// </summary>
        private List<int> _currentTokens;
        /// <summary>
        /// Title without status suffixes, set in the constructor; every status message is appended
        /// to it.
        /// </summary>
        private string _baseTitle;
        /// <summary>
        /// Handler for "UpdateSym" events, which carry a token; only a tick for this window's token
        /// refreshes the header.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null)
                return;
            // The unboxing throws if the payload is not a boxed int.
            int t = (int)obj;
            // Ignores ticks for tokens this window does not display.
            if (_currentTokens == null || _currentTokens.Contains(t) == false)
                return;
            // Same refresh order as the constructor, for the same field dependencies.
            UpdateDisplay();
            updateLabelValues();
            Update52WeekRange();
            ThemeChanged(null);
        }
        /// <summary>
        /// Refreshes the day figures. It reloads the 52-week data first, because updateLabelValues
        /// and Update52WeekRange read the yrlow, yrhigh, lowday and highday fields it sets.
        /// </summary>
        public void UpdateDisplay()
        {
            // The 52-week fields are fetched before the quote values, and Get52WkLowData throws on
            // a low price that is not numeric.
            int t = _item.Token;
            lowday = Get52WkLowData(t);
            highday = Get52WkHighData(t);

            // Contains check keeps repeated refreshes from adding duplicates.
            if (!_currentTokens.Contains(t))
                _currentTokens.Add(t);

            var tick = Data.Symbol.Value(t, "SYMBOL_TICK");

            // TryParse leaves 0 on bad input, so missing data shows as 0.00 and does not throw.
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);

            float close = 0, high = 0, low = 0, avg = 0, change = 0, pc = 0, open = 0;
            long vol = 0;
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_HIGH"), out high);
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_OPEN"), out open);
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_LOW"), out low);
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_AVG"), out avg);
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_CHANGE"), out change);
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), out pc);
            long.TryParse(Data.Symbol.Value(t, "SYMBOL_TOTVOL"), out vol);
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_CLOSE"), out close);

            bool isUp = tick == "+";
            bool isDn = tick == "-";
            // Per-token price format, so the day range uses the same decimals as the instrument's
            // quotes.
            string format = Symbols.Symbols.PriceFormatString(t);


            lblPriceChange.SetValues((decimal)ltp, (decimal)pc);
            // Example: low 98.5 and high 102 with a two-decimal format show "98.50 - 102.00".
            lblDayRangeValue.Text = low.ToString(format) + " - " + high.ToString(format);

            // The colour set here is replaced by ThemeChanged when the refresh goes through
            // UpdateSym or the constructor.
            bool isUnusual = _cMenuInd.isunusual(t);
            lblVolumeValue.Text = vol.ToString("N0");
            lblVolumeValue.ForeColor = isUnusual
            ? (Core.Table.Themes.CurrentThemeId() == 1 ? Color.Blue : Color.FromArgb(0, 175, 240))
            : SystemColors.ControlText;

        }
        /// <summary>
        /// Rewrites the distance-from-high and distance-from-low labels from the live price and the
        /// fields UpdateDisplay set.
        /// </summary>
        private void updateLabelValues()
        {
            // TryParse leaves 0 if the price text is missing or not numeric.
            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out this.ltp);
            float.TryParse(Data.Symbol.Value(token, "SYMBOL_CHANGEPC"), out this.chgpc);

            // Worked example: ltp 90 with yrhigh 100 gives -10.00, and with yrlow 60 gives +50.00.
            // When yrhigh or yrlow is 0, the float division yields Infinity or NaN, with no
            // exception.
            float diffHigh = (ltp - yrhigh) / yrhigh * 100;
            float diffLow = (ltp - yrlow) / yrlow * 100;

            // Only the distance from the low gets an explicit '+'; a negative value already
            // carries its own '-'.
            string sign = diffLow >= 0 ? "+" : "";

            lblUpFromLow.Text = sign + diffLow.ToString("F2") + "% in " + lowday.ToString() + " days from 52 week low";
            // diffHigh gets no '+', so a price above the old high shows with no sign.
            lblDnFromHigh.Text = diffHigh.ToString("F2") + "% in " + highday.ToString() + " days from 52 week high";
        }
        /// <summary>
        /// Sets yrhigh and the high-date fields as side effects and returns the day count since
        /// that high.
        /// </summary>
        private int Get52WkHighData(int sectok)
        {
            currentDate = LoginManager.CurrentDate;
            // A missing or non-numeric high leaves yrhigh at 0.
            float.TryParse(LiveScannerData.GetW52High(sectok), out yrhigh);
            high52DateStr = LiveScannerData.GetW52HighDate(sectok);
            // Example: a session date of 31 January and a high date of 1 January give 30.
            high52WkDate = LoginManager.GetTime(high52DateStr);
            // Whole days between the session date and the high date, truncated toward zero.
            return (int)currentDate.Subtract(high52WkDate).TotalDays;
        }

        /// <summary>
        /// Sets yrlow and the low-date fields and returns the day count since that low.
        /// </summary>
        private int Get52WkLowData(int sectok)
        {
            low52DateStr = LiveScannerData.GetW52LowDate(sectok);
            currentDate = LoginManager.CurrentDate;
            // Unlike the TryParse calls elsewhere, float.Parse throws if the text is null or not
            // numeric, and the exception goes to the caller.
            yrlow = float.Parse(LiveScannerData.GetW52Low(sectok));
            // "0.0" is the value for which no low date is parsed; the day count is then 0.
            if (low52DateStr == "0.0")
            {
                return 0;
            }
            low52WkDate = LoginManager.GetTime(low52DateStr);
            return (int)currentDate.Subtract(low52WkDate).TotalDays;
        }

        private static string GetDateFormat(string date)
        {
            if (string.IsNullOrEmpty(date) || date.Length < 8) return "-";
            // Converts "yyyyMMdd" to "dd-MM-yyyy", for example "20240131" to "31-01-2024". Input
            // shorter than 8 characters gives "-".
            return date.Substring(6, 2) + "-" + date.Substring(4, 2) + "-" + date.Substring(0, 4);
        }

        /// <summary>
        /// Writes the 52-week range label from the yrlow and yrhigh values loaded by UpdateDisplay.
        /// </summary>
        private void Update52WeekRange()
        {
            string tick = Data.Symbol.Value(token, "SYMBOL_TICK");

            if (yrhigh != 0 && yrlow != 0)
            {
                float range = yrhigh - yrlow;
                float chg = (range / yrlow) * 100;
                string rangeStr = range.ToString(Symbols.Symbols.PriceFormatString(token));
                string chgStr = chg.ToString("N2") + "%";
            }
            // Example: yrlow 60 and yrhigh 100 with a two-decimal format show "60.00 - 100.00";
            // this line runs even when both are 0.
            lbl52wkValue.Text = yrlow.ToString(Symbols.Symbols.PriceFormatString(token)) 
              + " - " 
              + yrhigh.ToString(Symbols.Symbols.PriceFormatString(token));
        }


        #endregion

        #region ThemeChanged
        /// <summary>
        /// Handler for "ThemeChanged" events, also called directly; the argument is only passed on
        /// when marshalling.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            // Theme events can be raised off the UI thread, so the call is marshalled back to it
            // before any control is touched.
            if (this.InvokeRequired)
            {
                // Invoke blocks the raising thread until the UI thread has applied the theme.
                this.Invoke(new Action<object>(ThemeChanged), obj);
                return;
            }

            // Theme id 0 is treated as dark here.
            bool isDark = Core.Table.Themes.CurrentThemeId() == 0;

            // Every dark value is an explicit RGB colour, while the light values use system
            // colours so they follow the Windows palette.
            var backColor = isDark ? Color.FromArgb(30, 30, 30) : SystemColors.Control;
            var foreColor = isDark ? Color.FromArgb(220, 220, 220) : SystemColors.ControlText;
            var panelBack = isDark ? Color.FromArgb(45, 45, 48) : SystemColors.ControlLight;
            var labelMuted = isDark ? Color.FromArgb(160, 160, 160) : Color.FromArgb(90, 90, 90);
            var borderCol = isDark ? Color.FromArgb(70, 70, 70) : Color.FromArgb(200, 200, 200);

            this.BackColor = backColor;

            // Recursive pass over all child controls; the special cases below are set afterwards
            // so they override it.
            ApplyThemeToControls(this.Controls, backColor, foreColor, panelBack, labelMuted);

            int tok = _item.Token;
            bool isUnusual = _cMenuInd.isunusual(tok);
            // The unusual-volume colour is chosen again here, because ApplyThemeToControls has
            // just overwritten every label's ForeColor.
            lblVolumeValue.ForeColor = isUnusual
                ? (isDark ? Color.FromArgb(0, 175, 240) : Color.Blue)
                : foreColor;

            // These two labels are set again explicitly, so their colour holds whatever the
            // generic pass chose.
            lblUpFromLow.ForeColor = isDark ? Color.FromArgb(220, 220, 220) : SystemColors.ControlText;
            lblDnFromHigh.ForeColor = isDark ? Color.FromArgb(220, 220, 220) : SystemColors.ControlText;

            // Buttons are skipped by ApplyThemeToControls, so the only button is styled here.
            btnDeatiledQuote.BackColor = isDark ? Color.FromArgb(60, 60, 60) : SystemColors.ControlLight;
            btnDeatiledQuote.ForeColor = isDark ? Color.FromArgb(220, 220, 220) : SystemColors.ControlText;
            btnDeatiledQuote.FlatStyle = FlatStyle.Flat;
            btnDeatiledQuote.FlatAppearance.BorderColor = borderCol;
            
            // Refresh repaints synchronously so the new colours show at once.
            this.Refresh();
        }

        /// <summary>
        /// Walks the control tree: labels get foreColor or labelMuted, container types get
        /// panelBack, buttons are left alone, and everything else gets foreColor.
        /// </summary>
        private void ApplyThemeToControls(Control.ControlCollection controls,
            Color backColor, Color foreColor, Color panelBack, Color labelMuted)
        {
            int themeId = Core.Table.Themes.CurrentThemeId();

            foreach (Control c in controls)
            {
                if (c is Label lbl)
                {
                    // Labels count as captions only by name: a prefix of "lblCaption" or a suffix
                    // of "Label" or "Lbl". Any other label gets foreColor.
                    bool isCaption = lbl.Name.StartsWith("lblCaption", StringComparison.OrdinalIgnoreCase)
                                     || lbl.Name.EndsWith("Label", StringComparison.OrdinalIgnoreCase)
                                     || lbl.Name.EndsWith("Lbl", StringComparison.OrdinalIgnoreCase);
                    // None of the label names set in InitializeComponent match these patterns, so
                    // every one of them receives foreColor.
                    lbl.ForeColor = isCaption ? labelMuted : foreColor;
                }
                else if (c is Panel || c is GroupBox || c is FlowLayoutPanel || c is TableLayoutPanel || c is SplitContainer)
                {
                    c.BackColor = panelBack;
                    c.ForeColor = foreColor; 
                }
                else if (!(c is Button))
                {
                    c.ForeColor = foreColor;
                }

                // WebView2 children are not recursed into; the PDF page keeps its own colours.
                if (c.HasChildren && !(c is Microsoft.Web.WebView2.WinForms.WebView2))
                    ApplyThemeToControls(c.Controls, backColor, foreColor, panelBack, labelMuted);
            }
        }

        #endregion

        #region Control clicks
        /// <summary>
        /// Opens the detailed-quote window for this report's token, using the bounds saved for that
        /// window type.
        /// </summary>
        private void btnDetailedQuote_Click(object sender, EventArgs e)
        {
            // The detailed quote opens only when the DETAILEDQUOTE feature is accepted; otherwise
            // the click does nothing.
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;

            WorkSpace.Manager.Create("FrmCTXDetailedView", token, Core.WindowsBound.Get("FrmCTXDetailedView"));
        }
        #endregion
    }
}
