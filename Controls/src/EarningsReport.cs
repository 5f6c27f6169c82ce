/*
 * Shows a window of earnings reports fetched from an analytics endpoint, with each row's live
 * price and percent change read from symbol data. Report records live in static storage shared by
 * every instance: a static 60-second timer fetches new records by an advancing since cursor,
 * prepends them and raises the static EarningsChanged event. Each open form marshals that event to
 * its UI thread and rebuilds its view. A rebuild copies the list, samples prices, drops rows with
 * no positive price, re-applies the last sort and repaints. A second construction brings the
 * existing window forward and closes itself.
 */
using AppLogs;
using Core;
using Core.Table;
using Data;
using Newtonsoft.Json;
using Symbols;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WL;

namespace Controls
{
    /// <summary>
    /// Window state is saved to settings on close and restored on load.
    /// </summary>
    public class EarningsReportForm : WSForm
    {
        /// <summary>
        /// These ids must match the cases in CompareItems and Tbl_PaintCell, or a column sorts as
        /// equal and paints blank.
        /// </summary>
        private const string TICKER_COLUMN_ID = "Name";
        /// <summary>
        /// This id and the change id are also passed as field keys to Data.Symbol.Value, so each
        /// serves as both a column id and a lookup key.
        /// </summary>
        private const string SYMBOL_TPRICE_COLUMN_ID = "SYMBOL_TPRICE";
        private const string SYMBOL_CHANGEPC_COLUMN_ID = "SYMBOL_CHANGEPC";
        private const string REPORT_DATE_COLUMN_ID = "ReportDate";
        private const string VIEWREPORT_COLUMN_ID = "View report";

        /// <summary>
        /// Shared by all instances and kept after a form closes. A reopened form therefore asks
        /// only for records past the last NextSince, and the first request of the process sends
        /// since=0.
        /// </summary>
        private static int _sinceCursor = 0;
        /// <summary>
        /// Guarded by _dataLock. FetchEarningsAsync writes it from a pool thread, and
        /// RebuildViewItems and RefreshView read copies of it.
        /// </summary>
        private static readonly List<EarningsReport> _earningsData = new List<EarningsReport>();
        private static readonly object _dataLock = new object();

        private static System.Threading.Timer _refreshTimer;
        private static readonly object _timerLock = new object();
        /// <summary>
        /// Set under _timerLock so overlapping timer ticks or the load-time call skip a fetch while
        /// one is still awaiting the server.
        /// </summary>
        private static bool _isFetchRunning = false;
        private static readonly object _instanceLock = new object();
        private static EarningsReportForm _instance;
        /// <summary>
        /// Built once when the type is initialised. FetchEarningsAsync appends the current cursor
        /// to it on each request.
        /// </summary>
        private static string _earningsUrl = string.Format("{0}{1}/api/v1/earnings/notify?since=", LoginManager.HttpProtocal, LoginManager.AnalyticsIP);
        
        private readonly object _viewLock = new object();
        private TableManager _tm;
        private Table _tbl;
        /// <summary>
        /// The sorted, filtered rows shown by the table. Row indexes from table events index into
        /// it under _viewLock.
        /// </summary>
        private List<EarningsReport> _viewItems = new List<EarningsReport>();
        /// <summary>
        /// Holds the last painted price per token, so a repaint can tint the price cell up or down
        /// against it.
        /// </summary>
        private readonly ConcurrentDictionary<int, float> _flashDataLtp = new ConcurrentDictionary<int, float>();
        private Image _moreDotsImage;
        private bool _isDisposed;
        /// <summary>
        /// Tokens this form subscribed for live data. It stays null until the first successful
        /// subscription, and they are released on close.
        /// </summary>
        private List<int> _previousTokens;
        /// <summary>
        /// With this threshold, UpdateSymbolInternal rebuilds on every fourth symbol update.
        /// </summary>
        private const int THROTTLE_THRESHOLD = 3;
        private int _updateThrottleCount;
        /// <summary>
        /// True for a second window constructed while another is alive. That window skips table
        /// setup and every subscription.
        /// </summary>
        private bool _isDuplicate;
        /// <summary>
        /// The starting sort is report date with order 1 (ascending), so new data is first shown
        /// oldest first.
        /// </summary>
        private string _lastSortColumn = REPORT_DATE_COLUMN_ID;
        private int _lastSortOrder = 1;

