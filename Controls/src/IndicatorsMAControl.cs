/*
 * Shows buy, sell and neutral signals for moving averages, technicals and an overall summary for
 * each symbol of a chosen exchange and group (or watchlist), in daily, weekly or monthly bars,
 * with an optional live mode. Selection handlers call TryPrepareCurrentSelectionForApplyAsync,
 * which resolves the group's tokens and checks limits. LoadTechnicalsDataAsync then fetches
 * summary JSON through static per-exchange and per-token-set caches, builds TechnicalsItem rows,
 * filters them into _filteredItems, fills live prices and re-sorts, and
 * MarkCurrentSelectionAsApplied records the choice so the Go button can flag pending changes.
 * Paint, click and sort handlers read _filteredItems under _filteredItemsLock, while UpdateSymbol
 * refreshes live values from the feed on a throttle. ETF and index token lists are learned from
 * the summary data and kept in static fields shared by every instance.
 */
using AppLogs;
using Core;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SDlg;
using Data;
using static WL.WList;
using static AppLogs.Logs;
using static Symbols.SIMap;
using static Symbols.Symbols;
using Core.Table;
using Strings;
using WL;
using System.Windows.Forms.DataVisualization.Charting;


namespace Controls
{
    public partial class IndicatorsMAControl : UserControl
    {
        /// <summary>
        /// Summary responses keyed by GetCacheKey (exchange code, bar, live flag). The field is
        /// static, so every instance of this control shares it and InvalidateLiveCaches clears it
        /// for all of them.
        /// </summary>
        private static readonly Dictionary<string, IndicatorsMAModel> _apiCache = new Dictionary<string, IndicatorsMAModel>();
        private static readonly object _cacheLock = new object();
        /// <summary>
        /// Built rows for watchlist-style loads, keyed by GetTokenCacheKey (sorted token list plus
        /// bar). This cache is also static and cleared together with _apiCache.
        /// </summary>
        private static readonly Dictionary<string, List<TechnicalsItem>> _tokenCache = new Dictionary<string, List<TechnicalsItem>>();
        private static readonly object _tokenCacheLock = new object();
        private Core.Table.TableManager _tm;
        /// <summary>
        /// Every row built from the last summary response, before the group filter is applied. It
        /// is replaced under _filteredItemsLock.
        /// </summary>
        private List<TechnicalsItem> _items = new List<TechnicalsItem>();
        /// <summary>
        /// The rows actually shown. The table row index maps directly to this list's index, so each
        /// sort and each filter must happen under _filteredItemsLock, and RowCount must be reset
        /// after the list changes.
        /// </summary>
        private List<TechnicalsItem> _filteredItems = new List<TechnicalsItem>();
        /// <summary>
        /// Guards _items, _filteredItems and the read of _idxTokens in LoadTechnicalsDataAsync.
        /// Grid callbacks and the async load both touch these lists.
        /// </summary>
        private readonly object _filteredItemsLock = new object();
        private Core.Table.Table _tbl;
        private const string NSECASH_KEY = "NSECASH";
        private const string BSECASH_KEY = "BSECASH";

        private string _selectedGroupName = "";
        private string technicalsUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.DataServerIP + "/api/eodanalytics/TechnicalsV2/OverallSummary";
        private string technicalsIndicatorsUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.DataServerIP + "/api/eodanalytics/TechnicalsV2/Indicators/";
        /// <summary>
        /// Holds one of the bar constants below. These strings match the Tag values of the bar
        /// buttons and are sent URL-escaped as the last path segment of the summary request.
        /// </summary>
        private string _selectedBar = DAILY_BAR;
        private const string DAILY_BAR = "Daily";
        private const string WEEKLY_BAR = "Weekly";
        private const string MONTHLY_BAR = "Monthly";
        private const string MORE_COLUMN_ID = "More";
        /// <summary>
        /// Row limit for the ETF group; IsallowedAsync checks every other group against
        /// FeatureMaster.TotalSymbol instead.
        /// </summary>
        private const int MAX_ETF_COUNT = 300;

        /// <summary>
        /// Group index and market id of the last applied selection. IsallowedAsync restores cbIndex
        /// to _prevGroupIndex when a new choice exceeds the limit on the same market.
        /// </summary>
        private int _prevGroupIndex;
        private int _prevMarketId;
        private int _groupDropdownIndex;
        /// <summary>
        /// Position derived from cboexg.SelectedIndex in cboexg_SelectedIndexChanged. Values from 1
        /// through the broker market count mean a market was chosen, and larger values mean the
        /// watchlist entry.
        /// </summary>
        private int _exchangeOrdinal;
        private int _marketId;
        /// <summary>
        /// Numeric tokens of the symbols the current group should show. For INDICES it instead
        /// holds 1..N, where N is the number of index tokens, so that only its count is meaningful
        /// to the checks in IsallowedAsync.
        /// </summary>
        private List<int> _idxTokens;
        /// <summary>
        /// Tokens of the chosen group before the positive-volume filter in BuildSymbolDictAsync.
        /// For ETF it is a copy of the static _etfTokens list.
        /// </summary>
        private List<int> _groupRawTokens;
        /// <summary>
        /// Tokens currently subscribed for on-demand snapshot data. They are released through
        /// BList.RemoveTradeFnOToken before a new set is added, on an exchange change and on handle
        /// destruction.
        /// </summary>
        private List<int> _previousTokens;
        /// <summary>
        /// Raw token strings of index instruments used to filter the INDICES group. It is null
        /// whenever another group is being prepared.
        /// </summary>
        private List<string> _indexFilterTokens;
        /// <summary>
        /// Last painted price per token. Tbl_PaintCell compares the new price with this value to
        /// choose the tick-up or tick-down fill.
        /// </summary>
        private readonly ConcurrentDictionary<int, float> _flashDataLtp = new ConcurrentDictionary<int, float>();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private string _lastSortColumn = "";

        /// <summary>
        /// One anti-aliased circle bitmap per ARGB colour, created lazily by GetIndicationCircle
        /// and disposed in OnHandleDestroyed.
        /// </summary>
        private readonly Dictionary<int, Image> _indicationCircleCache = new Dictionary<int, Image>();

        // Cached color instances — reused instead of allocating new Color on every paint/icon call
        private static readonly Color _strongBuyColor = Color.FromArgb(67, 160, 71);
        private static readonly Color _buyColor = Color.FromArgb(129, 199, 132);
        private static readonly Color _overBoughtColor = Color.FromArgb(27, 94, 32);
        private static readonly Color _strongSellColor = Color.FromArgb(211, 47, 47);
        private static readonly Color _sellColor = Color.FromArgb(239, 83, 80);
        private static readonly Color _overSoldColor = Color.FromArgb(183, 28, 28);
        private static readonly Color _neutralColor = Color.FromArgb(207, 216, 220);
        private static readonly Color _btnHighlightColor = Color.FromArgb(65, 36, 110);

        /// <summary>
        /// Exchange, group and bar last loaded successfully. IsSelectionChangePending compares the
        /// combo boxes and _selectedBar against these to decide whether Go has anything to apply.
        /// </summary>
        private string _appliedExchangeSelection = string.Empty;
        private string _appliedIndexSelection = string.Empty;
        private string _appliedBarSelection = string.Empty;

        private const string INDEX_CURRENTVALUE_COLUMN_ID = "INDEX_CURRENTVALUE";
        private const string INDEX_CHANGE_PERCENT_COLUMN_ID = "INDEX_CHANGE_PERCENT";
        /// <summary>
        /// UpdateSymbolInternal skips this many feed notifications before each refresh, so the rows
        /// are updated on every fourth notification.
        /// </summary>
        private const int THROTTLE_THRESHOLD = 3;
        private int _updateThrottleCount;
        /// <summary>
        /// 0 sorts ascending and 1 descending (CompareItems negates the result for 1). Form_Load
        /// starts with descending SYMBOL_CHANGEPC.
        /// </summary>
        private int _lastSortOrder;
        private bool _isDisposed;

        private Image _moreDotsImage;

        private const int IndicationCircleDiameter = 12;
        private ContextMenuStrip _symContextMenu;
        private bool _hasAppliedSelection;
        private bool _isLiveMode = false;

        // Auto-refresh timer for live mode (re-fetches every 5 minutes)
        private System.Windows.Forms.Timer _liveRefreshTimer;
        private const int LIVE_REFRESH_INTERVAL_MS = 300000; // 5 minutes
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        private ContextMenuStrip _indContextMenu;
        /// <summary>
        /// Set once any load finishes. Until then ChangeApplyButtonColor leaves the Go button
        /// uncoloured, so the first automatic load does not flag a pending change.
        /// </summary>
        private bool _initialLoadCompleted;

        // Cached URLs for live/non-live modes
        private string _technicalsLiveUrl;
        private string _technicalsLiveIndicatorsUrl;

        /// <summary>
        /// ETF tokens and index-instrument tokens discovered by BuildItemsList from the first full
        /// summary response. The *Loaded flags record whether discovery has run; all four fields
        /// are static and guarded by _etfTokensLock.
        /// </summary>
        private static List<int> _etfTokens = new List<int>();
        private static List<string> _indexInstrumentTokens = new List<string>();
        private static bool _etfTokensLoaded = false;
        private static bool _indexTokensLoaded = false;
        private static readonly object _etfTokensLock = new object();

        private ToolTip toolTip = new ToolTip();

