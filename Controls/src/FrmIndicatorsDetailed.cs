/*
 * A single window that requests technical-indicator data from a URL built from its parameters and
 * shows it as a four-column table of summary, indicator, crossover, SMA and EMA rows. ShowForm
 * either builds the window, whose Shown handler starts the first load, or reuses the open one
 * through UpdateData, which cancels the previous load and starts another. LoadDetailsAsync
 * flattens the response into _rows with BuildDetailsRows and sets the table's row count.
 * Tbl_PaintCell then reads _rows by index as cells are painted, and draws the Indication column as
 * a cached coloured circle with a tooltip. Window placement is read from application settings in
 * the constructor and written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Data;
using Newtonsoft.Json;
using Symbols;

namespace Controls
{
    public class FrmIndicatorsDetailed : WSForm
    {
        /// <summary>
        /// The one open window, read and replaced only under _instanceLock. OnFormClosed sets it
        /// back to null so the next ShowForm builds a fresh form.
        /// </summary>
        private static FrmIndicatorsDetailed _instance;
        private static readonly object _instanceLock = new object();

        /// <summary>
        /// Fill colours for the indication circles, picked by GetIndicationColor from the
        /// normalised indication text.
        /// </summary>
        private static readonly Color _strongBuyColor = Color.FromArgb(67, 160, 71);
        private static readonly Color _buyColor = Color.FromArgb(129, 199, 132);
        private static readonly Color _overBoughtColor = Color.FromArgb(27, 94, 32);
        private static readonly Color _strongSellColor = Color.FromArgb(211, 47, 47);
        private static readonly Color _sellColor = Color.FromArgb(239, 83, 80);
        private static readonly Color _overSoldColor = Color.FromArgb(183, 28, 28);
        private static readonly Color _neutralColor = Color.FromArgb(207, 216, 220);

        /// <summary>
        /// Column indexes that show a hand cursor on hover. Index 3 is the Indication column in
        /// _detailColumns.
        /// </summary>
        private static readonly HashSet<int> _indicationColIndices = new HashSet<int> { 3 };

        /// <summary>
        /// Tbl_PaintCell and SetColumnHeaderAlignment match these column IDs as strings, so
        /// renaming one means updating those switch cases too.
        /// </summary>
        private static readonly TableColumn[] _detailColumns = new TableColumn[]
        {
            new TableColumn("Category", 100, 0, false, false),
            new TableColumn("Indicator", 145, 1, true, false),
            new TableColumn("Value", 75, 2, true, false),
            new TableColumn("Indication", 90, 3, true, false)
        };

        private string _baseUrl;
        private string _exchange;
        private string _segment;
        private string _bar;
        private string _ticker;
        /// <summary>
        /// The live badge takes its text from this value only in the constructor. Later loads use
        /// it only to decide whether the badge is visible.
        /// </summary>
        private string _isLive;

        private readonly CLabel _statusLabel;
        private readonly Panel _liveBadge;
        private readonly CLabel _liveBadgeLabel;
        private readonly Panel _panelGrid;

        /// <summary>
        /// Replaced as a whole on each successful load. Painting indexes into it, so its count must
        /// match the table's RowCount.
        /// </summary>
        private List<IndicatorsDetailRow> _rows = new List<IndicatorsDetailRow>();
        /// <summary>
        /// Circle images keyed by ARGB value, so each colour is drawn once. OnHandleDestroyed
        /// disposes them.
        /// </summary>
        private readonly Dictionary<int, Image> _indicationCircleCache = new Dictionary<int, Image>();

        private TableManager _tm;
        private Table _tbl;
        /// <summary>
        /// The token is checked once the response arrives, so a superseded load drops its result
        /// instead of overwriting newer rows.
        /// </summary>
        private CancellationTokenSource _loadCts;
        private const int IndicationCircleDiameter = 12;

        /// <summary>
        /// The lock covers only finding or creating the instance. A new form returns right after
        /// Show because its Shown handler does the first load, while an existing form is reloaded
        /// and brought forward.
        /// </summary>
        public static void ShowForm(IWin32Window owner, string baseUrl, string exchange, string segment, string bar, string ticker, string islive)
        {
            FrmIndicatorsDetailed target;
            lock (_instanceLock)
            {
                // IsDisposed catches a form that has been disposed but whose reference has not yet
                // been cleared by OnFormClosed.
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new FrmIndicatorsDetailed(baseUrl, exchange, segment, bar, ticker, islive);
                    _instance.Show(owner);
                    return;
                }
                target = _instance;
            }
            target.UpdateData(baseUrl, exchange, segment, bar, ticker, islive);
            if (target.WindowState == FormWindowState.Minimized)
                target.WindowState = FormWindowState.Normal;
            target.BringToFront();
        }

        private FrmIndicatorsDetailed(string baseUrl, string exchange, string segment, string bar, string ticker, string islive)
        {
            // This must run before the badge label is built, because the label's text reads
            // _isLive.
            SetParams(baseUrl, exchange, segment, bar, ticker, islive);
            Text = "Indicator details";
            SetwindowsState();

            var headerPanel = new Panel
            {
                Dock = DockStyle.Top,
                Height = 38,
                Padding = new Padding(8, 6, 8, 0),
                BackColor = Color.Transparent
            };

            _statusLabel = new CLabel
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Text = "Loading...",
                AutoEllipsis = true
            };

            _liveBadgeLabel = new CLabel
            {
                AutoSize = false,
                Size = new Size(56, 18),
                TextAlign = ContentAlignment.MiddleCenter,
                Text = _isLive,
                Font = new Font("Segoe UI", 7f, FontStyle.Regular),
                ForeColor = Themes.CurrentThemeId() == 0 ? Color.Black : Color.White,
                BackColor = Color.FromArgb(0, 150, 136),
                Visible = false
            };

            _liveBadge = new Panel
            {
                Dock = DockStyle.Right,
                Width = 56,
                BackColor = Color.Transparent,
                Visible = false
            };

            _liveBadge.Controls.Add(_liveBadgeLabel);
            // Centres the fixed-size label inside the docked badge on every layout pass. With the
            // header's 6px top padding the badge is 32px tall, so the 18px label sits at y = (32 -
            // 18) / 2 = 7 and x = (56 - 56) / 2 = 0.
            _liveBadge.Layout += (s, ev) =>
            {
                _liveBadgeLabel.Location = new Point(
                    (_liveBadge.Width - _liveBadgeLabel.Width) / 2,
                    (_liveBadge.Height - _liveBadgeLabel.Height) / 2);
            };

            // WinForms docks the last-added control first. So the badge claims the right edge and
            // the status label fills what is left; likewise, headerPanel (added after _panelGrid)
            // takes the top before the grid fills the rest.
            headerPanel.Controls.Add(_statusLabel);
            headerPanel.Controls.Add(_liveBadge);

            _panelGrid = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(8)
            };

            Controls.Add(_panelGrid);
            Controls.Add(headerPanel);

            InitializeComponent();
            CreateTable();

            // The first load waits for Shown, so the window is visible with "Loading..." before
            // the request starts.
            Shown += async (s, e) =>
            {
                _loadCts = new CancellationTokenSource();
                await LoadDetailsAsync(_loadCts.Token);
            };
            FormClosing += TechnicalsIndicator_FormClosing;
            // Unsubscribed in OnHandleDestroyed, so the event source keeps no reference to a
            // destroyed form.
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        private void SetwindowsState()
        {
            StartPosition = FormStartPosition.Manual;

            Point loc = Properties.Settings.Default.FrmTechnicalsDetailedWinLocation;
            Size sz = Properties.Settings.Default.FrmTechnicalsDetailedWinSize;

            // If the saved rectangle meets no screen's working area, for example after a monitor
            // is removed, it falls back to 100,100 and 332x592.
            bool inValid = !Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(new Rectangle(loc, sz)));
            if (inValid)
            {
                loc = new Point(100, 100);
                sz = new Size(332, 592);
            }

            if (Properties.Settings.Default.FrmTechnicalsDetailedMaximised)
            {
                // Location and Size are set before WindowState so that restoring from maximised or
                // minimised returns to the saved bounds.
                Location = loc;
                Size = sz;
                WindowState = FormWindowState.Maximized;
            }
            else if (Properties.Settings.Default.FrmTechnicalsDetailedMinimised)
            {
                Location = loc;
                Size = sz;
                WindowState = FormWindowState.Minimized;
            }
            else
            {
                Location = loc;
                Size = sz;
            }
        }

        private void SetParams(string baseUrl, string exchange, string segment, string bar, string ticker, string islive)
        {
            _baseUrl = baseUrl ?? string.Empty;
            _exchange = exchange ?? string.Empty;
            _segment = segment ?? string.Empty;
            // A null or blank bar becomes "Daily"; the other null parameters become empty strings,
            // so URL building and status text never see null.
            _bar = string.IsNullOrWhiteSpace(bar) ? "Daily" : bar;
            _ticker = ticker ?? string.Empty;
            _isLive = islive ?? string.Empty;
        }

        /// <summary>
        /// Replaces the parameters and restarts loading without awaiting. The previous load, once
        /// its await returns, sees its cancelled token and leaves _rows alone.
        /// </summary>
        public void UpdateData(string baseUrl, string exchange, string segment, string bar, string ticker, string islive)
        {
            SetParams(baseUrl, exchange, segment, bar, ticker, islive);
            _loadCts?.Cancel();
            // Disposing right after Cancel is fine because the earlier load only reads
            // IsCancellationRequested from a token it already captured.
            _loadCts?.Dispose();
            _loadCts = new CancellationTokenSource();
            _ = LoadDetailsAsync(_loadCts.Token);
        }

        private void CreateTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _detailColumns) { IsDragDropEnable = true };
            _tbl.PaintCell += Tbl_PaintCell;
            _tbl.MouseEntered += Tbl_MouseEntered;
            _tbl.MouseLeaved += Tbl_MouseLeaved;
            _tbl.Grid.Dock = DockStyle.Fill;
            _panelGrid.Controls.Add(_tbl.Grid);
            // Must run after the Table is created, since it reads _tbl.Grid and does nothing when
            // the grid or column is absent.
            SetColumnHeaderAlignment("Indication");
        }

        private void Tbl_MouseEntered(int rowIndex, int colIndex)
        {
            if (_indicationColIndices.Contains(colIndex))
                _tbl.Grid.Cursor = Cursors.Hand;
        }

        private void Tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            // Resets on leaving any cell, not just indication cells, so the hand cursor never
            // sticks.
            _tbl.Grid.Cursor = Cursors.Default;
        }

        private void SetColumnHeaderAlignment(string columnId)
        {
            var grid = _tbl?.Grid;
            if (grid == null || !grid.Columns.Contains(columnId))
                return;

            grid.Columns[columnId].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grid.Columns[columnId].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// _baseUrl is prepended unescaped and must end with its own separator, while each other
        /// part is escaped. For example, base "B/", exchange "X", segment "S", bar "Daily" and
        /// ticker "A&amp;B" give "B/X/S/Daily?ticker=A%26B".
        /// </summary>
        private string GetDetailApiUrl()
        {
            return _baseUrl + Uri.EscapeDataString(_exchange) + "/" +
                   Uri.EscapeDataString(_segment) + "/" +
                   Uri.EscapeDataString(_bar) + "?ticker=" +
                   Uri.EscapeDataString(_ticker);
        }

        private async Task LoadDetailsAsync(CancellationToken ct = default(CancellationToken))
        {
            try
            {
                // Status and badge are reset first so stale data from a previous ticker is not
                // shown while the request is pending.
                Cursor = Cursors.WaitCursor;
                _statusLabel.Text = "Loading...";
                _liveBadge.Visible = false;
                _liveBadgeLabel.Visible = false;

                var response = await EndPointService.GetApiDataAsync<TechnicalsIndicatorsResponse>(GetDetailApiUrl());
                // The form may have been closed or a newer load started during the await; either
                // case returns before touching the table.
                if (ct.IsCancellationRequested || IsDisposed)
                    return;

                _rows = BuildDetailsRows(response);
                // The table paints virtually from RowCount, so this line together with _rows
                // decides what appears. InvalidateTable forces a repaint with the new data.
                _tbl.RowCount = _rows.Count;
                _tbl.InvalidateTable();
                // Scrolls back to the top only when there are rows, so an empty grid is never
                // asked for index 0.
                if (_tbl.Grid.Rows.Count > 0)
                    _tbl.SetScrollIndex(0);

                bool hasRows = _rows.Count > 0;
                bool hasLiveValue = !string.IsNullOrWhiteSpace(_isLive);
                // On success the status reads, for example, "NSE | Daily | ABC". An empty result
                // shows the ticker with "No details available for".
                _statusLabel.Text = hasRows
                    ? _exchange + " | " + _bar + " | " + _ticker
                    : "No details available for " + _ticker;
                // The badge shows only when there are rows and a non-blank live value.
                _liveBadge.Visible = hasRows && hasLiveValue;
                _liveBadgeLabel.Visible = hasRows && hasLiveValue;
            }
            catch (Exception ex)
            {
                // Any failure from building the URL, the request or the table update lands here.
                // It is logged and also shown in a modal message box.
                Logs.Error("Error loading technicals indicator details: " + ex.Message);
                _statusLabel.Text = "Failed to load details";
                _liveBadge.Visible = false;
                _liveBadgeLabel.Visible = false;
                MessageBox.Show("Unable to load technicals details. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on every path, including the early return after cancellation, so the wait
                // cursor is cleared.
                Cursor = Cursors.Default;
            }
        }

        private void Tbl_PaintCell(PaintCellArgs e)
        {
            // Guards against paint calls for rows that _rows does not hold, such as while RowCount
            // and _rows are briefly out of step.
            if (e.Row < 0 || e.Row >= _rows.Count)
                return;

            var row = _rows[e.Row];

            switch (e.ID)
            {
                case "Category":
                    e.CellValue = row.Category;
                    break;
                case "Indicator":
                    e.CellValue = row.Indicator;
                    break;
                case "Value":
                    e.CellValue = row.Value;
                    break;
                case "Indication":
                    SetIndicationCell(e, row.Indication);
                    break;
            }
        }

        private void SetIndicationCell(PaintCellArgs e, string indication)
        {
            // The indication text is replaced by an image, and the original text survives only in
            // the tooltip.
            e.CellValue = string.Empty;
            e.IsImageColumn = true;
            e.ImageColumnImage = GetIndicationCircle(GetIndicationColor(indication));
            e.ToolTipText = BuildIndicationTooltip(indication);
        }

        /// <summary>
        /// Returns the same cached bitmap for equal colours, so callers must not dispose it.
        /// </summary>
        private Image GetIndicationCircle(Color color)
        {
            int key = color.ToArgb();
            if (_indicationCircleCache.TryGetValue(key, out var cached))
                return cached;

            int d = IndicationCircleDiameter;
            // The 14x14 bitmap leaves a 1px margin around the 12px circle. The outline uses d - 1
            // because DrawEllipse spans width+1 pixels, which keeps the ring inside the bitmap.
            var bmp = new Bitmap(d + 2, d + 2);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (var brush = new SolidBrush(color))
                using (var pen = new Pen(ControlPaint.Dark(color), 1f))
                {
                    g.FillEllipse(brush, 1, 1, d, d);
                    g.DrawEllipse(pen, 1, 1, d - 1, d - 1);
                }
            }

            _indicationCircleCache[key] = bmp;
            return bmp;
        }

        private Color GetIndicationColor(string indication)
        {
            if (string.IsNullOrEmpty(indication))
                return Color.Black;

            // Matching ignores case, spaces and underscores, so "Strong Buy" and "STRONG_BUY" both
            // become "strongbuy". Empty or unknown text falls through to black.
            switch (indication.ToLower().Replace(" ", "").Replace("_", ""))
            {
                case "strongbuy":
                    return _strongBuyColor;
                case "oversold":
                    return _overSoldColor;
                case "buy":
                    return _buyColor;
                case "strongsell":
                    return _strongSellColor;
                case "overbought":
                    return _overBoughtColor;
                case "sell":
                    return _sellColor;
                case "neutral":
                    return _neutralColor;
                default:
                    return Color.Black;
            }
        }

        private string BuildIndicationTooltip(string indication)
        {
            // Blank input becomes "NA". The "Buy"/"Sell" match is case-sensitive: "StrongBuy"
            // becomes "Strong Bullish", "Strong Buy" becomes "Strong  Bullish" with two spaces,
            // and "buy" stays unchanged.
            string value = string.IsNullOrWhiteSpace(indication) ? "NA" : indication.Trim();
            if (value.Contains("Buy"))
                return value.Replace("Buy", " Bullish");
            if (value.Contains("Sell"))
                return value.Replace("Sell", " Bearish");
            return value;
        }

        private static List<IndicatorsDetailRow> BuildDetailsRows(TechnicalsIndicatorsResponse response)
        {
            var rows = new List<IndicatorsDetailRow>();
            // Only the first element of Data is used. A null response, null Data or an empty list
            // yields no rows.
            var payload = response?.Data != null && response.Data.Count > 0 ? response.Data[0] : null;
            if (payload == null)
                return rows;

            // This call order fixes the on-screen order: summaries first, then indicators,
            // crossovers, SMA and EMA rows.
            AddSummaryRow(rows, "Overall Summary", payload.Overall);
            AddSummaryRow(rows, "Indicator Summary", payload.IndicatorSummary);
            AddSummaryRow(rows, "SMA Summary", payload.SmaSummary);
            AddSummaryRow(rows, "EMA Summary", payload.EmaSummary);
            AddSummaryRow(rows, "Overall MA Summary", payload.OverallMASummary);

            AddIndicatorRows(rows, "Indicator", payload.IndicatorResults);
            AddCrossoverRows(rows, payload.CrossoverResults);
            AddIndicatorRows(rows, "SMA", payload.SmaResults);
            AddIndicatorRows(rows, "EMA", payload.EmaResults);

            return rows;
        }

        private static void AddSummaryRow(List<IndicatorsDetailRow> rows, string title, TechnicalsIndicatorsSummary summary)
        {
            if (summary == null) return;
            // The percentage is shown with two decimals, so 62.5 becomes "62.50%". A null Summary
            // becomes an empty indication, which paints black.
            rows.Add(new IndicatorsDetailRow
            {
                Category = "Summary",
                Indicator = title,
                Value = summary.SummaryPercent.ToString("0.00") + "%",
                Indication = summary.Summary ?? string.Empty
            });
        }

        private static void AddIndicatorRows(List<IndicatorsDetailRow> targetRows, string category, List<TechnicalsIndicatorResult> rows)
        {
            if (rows == null || rows.Count == 0) return;
            foreach (var item in rows)
            {
                // Null items and items whose indication is "NA" (any case, trimmed) are skipped. A
                // missing Value shows as "-".
                if (item == null || IsNaIndication(item.Indication))
                    continue;
                targetRows.Add(new IndicatorsDetailRow
                {
                    Category = category,
                    Indicator = item.Indicator ?? string.Empty,
                    Value = item.Value.HasValue ? item.Value.Value.ToString("0.00") : "-",
                    Indication = item.Indication ?? string.Empty
                });
            }
        }

        private static void AddCrossoverRows(List<IndicatorsDetailRow> targetRows, List<TechnicalsCrossoverResult> rows)
        {
            if (rows == null || rows.Count == 0) return;
            foreach (var item in rows)
            {
                // Crossover results carry no numeric value here, so the Value column is always
                // "-".
                if (item == null || IsNaIndication(item.Indication))
                    continue;
                targetRows.Add(new IndicatorsDetailRow
                {
                    Category = "Crossover",
                    Indicator = item.Indicator ?? string.Empty,
                    Value = "-",
                    Indication = item.Indication ?? string.Empty
                });
            }
        }

        private static bool IsNaIndication(string indication)
        {
            // A null indication is treated as empty, so only text that trims to "na" in any case
            // counts as NA.
            return string.Equals((indication ?? string.Empty).Trim(), "NA", StringComparison.OrdinalIgnoreCase);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Clearing under the same lock that ShowForm uses means the next ShowForm call builds
            // a new window rather than touching this closing one.
            lock (_instanceLock)
            {
                _instance = null;
            }
            base.OnFormClosed(e);
        }

        private void ThemeChanged(object obj)
        {
            // The theme event may arrive off the UI thread, so the call is re-posted synchronously
            // onto the form's thread before any control is touched.
            if (InvokeRequired)
            {
                Invoke(new Action<object>(ThemeChanged), obj);
                return;
            }

            // Theme id 0 is treated as dark here, picking the dark badge, label and background
            // colours.
            bool isDark = Themes.CurrentThemeId() == 0;

            _liveBadgeLabel.BackColor = isDark ? Color.FromArgb(0, 100, 130) : Color.FromArgb(163, 237, 255);
            _liveBadgeLabel.ForeColor = isDark ? Color.FromArgb(220, 240, 255) : Color.FromArgb(0, 60, 90);

            _statusLabel.ForeColor = isDark ? Color.FromArgb(220, 220, 220) : SystemColors.ControlText;
            BackColor = isDark ? Color.FromArgb(30, 30, 30) : SystemColors.Control;
            // The grid panel copies the form's background, so the padding around the table matches
            // the form.
            _panelGrid.BackColor = BackColor;

            _tbl?.InvalidateTable();
            Refresh();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Handlers are detached, any pending load is cancelled, and _loadCts is nulled so a
            // later UpdateData will not dispose it twice.
            _tbl.PaintCell -= Tbl_PaintCell;
            _tbl.MouseEntered -= Tbl_MouseEntered;
            _tbl.MouseLeaved -= Tbl_MouseLeaved;
            _loadCts?.Cancel();
            _loadCts?.Dispose();
            _loadCts = null;

            // The cached circles are owned only by this form and are released with its handle;
            // clearing the cache stops disposed images from being reused.
            foreach (var image in _indicationCircleCache.Values)
                image.Dispose();
            _indicationCircleCache.Clear();

            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = "FrmTechnicalsDetailed";
            ResumeLayout(false);
        }

        private void TechnicalsIndicator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form is maximised or minimised, RestoreBounds is saved instead of the
            // current bounds, so the next open gets a normal-size rectangle along with the state
            // flag.
            if (WindowState == FormWindowState.Maximized)
            {
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedMaximised = true;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedWinLocation = Location;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedWinSize = Size;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedMaximised = false;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedMinimised = false;
            }
            else
            {
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedMaximised = false;
                global::Controls.Properties.Settings.Default.FrmTechnicalsDetailedMinimised = true;
            }

            // Saving here makes the stored placement available to SetwindowsState the next time
            // the form is built.
            global::Controls.Properties.Settings.Default.Save();
        }
    }
}