        private IContainer components;
        private Panel tablePanel;

        private readonly TableColumn[] Columns = new TableColumn[]
        {
            new TableColumn(TICKER_COLUMN_ID, 238, 0, true, false),
            new TableColumn(SYMBOL_TPRICE_COLUMN_ID, 80, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn(SYMBOL_CHANGEPC_COLUMN_ID, 55, 2, true, true),
            new TableColumn(REPORT_DATE_COLUMN_ID, 100, 3, true, true),
            new TableColumn(VIEWREPORT_COLUMN_ID, 125, 4, true, false)
        };

        private readonly SymCMenu _cMenuSym = new SymCMenu();

        public static event EventHandler EarningsChanged;

        public EarningsReportForm()
        {
            InitializeComponent();

            // The check and the assignment share one lock, so two constructors racing cannot both
            // become the instance.
            lock (_instanceLock)
            {
                _isDuplicate = _instance != null && !_instance.IsDisposed;
                if (!_isDuplicate) _instance = this;
            }

            // Registered for duplicates as well. The slot is cleared only by the form that owns
            // it, so a closing duplicate never empties it.
            FormClosed += (s, e) =>
            {
                lock (_instanceLock) { if (_instance == this) _instance = null; }
            };

            if (_isDuplicate)
            {
                // The duplicate is made invisible and parked off screen. It still has to load once
                // so it can close itself through the message loop.
                Opacity = 0;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Location = new Point(-32000, -32000);
                Load += DuplicateInstance_Load;
                return;
            }

            CreateTable();

            Load += EarningsReportForm_Load;
            FormClosing += EarningsReportForm_FormClosing;
            FormClosed += EarningsReportForm_FormClosed;
            // A static event holds a reference to this form until the handler is removed in
            // EarningsReportForm_FormClosed.
            EarningsChanged += OnEarningsChangedHandler;
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        /// <summary>
        /// Restores the existing window if it is minimised, brings it forward, then posts this
        /// form's own Close. Errors are logged, so a failure here never blocks the duplicate from
        /// going away.
        /// </summary>
        private void DuplicateInstance_Load(object sender, EventArgs e)
        {
            EarningsReportForm existing;
            lock (_instanceLock)
            {
                existing = _instance;
            }

            if (existing != null && !existing.IsDisposed && !ReferenceEquals(existing, this))
            {
                try
                {
                    if (existing.WindowState == FormWindowState.Minimized)
                        existing.WindowState = FormWindowState.Normal;
                    existing.BringToFront();
                    existing.Activate();
                }
                catch(Exception ex) { Logs.Error(ex); }
            }

            // queue our own close on the UI thread after the constructor has returned
            try
            {
                BeginInvoke((Action)(() =>
                {
                    try { Close(); } catch (Exception ex) { Logs.Error(ex); }
                }));
            }
            catch (Exception ex) { Logs.Error(ex); }
        }

        /// <summary>
        /// Clearing the cache makes the next paint redraw the dots image in the current theme's
        /// ForeColor.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            _moreDotsImage = null;
            _tbl.InvalidateTable();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_isDuplicate) return;

            // If the saved location lies on no current screen, such as after a monitor is removed,
            // placement falls back to 150,100 at 608x424.
            if (!Screen.AllScreens.Any(s => s.Bounds.Contains(global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation)))
            {
                global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation = new Point(150, 100);
                global::Controls.Properties.Settings.Default.EarningsReportFormWinSize = new Size(608, 424);
                global::Controls.Properties.Settings.Default.EarningsReportFormMaximised = false;
                global::Controls.Properties.Settings.Default.EarningsReportFormMinimised = false;
            }

            if (global::Controls.Properties.Settings.Default.EarningsReportFormMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.EarningsReportFormWinSize;
            }
            else if (global::Controls.Properties.Settings.Default.EarningsReportFormMinimised)
            {
                this.WindowState = FormWindowState.Normal;
                this.Location = global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.EarningsReportFormWinSize;
            }
            else
            {
                this.Location = global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.EarningsReportFormWinSize;
            }
        }