        private readonly Core.Table.TableColumn[] Columns = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 110, 0, true, false),
            new Core.Table.TableColumn("MA", 80, 1, true, false),
            new Core.Table.TableColumn("Technicals", 80, 2, true, false),
            new Core.Table.TableColumn("Overall", 80, 3, true, false),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 85, 4, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 80, 5, true, true),
            new Core.Table.TableColumn("INDEX_CURRENTVALUE", 95, 6, false, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("INDEX_CHANGE_PERCENT", 80, 7, false, true),
            new Core.Table.TableColumn("SYMBOL_TOTVOL", 100, 8, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new Core.Table.TableColumn("More", 50, 9, true, true),
        };

        /// <summary>
        /// Column positions of MA, Technicals, Overall and More, which show images and react to
        /// clicks. Tbl_MouseEntered shows a hand cursor over them.
        /// </summary>
        private static readonly HashSet<int> _indicationColIndices = new HashSet<int> { 1, 2, 3, 9 };


        /// <summary>
        /// Builds the table before anything else so that the grid exists when later steps attach
        /// handlers. It also builds the live endpoint URLs and creates the live timer, which stays
        /// stopped until live mode is turned on. The first data load waits for the Load event
        /// (Form_Load) because the exchange list is filled there.
        /// </summary>
        public IndicatorsMAControl()
        {
            InitializeComponent();
            CreateTable();
            Color panelBorder = Color.FromArgb(220, 220, 220);
            SetupPanelBorder(pnldaycheck, panelBorder);
            _technicalsLiveUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.DataServerIP + "/api/eodanalytics/Technicalslivev2/OverallSummary";
            _technicalsLiveIndicatorsUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.DataServerIP + "/api/eodanalytics/Technicalslivev2/Indicators/";


            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 200;
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(rowCountLbl, $"Count : 0");

            // Initialize auto-refresh timer for live mode
            _liveRefreshTimer = new System.Windows.Forms.Timer();
            _liveRefreshTimer.Interval = LIVE_REFRESH_INTERVAL_MS;
            _liveRefreshTimer.Tick += LiveRefreshTimer_Tick;

            EventManager.Add("UpdateSymbol", UpdateSymbol);
            LoadHelpIcon();
            Load += Form_Load;
            btngo.Click += btngo_Click;
            cboexg.SelectedIndexChanged += cboexg_SelectedIndexChanged;
            btnDaily.Click += BarButton_Click;
            btnWeekly.Click += BarButton_Click;
            btnMonthly.Click += BarButton_Click;
            SetBarButtonStyles();

            cboexg.DropDownStyle = ComboBoxStyle.DropDownList;
            cboexg.DropDownWidth = 120;

            cbIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            cbIndex.MaxDropDownItems = 20;

            chkLive.CheckedChanged += ChkLive_CheckedChanged;
        }

        /// <summary>
        /// Paints a one-pixel border inside the panel. Panels one pixel wide or high, or smaller,
        /// are skipped because their rectangle would be empty or negative.
        /// </summary>
        private void DrawPanelBorder(Panel panel, PaintEventArgs e, Color borderColor)
        {
            if (panel == null)
                return;
            if (panel.Width <= 1 || panel.Height <= 1)
                return;

            using (Pen borderPen = new Pen(borderColor, 1))
            {
                // Width and height are reduced by one because DrawRectangle covers width+1 by
                // height+1 pixels. An 85x25 panel therefore gets a rectangle ending at 84,24,
                // which is the last visible pixel.
                Rectangle borderRect = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
                e.Graphics.DrawRectangle(borderPen, borderRect);
            }
        }

        /// <summary>Summary endpoint URL based on current live mode</summary>
        private string ActiveSummaryUrl => _isLiveMode ? _technicalsLiveUrl : technicalsUrl;

        /// <summary>Indicators endpoint URL based on current live mode</summary>
        private string ActiveIndicatorsUrl => _isLiveMode ? _technicalsLiveIndicatorsUrl : technicalsIndicatorsUrl;

        /// <summary>
        /// Switching live mode changes which endpoints ActiveSummaryUrl and ActiveIndicatorsUrl
        /// return and then reloads the current selection at once, without waiting for Go. Errors
        /// are logged and shown to the user.
        /// </summary>
        private async void ChkLive_CheckedChanged(object sender, EventArgs e)
        {
            if (_isDisposed)
                return;

            _isLiveMode = chkLive.Checked;

            // Caches are cleared whenever live mode is switched so that results from the other
            // mode are not reused.
            if (_isLiveMode)
            {
                // Start periodic refresh timer for live mode
                InvalidateLiveCaches();
                _liveRefreshTimer.Start();
            }
            else
            {
                // Stop timer when live mode is off
                InvalidateLiveCaches();
                _liveRefreshTimer.Stop();
            }

            try
            {
                // The preparation step rebuilds the group's tokens and checks limits. If it fails
                // (no groups, empty group or too many symbols), the reload is skipped and the
                // previous rows stay on screen.
                if (!await TryPrepareCurrentSelectionForApplyAsync())
                    return;

                await LoadTechnicalsDataAsync();
                MarkCurrentSelectionAsApplied();
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals ChkLive_CheckedChanged error: " + ex.Message);
                MessageBox.Show("Error loading data. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs every LIVE_REFRESH_INTERVAL_MS while live mode is on. It drops the caches so the
        /// next load goes to the server, then repeats the prepare, load and mark-applied sequence.
        /// Failures are only logged, so a background refresh never pops up a message box.
        /// </summary>
        private async void LiveRefreshTimer_Tick(object sender, EventArgs e)
        {
            if (_isDisposed || !_isLiveMode)
                return;

            try
            {
                InvalidateLiveCaches();
                if (!await TryPrepareCurrentSelectionForApplyAsync())
                    return;

                await LoadTechnicalsDataAsync();
                MarkCurrentSelectionAsApplied();
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals live auto-refresh error: " + ex.Message);
            }
        }

        /// <summary>Clears caches so next API call fetches fresh data</summary>
        private void InvalidateLiveCaches()
        {
            lock (_cacheLock)
            {
                _apiCache.Clear();
            }

            lock (_tokenCacheLock)
            {
                _tokenCache.Clear();
            }
        }

        /// <summary>
        /// Rebuilds _filteredItems from _items for the selected group. INDICES rows are matched by
        /// raw token string and every other group by numeric token. A null _items, or a missing
        /// token list, gives an empty result; the row-count label is updated only on the two paths
        /// that actually filter.
        /// </summary>
        private void FilterItemsByTokens()
        {
            lock (_filteredItemsLock)
            {
                if (_items == null)
                {
                    _filteredItems = new List<TechnicalsItem>();
                    return;
                }

                // Index instruments carry Token 0, so they can only be matched by their RawToken
                // string. The comparison ignores case, so the tokens "nifty" and "NIFTY" count as
                // the same.
                if (string.Equals(_selectedGroupName, "INDICES", StringComparison.OrdinalIgnoreCase))
                {
                    if (_indexFilterTokens == null || _indexFilterTokens.Count == 0)
                    {
                        _filteredItems = new List<TechnicalsItem>();
                        return;
                    }

                    var idxTokenSet = new HashSet<string>(_indexFilterTokens, StringComparer.OrdinalIgnoreCase);
                    _filteredItems = _items
                        .Where(item => item.IsIndexInstrument && !string.IsNullOrWhiteSpace(item.RawToken) && idxTokenSet.Contains(item.RawToken))
                        .ToList();
                    UpdateCountInUT();
                    return;
                }

                // A null _idxTokens means no group has been resolved yet, so nothing is shown. An
                // empty list gives the same empty result through the filter below.
                if (_idxTokens == null)
                {
                    _filteredItems = new List<TechnicalsItem>();
                    return;
                }

                var tokenSet = new HashSet<int>(_idxTokens);
                _filteredItems = _items.Where(item => tokenSet.Contains(item.Token)).ToList();
                UpdateCountInUT();
            }
            // Writes the filtered count to the label and its tooltip, marshalling the label write
            // to the UI thread when the filter runs on another thread.
            void UpdateCountInUT()
            {
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        rowCountLbl.Text = _filteredItems.Count.ToString();
                    }));
                }
                else
                {
                    rowCountLbl.Text = _filteredItems.Count.ToString();
                }
                toolTip.SetToolTip(rowCountLbl, $"Count : " + _filteredItems.Count.ToString());
            }
        }

        /// <summary>
        /// Fills the exchange list, restores the saved exchange and group, sets the default sort
        /// and runs the first load. Users above the Diamond entitlement get every broker market
        /// except MCX plus the watchlist entry; other users see only the watchlist, and the combo
        /// box stays disabled.
        /// </summary>
        async void Form_Load(object sender, EventArgs e)
        {
            try
            {
                cboexg.Items.Clear();
                cboexg.Enabled = false;
                if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
                {
                    for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                    {
                        cboexg.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                    }
                    cboexg.Items.Remove("MCX");
                    cboexg.Enabled = true;
                }
                // The watchlist entry is always appended last. Its position after the markets is
                // what lets cboexg_SelectedIndexChanged treat ordinals above the market count as
                // the watchlist.
                cboexg.Items.Add(Strings.Strings.Get("WATCHLIST"));

                // SetControls selects the exchange, which fires cboexg_SelectedIndexChanged and
                // fills cbIndex, so group restoration must come after the exchange is set.
                SetControls();
                _lastSortOrder = 1;
                _lastSortColumn = "SYMBOL_CHANGEPC";
                EventManager.Add("ThemeChanged", ThemeChanged);
                // The first load runs whether or not Go is highlighted. A failed preparation
                // leaves the table empty.
                if (!await TryPrepareCurrentSelectionForApplyAsync())
                    return;

                await LoadTechnicalsDataAsync();
                MarkCurrentSelectionAsApplied();
            }
            catch (Exception ex)
            {
                Logs.Error("Error loading technicals data: " + ex.Message);
                MessageBox.Show("Error loading data. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates the virtual table over Columns, wires the paint, sort, selection and click
        /// callbacks, and attaches both context menus. The symbol menu is the default, and
        /// tbl_RowSelectionChanged swaps in the index menu for index rows.
        /// </summary>
        private void CreateTable()
        {
            _tm = Core.Table.TableManagers.Get();
            _tbl = new Core.Table.Table(_tm, Columns)
            {
                IsDragDropEnable = true,
            };

            _tbl.PaintCell += Tbl_PaintCell;
            _tbl.SortColumn += TblSortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.CellClick += Tbl_CellClick;
            _tbl.MouseEntered += Tbl_MouseEntered;
            _tbl.MouseLeaved += Tbl_MouseLeaved;

            // context menu for right click
            _symContextMenu = _cMenuSym.MkMenu(true);
            // The index menu is built here but only assigned when an index row is selected.
            _indContextMenu = _cMenuInd.MkMenu();
            _tbl.ContextMenuStripRow = _symContextMenu;

            panel1.Padding = new Padding(0, 5, 0, 0);
            _tbl.Grid.Dock = DockStyle.Fill;
            panel1.Controls.Add(_tbl.Grid);

            AlignIndicationHeaders();
        }

        /// <summary>
        /// Centres the header and the cells of the image columns and the index value columns.
        /// UpdateIndexRealtimeColumnsVisibility calls it again after replacing the column list,
        /// since that can reset the alignment.
        /// </summary>
        private void AlignIndicationHeaders()
        {
            SetColumnHeaderAlignment("Overall");
            SetColumnHeaderAlignment("MA");
            SetColumnHeaderAlignment("Technicals");
            SetColumnHeaderAlignment(MORE_COLUMN_ID);
            SetColumnHeaderAlignment(INDEX_CURRENTVALUE_COLUMN_ID);
            SetColumnHeaderAlignment(INDEX_CHANGE_PERCENT_COLUMN_ID);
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
        /// Points the right-click menu at the selected row. Index rows get the index menu, loaded
        /// with the index position found from the ticker. Symbol rows with a positive token get the
        /// symbol menu and become the application's last selected token; rows with a token of 0 or
        /// less change nothing.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (_isDisposed)
                return;

            lock (_filteredItemsLock)
            {
                if (rowIndex < 0 || _filteredItems == null || _filteredItems.Count <= 0 || rowIndex >= _filteredItems.Count)
                    return;

                TechnicalsItem currentItem = _filteredItems[rowIndex];
                if (currentItem.IsIndexInstrument)
                {
                    int indexToken = Index.IndexPosition(currentItem.Ticker);
                    _cMenuInd.selectedToken = indexToken;
                    _cMenuInd.idxname = currentItem.Ticker.ToUpper();
                    _tbl.ContextMenuStripRow = _indContextMenu;
                    return;
                }

                int token = currentItem.Token;
                if (token <= 0)
                    return;

                _cMenuSym.selectedToken = token;
                _tbl.selectedToken = token;
                LoginManager.LastTokenSelected = token;
                _tbl.ContextMenuStripRow = _symContextMenu;
            }
        }

        /// <summary>
        /// Opens the default double-click view. Index rows are opened by ticker name and symbol
        /// rows by token, and rows with no positive token are ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (_isDisposed)
                return;

            lock (_filteredItemsLock)
            {
                if (rowIndex < 0 || _filteredItems == null || _filteredItems.Count <= 0 || rowIndex >= _filteredItems.Count)
                    return;

                TechnicalsItem currentItem = _filteredItems[rowIndex];
                if (currentItem.IsIndexInstrument)
                {
                    _cMenuSym.DoubleClickEventIndex(currentItem.Ticker);
                    return;
                }

                int token = currentItem.Token;
                if (token > 0)
                    _cMenuSym.DoubleClickEvent(token);
            }
        }

        /// <summary>
        /// Only clicks on the More column open the detailed indicators form for that row. The row
        /// is copied out under the lock, so the form is opened without holding _filteredItemsLock.
        /// </summary>
        private void Tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (_isDisposed || rowIndex < 0)
                return;
            if (!string.Equals(columnId, MORE_COLUMN_ID, StringComparison.Ordinal))
                return;

            TechnicalsItem item = null;
            lock (_filteredItemsLock)
            {
                if (_filteredItems == null || rowIndex >= _filteredItems.Count)
                    return;
                item = _filteredItems[rowIndex];
            }

            if (item == null || string.IsNullOrWhiteSpace(item.Ticker))
                return;

            string selectedExchange = cboexg.SelectedItem?.ToString();
            if (string.IsNullOrWhiteSpace(selectedExchange))
                return;

            // With the watchlist selected, the exchange comes from the symbol's own market. A
            // watchlist row on BSE therefore requests BSE data even though the combo box shows the
            // watchlist entry.
            if (selectedExchange != "NSE" && selectedExchange != "BSE")
                selectedExchange = Symbols.Symbols.MarketName(item.Token);

            // Any exchange other than NSE maps to the BSE cash code, the same rule
            // LoadTechnicalsDataAsync uses for market selections.
            string exgc = selectedExchange == "NSE" ? NSECASH_KEY : BSECASH_KEY;
            string livedisp = chkLive.Checked ? "With Live" : "";

            FrmIndicatorsDetailed.ShowForm(this.FindForm(), ActiveIndicatorsUrl, selectedExchange, exgc, _selectedBar, item.Ticker, livedisp);
        }

        /// <summary>
        /// The hand cursor marks the clickable image columns, and Tbl_MouseLeaved restores the
        /// default cursor when the pointer leaves any cell.
        /// </summary>
        private void Tbl_MouseEntered(int rowIndex, int colIndex)
        {
            if (_indicationColIndices.Contains(colIndex))
                _tbl.Grid.Cursor = Cursors.Hand;
        }

        private void Tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            _tbl.Grid.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clicking the same header again flips the order between ascending and descending, while a
        /// new header starts ascending. Example: after Form_Load (SYMBOL_CHANGEPC, order 1),
        /// clicking Change% gives order 0 (ascending), and clicking Ticker afterwards gives Ticker
        /// ascending.
        /// </summary>
        private void TblSortColumn()
        {
            string sortColumnId = _tbl.SortColumnId;
            if (sortColumnId == null)
                return;

            if (sortColumnId == _lastSortColumn)
            {
                _lastSortOrder = _lastSortOrder != 0 ? 0 : 1;
            }
            else
            {
                _lastSortOrder = 0;
                _lastSortColumn = sortColumnId;
            }

            // The column and order are copied into locals so that the comparison lambda uses fixed
            // values while List.Sort runs.
            string capturedColId = sortColumnId;
            int capturedOrder = _lastSortOrder;

            lock (_filteredItemsLock)
            {
                if (_filteredItems == null || _filteredItems.Count == 0)
                    return;

                _filteredItems.Sort((x, y) => CompareItems(x, y, capturedColId, capturedOrder));
            }
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Re-sorts after a reload using the stored column and order without toggling them, so a
        /// refresh keeps the user's sort.
        /// </summary>
        private void ApplyCurrentSort()
        {
            if (_lastSortColumn == null)
                return;

            string capturedColId = _lastSortColumn;
            int capturedOrder = _lastSortOrder;

            lock (_filteredItemsLock)
            {
                if (_filteredItems == null || _filteredItems.Count == 0)
                    return;

                _filteredItems.Sort((x, y) => CompareItems(x, y, capturedColId, capturedOrder));
            }
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Compares two rows by the value behind a column id. Text columns use ordinal comparison,
        /// so "Buy" sorts before "Neutral" and before "Strong Buy", and unknown ids give 0, which
        /// leaves the order undefined. More sorts by ticker.
        /// </summary>
        private static int CompareItems(TechnicalsItem x, TechnicalsItem y, string colId, int order)
        {
            int result = 0;
            switch (colId)
            {
                case "Ticker": result = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "SYMBOL_TPRICE": result = x.Price.CompareTo(y.Price); break;
                case "SYMBOL_CHANGEPC": result = x.ChangePc.CompareTo(y.ChangePc); break;
                case INDEX_CURRENTVALUE_COLUMN_ID: result = x.IndexCurrentValue.CompareTo(y.IndexCurrentValue); break;
                case INDEX_CHANGE_PERCENT_COLUMN_ID: result = x.IndexChangePercent.CompareTo(y.IndexChangePercent); break;
                case "SYMBOL_TOTVOL": result = x.Volume.CompareTo(y.Volume); break;
                case "Overall": result = string.Compare(x.OverallSummaryIndication, y.OverallSummaryIndication, StringComparison.Ordinal); break;
                case "MA": result = string.Compare(x.MASummaryIndication, y.MASummaryIndication, StringComparison.Ordinal); break;
                case "Technicals": result = string.Compare(x.TechnicalSummaryIndication, y.TechnicalSummaryIndication, StringComparison.Ordinal); break;
                case MORE_COLUMN_ID: result = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
            }
            // Order 1 negates the result. Example: prices 10 and 20 compare as -1, so ascending
            // puts 10 first and order 1 puts 20 first.
            return order == 0 ? result : -result;
        }

        private static IndicatorsMAModel GetCachedData(string cacheKey)
        {
            lock (_cacheLock)
            {
                _apiCache.TryGetValue(cacheKey, out IndicatorsMAModel data);
                return data;
            }
        }

        private static void SetCachedData(string cacheKey, IndicatorsMAModel data)
        {
            lock (_cacheLock)
            {
                _apiCache[cacheKey] = data;
            }
        }

        /// <summary>
        /// Tokens are sorted so that the same set in any order maps to one key. Example: tokens 30,
        /// 5, 12 with Daily give "5,12,30_Daily". The live flag is not part of the key because
        /// switching mode clears this cache.
        /// </summary>
        private static string GetTokenCacheKey(IEnumerable<int> tokens, string bar)
        {
            return string.Join(",", tokens.OrderBy(t => t)) + "_" + bar;
        }

        private static List<TechnicalsItem> GetTokenCachedItems(string key)
        {
            lock (_tokenCacheLock)
            {
                _tokenCache.TryGetValue(key, out List<TechnicalsItem> items);
                return items;
            }
        }

        private static void SetTokenCachedItems(string key, List<TechnicalsItem> items)
        {
            lock (_tokenCacheLock)
            {
                _tokenCache[key] = items;
            }
        }

        /// <summary>
        /// Example: exchange NSE, code NSECASH and bar Daily give the active summary URL followed
        /// by "/NSE/NSECASH/Daily".
        /// </summary>
        private string GetApiUrl(string exgCode, string bar, string exchange)
        {
            var encodedBar = Uri.EscapeDataString(bar);
            return ActiveSummaryUrl + $"/{exchange}/{exgCode}/{encodedBar}";
        }

        /// <summary>
        /// Example: NSECASH, Weekly and live off give "NSECASH_Weekly_False".
        /// </summary>
        private static string GetCacheKey(string exgCode, string bar,bool islive)
        {
            return $"{exgCode}_{bar}_" + islive.ToString();
        }

        /// <summary>
        /// Returns the summary for one exchange, from cache if present and otherwise from the
        /// server. It is used by the watchlist path, which needs both the NSE and BSE summaries.
        /// </summary>
        private async Task<IndicatorsMAModel> EnsureExchangeCacheAsync(string exchangeName, string exgCode, bool islive)
        {
            string cacheKey = GetCacheKey(exgCode, _selectedBar, islive);
            var cachedData = GetCachedData(cacheKey);
            if (cachedData != null)
                return cachedData;

            var resp = await EndPointService.GetApiDataAsync<IndicatorsMAModel>(GetApiUrl(exgCode, _selectedBar,exchangeName));
            // Only non-empty responses are cached, so an empty or failed response is requested
            // again next time instead of being kept.
            if (resp?.Data?.Count > 0)
                SetCachedData(cacheKey, resp);

            return resp;
        }

        /// <summary>
        /// Empties the shown rows and the price-flash memory so that a failed or empty load does
        /// not leave stale rows or stale tick colours.
        /// </summary>
        private void ClearTableState()
        {
            lock (_filteredItemsLock)
            {
                _filteredItems.Clear();
            }
            _tbl.RowCount = 0;
            _flashDataLtp.Clear();
            if (!_isDisposed)
            {
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Turns summary rows into TechnicalsItem objects. A null tokenFilter keeps every valid
        /// row, index instruments included. A non-null filter keeps only non-index rows whose token
        /// is in it. While the static ETF or index lists are not yet loaded, the same pass also
        /// collects them from every valid row, including rows the filter drops.
        /// </summary>
        private List<TechnicalsItem> BuildItemsList(IEnumerable<TickerData> data, HashSet<int> tokenFilter)
        {
            bool etfNeedsCollectionLocal;
            bool indexNeedsCollectionLocal;
            
            // Both flags are read once under the lock, so one pass decides whether to collect.
            // Another load may fill the lists meanwhile, which the second check below allows for.
            lock (_etfTokensLock)
            {
                etfNeedsCollectionLocal = !_etfTokensLoaded;
                indexNeedsCollectionLocal = !_indexTokensLoaded;
            }
            
            var localEtfTokens = etfNeedsCollectionLocal ? new HashSet<int>() : null;
            var localIndexTokens = indexNeedsCollectionLocal ? new HashSet<string>(StringComparer.OrdinalIgnoreCase) : null;
            var result = new List<TechnicalsItem>();
            foreach (var x in data)
            {
                // Non-index rows need a positive integer token and a ticker. Index rows keep their
                // token as a raw string (Token stays 0) and need only a non-blank token and a
                // ticker. Example: token " 2885 " parses to 2885, while "abc" or "0" drops the
                // row.
                var rawTokenValue = (x.Token ?? string.Empty).Trim();
                bool isIndexInstrument = string.Equals(x.Instrument, "IDX", StringComparison.OrdinalIgnoreCase);
                int parsedToken = 0;

                if (!isIndexInstrument)
                {
                    if (!int.TryParse(rawTokenValue, out parsedToken) || parsedToken <= 0)
                        continue;
                    if (string.IsNullOrEmpty(x.Ticker))
                        continue;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(rawTokenValue) || string.IsNullOrEmpty(x.Ticker))
                        continue;
                }
                
                // Only parsed, positive ETF tokens are collected, which makes ETF membership
                // depend on the instrument field of the summary data.
                if (etfNeedsCollectionLocal && string.Equals(x.Instrument, "ETF", StringComparison.OrdinalIgnoreCase) && parsedToken > 0)
                {
                    localEtfTokens.Add(parsedToken);
                }

                if (indexNeedsCollectionLocal && isIndexInstrument && !string.IsNullOrWhiteSpace(rawTokenValue))
                {
                    localIndexTokens.Add(rawTokenValue);
                }
                
                // When a filter is given, index rows are always excluded, because their Token of 0
                // cannot match a watchlist token.
                if (tokenFilter == null || (!isIndexInstrument && tokenFilter.Contains(parsedToken)))
                {
                    double price = 0;
                    double changePercent = 0;
                    double volume = 0;
                    double indexCurrentValue = 0;
                    double indexChangePercent = 0;

                    if (isIndexInstrument)
                    {
                        GetIndexRealtimeValues(x.Ticker, out indexCurrentValue, out indexChangePercent);
                        price = indexCurrentValue;
                        changePercent = indexChangePercent;
                    }
                    else
                    {
                        double.TryParse(Data.Symbol.Value(parsedToken, "SYMBOL_TPRICE"), out price);
                        double.TryParse(Data.Symbol.Value(parsedToken, "SYMBOL_CHANGEPC"), out changePercent);
                        double.TryParse(Data.Symbol.Value(parsedToken, "SYMBOL_TOTVOL"), out volume);
                    }

                    result.Add(new TechnicalsItem
                    {
                        Token = parsedToken,
                        RawToken = rawTokenValue,
                        IsIndexInstrument = isIndexInstrument,
                        Ticker = x.Ticker,
                        Price = price,
                        ChangePc = changePercent,
                        Volume = volume,
                        IndexCurrentValue = indexCurrentValue,
                        IndexChangePercent = indexChangePercent,
                        OverallSummaryIndication = x.OverallSummary?.Indication ?? "",
                        MASummaryIndication = x.Details?.MaSummary?.Indication ?? "",
                        TechnicalSummaryIndication = x.Details?.TechnicalSummary?.Indication ?? "",
                    });
                }
            }

            // Publishes the collected lists only if no other load did so between the first check
            // and now, so the first completed response defines the lists until
            // ResetEtfAndIndexTokensOnExchangeChange clears them.
            if (etfNeedsCollectionLocal || indexNeedsCollectionLocal)
            {
                lock (_etfTokensLock)
                {
                    if (etfNeedsCollectionLocal && !_etfTokensLoaded)
                    {
                        _etfTokens = localEtfTokens?.ToList() ?? new List<int>();
                        _etfTokensLoaded = true;
                    }

                    if (indexNeedsCollectionLocal && !_indexTokensLoaded)
                    {
                        _indexInstrumentTokens = localIndexTokens?.ToList() ?? new List<string>();
                        _indexTokensLoaded = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the rows for the current exchange, group and bar. A market selection uses that
        /// exchange's whole summary; the watchlist path merges the NSE and BSE summaries and keeps
        /// only the group's tokens. The method then fills the ETF or INDICES token lists if they
        /// were still empty, filters, refreshes live values, sets the row count, re-sorts and
        /// scrolls to the top. Errors are logged and rethrown for the caller to report.
        /// </summary>
        private async Task LoadTechnicalsDataAsync()
        {
            if (_isDisposed)
                return;

            try
            {
                var selectedExchange = cboexg.SelectedItem as string;
                if (string.IsNullOrEmpty(selectedExchange))
                    return;

                // A market selection needs an enabled exchange box and an ordinal within the
                // broker market count. Anything else, including every case where the box is
                // disabled, takes the watchlist path.
                bool isMarketSelection = cboexg.Enabled && _exchangeOrdinal > 0 && _exchangeOrdinal <= UC.GetBrokerMktCount();

                List<TechnicalsItem> allItems;
                bool etfJustLoaded;
                
                // Records whether the ETF list was already loaded before this call. The later
                // check compares against it to detect that this load was the one that discovered
                // the ETF tokens.
                lock (_etfTokensLock)
                {
                    etfJustLoaded = _etfTokensLoaded;
                }

                if (isMarketSelection)
                {
                    // Every exchange other than NSE is requested with the BSE cash code.
                    string exgCode = selectedExchange == "NSE" ? NSECASH_KEY : BSECASH_KEY;
                    var cacheKey = GetCacheKey(exgCode, _selectedBar, chkLive.Checked);
                    var cachedData = GetCachedData(cacheKey);
                    if (cachedData == null)
                    {
                        cachedData = await EndPointService.GetApiDataAsync<IndicatorsMAModel>(GetApiUrl(exgCode, _selectedBar,selectedExchange));
                        if (_isDisposed)
                            return;
                        if (cachedData?.Data?.Count > 0)
                            SetCachedData(cacheKey, cachedData);
                    }

                    if (cachedData == null || cachedData.Data == null || cachedData.Data.Count == 0)
                    {
                        ClearTableState();
                        return;
                    }
                    allItems = BuildItemsList(cachedData.Data, null);
                }
                else
                {
                    // The watchlist path needs at least one positive token. Without one the table
                    // is cleared and no request is made.
                    List<int> activeTokens;
                    lock (_filteredItemsLock)
                    {
                        activeTokens = _idxTokens?.Where(t => t > 0).ToList() ?? new List<int>();
                    }

                    if (activeTokens.Count == 0)
                    {
                        ClearTableState();
                        return;
                    }

                    var cacheKey = GetTokenCacheKey(activeTokens, _selectedBar);
                    allItems = GetTokenCachedItems(cacheKey);
                    if (allItems == null)
                    {
                        // Both exchange summaries are awaited one after the other, and each is
                        // cached separately, so the same responses also serve later market
                        // selections with the same bar and live flag.
                        var nseResp = await EnsureExchangeCacheAsync("NSE",NSECASH_KEY, chkLive.Checked);
                        var bseResp = await EnsureExchangeCacheAsync("BSE",BSECASH_KEY, chkLive.Checked);
                        if (_isDisposed)
                            return;

                        var combined = Enumerable.Empty<TickerData>();
                        if (nseResp?.Data != null)
                            combined = combined.Concat(nseResp.Data);
                        if (bseResp?.Data != null)
                            combined = combined.Concat(bseResp.Data);

                        // Only non-empty results are cached under the token-set key, so an empty
                        // match is rebuilt on the next load.
                        allItems = BuildItemsList(combined, new HashSet<int>(activeTokens));
                        if (allItems.Count > 0)
                            SetTokenCachedItems(cacheKey, allItems);
                    }

                    if (allItems == null || allItems.Count == 0)
                    {
                        ClearTableState();
                        return;
                    }
                }

                bool etfWasAlreadyLoaded;
                
                lock (_etfTokensLock)
                {
                    // True only when the ETF list was not loaded at the start of this call but is
                    // loaded now, that is, when this load discovered it.
                    etfWasAlreadyLoaded = _etfTokensLoaded && !etfJustLoaded;
                }

                // On the first ETF selection BuildSymbolDictAsync found no ETF tokens, so they are
                // filled here from the list just discovered and copied into _idxTokens for
                // filtering.
                if (string.Equals(_selectedGroupName, "ETF", StringComparison.OrdinalIgnoreCase))
                {
                    if (_groupRawTokens == null || _groupRawTokens.Count == 0)
                    {
                        lock (_etfTokensLock)
                        {
                            _groupRawTokens = _etfTokens != null ? new List<int>(_etfTokens) : new List<int>();
                        }
                        _idxTokens = new List<int>(_groupRawTokens);
                    }
                }

                // Same idea for INDICES: the raw index tokens become the filter, and _idxTokens is
                // set to 1..N so that its count matches.
                if (string.Equals(_selectedGroupName, "INDICES", StringComparison.OrdinalIgnoreCase))
                {
                    if (_indexFilterTokens == null || _indexFilterTokens.Count == 0)
                    {
                        lock (_etfTokensLock)
                        {
                            _indexFilterTokens = _indexInstrumentTokens != null ? new List<string>(_indexInstrumentTokens) : new List<string>();
                        }
                        _idxTokens = _indexFilterTokens.Count > 0
                            ? Enumerable.Range(1, _indexFilterTokens.Count).ToList()
                            : new List<int>();
                    }
                }

                lock (_filteredItemsLock)
                {
                    _items = allItems;
                }
               
                FilterItemsByTokens();

                // When this load discovered the ETF list, those tokens were never subscribed
                // during preparation, so the filtered ETF rows are subscribed now and the method
                // waits briefly for their snapshot prices.
                if (etfWasAlreadyLoaded && string.Equals(_selectedGroupName, "ETF", StringComparison.OrdinalIgnoreCase))
                {
                    await ManageSubscriptions();
                    if (_isDisposed)
                        return;
                }

                // Refreshes price, change and volume from the live feed before the first paint.
                // Index rows use the index feed by ticker, and a symbol price of 0 or less keeps
                // the price taken when the row was built.
                lock (_filteredItemsLock)
                {
                    if (_filteredItems != null)
                    {
                        foreach (var item in _filteredItems)
                        {
                            if (item.IsIndexInstrument)
                            {
                                GetIndexRealtimeValues(item.Ticker, out double indexVal, out double indexPct);
                                item.IndexCurrentValue = indexVal;
                                item.IndexChangePercent = indexPct;
                                continue;
                            }

                            double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_TPRICE"), out double s_tprice);
                            if (s_tprice > 0)
                                item.Price = s_tprice;
                            double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_CHANGEPC"), out double s_chgpc);
                            item.ChangePc = s_chgpc;
                            double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_TOTVOL"), out double s_tkvol);
                            item.Volume = s_tkvol;
                        }
                    }
                }

                lock (_filteredItemsLock)
                {
                    _tbl.RowCount = _filteredItems != null ? _filteredItems.Count : 0;
                }
                ApplyCurrentSort();
                if (!_isDisposed)
                {
                    _tbl.InvalidateTable();
                    if (_tbl.Grid.Rows.Count > 0)
                    {
                        _tbl.SetScrollIndex(0);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging, so callers decide whether to show a
                // message box; the live timer only logs.
                Logs.Error("Error occured in Technicals api: " + ex.Message);
                throw;
            }
            finally
            {
                // Marks the first load as done even after a failure, which allows
                // ChangeApplyButtonColor to highlight later pending changes.
                if (!_isDisposed)
                    _initialLoadCompleted = true;
            }
        }

        /// <summary>
        /// Go does nothing unless the exchange, group or bar differs from the last applied choice.
        /// The highlight is cleared before loading, and a successful load records the choice as
        /// applied.
        /// </summary>
        private async void btngo_Click(object sender, EventArgs e)
        {
            if (_isDisposed)
                return;
            if (!IsSelectionChangePending())
                return;

            if (!await TryPrepareCurrentSelectionForApplyAsync())
                return;

            // Back to default button color
            btngo.ResetBackColor();
            btngo.ResetForeColor();
            btngo.UseVisualStyleBackColor = true;

            try
            {
                await LoadTechnicalsDataAsync();
                MarkCurrentSelectionAsApplied();
            }
            catch (Exception ex)
            {
                Logs.Error("Error in btngo_Click: " + ex.Message);
                MessageBox.Show("Error loading data. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the group list for the chosen exchange and clears the ETF and index discovery.
        /// Market entries get their index groups from BuildIndexDict, and the watchlist entry, or a
        /// disabled box, gets the watchlist names. No data is loaded here; the Go button is
        /// highlighted when the choice differs from the applied one.
        /// </summary>
        private void cboexg_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Example: SelectedIndex 0 gives ordinal 1, 1 gives 2, and both 2 and 3 give 4; no
                // selection (-1) gives 0. Ordinals above GetBrokerMktCount are treated as the
                // watchlist entry.
                _exchangeOrdinal = cboexg.SelectedIndex == 2 ? cboexg.SelectedIndex + 2 : cboexg.SelectedIndex + 1;
                // The ETF and index lists depend on the exchange's summary data, so they are
                // cleared before the new exchange is loaded.
                ResetEtfAndIndexTokensOnExchangeChange();
                if (cboexg.Enabled)
                {                    
                    if (_exchangeOrdinal > 0 && _exchangeOrdinal <= UC.GetBrokerMktCount())
                    {
                        // The market id comes from the raw SelectedIndex, not from the ordinal.
                        _marketId = UC.GetBrokerMktID(cboexg.SelectedIndex);
                        BuildIndexDict(_marketId);
                        string mktName = UC.GetMarketName(_marketId);
                        if (!UC.IsActiveMarket(_marketId))
                        {
                            ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktName + " " + Strings.Strings.Get("XCH"));
                            if (_idxTokens != null)
                                _idxTokens.Clear();
                        }
                    }
                    // Watchlist on an enabled box: _marketId becomes 0 and the first watchlist is
                    // selected.
                    if (_exchangeOrdinal > UC.GetBrokerMktCount())
                    {
                        _marketId = 0;
                        cbIndex.Items.Clear();
                        cbIndex.Items.AddRange(WList.GetWL());
                        cbIndex.SelectedIndex = 0;
                    }
                    if (cbIndex.Items.Count <= 0)
                        return;
                }
                else
                {
                    // With the box disabled only the watchlist entry exists, so groups are always
                    // watchlist names.
                    cbIndex.Items.Clear();
                    cbIndex.Items.AddRange(WList.GetWL());
                    cbIndex.SelectedIndex = 0;
                }
                UpdateApplyButtonState();
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error in market selection changed: " + ex.Message);
            }
        }

        /// <summary>
        /// Releases the on-demand subscriptions and clears the shared ETF and index lists and their
        /// loaded flags, so that the next full summary response discovers them again for the new
        /// exchange.
        /// </summary>
        private void ResetEtfAndIndexTokensOnExchangeChange()
        {
            if (_previousTokens != null && _previousTokens.Count > 0)
            {
                BList.RemoveTradeFnOToken(_previousTokens);
                _previousTokens.Clear();
            }

            lock (_etfTokensLock)
            {
                _etfTokens.Clear();
                _indexInstrumentTokens.Clear();
                _etfTokensLoaded = false;
                _indexTokensLoaded = false;
            }

            _groupRawTokens = new List<int>();
            _indexFilterTokens = null;
            _idxTokens?.Clear();
        }

        /// <summary>
        /// Fills cbIndex for a market. The fixed groups come first, then the main indices, then
        /// "Underlying FnO Scrips", and after a separator the sorted sector indices. "All Markets",
        /// each index and the FnO group are listed only when their token count is within
        /// FeatureMaster.TotalSymbol.
        /// </summary>
        private void BuildIndexDict(int marketId)
        {
            try
            {
                cbIndex.Items.Clear();
                string[] Indice_M = Indices(marketId, "M");
                string[] Indice_SR = Indices(marketId, "SR");
                if (Indice_M != null && Indice_M.Length > 0)
                {
                    List<int> lTks = CashTokens(marketId);
                    // "All Markets" depends on the cash token count; INDICES and ETF are always
                    // offered once main indices exist.
                    if (lTks != null && lTks.Count <= FeatureMaster.TotalSymbol)
                        cbIndex.Items.Add("All Markets");
                    cbIndex.Items.Add("INDICES");
                    cbIndex.Items.Add("ETF");
                    // Separator rows start with underscores; cbIndex_SelectedIndexChanged moves
                    // the selection off them.
                    cbIndex.Items.Add("__________________________");
                    foreach (string idx in Indice_M)
                    {
                        lTks = MappedTokensList(marketId, idx);
                        if (lTks != null && lTks.Count <= FeatureMaster.TotalSymbol)
                            cbIndex.Items.Add(idx);
                    }
                    lTks = CashInFO(marketId);
                    if (lTks != null && lTks.Count <= FeatureMaster.TotalSymbol)
                        cbIndex.Items.Add("Underlying FnO Scrips");
                }
                if (Indice_SR != null && Indice_SR.Length > 0)
                {
                    // Sector indices are sorted by name. A separator is added only when earlier
                    // entries exist, since a count of 0 or 1 means there is nothing to separate.
                    Array.Sort(Indice_SR);
                    if (cbIndex.Items.Count > 1)
                        cbIndex.Items.Add("__________________________");
                    foreach (string idx in Indice_SR)
                    {
                        List<int> lTks = MappedTokensList(marketId, idx);
                        if (lTks != null && lTks.Count <= FeatureMaster.TotalSymbol)
                            cbIndex.Items.Add(idx);
                    }
                }
                if (cbIndex.Items.Count > 0)
                {
                    // Markets 1 and 2 preselect INDICES when it exists; other markets, or lists
                    // without INDICES, select the first entry.
                    switch (marketId)
                    {
                        case 1:
                            cbIndex.SelectedIndex = cbIndex.Items.Contains("INDICES") ? cbIndex.Items.IndexOf("INDICES") : 0;
                            break;
                        case 2:
                            int idxIndices = cbIndex.Items.IndexOf("INDICES");
                            cbIndex.SelectedIndex = idxIndices >= 0 ? idxIndices : 0;
                            break;
                        default:
                            cbIndex.SelectedIndex = 0;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error building index dictionary: " + ex.Message);
                if (cbIndex.Items.Count > 0)
                    cbIndex.SelectedIndex = 0;
            }
        }

        private async void BarButton_Click(object sender, EventArgs e)
        {
            await ProcessClick(sender);
        }

        /// <summary>
        /// A bar button applies its bar at once, without Go. The button's Tag supplies the bar, and
        /// clicking the bar already shown does nothing.
        /// </summary>
        private async Task ProcessClick(object sender)
        {
            if (_isDisposed)
                return;
            if (!(sender is Button clickedButton) || clickedButton.Tag == null)
                return;

            string selectedBar = clickedButton.Tag.ToString();
            if (selectedBar == _selectedBar)
                return;

            // The bar and the button styles change before validation, so if preparation fails the
            // new bar remains selected while the old rows stay shown.
            _selectedBar = selectedBar;
            SetBarButtonStyles();
            try
            {
                if (!await TryPrepareCurrentSelectionForApplyAsync())
                    return;

                await LoadTechnicalsDataAsync();
                MarkCurrentSelectionAsApplied();
            }
            catch (Exception ex)
            {
                Logs.Error("Error in BarButton_Click: " + ex.Message);
                MessageBox.Show("Error loading data. Please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetBarButtonStyles()
        {
            SetBarButtonStyle(btnDaily, _selectedBar == DAILY_BAR);
            SetBarButtonStyle(btnWeekly, _selectedBar == WEEKLY_BAR);
            SetBarButtonStyle(btnMonthly, _selectedBar == MONTHLY_BAR);
        }

        /// <summary>
        /// The selected button gets the purple fill and border with white text; the others get
        /// system colours with black text. Visual-style background is turned off so that BackColor
        /// takes effect.
        /// </summary>
        private void SetBarButtonStyle(Button button, bool isSelected)
        {
            if (button == null)
                return;

            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = isSelected ? _btnHighlightColor : SystemColors.ControlDark;
            button.BackColor = isSelected ? _btnHighlightColor : SystemColors.Control;
            button.ForeColor = isSelected ? Color.White : Color.Black;
            button.UseVisualStyleBackColor = false;
        }

        /// <summary>
        /// Hosts a single help button in a transparent tool strip inside pnlhelp.
        /// </summary>
        private void LoadHelpIcon()
        {
            CToolStrip tsHelp = new CToolStrip();
            ToolStripButton btnHelp = new ToolStripButton(Images.Images.Get("HELP"));
            btnHelp.ToolTipText = Strings.Strings.Get("HELP");
            btnHelp.Click += HelpClick;
            tsHelp.Items.Add(btnHelp);
            tsHelp.BackColor = Color.Transparent;
            tsHelp.GripStyle = ToolStripGripStyle.Hidden;
            tsHelp.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(tsHelp);
        }

        /// <summary>
        /// Opens the "IMA" link from FeatureMaster.MenuLinks with the shell; a missing or empty
        /// link does nothing.
        /// </summary>
        private void HelpClick(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("IMA"))
            {
                string url = FeatureMaster.MenuLinks["IMA"];
                if (url == "")
                    return;
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Supplies text, colours and images for each visible cell from the row's TechnicalsItem.
        /// The item is copied out under the lock and formatted outside it. Out-of-range rows are
        /// left blank.
        /// </summary>
        private void Tbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (_isDisposed)
                return;

            TechnicalsItem item = null;
            lock (_filteredItemsLock)
            {
                if (_filteredItems == null || e.Row < 0 || e.Row >= _filteredItems.Count)
                    return;
                item = _filteredItems[e.Row];
            }

            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;

                case "SYMBOL_TPRICE":
                    e.CellValue = item.Price.ToString("0.00");
                    if (item.IsIndexInstrument)
                    {
                        if (item.ChangePc < 0)
                            e.TextColor = TableDefaults.ChangeDownColor;
                        else if (item.ChangePc > 0)
                            e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    else
                    {
                        float ltp = (float)item.Price;
                        int token = item.Token;
                        // GetOrAdd returns the previous price, or the current one on a token's
                        // first paint, so the first paint never flashes. Example: stored 100.50
                        // and now 101.00 gives the tick-up fill with black text, and the stored
                        // value becomes 101.00.
                        float lastVol = _flashDataLtp.GetOrAdd(token, ltp);
                        _flashDataLtp[token] = ltp;
                        if (lastVol > 0 && ltp > lastVol)
                        {
                            e.FillColor = TableDefaults.TickUp;
                            e.TextColor = Color.Black;
                        }
                        else if (lastVol > 0 && ltp < lastVol)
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

                case "SYMBOL_CHANGEPC":
                    e.CellValue = item.ChangePc.ToString("0.00") + "%";
                    if (item.ChangePc < 0)
                        e.TextColor = TableDefaults.ChangeDownColor;
                    else if (item.ChangePc > 0)
                        e.TextColor = TableDefaults.ChangeUpColor;
                    break;

                case INDEX_CURRENTVALUE_COLUMN_ID:
                    {
                        // Falls back to Price when no index value is present, which UpdateItems
                        // keeps in sync for index rows.
                        double indexValue = item.IndexCurrentValue > 0 ? item.IndexCurrentValue : item.Price;
                        e.CellValue = indexValue.ToString("0.00");
                        break;
                    }

                case INDEX_CHANGE_PERCENT_COLUMN_ID:
                    {
                        // The index percent is used when an index value exists or the percent is
                        // not effectively zero (more than 0.0001 away). Otherwise the row's
                        // ChangePc is shown.
                        bool useIndexPercent = item.IndexCurrentValue > 0
                            || Math.Abs(item.IndexChangePercent) > 0.0001;

                        double indexPercent = useIndexPercent ? item.IndexChangePercent : item.ChangePc;
                        e.CellValue = indexPercent.ToString("0.00") + "%";
                        if (indexPercent < 0)
                            e.TextColor = TableDefaults.ChangeDownColor;
                        else if (indexPercent > 0)
                            e.TextColor = TableDefaults.ChangeUpColor;
                        break;
                    }

                case "SYMBOL_TOTVOL":
                    {
                        long sTkVol = 0;
                        // Volume is read from the live feed at paint time rather than from
                        // item.Volume, and it turns light blue when the index menu's isunusual
                        // check returns true for the token.
                        long.TryParse(Data.Symbol.Value(item.Token, e.ID), out sTkVol);
                        if (_cMenuInd.isunusual(item.Token))
                            e.TextColor = Color.FromArgb(0, 175, 240);
                        e.CellValue = sTkVol.ToString("N0");
                        break;
                    }

                case "Overall":
                    SetIndicationCell(e, item.OverallSummaryIndication);
                    break;

                case "MA":
                    SetIndicationCell(e, item.MASummaryIndication);
                    break;

                case "Technicals":
                    SetIndicationCell(e, item.TechnicalSummaryIndication);
                    break;

                case MORE_COLUMN_ID:
                    e.CellValue = string.Empty;
                    e.IsImageColumn = true;
                    e.ImageColumnImage = GetMoreDotsImage();
                    e.ToolTipText = "Click to view indicator details";
                    break;
            }
        }

        /// <summary>
        /// Replaces the indication text with a coloured circle and moves the text into the tooltip.
        /// </summary>
        private void SetIndicationCell(PaintCellArgs e, string indication)
        {
            Color indicationColor = GetIndicationColor(indication);
            e.CellValue = string.Empty;
            e.IsImageColumn = true;
            e.ImageColumnImage = GetIndicationCircle(indicationColor);
            e.ToolTipText = BuildIndicationTooltip(indication);
        }

        /// <summary>
        /// Blank indications show "NA". "Buy" becomes " Bullish" and "Sell" becomes " Bearish"
        /// (with a leading space), and only the first matching word is checked. Example: "Strong
        /// Buy" gives "Strong  Bullish".
        /// </summary>
        private string BuildIndicationTooltip(string indication)
        {
            string text = string.IsNullOrWhiteSpace(indication) ? "NA" : indication.Trim();

            if (text.Contains("Buy"))
                text = text.Replace("Buy", " Bullish");
            else if (text.Contains("Sell"))
                text = text.Replace("Sell", " Bearish");
            return text;
        }

        /// <summary>
        /// Each colour's 14x14 bitmap (a 12 px circle inset by one pixel) is drawn once and reused
        /// from the cache. The outline uses a darker shade of the same colour.
        /// </summary>
        private Image GetIndicationCircle(Color color)
        {
            int key = color.ToArgb();
            if (_indicationCircleCache.TryGetValue(key, out Image cached))
                return cached;

            int diameter = IndicationCircleDiameter;
            Bitmap dot = new Bitmap(diameter + 2, diameter + 2);
            using (Graphics g = Graphics.FromImage(dot))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Brush fill = new SolidBrush(color))
                using (Pen border = new Pen(ControlPaint.Dark(color), 1))
                {
                    g.FillEllipse(fill, 1, 1, diameter, diameter);
                    g.DrawEllipse(border, 1, 1, diameter - 1, diameter - 1);
                }
            }

            _indicationCircleCache[key] = dot;
            return dot;
        }

        /// <summary>
        /// Draws three 3 px dots at x 2, 8 and 14, centred on y 7, in the table's fore colour.
        /// ThemeChanged clears the field so the dots are redrawn in the new colour.
        /// </summary>
        private Image GetMoreDotsImage()
        {
            if (_moreDotsImage != null)
                return _moreDotsImage;

            Bitmap dots = new Bitmap(20, 14);
            using (Graphics g = Graphics.FromImage(dots))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int cy = 7;
                int startX = 2;
                using (SolidBrush brush = new SolidBrush(TableDefaults.ForeColor))
                {
                    g.FillEllipse(brush, startX, cy - 1, 3, 3);
                    g.FillEllipse(brush, startX + 6, cy - 1, 3, 3);
                    g.FillEllipse(brush, startX + 12, cy - 1, 3, 3);
                }
            }

            _moreDotsImage = dots;
            return _moreDotsImage;
        }

        /// <summary>
        /// Normalises the text by lowercasing it and removing spaces and underscores, so "Strong
        /// Buy" and "STRONG_BUY" both map to strong buy. Empty or unknown indications are black.
        /// </summary>
        private Color GetIndicationColor(string indication)
        {
            if (string.IsNullOrEmpty(indication))
                return Color.Black;

            switch (indication.ToLower().Replace(" ", "").Replace("_", ""))
            {
                case "strongbuy": return _strongBuyColor;
                case "buy": return _buyColor;
                case "strongsell": return _strongSellColor;
                case "sell": return _sellColor;
                case "neutral": return _neutralColor ;
                default: return Color.Black;
            }
        }

        /// <summary>
        /// Feed notification handler; it moves the work onto the UI thread because the grid and the
        /// row list are updated together.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (_tbl == null || _isDisposed)
                return;
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateSymbolInternal()));
                return;
            }
            UpdateSymbolInternal();
        }

        /// <summary>
        /// Refreshes rows only on every fourth notification. Example: notifications 1 to 3 raise
        /// the counter to 3, and the fourth resets it to 0, updates the items and repaints.
        /// </summary>
        private void UpdateSymbolInternal()
        {
            if (_isDisposed)
                return;
            if (_updateThrottleCount >= THROTTLE_THRESHOLD)
            {
                _updateThrottleCount = 0;
                UpdateItems();
                if (!_isDisposed)
                    _tbl.InvalidateTable();
            }
            else
            {
                _updateThrottleCount++;
            }
        }

        /// <summary>
        /// Copies live feed values into the shown rows. Index rows are updated only when the feed
        /// has a value, so a missing index keeps its last numbers. A symbol's price is written only
        /// when it differs by more than 0.0001, while change and volume are always written.
        /// </summary>
        private void UpdateItems()
        {
            if (_isDisposed)
                return;
            lock (_filteredItemsLock)
            {
                if(_filteredItems == null)
                    return;
                foreach (var item in _filteredItems)
                {
                    if (item.IsIndexInstrument)
                    {
                        GetIndexRealtimeValues(item.Ticker, out double indexVal, out double indexPct);

                        if (indexVal > 0)
                        {
                            item.IndexCurrentValue = indexVal;
                            item.Price = indexVal; // keep index LTP synced with realtime feed
                        }

                        if (indexVal > 0 || Math.Abs(indexPct) > 0.0001)
                        {
                            item.IndexChangePercent = indexPct;
                            item.ChangePc = indexPct; // prefer realtime index percent when available
                        }
                        continue;
                    }

                    double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_TPRICE"), out double tPrice);
                    double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_CHANGEPC"), out double chgPc);
                    double.TryParse(Data.Symbol.Value(item.Token, "SYMBOL_TOTVOL"), out double tkVol);
                    if (Math.Abs(tPrice - item.Price) > 0.0001)
                        item.Price = tPrice;
                    item.ChangePc = chgPc;
                    item.Volume = tkVol;
                }
            }
        }

        /// <summary>
        /// Orange Go signals unapplied changes, but only after the first load. The text colour
        /// follows the theme, black for theme 0 and white otherwise.
        /// </summary>
        private void ChangeApplyButtonColor()
        {
            if (_initialLoadCompleted)
            {
                btngo.BackColor = Color.FromArgb(255, 165, 0);
                btngo.ForeColor = Core.Table.Themes.CurrentThemeId() == 0 ? Color.Black : Color.White;
            }
        }

        /// <summary>
        /// Resolves the chosen group into tokens. ETF and INDICES come from the discovered lists,
        /// "All Markets" from the market's cash tokens, FnO underlyings and indices from their
        /// mappings, and watchlist names from GetWLItems. Except for INDICES, the tokens are
        /// subscribed and only those with positive total volume end up in _idxTokens. Errors are
        /// logged, leaving whatever lists were already set.
        /// </summary>
        private async Task BuildSymbolDictAsync(int marketId, string idxName)
        {
            if (string.IsNullOrEmpty(idxName))
                return;
            try
            {
                _indexFilterTokens = null;

                if (cboexg.Enabled)
                {
                    if (_exchangeOrdinal > 0 && _exchangeOrdinal <= UC.GetBrokerMktCount())
                    {
                        if (string.Equals(idxName, "ETF", StringComparison.OrdinalIgnoreCase))
                        {
                            lock (_etfTokensLock)
                            {
                                _groupRawTokens = _etfTokens != null ? new List<int>(_etfTokens) : new List<int>();
                            }
                        }
                        else if (string.Equals(idxName, "INDICES", StringComparison.OrdinalIgnoreCase))
                        {
                            lock (_etfTokensLock)
                            {
                                _indexFilterTokens = _indexInstrumentTokens != null
                                    ? new List<string>(_indexInstrumentTokens)
                                    : new List<string>();
                            }
                            _groupRawTokens = new List<int>();
                        }
                        else if (_groupDropdownIndex == 0 && idxName == "All Markets")
                        {
                            _groupRawTokens = CashTokens(_marketId);
                        }
                        else if (idxName == "Underlying FnO Scrips")
                        {
                            _groupRawTokens = CashInFO(_marketId);
                        }
                        else
                        {
                            _groupRawTokens = MappedTokensList(_marketId, idxName);
                        }
                    }
                    if (_exchangeOrdinal > UC.GetBrokerMktCount())
                    {
                        _groupRawTokens = GetWLItems(idxName);
                    }
                }
                else
                {
                    _groupRawTokens = GetWLItems(idxName);
                }

                // INDICES stops here. It is never subscribed or volume-filtered, and _idxTokens
                // only carries the count of index tokens.
                if (string.Equals(idxName, "INDICES", StringComparison.OrdinalIgnoreCase))
                {
                    _idxTokens = _indexFilterTokens != null
                        ? Enumerable.Range(1, _indexFilterTokens.Count).ToList()
                        : new List<int>();
                    return;
                }

                if (_groupRawTokens != null && _groupRawTokens.Count > 0)
                {
                    await EnsureTokensSubscribedForVolumeAsync(_groupRawTokens);
                }

                // Tokens whose volume field is missing, unparsable or 0 are left out. This is why
                // the subscription and wait must come first, as unsubscribed tokens may have no
                // volume yet.
                _idxTokens = new List<int>();
                if (_groupRawTokens == null)
                    return;
                foreach (int token in _groupRawTokens)
                {
                    if (
                        int.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVOL"), out int totvol) && totvol > 0)
                        _idxTokens.Add(token);
                }
                return;
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error building symbol dictionary: " + ex.Message);
            }
        }

        /// <summary>
        /// Subscribes to snapshot data for the positive, distinct tokens and waits for prices. An
        /// unchanged set is left alone, and a changed one replaces the previous subscription.
        /// </summary>
        private async Task EnsureTokensSubscribedForVolumeAsync(List<int> tokens)
        {
            try
            {
                List<int> distinctTokens = tokens.Where(t => t > 0).Distinct().ToList();
                if (distinctTokens.Count == 0)
                    return;

                // Skipping an identical set avoids removing and re-adding the same subscription
                // each time the same group is prepared again.
                if (IsSameTokenSet(_previousTokens, distinctTokens))
                    return;

                if (_previousTokens != null && _previousTokens.Count > 0)
                {
                    BList.RemoveTradeFnOToken(_previousTokens);
                }

                await DataParseSnap.AddOnDemandFnOTokens(distinctTokens);
                await WaitForSnapshotDataAsync(distinctTokens);
                _previousTokens = distinctTokens;

            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error subscribing tokens before volume check: " + ex.Message);
            }
        }
        /// <summary>
        /// Both lists hold distinct values, so equal counts plus set equality mean the same tokens
        /// in any order. A null on either side counts as different, so the first call always
        /// subscribes.
        /// </summary>
        private static bool IsSameTokenSet(List<int> left, List<int> right)
        {
            if (left == null || right == null)
                return false;
            if (left.Count != right.Count)
                return false;

            HashSet<int> leftSet = new HashSet<int>(left);
            return leftSet.SetEquals(right);
        }
        /// <summary>
        /// Polls every 100 ms, for at most maxWaitMs, until every token has a positive price. It
        /// also stops once the count of priced tokens has not changed for more than stableWindowMs.
        /// Example: with 10 tokens where 6 are priced by 200 ms and no more arrive, it returns at
        /// about 800 ms.
        /// </summary>
        private static async Task WaitForSnapshotDataAsync(List<int> tokens, int maxWaitMs = 4000, int stableWindowMs = 500)
        {
            if (tokens == null || tokens.Count == 0) return;

            var deadline = DateTime.UtcNow.AddMilliseconds(maxWaitMs);
            var lastChangeTime = DateTime.UtcNow;
            int prevReceivedCount = -1;

            while (DateTime.UtcNow < deadline)
            {
                await Task.Delay(100);

                int receivedCount = tokens.Count(t =>
                {
                    float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out float ltp);
                    return ltp > 0;
                });

                if (receivedCount == tokens.Count) break;

                // The stability timer restarts whenever the count changes, so steady progress
                // keeps the wait going until the deadline.
                if (receivedCount != prevReceivedCount)
                {
                    lastChangeTime = DateTime.UtcNow;
                    prevReceivedCount = receivedCount;
                }
                else if ((DateTime.UtcNow - lastChangeTime).TotalMilliseconds > stableWindowMs)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// For INDICES it shows the index value and percent columns and hides the symbol price,
        /// change and volume columns; other groups get the opposite. The Ticker column is 200 wide
        /// for INDICES and 110 otherwise.
        /// </summary>
        private void UpdateIndexRealtimeColumnsVisibility()
        {
            var columns = _tbl?.ColumnsList;
            if (columns == null)
                return;

            bool isIndexGroup = string.Equals(cbIndex?.SelectedItem?.ToString(), "INDICES", StringComparison.OrdinalIgnoreCase);
            bool changed = false;

            for (int i = 0; i < columns.Length; i++)
            {
                var col = columns[i];
                if (col == null)
                    continue;

                if (col.ID == INDEX_CURRENTVALUE_COLUMN_ID || col.ID == INDEX_CHANGE_PERCENT_COLUMN_ID)
                {
                    if (col.Visible != isIndexGroup)
                    {
                        col.Visible = isIndexGroup;
                        changed = true;
                    }
                    continue;
                }

                if (col.ID == "SYMBOL_TPRICE" || col.ID == "SYMBOL_CHANGEPC" || col.ID == "SYMBOL_TOTVOL")
                {
                    bool shouldShow = !isIndexGroup;
                    if (col.Visible != shouldShow)
                    {
                        col.Visible = shouldShow;
                        changed = true;
                    }
                    continue;
                }

                if (col.ID == "Ticker")
                {
                    col.Width = isIndexGroup ? 200 : 110;
                }
            }

            // The column list is reassigned, and the alignment re-applied, only when a visibility
            // flag actually flipped.
            if (changed)
            {
                _tbl.ColumnsList = columns;
                AlignIndicationHeaders();
            }
        }

        /// <summary>
        /// Looks up an index by name and returns its current value and change percent as floats
        /// widened to double. An unknown name, a position of 0 or less, or a lookup error leaves
        /// both at 0.
        /// </summary>
        private static void GetIndexRealtimeValues(string indexName, out double indexCurrentValue, out double indexChgPc)
        {
            indexCurrentValue = 0;
            indexChgPc = 0;

            if (string.IsNullOrWhiteSpace(indexName))
                return;

            try
            {
                int indexToken = Data.Index.IndexPosition(indexName);
                if (indexToken <= 0)
                    return;

                float.TryParse(Data.Index.Value(indexToken, INDEX_CURRENTVALUE_COLUMN_ID), out float currentValue);
                float.TryParse(Data.Index.Value(indexToken, INDEX_CHANGE_PERCENT_COLUMN_ID), out float changePercent);

                indexCurrentValue = currentValue;
                indexChgPc = changePercent;
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals index realtime lookup failed for token '" + indexName + "': " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the on-demand subscription with every token in the filtered rows and waits for
        /// snapshot prices. Unlike EnsureTokensSubscribedForVolumeAsync it always resubscribes,
        /// even when the set is unchanged.
        /// </summary>
        private async Task ManageSubscriptions()
        {
            if (_isDisposed)
                return;
            List<int> tokensToRequest = new List<int>();

            lock (_filteredItemsLock)
            {
                if (_filteredItems == null)
                    return;

                tokensToRequest = _filteredItems
                    .Select(i => i.Token)
                    .Distinct()
                    .ToList();
            }

            if (_previousTokens != null && _previousTokens.Count > 0)
                BList.RemoveTradeFnOToken(_previousTokens);

            if (tokensToRequest.Count > 0)
                await DataParseSnap.AddOnDemandFnOTokens(tokensToRequest);

            await WaitForSnapshotDataAsync(tokensToRequest);
            _previousTokens = tokensToRequest;
        }

        /// <summary>
        /// Repaints the table and drops the dots image so that it is redrawn in the new theme's
        /// colour.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            _tbl.InvalidateTable();
            _moreDotsImage = null;
            var theme = Core.Table.Themes.CurrentThemeId();
            chkLive.ForeColor = Color.White;
        }

        /// <summary>
        /// Sets _isDisposed first so that pending async continuations, timer ticks and feed events
        /// stop at their checks. It then stops the timer, removes event subscriptions, releases
        /// on-demand tokens, disposes the cached bitmaps and saves the exchange and group
        /// selection.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _isDisposed = true;
            if (_liveRefreshTimer != null)
            {
                _liveRefreshTimer.Stop();
                _liveRefreshTimer.Tick -= LiveRefreshTimer_Tick;
                _liveRefreshTimer.Dispose();
                _liveRefreshTimer = null;
            }
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            if (_previousTokens != null && _previousTokens.Count > 0)

                BList.RemoveTradeFnOToken(_previousTokens);
            foreach (var kv in _indicationCircleCache)
            {
                kv.Value.Dispose();
            }
            _indicationCircleCache.Clear();
            _moreDotsImage?.Dispose();
            _moreDotsImage = null;
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Builds the group's tokens, then decides whether loading may go ahead. ETF and INDICES
        /// pass even when empty while their lists are not yet discovered, so the load can find
        /// them. Any other empty group fails. A group over the limit shows a message, clears the
        /// tokens, restores the previous group when the market did not change, and fails.
        /// </summary>
        private async Task<bool> IsallowedAsync()
        {
            await BuildSymbolDictAsync(_marketId, _selectedGroupName);

            // A non-empty ETF list passes at once, which also skips the MAX_ETF_COUNT check
            // further down.
            if (string.Equals(_selectedGroupName, "ETF", StringComparison.OrdinalIgnoreCase))
            {
                if (_idxTokens != null && _idxTokens.Count > 0)
                    return true;

                lock (_etfTokensLock)
                {
                    if (!_etfTokensLoaded || _etfTokens == null || _etfTokens.Count == 0)
                        return true;
                }
            }

            if (string.Equals(_selectedGroupName, "INDICES", StringComparison.OrdinalIgnoreCase))
            {
                if (_indexFilterTokens != null && _indexFilterTokens.Count > 0)
                    return true;

                lock (_etfTokensLock)
                {
                    if (!_indexTokensLoaded || _indexInstrumentTokens == null || _indexInstrumentTokens.Count == 0)
                        return true;
                }
            }

            if (_idxTokens == null || _idxTokens.Count == 0)
            {
                return false;
            }

            // Non-ETF groups are limited by FeatureMaster.TotalSymbol and ETF by MAX_ETF_COUNT.
            if ((!string.Equals(_selectedGroupName, "ETF", StringComparison.OrdinalIgnoreCase) && _idxTokens.Count > FeatureMaster.TotalSymbol) ||
                (string.Equals(_selectedGroupName, "ETF", StringComparison.OrdinalIgnoreCase) && _idxTokens.Count > MAX_ETF_COUNT))
            {
                ConfirmBox.Show(string.Format("Your selected option contains {0} scrips, which exceeds the maximum allowed limit of {1}",
                    _idxTokens.Count, FeatureMaster.TotalSymbol));
                _idxTokens.Clear();
                if (_marketId == _prevMarketId)
                    cbIndex.SelectedIndex = _prevGroupIndex;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Restores the saved "exchange,group" pair, or falls back to the default exchange when
        /// nothing is stored or the value has fewer than two parts. The group is restored only if
        /// the newly filled list contains it.
        /// </summary>
        private void SetControls()
        {
            try
            {
                string exgIndex = Store.Get("Indicators & MA summary");
                if (string.IsNullOrEmpty(exgIndex))
                {
                    SetDefaultOptions();
                    return;
                }
                string[] st = exgIndex.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (st.Length < 2)
                {
                    SetDefaultOptions();
                    return;
                }
                // Setting the exchange fires cboexg_SelectedIndexChanged, which refills cbIndex
                // before the saved group is looked up.
                cboexg.SelectedItem = st[0];
                if (cbIndex.Items.Contains(st[1]))
                    cbIndex.SelectedItem = st[1];
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error setting controls: " + ex.Message);
                SetDefaultOptions();
            }
        }

        /// <summary>
        /// Stores the selection as "exchange,group", the format SetControls splits on commas.
        /// Nothing is saved unless both boxes have a selection.
        /// </summary>
        private void SaveControls()
        {
            try
            {
                if (cboexg?.SelectedItem != null && cbIndex?.SelectedItem != null)
                {
                    Core.Store.Insert("Indicators & MA summary", cboexg.SelectedItem?.ToString() + "," + cbIndex.SelectedItem?.ToString());
                }
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals: Error saving controls: " + ex.Message);
            }
        }

        /// <summary>
        /// Selects the login's default exchange position when the list is long enough, which
        /// triggers cboexg_SelectedIndexChanged. A shorter list leaves the selection unchanged.
        /// </summary>
        private void SetDefaultOptions()
        {
            try
            {
                if (cboexg.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cboexg.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error setting default options: " + ex.Message);
            }
        }

        /// <summary>
        /// Records the chosen group and updates the Go highlight. No data is loaded until Go, a bar
        /// button, live mode or the timer applies the choice.
        /// </summary>
        private void cbIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _groupDropdownIndex = cbIndex.SelectedIndex;
                _selectedGroupName = cbIndex.SelectedItem?.ToString() ?? "";
                // Separator rows cannot be chosen. Selecting one moves to the entry above, and the
                // assignment re-enters this handler with that entry. Example: a separator at 3
                // selects 2, which is ETF when "All Markets" is listed.
                if (_selectedGroupName.StartsWith("____") && _groupDropdownIndex > 0)
                {
                    cbIndex.SelectedIndex = _groupDropdownIndex - 1;
                    return;
                }
                UpdateApplyButtonState();
            }
            catch (Exception ex)
            {
                Logs.Error("Technicals Error in index selection changed: " + ex.Message);
            }
        }

        /// <summary>
        /// Swaps the panel's built-in border for the one-pixel custom border drawn in
        /// DrawPanelBorder on every paint.
        /// </summary>
        private void SetupPanelBorder(Panel panel, Color borderColor)
        {
            if (panel == null)
                return;

            panel.BorderStyle = BorderStyle.None;
            panel.Paint += (sender, e) => DrawPanelBorder(sender as Panel, e, borderColor);
        }

        /// <summary>
        /// Copies the combo box state into the group and market fields, sets column visibility for
        /// the group, and runs the token build and limit check. It returns false when there are no
        /// groups or when IsallowedAsync rejects the selection.
        /// </summary>
        private async Task<bool> TryPrepareCurrentSelectionForApplyAsync()
        {
            _groupDropdownIndex = cbIndex.SelectedIndex;
            _selectedGroupName = cbIndex.SelectedItem?.ToString() ?? "";
            if (_exchangeOrdinal > 0 && _exchangeOrdinal <= UC.GetBrokerMktCount())
                _marketId = UC.GetBrokerMktID(cboexg.SelectedIndex);

            if (cbIndex.Items.Count <= 0)
                return false;

            UpdateIndexRealtimeColumnsVisibility();
            return await IsallowedAsync();
        }

        /// <summary>
        /// Before the first successful apply every selection counts as pending; afterwards it is
        /// pending when the exchange, group or bar text differs from the applied values.
        /// </summary>
        private bool IsSelectionChangePending()
        {
            if (!_hasAppliedSelection)
                return true;

            string selectedExchange = cboexg.SelectedItem?.ToString() ?? string.Empty;
            string selectedIndex = cbIndex.SelectedItem?.ToString() ?? string.Empty;

            return !string.Equals(selectedExchange, _appliedExchangeSelection, StringComparison.Ordinal)
                || !string.Equals(selectedIndex, _appliedIndexSelection, StringComparison.Ordinal)
                || !string.Equals(_selectedBar, _appliedBarSelection, StringComparison.Ordinal);
        }

        /// <summary>
        /// Records this selection as the rollback point used by IsallowedAsync and as the baseline
        /// for IsSelectionChangePending, then returns Go to its default look.
        /// </summary>
        private void MarkCurrentSelectionAsApplied()
        {
            _prevGroupIndex = _groupDropdownIndex;
            _prevMarketId = _marketId;

            _appliedExchangeSelection = cboexg.SelectedItem?.ToString() ?? string.Empty;
            _appliedIndexSelection = cbIndex.SelectedItem?.ToString() ?? string.Empty;
            _appliedBarSelection = _selectedBar;
            _hasAppliedSelection = true;

            btngo.ResetBackColor();
            btngo.ResetForeColor();
            btngo.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Highlights Go while a change is pending, otherwise restores the default colours.
        /// </summary>
        private void UpdateApplyButtonState()
        {
            if (IsSelectionChangePending())
            {
                ChangeApplyButtonColor();
                return;
            }

            btngo.ResetBackColor();
            btngo.ResetForeColor();
            btngo.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// One grid row. Symbol rows use the numeric Token. Index rows keep Token at 0 and are
        /// identified by RawToken and Ticker, with live values in the Index* properties. The three
        /// indication strings come straight from the summary response.
        /// </summary>
        private class TechnicalsItem
        {
            public int Token { get; set; }
            public string RawToken { get; set; }
            public bool IsIndexInstrument { get; set; }
            public string Ticker { get; set; }
            public double Price { get; set; }
            public double ChangePc { get; set; }
            public double Volume { get; set; }
            public double IndexCurrentValue { get; set; }
            public double IndexChangePercent { get; set; }
            public string OverallSummaryIndication { get; set; }
            public string MASummaryIndication { get; set; }
            public string TechnicalSummaryIndication { get; set; }
        }

    }
}