        private void EarningsReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximised or minimised, RestoreBounds is stored rather than Location and Size,
            // so the normal-state bounds survive the next restore.
            if (this.WindowState == FormWindowState.Maximized)
            {
                global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation = this.RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.EarningsReportFormWinSize = this.RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.EarningsReportFormMaximised = true;
                global::Controls.Properties.Settings.Default.EarningsReportFormMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation = this.Location;
                global::Controls.Properties.Settings.Default.EarningsReportFormWinSize = this.Size;
                global::Controls.Properties.Settings.Default.EarningsReportFormMaximised = false;
                global::Controls.Properties.Settings.Default.EarningsReportFormMinimised = false;
            }
            else
            {
                global::Controls.Properties.Settings.Default.EarningsReportFormWinLocation = this.RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.EarningsReportFormWinSize = this.RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.EarningsReportFormMaximised = false;
                global::Controls.Properties.Settings.Default.EarningsReportFormMinimised = true;
            }

            global::Controls.Properties.Settings.Default.Save();
        }

        private void CreateTable()
        {
            // The Grid is docked into tablePanel. Row and cell content comes only from the
            // PaintCell handler, indexed by _viewItems.
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, Columns);

            _tbl.PaintCell += Tbl_PaintCell;
            _tbl.SortColumn += TblSortColumn;
            _tbl.CellClick += Tbl_CellClick;
            _tbl.RowSelectionChanged += Tbl_RowSelectionChanged;
            _tbl.MouseEntered += Tbl_MouseEntered;
            _tbl.MouseLeaved += Tbl_MouseLeaved;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // This overrides the padding of 6 set in InitializeComponent.
            tablePanel.Padding = new Padding(5);
            _tbl.Grid.Dock = DockStyle.Fill;
            tablePanel.Controls.Add(_tbl.Grid);
        }

        private void Tbl_RowSelectionChanged(int rowIndex)
        {
            if (_isDisposed) return;

            lock (_viewLock)
            {
                // The row index can outrun the list when a rebuild has shrunk _viewItems.
                if (rowIndex < 0 || _viewItems == null || rowIndex >= _viewItems.Count)
                    return;

                int selectedToken = _viewItems[rowIndex].Token;
                // Rows whose ScripCode resolved to no token leave the current selection unchanged.
                if (selectedToken <= 0)
                    return;

                // The selected token feeds the row context menu, the table and the login manager.
                _cMenuSym.selectedToken = selectedToken;
                _tbl.selectedToken = selectedToken;
                LoginManager.LastTokenSelected = selectedToken;
            }
        }

        /// <summary>
        /// Clicking the current sort column flips between 1 (ascending) and 0 (descending). A new
        /// column always starts at 1, so clicking Name twice sorts A-Z, then Z-A.
        /// </summary>
        private void TblSortColumn()
        {
            if (_isDisposed) return;

            var colId = _tbl.SortColumnId;
            if (string.IsNullOrEmpty(colId))
                return;

            if (colId == _lastSortColumn)
            {
                _lastSortOrder = _lastSortOrder == 0 ? 1 : 0;
            }
            else
            {
                _lastSortOrder = 1;
                _lastSortColumn = colId;
            }

            // Local copies fix the column and order inside the comparison lambda for the whole
            // sort.
            var capturedColId = colId;
            var capturedOrder = _lastSortOrder;

            lock (_viewLock)
            {
                if (_viewItems == null || _viewItems.Count == 0) return;
                _viewItems.Sort((x, y) => CompareItems(x, y, capturedColId, capturedOrder));
            }

            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Re-applies the stored column and order after a rebuild replaces _viewItems. Without it,
        /// the new list would appear in storage order, newest batch first.
        /// </summary>
        private void ApplyCurrentSort()
        {
            if (string.IsNullOrEmpty(_lastSortColumn))
                return;

            var capturedColId = _lastSortColumn;
            var capturedOrder = _lastSortOrder;

            lock (_viewLock)
            {
                if (_viewItems == null || _viewItems.Count == 0) return;
                _viewItems.Sort((x, y) => CompareItems(x, y, capturedColId, capturedOrder));
            }

            _tbl.InvalidateTable();
        }

        private static int CompareItems(EarningsReport x, EarningsReport y, string colId, int order)
        {
            int cmp = 0;
            // Handle sorting by column ID (order: 0=descending, 1=ascending)
            switch (colId)
            {
                case TICKER_COLUMN_ID:
                    // Null tickers compare as empty strings and are matched without regard to
                    // case.
                    cmp = string.Compare(x.Ticker ?? string.Empty, y.Ticker ?? string.Empty, StringComparison.OrdinalIgnoreCase);
                    break;
                case SYMBOL_TPRICE_COLUMN_ID:
                    cmp = x.Price.CompareTo(y.Price);
                    break;
                case SYMBOL_CHANGEPC_COLUMN_ID:
                    cmp = x.ChangePc.CompareTo(y.ChangePc);
                    break;
                case REPORT_DATE_COLUMN_ID:
                    cmp = x.ReportDate.CompareTo(y.ReportDate);
                    break;
                // The view-report column and unknown ids compare as equal, so they impose no
                // ordering.
                default:
                    break;
            }
            return order == 0 ? -cmp : cmp;
        }

        /// <summary>
        /// The timer must be started first, because FetchEarningsAsync returns at once while
        /// _refreshTimer is null. RefreshView shows already-cached records before the network fetch
        /// completes.
        /// </summary>
        private async void EarningsReportForm_Load(object sender, EventArgs e)
        {
            StartRefreshTimer();
            RefreshView();
            await FetchEarningsAsync();
        }

        private void EarningsReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Set first, so table events, posted updates and async continuations already in flight
            // stop touching the form.
            _isDisposed = true;

            EarningsChanged -= OnEarningsChangedHandler;
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("ThemeChanged", ThemeChanged);

            // The timer is static, so closing the window stops background fetching for the process
            // until a form loads again.
            StopRefreshTimer();

            if (_previousTokens != null && _previousTokens.Count > 0)
            {
                try
                {
                    BList.RemoveTradeFnOToken(_previousTokens);
                }
                catch (Exception ex) { Logs.Error(ex); }
                _previousTokens.Clear();
            }

            if (_moreDotsImage != null)
            {
                _moreDotsImage.Dispose();
                _moreDotsImage = null;
            }
        }

        /// <summary>
        /// Raised from the pool thread that finished a fetch, so the refresh is posted to the UI
        /// thread when needed.
        /// </summary>
        private void OnEarningsChangedHandler(object sender, EventArgs e)
        {
            if (_isDisposed) return;

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(RefreshView));
            }
            else
            {
                RefreshView();
            }
        }

        private static void OnEarningsChanged()
        {
            EarningsChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// The first tick comes 60 seconds after start and then every 60 seconds. A second call
        /// while a timer exists does nothing.
        /// </summary>
        public static void StartRefreshTimer()
        {
            lock (_timerLock)
            {
                if (_refreshTimer != null) return;

                var interval = TimeSpan.FromSeconds(60);
                _refreshTimer = new System.Threading.Timer(
                    _ => Task.Run(FetchEarningsAsync),
                    null,
                    interval,
                    interval
                );
            }
        }

        public static void StopRefreshTimer()
        {
            lock (_timerLock)
            {
                if (_refreshTimer == null) return;

                _refreshTimer.Dispose();
                _refreshTimer = null;
                // Clearing the flag lets a fetch start right after a restart, even if an older
                // request is still awaiting.
                _isFetchRunning = false;
            }
        }

        private static async Task FetchEarningsAsync()
        {
            lock (_timerLock)
            {
                // Returns when the timer is stopped or another fetch is running, so at most one
                // fetch proceeds at a time.
                if (_refreshTimer == null) return;
                if (_isFetchRunning) return;
                _isFetchRunning = true;
            }

            try
            {
                var response = await EndPointService.GetApiDataAsync<EarningsReportResponse>(
                    $"{_earningsUrl}{_sinceCursor}"
                );

                // A null or empty reply leaves the cursor unchanged, so the same since value is
                // asked again on the next tick.
                if (response == null || response.Earnings == null || response.Earnings.Count == 0)
                    return;

                lock (_timerLock)
                {
                    // Re-checked after the await. If the window closed meanwhile, the reply is
                    // dropped without moving the cursor, so those records are fetched again later.
                    if (_refreshTimer == null) return;
                }

                if (response.NextSince.HasValue)
                {
                    // The cursor moves past the reported position. For example, NextSince 41 makes
                    // the next request since=42.
                    _sinceCursor = response.NextSince.Value + 1;
                }

                foreach (var item in response.Earnings)
                    item.Token = Symbols.Symbols.GetTokenByOrgToken(item.ScripCode);

                lock (_dataLock)
                {
                    // Each batch is inserted ahead of earlier ones, so storage holds the newest
                    // batch first.
                    _earningsData.InsertRange(0, response.Earnings);
                }

                OnEarningsChanged();
            }
            catch(Exception ex) { Logs.Error(ex); }
            finally
            {
                lock (_timerLock)
                { _isFetchRunning = false; }
            }
        }

        /// <summary>
        /// Rebuilds at once from current symbol values, subscribes the distinct positive tokens
        /// across all stored reports, waits briefly for snapshots, then rebuilds again so newly
        /// arrived prices show.
        /// </summary>
        private async void RefreshView()
        {
            if (_isDisposed || _tbl == null) return;

            // First rebuild with current token data (from snapshot or cache)
            RebuildViewItems();

            List<int> currentTokens;
            lock (_dataLock)
            {
                currentTokens = _earningsData
                    .Select(it => it.Token)
                    .Where(t => t > 0)
                    .Distinct()
                    .ToList();
            }

            // Subscribe to tokens and wait for data in background
            await EnsureTokensSubscribedAsync(currentTokens);

            // After subscription completes, rebuild again to capture any updated snapshot data
            if (_isDisposed) return;
            
            // The continuation after the await may not run on the UI thread, so the second rebuild
            // is posted when required.
            if (this.InvokeRequired)
            {
                try 
                { 
                    this.BeginInvoke(new Action(RebuildViewItems));
                }
                catch (Exception)
                {
                    // Form might be closing, ignore
                }
            }
            else
            {
                RebuildViewItems();
            }
        }

        private void RebuildViewItems()
        {
            if (_isDisposed) return;

            List<EarningsReport> raw;
            lock (_dataLock)
            {
                // A copy is taken so sampling and filtering run outside _dataLock. The report
                // objects are still shared.
                raw = new List<EarningsReport>(_earningsData);
            }

            // Sample snapshot data fresh on every rebuild
            foreach (var item in raw)
            {
                if (item.Token > 0)
                {
                    var ltpVal = Data.Symbol.Value(item.Token, SYMBOL_TPRICE_COLUMN_ID);
                    var changeVal = Data.Symbol.Value(item.Token, SYMBOL_CHANGEPC_COLUMN_ID);
                    bool hasLtp = double.TryParse(ltpVal, out double ltp);
                    bool hasChg = double.TryParse(changeVal, out double chg);

                    // Empty or unparsable values leave the stored fields untouched.
                    if (hasLtp || hasChg)
                    {
                        lock (item)
                        {
                            // A price of zero or below never replaces an earlier price.
                            if (hasLtp && ltp > 0)
                            {
                                item.Price = ltp;
                            }
                            if (hasChg)
                            {
                                // A change of 0 is stored only alongside a positive price. With a
                                // stored 1.5 and values "0" and "" this sampling keeps 1.5, while
                                // "0" with "250" stores 0.
                                if (chg != 0 || (hasLtp && ltp > 0))
                                {
                                    item.ChangePc = chg;
                                }
                            }
                        }
                    }
                }
            }

            // Reports with no positive price so far are left out of the view entirely.
            var filtered = raw.Where(it => it.Price > 0).ToList();

            lock (_viewLock)
            {
                _viewItems = filtered;
                // The row count is set under the same lock that replaces the list, so painting
                // never indexes past the new list.
                _tbl.RowCount = _viewItems.Count;
            }

            ApplyCurrentSort();
            if (!_isDisposed)
            {
                // Request repaint to update status colors even if data didn't change
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Skips the work when the distinct positive tokens equal the subscribed set in any order.
        /// Otherwise it releases the old set, requests the new one and waits for snapshots.
        /// _previousTokens is updated only after all three succeed, so a failure leaves the old
        /// value in place and the next call tries again.
        /// </summary>
        private async Task EnsureTokensSubscribedAsync(List<int> tokens)
        {
            try
            {
                if (tokens == null) return;

                var distinct = tokens.Where(t => t > 0).Distinct().ToList();
                if (distinct.Count == 0) return;

                // Only update if tokens actually changed
                if (IsSameTokenSet(_previousTokens, distinct))
                    return;

                // Unsubscribe from old tokens
                if (_previousTokens != null && _previousTokens.Count > 0)
                {
                    BList.RemoveTradeFnOToken(_previousTokens);
                }

                // Subscribe to new tokens
                await DataParseSnap.AddOnDemandFnOTokens(distinct);

                // Wait for snapshot data to load from server
                await WaitForSnapshotDataAsync(distinct);

                _previousTokens = distinct;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error("EarningsReport token subscribe failed: " + ex.Message);
            }
        }

        private static bool IsSameTokenSet(List<int> left, List<int> right)
        {
            // A null side counts as different, so the first call always subscribes.
            if (left == null || right == null) return false;
            if (left.Count != right.Count) return false;

            var set = new HashSet<int>(left);
            // Both lists hold distinct values, so equal counts plus SetEquals means the same set:
            // [5,7] matches [7,5].
            return set.SetEquals(right);
        }

        /// <summary>
        /// Polls every 100 ms for at most maxWaitMs. It stops when every token has a positive
        /// price, or when the count of priced tokens has not changed for over stableWindowMs.
        /// </summary>
        private static async Task WaitForSnapshotDataAsync(List<int> tokens, int maxWaitMs = 3000, int stableWindowMs = 1000)
        {
            if (tokens == null || tokens.Count == 0) return;

            var deadline = DateTime.UtcNow.AddMilliseconds(maxWaitMs);
            var lastChangeTime = DateTime.UtcNow;
            int prevReceived = -1;

            // Poll until all tokens have received snapshot data
            while (DateTime.UtcNow < deadline)
            {
                await Task.Delay(100);

                int received = tokens.Count(t =>
                {
                    var ltpVal = Data.Symbol.Value(t, SYMBOL_TPRICE_COLUMN_ID);
                    return float.TryParse(ltpVal, out float p) && p > 0;
                });

                // All tokens received data
                if (received == tokens.Count)
                    break;

                // Check if count is stable for stableWindowMs duration
                if (received != prevReceived)
                {
                    // The first poll always counts as a change because prevReceived starts at -1.
                    // With the defaults, a count stuck from the first poll ends the wait about 1.2
                    // seconds in.
                    lastChangeTime = DateTime.UtcNow;
                    prevReceived = received;
                }
                else if ((DateTime.UtcNow - lastChangeTime).TotalMilliseconds > stableWindowMs)
                {
                    // Stable for stableWindowMs, proceed even if not all received
                    break;
                }
            }
        }

        /// <summary>
        /// Symbol updates can arrive off the UI thread, so the throttled handler is posted when
        /// required.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (_tbl == null || _isDisposed) return;

            if (this.InvokeRequired)
            {
                try
                {
                    this.BeginInvoke(new Action(UpdateSymbolInternal));
                }
                catch (Exception)
                {
                    // Form might be closing, ignore
                }
            }
            else
            {
                UpdateSymbolInternal();
            }
        }

        private void UpdateSymbolInternal()
        {
            if (_isDisposed) return;

            // Throttle: process first event immediately, then only every THROTTLE_THRESHOLD-th event
            if (_updateThrottleCount >= THROTTLE_THRESHOLD)
            {
                _updateThrottleCount = 0;
                RebuildViewItems();
            }
            else
            {
                _updateThrottleCount++;
            }
        }

        private void Tbl_PaintCell(PaintCellArgs e)
        {
            if (_isDisposed) return;

            EarningsReport item;
            lock (_viewLock)
            {
                if (_viewItems == null || e.Row < 0 || e.Row >= _viewItems.Count)
                    return;

                item = _viewItems[e.Row];
            }

            // Only the row index is read under the lock. The report object itself is read unlocked
            // while painting.
            if (item == null) return;

            switch (e.ID)
            {
                case TICKER_COLUMN_ID:
                    {
                        e.CellValue = item.Ticker;
                        break;
                    }
                case SYMBOL_TPRICE_COLUMN_ID:
                    {
                        if (item.Token <= 0)
                        {
                            e.CellValue = string.Empty;
                        }
                        else
                        {
                            e.CellValue = item.Price > 0 ? item.Price.ToString("0.00") : string.Empty;

                            float ltp = (float)item.Price;
                            int tok = item.Token;

                            // GetOrAdd returns the current price on the first paint, so no tint
                            // appears. Later paints compare with the last painted value: 101.5
                            // then 102 paints TickUp. An unchanged price on the next paint falls
                            // back to the normal color.
                            var oldLtp = _flashDataLtp.GetOrAdd(tok, ltp);
                            _flashDataLtp[tok] = ltp;

                            if (oldLtp > 0 && ltp > oldLtp)
                            {
                                e.FillColor = TableDefaults.TickUp;
                                e.TextColor = Color.Black;
                            }
                            else if (oldLtp > 0 && ltp < oldLtp)
                            {
                                e.FillColor = TableDefaults.TickDown;
                                e.TextColor = Color.Black;
                            }
                            else
                            {
                                e.TextColor = TableDefaults.ItemsColor;
                            }
                        }
                        break;
                    }
                case SYMBOL_CHANGEPC_COLUMN_ID:
                    {
                        // A zero change keeps the cell's default text color.
                        e.CellValue = item.ChangePc.ToString("0.00") + "%";

                        if (item.ChangePc < 0)
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                        }
                        else if (item.ChangePc > 0)
                        {
                            e.TextColor = TableDefaults.ChangeUpColor;
                        }
                        break;
                    }
                case REPORT_DATE_COLUMN_ID:
                    {
                        // DateTime.MinValue, the default when no date is present, shows as a blank
                        // cell.
                        e.CellValue = item.ReportDate == DateTime.MinValue
                            ? string.Empty
                            : item.ReportDate.ToString("dd MMM HH:mm");
                        break;
                    }
                case VIEWREPORT_COLUMN_ID:
                    {
                        e.CellValue = string.Empty;
                        e.IsImageColumn = true;
                        e.ImageColumnImage = GetMoreDotsImage();
                        e.ToolTipText = "Click to open the report summary";
                        break;
                    }
            }
        }

        private void Tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            // Only the view-report column acts on click. Other columns leave selection handling to
            // the table.
            if (_isDisposed || rowIndex < 0) return;

            EarningsReport item;
            lock (_viewLock)
            {
                if (_viewItems == null || rowIndex >= _viewItems.Count)
                    return;

                item = _viewItems[rowIndex];
            }

            if (item == null) return;

            if (columnId == VIEWREPORT_COLUMN_ID)
            {
                ShowSummaryViewer(item);
            }
        }

        private void Tbl_MouseEntered(int rowIndex, int colIndex)
        {
            if (_isDisposed || colIndex < 0) return;

            var columnId = _tbl.GetColumnID(colIndex);
            if (columnId == VIEWREPORT_COLUMN_ID)
                _tbl.Grid.Cursor = Cursors.Hand;
        }

        private void Tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            if (_isDisposed) return;

            _tbl.Grid.Cursor = Cursors.Default;
        }

        private void ShowSummaryViewer(EarningsReport item)
        {
            // Reports without a ticker open nothing.
            if (item == null || string.IsNullOrWhiteSpace(item.Ticker))
                return;

            try
            {
                EarningsSummaryViewerForm.ShowFor(this, item);
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
                // A failure to open is logged and also shown to the user.
                MessageBox.Show($"Failed to open summary viewer: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws three 3-pixel dots at x 2, 8 and 14 around y 7 on a 20x14 bitmap in the theme's
        /// ForeColor. The result is cached until a theme change or form close.
        /// </summary>
        private Image GetMoreDotsImage()
        {
            if (_moreDotsImage != null)
                return _moreDotsImage;

            var bmp = new Bitmap(20, 14);
            using (var gfx = Graphics.FromImage(bmp))
            {
                gfx.SmoothingMode = SmoothingMode.AntiAlias;
                int cy = 7, x0 = 2;
                using (var fill = new SolidBrush(TableDefaults.ForeColor))
                {
                    gfx.FillEllipse(fill, x0, cy - 1, 3, 3);
                    gfx.FillEllipse(fill, x0 + 3 + 3, cy - 1, 3, 3);
                    gfx.FillEllipse(fill, x0 + 3 + 3 + 3 + 3, cy - 1, 3, 3);
                }
            }

            _moreDotsImage = bmp;
            return _moreDotsImage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tablePanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // tablePanel
            // 
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Margin = new System.Windows.Forms.Padding(8);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.Padding = new System.Windows.Forms.Padding(6);
            this.tablePanel.Size = new System.Drawing.Size(800, 450);
            this.tablePanel.TabIndex = 0;
            // 
            // EarningsReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tablePanel);
            this.Name = "EarningsReportForm";
            this.Text = "Earnings Report";
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Response shape for the notify endpoint. NextSince is optional, and the cursor is kept when
    /// it is absent.
    /// </summary>
    public class EarningsReportResponse
    {
        [JsonProperty("nextSince")]
        public int? NextSince { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("earnings")]
        public List<EarningsReport> Earnings { get; set; } = new List<EarningsReport>();
    }

    /// <summary>
    /// One earnings report. The JSON fields come from the server, and Token, Price and ChangePc are
    /// filled locally after fetch and on each rebuild.
    /// </summary>
    public class EarningsReport
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("sequence")] public int Sequence { get; set; }
        [JsonProperty("ticker")] public string Ticker { get; set; } = string.Empty;
        [JsonProperty("reportDate")] public DateTime ReportDate { get; set; }
        [JsonProperty("scripCode")] public string ScripCode { get; set; }
        [JsonProperty("reportName")] public string ReportName { get; set; } = string.Empty;
        [JsonProperty("attachmentPdfUrl")] public string AttachmentPdfUrl { get; set; } = string.Empty;
        /// <summary>
        /// Resolved from ScripCode in FetchEarningsAsync. Zero or below means unresolved.
        /// </summary>
        [JsonIgnore] public int Token { get; set; }
        /// <summary>
        /// Set only by RebuildViewItems, under a lock on the report object. It stays 0 until a
        /// positive value is seen, which keeps the row hidden.
        /// </summary>
        [JsonIgnore] public double Price { get; set; }
        [JsonIgnore] public double ChangePc { get; set; }
    }
}
