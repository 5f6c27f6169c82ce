/*
 * Shows one watchlist of instrument tokens in a grid, or in a symbol-layout view, and keeps both
 * views fed with live market data. The list comes from a user list or from a predefined set picked
 * by a type prefix and a one-digit market id. Row order lives in _rowVector, where a value below
 * 1000 is a blank separator row holding its own row index and a larger value is a symbol token.
 * Every constructor reaches Init exactly once, which builds the table, toolbar and snap-quote
 * panel and subscribes to EventManager events; OnHandleDestroyed removes the same subscriptions
 * and saves user lists. Painting reads live values cell by cell and colours them from cached
 * prices and flash counters. Selection is broadcast to other windows and remembered per workspace
 * or list key in a static dictionary.
 */
using SDlg;
using Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Anns;
using Core;
using Core.Table;
using Data;
using ExData;
using Images;
using ExColor = System.Drawing.Color;
using ExPoint = System.Drawing.Point;
using ExScreen = System.Windows.Forms.Screen;
using Strings;
using Symbols;
using AppLogs;

namespace Prog
{
    /// <summary>
    /// One instance shows one list at a time; switching lists reuses the same table and row vector
    /// rather than building a new window.
    /// </summary>
    public class FrmAllMarket : WndFrame
    {
        /// <summary>
        /// Advances the selection by one row every five seconds, but only while the AUTOSCROLL
        /// toolbar toggle is checked.
        /// </summary>
        private readonly System.Windows.Forms.Timer _autoScrollTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Runs for the life of the window and, every 500 ms, counts down the per-row flash
        /// counters that tbl_PaintCell checks.
        /// </summary>
        private readonly System.Windows.Forms.Timer _flashTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Clears the type-ahead search key; SearchWatchlistText turns it on when the first key is
        /// typed.
        /// </summary>
        private readonly System.Windows.Forms.Timer _watch = new System.Windows.Forms.Timer();
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Maps a token to the value 4 the first time AddToFlash sees it; entries are never removed
        /// here.
        /// </summary>
        private readonly Hashtable _flash = new Hashtable();

        /// <summary>
        /// Each read returns a fresh Hashtable.Synchronized wrapper around _flash, so AddToFlash
        /// locks on that wrapper's SyncRoot.
        /// </summary>
        private Hashtable Flash => Hashtable.Synchronized(_flash);

        /// <summary>
        /// Set only by the token-list constructor; such a window takes no global-search additions,
        /// no CHANGEWL switches and no trade subscriptions.
        /// </summary>
        private readonly bool _isUnderlying;
        /// <summary>
        /// Hides the watchlist selection button, so a window built from a fixed token list cannot
        /// switch lists.
        /// </summary>
        private readonly bool _disableWlSelect;
        /// <summary>
        /// Reflects the SHOWHIDESNAPQUOTE toggle; while false, entering a cell hides the snap-quote
        /// panel instead of showing it.
        /// </summary>
        private bool _showSnap;
        /// <summary>
        /// True while the mouse is over the snap-quote control, so leaving the grid for the popup
        /// does not hide the popup.
        /// </summary>
        private bool _isSnapHoverd;

        /// <summary>
        /// The last traded price seen per token. TryAddPPrice seeds it and ApplyPriceFlash updates
        /// it, so a new price can be compared with the previous one to pick the up or down colour.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, float> _pPrice = new System.Collections.Generic.Dictionary<int, float>();
        /// <summary>
        /// The last seen day high and low per token; UpdatePriceCache compares each new value
        /// against these to decide whether the row flashes.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, float> _hPrice = new System.Collections.Generic.Dictionary<int, float>();
        private readonly System.Collections.Generic.Dictionary<int, float> _lPrice = new System.Collections.Generic.Dictionary<int, float>();
        /// <summary>
        /// Token to implied volatility text formatted "N2", written by GetIv only when the computed
        /// value is above 0.001.
        /// </summary>
        public readonly System.Collections.Generic.Dictionary<int, string> ImpliedVolatility = new System.Collections.Generic.Dictionary<int, string>();

        private readonly SymbolLayoutHost _symbolLayout = new SymbolLayoutHost();
        /// <summary>
        /// Tokens currently requested through DataParseSnap.BestAddTokens. GetVisibleCells and
        /// PopulateSymbolLayoutTokens diff against this list to add or release view subscriptions.
        /// </summary>
        private List<int> _visibleToks = new List<int>();
        /// <summary>
        /// Loaded from the stored preference before the table is built, because InitializeTable
        /// adds either the grid or the symbol layout based on it.
        /// </summary>
        private bool _isGridView = true;
        /// <summary>
        /// While true, the next cell paint recomputes the visible tokens once; it is set again
        /// after scrips are added.
        /// </summary>
        private bool _isfirstload = true;
        /// <summary>
        /// Keys typed into the grid since the _watch timer last cleared it; used to jump to the
        /// first matching name or ticker.
        /// </summary>
        private string _searchKey = "";
        /// <summary>
        /// Name of the list being left or last loaded; StoreWatchList writes under this name, so
        /// callers set it before saving.
        /// </summary>
        private string _oldWl = "";
        /// <summary>
        /// Type of the previously loaded list; it is restored when a switch fails.
        /// </summary>
        private string _oldWlType = "";
        /// <summary>
        /// The list key this window was opened with, or "FO"/"OP". IsFoOrOp reads it, and row
        /// selection is remembered under it.
        /// </summary>
        private string _wlNameTm = "";
        /// <summary>
        /// Type prefix of the current list, for example "W" for a user list or "F1", "NO", "BR",
        /// "D" for predefined sets.
        /// </summary>
        private string _wlType = "";
        public bool IsCustomWatchList;
        /// <summary>
        /// Type, market id and name run together; for example, type "F1", market 2 and name "Near
        /// Futures" give "F12Near Futures", which LoadMkt parses back into the same three parts.
        /// </summary>
        public string Typemid = "W1My Watch1";
        public string WatchName = "";

        private CToolButton _addSymbolButton;
        private CToolButton _deleteAllButton;
        private CToolButton _deleteButton;
        private CToolButton _highslowsbutton;
        private CToolButton _rolloverbutton;
        private CToolButton _futarbitragebutton;
        private CToolButton _heatmapbutton;
        private CToolButton _movingavgbutton;
        private CToolButton _rslevelbutton;
        private CToolButton _onlybuysellbutton;
        private CToolButton _hisreturnbutton;
        private CToolButton _unusualbutton;
        private CToolButton _openhlbutton;
        private CToolButton _showHideSnapbutton;
        private CToolButton _addEmptyRowbutton;
        private CToolButton _favWatchlistIconButton;
        private CToolButton _watchToolBtn;

        private CToolStrip _tsSnap;
        private ToolStripLabel _tslblSnapTitle;
        private ToolStripLabel _favWatchlistLabel;
        private Panel _pnlSnap;
        /// <summary>
        /// Last mouse position in grid coordinates, used to place the snap-quote popup.
        /// </summary>
        private ExPoint _snapLocation;
        private SnapQuoteDQ _snapQuote;

        private int _mid;
        /// <summary>
        /// Row reached by auto-scroll; it wraps to 0 after the last row.
        /// </summary>
        private int _selectedIndex;
        private int _selectedToken;
        /// <summary>
        /// Last selected row index. Selection restore, AddNewSymbol and OnAddEmptyRow work relative
        /// to it.
        /// </summary>
        private int _pSelectedRowIndex;
        /// <summary>
        /// Accumulated vertical scroll distance since the last visible-token refresh.
        /// </summary>
        private int _inCnt;

        private bool IsFoOrOp => _wlNameTm == "FO" || _wlNameTm == "OP";

        /// <summary>
        /// Holds the last value GetIv computed.
        /// </summary>
        private double _iv;
        /// <summary>
        /// Cancels a pending snap-quote popup when a newer hover arrives or the mouse leaves the
        /// table.
        /// </summary>
        private CancellationTokenSource _searchDebounceCts;

        /// <summary>
        /// Ordered row contents: symbol tokens plus blank rows, whose value equals their own row
        /// index.
        /// </summary>
        private RowVector _rowVector;
        public List<int> RowVectorTokens => _rowVector.Tokens;

        public Table Tbl;
        private TableManager _tm;

        /// <summary>
        /// Default column definitions, 48 of them with ids 0 to 47. InitializeTable compares their
        /// count with the saved column list to decide whether the saved layout still fits.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("FLAG", 40, 0, true,true),
            new TableColumn("Ticker", 130, 1,true,false),
            new TableColumn("Token", 65, 2,false,false),
            new TableColumn("Name", 150, 3,false,false),
            new TableColumn("Series", 25, 4,false,false),
            new TableColumn("Exchange", 15, 5,true,false),
            new TableColumn("SYMBOL_TIME", 65, 6,false),
            new TableColumn("SYMBOL_TPRICE", 85, 7,true),
            new TableColumn("SYMBOL_VOLUME", 65, 8,true),
            new TableColumn("SYMBOL_TICK", 30, 9,true),
            new TableColumn("SYMBOL_CHANGE", 65, 10,true,true),
            new TableColumn("SYMBOL_CHANGEPC", 65, 11,true,true),
            new TableColumn("SYMBOL_BIDQTY", 65, 12,true,true),
            new TableColumn("SYMBOL_BID", 85, 13,true,true),
            new TableColumn("SYMBOL_ASK", 85, 14,true,true),
            new TableColumn("SYMBOL_ASKQTY", 65, 15,true,true),
            new TableColumn("SYMBOL_TOTBID", 75, 16,true,true),
            new TableColumn("SYMBOL_TOTASK", 75, 17,true,true),
            new TableColumn("SYMBOL_OPEN", 85, 18,true,true),
            new TableColumn("SYMBOL_CLOSE", 85, 19,true,true),
            new TableColumn("SYMBOL_LOW", 85, 20,true,true),
            new TableColumn("SYMBOL_HIGH", 85, 21,true,true),
            new TableColumn("SYMBOL_AVG", 85, 22,true,true),
            new TableColumn("SYMBOL_TOTVOL", 95, 23,true,true),
            new TableColumn("SYMBOL_TOTVAL", 130, 24,true,true),
            new TableColumn("SYMBOL_OI", 80, 25,true,true),
            new TableColumn("NO_CONTRACT", 85, 26,true),
            new TableColumn("StrikePrice", 70, 27,true,true),
            new TableColumn("ExpDate", 80, 28,true,true),
            new TableColumn("OPTIONTYPE", 43, 29,false,false),
            new TableColumn("MKTLOT", 70, 30,false,true),
            new TableColumn("SYMBOL_CHANGEOI", 85, 31,false,true),
            new TableColumn("SYMBOL_CHANGEPCOI", 70, 32,false,true),
            new TableColumn("SYMBOL_ISINNUM", 110, 33,false,false),
            new TableColumn("IMPVOL", 65, 34, false,ExColor.FromArgb(255, 187, 119), ExColor.FromArgb(255, 169, 83)),
            new TableColumn("ONE_YER_RET", 65, 35,false,true),
            new TableColumn("YER_TODATE_RET", 65, 36,false,true),
            new TableColumn("MON_ONE_RET", 65, 37,false,true),
            new TableColumn("DAY_FIVE_RET", 65, 38,false,true),
            new TableColumn("SBLBRPHIGH", 65, 39,false,true),
            new TableColumn("BLBRPLOW", 65, 40,false,true),
            new TableColumn("SYMBOL_POPEN", 85, 41,true,true),
            new TableColumn("CombinedFutOI", 95, 42,true,true),
            new TableColumn("5Days_Avg_Vol", 65, 43,true,true),
            new TableColumn("CombinedFutOIChg", 65, 44,false,true),
            new TableColumn("CombinedFutOIChgPer", 65, 45,false,true),
            new TableColumn("PerAvgVol", 65, 46,false,true),
            new TableColumn("SYMBOL_PREVOI", 85, 47,true,true)};

        /// <summary>
        /// Same 48 columns for the MultiWatch4 workspace, with most flags turned off so only a few
        /// columns show by default.
        /// </summary>
        private readonly TableColumn[] _colMultiwatch4 =
        {
            new TableColumn("FLAG", 40, 0, false,true),
            new TableColumn("Ticker", 130, 1,true,false),
            new TableColumn("Token", 65, 2,false,false),
            new TableColumn("Name", 150, 3,false,false),
            new TableColumn("Series", 25, 4,false,false),
            new TableColumn("Exchange", 15, 5,true,false),
            new TableColumn("SYMBOL_TIME", 65, 6,false),
            new TableColumn("SYMBOL_TPRICE", 85, 7,true),
            new TableColumn("SYMBOL_VOLUME", 65, 8,false),
            new TableColumn("SYMBOL_TICK", 30, 9,true),
            new TableColumn("SYMBOL_CHANGE", 65, 10,false,true),
            new TableColumn("SYMBOL_CHANGEPC", 65, 11,true,true),
            new TableColumn("SYMBOL_BIDQTY", 65, 12,false,true),
            new TableColumn("SYMBOL_BID", 85, 13,false,true),
            new TableColumn("SYMBOL_ASK", 85, 14,false,true),
            new TableColumn("SYMBOL_ASKQTY", 65, 15,false,true),
            new TableColumn("SYMBOL_TOTBID", 75, 16,false,true),
            new TableColumn("SYMBOL_TOTASK", 75, 17,false,true),
            new TableColumn("SYMBOL_OPEN", 85, 18,false,true),
            new TableColumn("SYMBOL_CLOSE", 85, 19,false,true),
            new TableColumn("SYMBOL_LOW", 85, 20,false,true),
            new TableColumn("SYMBOL_HIGH", 85, 21,false,true),
            new TableColumn("SYMBOL_AVG", 85, 22,false,true),
            new TableColumn("SYMBOL_TOTVOL", 95, 23,false,true),
            new TableColumn("SYMBOL_TOTVAL", 130, 24,false,true),
            new TableColumn("SYMBOL_OI", 80, 25,false,true),
            new TableColumn("NO_CONTRACT", 85, 26,false),
            new TableColumn("StrikePrice", 70, 27,false,true),
            new TableColumn("ExpDate", 80, 28,false,true),
            new TableColumn("OPTIONTYPE", 43, 29,false,false),
            new TableColumn("MKTLOT", 70, 30,false,true),
            new TableColumn("SYMBOL_CHANGEOI", 85, 31,false,true),
            new TableColumn("SYMBOL_CHANGEPCOI", 70, 32,false,true),
            new TableColumn("SYMBOL_ISINNUM", 110, 33,false,false),
            new TableColumn("IMPVOL", 65, 34, false,ExColor.FromArgb(255, 187, 119), ExColor.FromArgb(255, 169, 83)),
            new TableColumn("ONE_YER_RET", 65, 35,false,true),
            new TableColumn("YER_TODATE_RET", 65, 36,false,true),
            new TableColumn("MON_ONE_RET", 65, 37,false,true),
            new TableColumn("DAY_FIVE_RET", 65, 38,false,true),
            new TableColumn("SBLBRPHIGH", 65, 39,false,true),
            new TableColumn("BLBRPLOW", 65, 40,false,true),
            new TableColumn("SYMBOL_POPEN", 85, 41,false,true),
            new TableColumn("CombinedFutOI", 95, 42,false,true),
            new TableColumn("5Days_Avg_Vol", 65, 43,false,true),
            new TableColumn("CombinedFutOIChg", 65, 44,false,true),
            new TableColumn("CombinedFutOIChgPer", 65, 45,false,true),
            new TableColumn("PerAvgVol", 65, 46,false,true),
            new TableColumn("SYMBOL_PREVOI", 85, 47,false,true)
        };

        /// <summary>
        /// Empty window with no list loaded; Init still builds the table and toolbar.
        /// </summary>
        public FrmAllMarket()
        {
            Init();
        }
        /// <summary>
        /// Loads a list by key with no workspace, so the default table manager and column set are
        /// used.
        /// </summary>
        public FrmAllMarket(string watchListName)
        {
            _wlNameTm = watchListName;
            LoadMkt(watchListName);
            Core.EventManager.Invoke("WLActive", (object)WatchName);
        }

        public FrmAllMarket(string wspace, string watchListName, bool duwl)
        {
            _wlNameTm = watchListName;
            // _workSpace is readonly and must be set before LoadMkt, because Init reaches
            // InitializeTable, which reads it to choose the table manager, column set and toolbar.
            _workSpace = wspace;
            LoadMkt(watchListName);
            Core.EventManager.Invoke("WLActive", (object)WatchName);
        }

        public FrmAllMarket(string wSpace, string watchListName)
        {
            _wlNameTm = watchListName;
            _workSpace = wSpace;
            LoadMkt(watchListName);
            Tbl.Grid.Focus();
        }

        /// <summary>
        /// Shows a caller-supplied token list with no stored list behind it. Passing "FO" or "OP"
        /// as the type turns on that mode, which uses the Name column and skips visible-token
        /// subscriptions.
        /// </summary>
        public FrmAllMarket(List<int> wi, int option, string type)
        {
            // Set before Init so InitializeTable and MkToolBar already see FO/OP mode.
            _wlNameTm = type;
            _isUnderlying = true;
            _disableWlSelect = true;
            // Init must run before AddWLItems, because it creates Tbl, the row vector and the
            // toolbar buttons that loading touches.
            Init();
            AddWLItems(wi);
            // MkToolBar creates this button, and it may turn it on for FO/OP, so it is hidden here
            // after building.
            _addEmptyRowbutton.Visible = false;
        }

        /// <summary>
        /// Builds everything the other methods rely on. The row vector comes first, the view
        /// preference second and the table third, and event handlers are attached last because they
        /// use Tbl.
        /// </summary>
        private void Init()
        {
            _rowVector = new RowVector();
            // Must come before InitializeTable, because _isGridView decides which control is
            // added.
            LoadWorkspacePrefernces();
            InitializeTable();

            // Each subscription here has a matching Remove in OnHandleDestroyed; adding one here
            // without its Remove keeps a destroyed window receiving events.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("WLUpdated", OnWlUpdated);
            EventManager.Add("WLDelete", OnWlDelete);
            EventManager.Add("HighLightColor", UpdateSymbol);
            EventManager.Add("UpdateAnnouncements", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            EventManager.Add("UpdateHigh", UpdateHigh);
            EventManager.Add("UpdateLow", UpdateLow);
            EventManager.Add("RowSelection", OnRowSelection);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("UpdateFutCombinedOI", UpdateCombinedFutOi);
            EventManager.Add("Holdingqtyupdate", Holdingupdate);
            EventManager.Add("ClearPositionPersistance", ClearPositionPersistance);
            // Windows built from a fixed token list do not react to global scrip search or
            // CHANGEWL.
            if (!_isUnderlying)
            {
                EventManager.Add("AddScripToken", AddScripSearchToken);
                EventManager.Add("CHANGEWL", OnChangeWl);
            }

            Tbl.Grid.Focus();
            // OnChangeWl acts only on the current instance, so a newly built window becomes the
            // one that CHANGEWL requests apply to.
            Helper.CurrentFrmAllMarketInstance = this;
        }

        /// <summary>
        /// Readonly so that only constructors can set it; it keys the table manager, the remembered
        /// row selection and workspace events.
        /// </summary>
        private readonly string _workSpace = "";

        private void InitializeTable()
        {
            // Table layout and customisation are kept per workspace name; an empty name gives the
            // default manager.
            _tm = TableManagers.Get(_workSpace);
            _symbolLayout.WorkspaceName = _workSpace;

            // MultiWatch4 uses its own column set and a reduced toolbar.
            bool isMW4 = _workSpace == "MultiWatch4";
            TableColumn[] cols = isMW4 ? _colMultiwatch4 : _col;

            // A saved column list of a different length than the current 48 definitions is
            // replaced, so indexes in the saved layout line up with the columns; MultiWatch4 keeps
            // its saved list unchanged.
            if (!isMW4 && _tm.ColumnsList != null &&
                _tm.ColumnsList.Length != cols.Length)
            {
                _tm.ColumnsList = cols;
            }

            // FO/OP lists show the Name column instead of Ticker. This writes into the field array
            // itself, so the change stays in this instance's column set.
            if (IsFoOrOp)
            {
                cols[1].Visible = false;
                cols[3].Visible = true;
            }

            // Drag and drop is enabled for all lists, and Grid_DragDrop renumbers blank rows after
            // a move.
            Tbl = new Core.Table.Table(_tm, cols)
            {
                IsDragDropEnable = true
            };

            // Freezes columns up to Name for FO/OP and up to Ticker otherwise, matching whichever
            // identifying column is visible.
            Tbl.FreezeUpToColumn(IsFoOrOp ? "Name" : "Ticker");
            Tbl.PaintCell += tbl_PaintCell;
            Tbl.SortColumn += tbl_SortColumn;
            Tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            Tbl.Grid.MouseMove += Grid_MouseMove;
            Tbl.Grid.DragDrop += Grid_DragDrop;
            Tbl.Grid.Scroll += Grid_Scroll;
            Tbl.MouseEntered += tbl_MouseEntered;
            Tbl.MouseLeaved += tbl_MouseLeaved;
            Tbl.DoubleClick += tbl_DoubleClick;
            Tbl.PreviewKey += tbl_PreviewKey;
            Tbl.Grid.LostFocus += tbl_lostfocus;
            Tbl.Grid.GotFocus += tbl_gotfocus;
            Tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            Tbl.FillLastColumn = false;

            // Only one view is hosted at a time; OnSwitchView swaps them later.
            if (_isGridView)
            {
                AddTableControl(Tbl.Grid);
            }
            else
            {
                AddSymbolLayoutControl(_symbolLayout);
            }

            // MkToolBar creates the add, delete and empty-row buttons that AddWLItems and
            // AddIndexItem show or hide, so no list may load before this point.
            AddToolBarItems(MkToolBar());
            InitSnapQuate();
            Tbl.SortOrderColumn = -1;
            // A sort order of -1 with StrikePrice for "OP", or ExpDate otherwise, is the default
            // ordering tbl_SortColumn applies when rows come from a token list.
            Tbl.SortColumnId = _wlNameTm == "OP" ? "StrikePrice" : "ExpDate";
            Tbl.Grid.Focus();
        }

        /// <summary>
        /// Reads the stored view mode: "1" means grid, any other non-empty value means symbol
        /// layout, and an empty value keeps the grid default.
        /// </summary>
        private void LoadWorkspacePrefernces()
        {
            try
            {
                var mode = Store.Get("WorkspacePrefernces");
                if (!string.IsNullOrEmpty(mode))
                {
                    // Trim lets a value stored with surrounding spaces still count as "1".
                    _isGridView = mode.Trim() == "1";
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex.Message);
                // Any failure reading the preference falls back to the grid view.
                _isGridView = true;
            }
        }

        /// <summary>
        /// Timers start here, not in Init, so they run only once the window is loading. IV is
        /// computed on the UI thread for the initial rows.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _watch.Tick += watch_Tick;
            _watch.Interval = 2000;
            _watch.Start();
            InitTimer();

            if (Tbl.RowCount > 0)
            {
                // Selecting row 0 broadcasts the first symbol to linked windows as soon as the
                // window loads.
                tbl_RowSelectionChanged(0);
                // This writes ImpliedVolatility, which painting also reads, so it runs on the UI
                // thread.
                CalculateImpliedVolatity(_rowVector.Tokens);
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Sends WLActive or WLInActive with the current list name whenever the parent window is
        /// enabled or disabled.
        /// </summary>
        protected override void OnParentEnabledChanged(EventArgs e)
        {
            EventManager.Invoke(Parent.Enabled ? "WLActive" : "WLInActive", (object)WatchName);
            base.OnParentEnabledChanged(e);
        }

        /// <summary>
        /// Tears down in order: the table registration and selection, then trade and view
        /// subscriptions, then the user list is saved, and finally event handlers are removed.
        /// </summary>
        protected override async void OnHandleDestroyed(EventArgs e)
        {
            Tbl?.RemoveTableList(Tbl);
            if (Tbl != null)
            {
                // 1001 is the same value tbl_RowSelectionChanged stores when no row can be
                // selected.
                Tbl.selectedToken = 1001;
            }

            // async void, so release of trade subscriptions is started but not awaited before
            // teardown continues.
            UnSubscribeTradesValue();
            // FO/OP windows never add view tokens (GetVisibleCells returns early for them), so
            // only other lists release them.
            if (!IsFoOrOp)
            {
                await WL.BList.RemoveViewToken(_visibleToks);
            }

            // User lists are saved in their current row order on close; _oldWl is set first
            // because StoreWatchList writes under that name.
            if (_wlType == "W" && !string.IsNullOrEmpty(WatchName))
            {
                _oldWl = WatchName;
                StoreWatchList();
            }

            // An FO/OP window also clears the global last selected token and the table selection.
            if (IsFoOrOp)
            {
                LoginManager.LastTokenSelected = 0;
                Core.Table.Table.ClearSelection();
                Tbl.selectedToken = 1001;
            }

            // Removes every handler Init added, including the pair that is conditional on
            // _isUnderlying.
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("UpdateSym", UpdateSym);
            EventManager.Remove("WLUpdated", OnWlUpdated);
            EventManager.Remove("WLDelete", OnWlDelete);
            EventManager.Remove("HighLightColor", UpdateSymbol);
            EventManager.Remove("UpdateAnnouncements", UpdateSymbol);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            EventManager.Remove("UpdateHigh", UpdateHigh);
            EventManager.Remove("UpdateLow", UpdateLow);
            EventManager.Remove("RowSelection", OnRowSelection);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("UpdateFutCombinedOI", UpdateCombinedFutOi);
            EventManager.Remove("Holdingqtyupdate", Holdingupdate);
            EventManager.Remove("ClearPositionPersistance", ClearPositionPersistance);
            // The same condition as in Init, so only handlers that were actually added are
            // removed.
            if (!_isUnderlying)
            {
                EventManager.Remove("AddScripToken", AddScripSearchToken);
                EventManager.Remove("CHANGEWL", OnChangeWl);
            }

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Sets up the auto-scroll and flash timers.
        /// </summary>
        private void InitTimer()
        {
            _autoScrollTimer.Interval = 5000;
            _autoScrollTimer.Tick += autoScrollTimer_Tick;
            _autoScrollTimer.Start();
            // Start followed by Enabled = false leaves auto-scroll stopped with its handler
            // attached; OnAutoScrollClick turns it on.
            _autoScrollTimer.Enabled = false;
            _flashTimer.Interval = 500;
            _flashTimer.Tick += timer_Tick;
            _flashTimer.Start();
        }

        /// <summary>
        /// Splits a watchlist key into type, market id and name. A key is its type and a one-digit
        /// market id; any other text, such as "Default 30" or "Stocks", is a user list's own name.
        /// The type order matters: "SO" must be tested before the "S" it would otherwise fall into.
        /// </summary>
        private void LoadMkt(string watchListName)
        {
            try
            {
                Init();
                // Group 1 holds the matched type prefix, or is empty when the key does not start
                // with a known prefix followed by a digit, which sends the key to the final else
                // branch.
                var key = System.Text.RegularExpressions.Regex.Match(watchListName, "^(W|I|BR|F[0-9]|NO|BO|SO|BM|D|S)[0-9]").Groups[1].Value;
                if (key.StartsWith("W"))
                {
                    // A "W" key carries a one-digit id after the type that is skipped; for
                    // example, "W1My Watch1" gives the name "My Watch1" with market id 0.
                    _wlType = watchListName.Substring(0, 1);
                    WatchName = watchListName.Substring(2);
                    _mid = 0;
                    // A user list that fails to load (missing, or over the symbol limit) leaves
                    // the table empty, but the caption and subscriptions below still run.
                    AddWLItems(WatchName);
                }
                else if (key.StartsWith("I"))
                {
                    // For example, "I3ABC" gives type "I", market id 3 and name "ABC".
                    ParsePrefixedWl(watchListName, 1, 1);
                    AddIndexItem(_mid, WatchName, _wlType);
                }
                else if (key.StartsWith("BR"))
                {
                    // The two-character prefix is taken whole, so "BR1Foo" gives type "BR", market
                    // id 1 and name "Foo".
                    ParsePrefixedWl(watchListName, 2, 1);
                    AddIndexItem(_mid, WatchName, _wlType);
                }
                else if (key.StartsWith("F") ||
                         key.StartsWith("NO") ||
                         key.StartsWith("BO") ||
                         key.StartsWith("SO") ||
                         key.StartsWith("BM"))
                {
                    ParsePrefixedWl(watchListName, 2, 1);
                    AddIndexItem(_mid, WatchName, _wlType);
                }
                else if (key.StartsWith("D"))
                {
                    ParsePrefixedWl(watchListName, 1, 1);
                    AddIndexItem(_mid, WatchName, _wlType);
                }
                else if (key.StartsWith("S"))
                {
                    ParsePrefixedWl(watchListName, 1, 1);
                    AddIndexItem(_mid, WatchName, _wlType);
                }
                else
                {
                    // Treats the whole key as a user-list name with market id 0.
                    WatchName = watchListName;
                    _wlType = "W";
                    _mid = 0;
                    AddWLItems(WatchName);
                }

                // Runs after loading, so the caption carries the row count of the loaded list.
                SetCaption(WatchName);
                Typemid = watchListName;
                _oldWlType = _wlType;
                // Subscribes trade data only once _rowVector holds the loaded tokens.
                SubscribeTradesValue();
                EventManager.Invoke("WLActive", (object)WatchName);
            }
            catch (Exception ex)
            {
                // Any exception while loading is logged together with the key, and the window
                // stays with whatever had been set up so far.
                Logs.Write("Error in FrmAllMarket class load watchlist: " + watchListName + "\r\n" + ex);
            }
        }

        /// <summary>
        /// Splits a key at fixed positions: prefixLen characters of type, midLen digits of market
        /// id, and the rest as the name.
        /// </summary>
        private void ParsePrefixedWl(string watchListName, int prefixLen, int midLen)
        {
            _wlType = watchListName.Substring(0, prefixLen);
            _mid = int.Parse(watchListName.Substring(prefixLen, midLen));
            WatchName = watchListName.Substring(prefixLen + midLen);
        }

        /// <summary>
        /// Starts on-demand trade data for every row without waiting for it; windows built from a
        /// fixed token list skip this.
        /// </summary>
        private void SubscribeTradesValue()
        {
            if (!_isUnderlying)
            {
                DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Releases the trade subscriptions that SubscribeTradesValue requested for the current
        /// rows.
        /// </summary>
        private async void UnSubscribeTradesValue()
        {
            if (!_isUnderlying)
            {
                await WL.BList.RemoveTradeFnOToken(_rowVector.Tokens);
            }
        }

        /// <summary>
        /// Handles a CHANGEWL request whose payload is [market id, name, type]; any payload that is
        /// not a string array of at least three items is ignored.
        /// </summary>
        private async void OnChangeWl(object obj)
        {
            var val = obj as string[];
            if (val == null || val.Length < 3)
            {
                return;
            }

            // Every open window receives CHANGEWL, and only the window marked as current switches.
            if (Helper.CurrentFrmAllMarketInstance != this)
            {
                return;
            }

            // Releases the old rows' trade data before the row vector is replaced.
            await WL.BList.RemoveTradeFnOToken(_rowVector.Tokens);

            var oldWatchName = WatchName;
            var oldMid = _mid;
            // A market id that does not parse leaves _mid at 0.
            int.TryParse(val[0].Trim(), out _mid);
            _wlNameTm = val[1].Trim();
            WatchName = _wlNameTm;
            _wlType = val[2].Trim();
            // A user list belongs to no market (the "1" that its senders give is only the key's).
            if (_wlType == "W") _mid = 0;

            // A generic "FnO" type is resolved from the list's display name.
            if (_wlType == "FnO")
            {
                _wlType = ResolveFnOType(WatchName);
            }

            // Loads by type; either loader returns false before touching the row vector when the
            // list is missing or over the symbol limit. The old name, type and market id are then
            // restored, and the old rows stay shown.
            if (_wlType == "W" ? !AddWLItems(_wlNameTm) : !AddIndexItem(_mid, _wlNameTm, _wlType))
            {
                _wlNameTm = _oldWl;
                _wlType = _oldWlType;
                WatchName = oldWatchName;
                _mid = oldMid;
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                return;
            }

            // Subscribes the new rows only after a successful load.
            await DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens);

            GetVisibleCells(Tbl.Grid);
            // Rebuilt here because CHANGEWL supplies the parts separately; for example, "F1", 2
            // and "Near Futures" give "F12Near Futures".
            Typemid = _wlType + _mid.ToString() + WatchName;
            SetCaption(WatchName);
            _oldWl = WatchName;
            _oldWlType = _wlType;
        }

        /// <summary>
        /// Maps predefined display names to type codes; any other name becomes "D", which loads
        /// through Symbols.CashInFO.
        /// </summary>
        private static string ResolveFnOType(string watchName)
        {
            switch (watchName)
            {
                case "Near Futures": return "F1";
                case "Next Futures": return "F2";
                case "Far Futures": return "F3";
                case "Nifty Near Options": return "NO";
                case "Bank Nifty Near Options": return "BO";
                case "Sensex Near Options": return "SO";
                case "Board Meetings Watch": return "BM";
                default: return "D";
            }
        }

        /// <summary>
        /// Switches lists through the selection dialog; a cancelled dialog changes nothing.
        /// </summary>
        private async void OnSelectWlClick(object sender, EventArgs e)
        {
            var frm = new SelectWatchListDialog(WatchName);
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Remembers the outgoing name so a user list can be saved under it and restored if the
            // switch fails.
            _oldWl = WatchName;
            var omid = _mid;
            // Only user lists are saved, and only when they have a name.
            if (_oldWlType == "W" && !string.IsNullOrEmpty(_oldWl))
            {
                StoreWatchList();
            }
            EventManager.Invoke("WLInActive", (object)WatchName);
            WatchName = frm.SelectedWLName;
            // An empty selection stops here, after the outgoing list has been saved and announced
            // inactive.
            if (string.IsNullOrEmpty(WatchName))
            {
                return;
            }
            _mid = frm.MID;
            // Picking the same market id and name again does not reload.
            if (omid == _mid && _oldWl == WatchName)
            {
                return;
            }
            var type = frm.Type;
            // ToList copies the tokens, because the load that follows clears the row vector, and
            // FinaliseSwitchWl still needs the old tokens to release their trade data.
            var oldWatchItems = _rowVector.Tokens.ToList();
            var isAllowSwitchWl = SwitchWl(type, frm.MID, frm.SelectedWLName, frm.Type);
            await FinaliseSwitchWl(isAllowSwitchWl, type, frm.MID, frm.SelectedWLName, oldWatchItems);
        }

        /// <summary>
        /// Same switch sequence as OnSelectWlClick with the name, type and market id given
        /// directly; the favourites menu calls it with type "W" and market id 0.
        /// </summary>
        private void ChangeWL(string watchname, string watchtype, int mid)
        {
            _oldWl = WatchName;
            var omid = _mid;
            if (_oldWlType == "W" && !string.IsNullOrEmpty(_oldWl))
            {
                StoreWatchList();
            }
            EventManager.Invoke("WLInActive", (object)WatchName);
            WatchName = watchname;
            if (string.IsNullOrEmpty(WatchName))
            {
                return;
            }
            _mid = mid;
            if (omid == _mid && _oldWl == WatchName)
            {
                return;
            }
            var type = watchtype;
            var oldWatchItems = _rowVector.Tokens.ToList();
            var isAllowSwitchWl = SwitchWl(type, mid, watchname, watchtype);
            // Called without awaiting, so the caption and subscription updates run in the
            // background of this method.
            FinaliseSwitchWl(isAllowSwitchWl, type, mid, watchname, oldWatchItems);
        }

        /// <summary>
        /// A user list ignores the market id and loads by name. The listed predefined types load
        /// through AddIndexItem, and any other type returns false without loading.
        /// </summary>
        private bool SwitchWl(string type, int mid, string name, string watchtype)
        {
            if (type == "W")
            {
                _mid = 0;
                return AddWLItems(name);
            }
            // Short-circuits, so for an unknown type AddIndexItem is never called and the current
            // rows stay as they were.
            return (type == "I" || type == "D" || type.StartsWith("F")
                || type == "WK" || type == "BR" || type == "NO"
                || type == "BO" || type == "SO" || type == "BM")
                && AddIndexItem(mid, name, watchtype);
        }

        /// <summary>
        /// Completes or rolls back a switch. On success it moves trade subscriptions from the old
        /// tokens to the new rows and records the new list as current.
        /// </summary>
        private async Task FinaliseSwitchWl(bool isAllowSwitchWl, string type, int mid,
            string name, List<int> oldWatchItems)
        {
            // Every failing path leaves the row vector untouched, so restoring the name and type
            // is enough to keep the old list consistent.
            if (!isAllowSwitchWl)
            {
                WatchName = _oldWl;
                _wlType = _oldWlType;
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                return;
            }
            // The old tokens are released before the new ones are requested; both calls are
            // awaited so they run in that order.
            await WL.BList.RemoveTradeFnOToken(oldWatchItems);
            await DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens);
            if (string.IsNullOrEmpty(WatchName))
            {
                return;
            }
            SetCaption(WatchName);
            GetVisibleCells(Tbl.Grid);
            Typemid = type + mid.ToString() + name;
            _oldWl = WatchName;
            // The old type and the current type both take the new type, so the next switch rolls
            // back to this list.
            _oldWlType = _wlType = type;
            EventManager.Invoke("WLActive", (object)WatchName);
        }

        /// <summary>
        /// Replaces the rows with the given tokens as they are, with no existence check and no
        /// symbol limit; a null or empty list leaves zero rows.
        /// </summary>
        public void AddWLItems(List<int> wi)
        {
            _rowVector.ClearTokens();
            if (wi == null || wi.Count == 0)
            {
                Tbl.RowCount = 0;
                return;
            }
            foreach (var t in wi)
            {
                _rowVector.Add(t);
                AddToFlash(t);
                TryAddPPrice(t);
            }
            // The row count is set before sorting, and tbl_SortColumn then reorders the rows by
            // the current sort column.
            Tbl.RowCount = _rowVector.TokenCount();
            tbl_SortColumn();
            Tbl.InvalidateTable();
            PopulateSymbolLayoutTokens();
        }

        /// <summary>
        /// Loads a stored user list, putting blank rows back at their saved positions. It returns
        /// false, with nothing changed, when the list is missing or larger than
        /// FeatureMaster.TotalSymbol; blank rows count toward that limit.
        /// </summary>
        private bool AddWLItems(string wlName)
        {
            var wiLoad = WL.WList.GetWLItems(wlName);
            if (wiLoad == null)
            {
                return false;
            }
            // The limit check comes before ClearTokens, which is what lets callers roll back a
            // failed switch just by restoring the name.
            if (wiLoad.Count > FeatureMaster.TotalSymbol)
            {
                return false;
            }
            _rowVector.ClearTokens();
            var wi = new List<int>();
            var rows = new List<int>();
            foreach (var t in wiLoad.ToList())
            {
                // A stored token above 1000 whose symbol no longer exists is removed from the
                // stored list and from the view subscriptions instead of being shown.
                if (t > 1000 && !Symbols.Symbols.Exist(t))
                {
                    WL.WList.RemoveItem(wlName, t);
                    if (_visibleToks.Contains(t))
                    {
                        _visibleToks.Remove(t);
                        WL.BList.RemoveViewToken(t);
                    }
                    continue;
                }
                // Blank rows are set aside so they can be placed by their index after the symbols
                // are collected.
                if (t < 1000)
                {
                    rows.Add(t);
                }
                else
                {
                    wi.Add(t);
                }
                if (t > 1000)
                {
                    AddToFlash(t);
                    TryAddPPrice(t);
                }
            }
            // Sorting ascending lets each insert land at its final index. Symbols [A,B,C] with
            // blanks [1,3] give [A,1,B,C] and then [A,1,B,3,C].
            rows.Sort();
            foreach (var r in rows)
            {
                // A blank whose index is past the end of the list built so far is dropped; for
                // example, blank 7 with three symbols is skipped.
                if (r <= wi.Count)
                {
                    wi.Insert(r, r);
                }
            }
            foreach (var t in wi)
            {
                _rowVector.Add(t);
            }
            Tbl.RowCount = _rowVector.TokenCount();

            // Editing buttons appear only for user lists. AddIndexItem hides them again for
            // predefined sets.
            _addSymbolButton.Visible = true;
            _deleteButton.Visible = true;
            _deleteAllButton.Visible = true;
            // MkMultiWatch4Toolbar does not create the empty-row button, so it is left alone in
            // that workspace.
            if (_workSpace != "MultiWatch4")
            {
                _addEmptyRowbutton.Visible = true;
            }

            PopulateSymbolLayoutTokens();

            // Re-runs selection for the current cell, so linked windows follow the symbol now in
            // that row.
            if (Tbl.CurrentCell != null)
            {
                tbl_RowSelectionChanged(Tbl.CurrentCell.RowIndex);
                Tbl.InvalidateTable();
            }
            return true;
        }

        /// <summary>
        /// Loads a predefined token set. The result has no blank rows and is not editable, so the
        /// editing buttons are hidden.
        /// </summary>
        private bool AddIndexItem(int mid, string ind, string type)
        {
            var wiLoad = ResolveIndexTokens(mid, ind, type);
            if (wiLoad == null)
            {
                return false;
            }
            // Spread lists ("S") skip the symbol limit.
            if (wiLoad.Count > FeatureMaster.TotalSymbol && type != "S")
            {
                return false;
            }
            Tbl.RowCount = 0;
            _rowVector.ClearTokens();
            foreach (var t in wiLoad)
            {
                // Tokens whose symbol no longer exists are skipped, except in spread lists, where
                // every token is kept.
                if (Symbols.Symbols.Exist(t) || type == "S")
                {
                    _rowVector.Add(t);
                    AddToFlash(t);
                    TryAddPPrice(t);
                }
            }
            // Predefined sets cannot be edited from this window.
            _addSymbolButton.Visible = false;
            _deleteButton.Visible = false;
            _deleteAllButton.Visible = false;
            if (_workSpace != "MultiWatch4")
            {
                _addEmptyRowbutton.Visible = false;
            }
            Tbl.RowCount = _rowVector.TokenCount();
            Tbl.InvalidateTable();
            PopulateSymbolLayoutTokens();
            return true;
        }

        /// <summary>
        /// Returns the tokens for a predefined type, or null for an unknown type, which makes
        /// AddIndexItem fail.
        /// </summary>
        private static List<int> ResolveIndexTokens(int mid, string ind, string type)
        {
            switch (type)
            {
                case "I":
                    // A one-character name loads a group list. Longer names load mapped tokens,
                    // and a null result becomes an empty list, so type "I" never fails for a
                    // missing mapping.
                    return ind.Length == 1
                        ? Groups.BSEGroupList(mid, ind)
                        : SIMap.MappedTokensList(mid, ind) ?? new List<int>();
                case "D":
                    return Symbols.Symbols.CashInFO(mid);
                case "F1":
                    return Symbols.Symbols.FutMonthToks(mid, 1);
                case "F2":
                    return Symbols.Symbols.FutMonthToks(mid, 2);
                case "F3":
                    return Symbols.Symbols.FutMonthToks(mid, 3);
                case "NO":
                    return IndexTokenList.GetIndexNearOptions("NIFTY 50");
                case "BO":
                    return IndexTokenList.GetIndexNearOptions("NIFTY BANK");
                case "SO":
                    return IndexTokenList.GetIndexNearOptions("SENSEX");
                case "WK":
                    // Same month lookup as F1–F3, with 99 in place of the month number.
                    return Symbols.Symbols.FutMonthToks(mid, 99);
                case "BR":
                    return WL.WList.GetBrWLItems(ind);
                case "BM":
                    return BMHelperProcess.GetBoardMeetingsTokens(mid);
                case "S":
                    return Symbols.Symbols.SpreadTokens();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Records a token once, with the value 4.
        /// </summary>
        private void AddToFlash(int token)
        {
            // The lock covers the check and the add together, so two threads cannot both add the
            // same key.
            lock (Flash.SyncRoot)
            {
                if (!Flash.ContainsKey(token))
                {
                    Flash.Add(token, 4);
                }
            }
        }

        /// <summary>
        /// Seeds the last-price cache with the current traded price, so the first price flash has
        /// something to compare against.
        /// </summary>
        private void TryAddPPrice(int token)
        {
            if (_pPrice.ContainsKey(token))
            {
                return;
            }
            // A price that does not parse is stored as 0, which ApplyPriceFlash treats as having
            // no previous price.
            float.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out var val);
            _pPrice.Add(token, val);
        }

        /// <summary>
        /// Adds a scrip from global search. It is allowed only for user lists. The current row
        /// order is saved before inserting after the selected token, and the list's windows then
        /// show the new rows.
        /// </summary>
        private async void AddScripSearchToken(object obj)
        {
            if (obj == null)
            {
                return;
            }
            // The payload is expected to be a boxed token id.
            var token = (int)obj;
            if (!_wlType.StartsWith("W"))
            {
                ConfirmBox.Show(
                    "You cannot add scrips to predefined watchlist. " +
                    "\r\nPlease switch to user created watchlist",
                    ConfirmBox.Buttons.OK,
                    ConfirmBox.Icons.Information);
                return;
            }
            var tok = new List<int> { token };
            WL.WList.UpdateWLItems(WatchName, _rowVector.Tokens);
            var act = WL.WList.AddWLItems(WatchName, tok, _selectedToken);
            // When the add reports no new tokens but a token was requested, the view scrolls to
            // that token's existing row instead.
            if (act.Count <= 0 && tok.Count > 0)
            {
                ScrollToToken(tok[0]);
            }
            // Requests trade data only for the tokens the add reported.
            await DataParseSnap.AddOnDemandFnOTokens(act);
            // Makes the next paint recompute the visible tokens so that new rows get view data.
            _isfirstload = true;
        }

        /// <summary>
        /// Deletes the selected row from the stored list and from the view, then re-selects the row
        /// that moved into its place.
        /// </summary>
        private void RemoveWlItem(string wlName)
        {
            var index = Tbl.SelectedRowIndex;
            if (index < 0)
            {
                return;
            }
            // For a blank row this is its index value, which is removed from the stored list the
            // same way as a symbol token.
            var i = _rowVector.Token(index);
            WL.WList.RemoveItem(wlName, i);
            if (_visibleToks.Contains(i))
            {
                _visibleToks.Remove(i);
                WL.BList.RemoveViewToken(i);
            }
            // The vector is rebuilt from Token(i) before the removal, so the removal applies to
            // the order currently shown.
            RebuildRowVector();
            _rowVector.Remove(i);
            // Saves the remaining rows in their shown order, so the stored list matches the grid.
            WL.WList.UpdateWLItems(WatchName, _rowVector.Tokens);
            Tbl.RowCount = _rowVector.Count;
            Tbl.InvalidateTable();
            PopulateSymbolLayoutTokens();
            // Re-selects at the same index unless the deleted row was the last one; with 5 rows,
            // deleting row 4 leaves RowCount 4, and nothing is selected.
            if (index != Tbl.RowCount)
            {
                tbl_RowSelectionChanged(index);
            }
        }

        /// <summary>
        /// Empties the table and the stored list and releases every view subscription this window
        /// holds.
        /// </summary>
        private async void RemoveAll(string wlName)
        {
            Tbl.RowCount = 0;
            WL.WList.RemoveAll(wlName);
            await WL.BList.RemoveViewToken(_visibleToks);
            _visibleToks.Clear();
            _rowVector.ClearTokens();
            Tbl.InvalidateTable();
            PopulateSymbolLayoutTokens();
        }

        /// <summary>
        /// Clears the grid rows directly instead of setting RowCount, and leaves the stored list
        /// alone.
        /// </summary>
        public void ClearTable()
        {
            _rowVector.ClearTokens();
            Tbl.Grid.Rows.Clear();
            PopulateSymbolLayoutTokens();
        }

        /// <summary>
        /// Rewrites the vector from Token(0) to Token(n-1), so the order Token reports becomes the
        /// stored order.
        /// </summary>
        private void RebuildRowVector()
        {
            var ftokens = Enumerable.Range(0, _rowVector.TokenCount())
                .Select(i => _rowVector.Token(i)).ToList();
            _rowVector.ClearTokens();
            foreach (var t in ftokens)
            {
                _rowVector.Add(t);
            }
        }

        /// <summary>
        /// Writes the rows in their shown order under _oldWl, not under WatchName.
        /// </summary>
        private void StoreWatchList()
        {
            var ftokens = Enumerable.Range(0, _rowVector.TokenCount())
                .Select(i => _rowVector.Token(i)).ToList();
            WL.WList.StoreWLItems(_oldWl, ftokens);
        }

        /// <summary>
        /// Used only for the symbol-layout view, which shows every row; the grid view relies on
        /// GetVisibleCells instead.
        /// </summary>
        private void PopulateSymbolLayoutTokens()
        {
            // In grid view, view subscriptions follow scrolling through GetVisibleCells, so
            // nothing is done here.
            if (_isGridView)
            {
                return;
            }
            _symbolLayout.TokenList = _rowVector.Tokens;
            _symbolLayout.Invalidate(true);
            // The layout shows all rows, so all are requested and the previously visible set is
            // released; neither call is awaited.
            DataParseSnap.BestAddTokens(_rowVector.Tokens).ConfigureAwait(false);
            WL.BList.RemoveViewToken(_visibleToks).ConfigureAwait(false);
            _visibleToks = _rowVector.Tokens;
        }

        /// <summary>
        /// Brings view subscriptions in line with what is on screen: new tokens are added, ones
        /// that left are released, and _visibleToks records the result.
        /// </summary>
        private async void GetVisibleCells(DataGridView dgv)
        {
            if (IsFoOrOp)
            {
                return;
            }
            List<int> btoks;
            if (_isGridView)
            {
                var count = dgv.DisplayedRowCount(true);
                if (count <= 0)
                {
                    return;
                }
                // The range is the displayed rows widened by 5 on each side. With the first row 20
                // and 15 rows shown, last is 34 and the range covers rows 15 to 38, since e is
                // exclusive.
                var first = dgv.FirstDisplayedScrollingRowIndex;
                var last = (first + count) - 1;
                // Clamped so the widened range never leaves the row vector.
                var s = Math.Max(0, first - 5);
                var e = Math.Min(_rowVector.Count, last + 5);
                btoks = Enumerable.Range(s, e - s)
                    .Select(i => _rowVector.Token(i)).ToList();
            }
            else
            {
                btoks = _symbolLayout.TokenList;
            }
            // Set differences between the new range and the previous one. Only these tokens are
            // added or released, so unchanged rows keep their subscription.
            var toks = btoks.Except(_visibleToks).ToList();
            var remToks = _visibleToks.Except(btoks).ToList();
            // An empty range keeps the previous set unchanged.
            if (btoks.Count > 0)
            {
                if (_visibleToks.Count > 0)
                {
                    await DataParseSnap.BestAddTokens(toks);
                    await WL.BList.RemoveViewToken(remToks);
                }
                else
                {
                    await DataParseSnap.BestAddTokens(btoks);
                }
                // Recorded only after the subscription calls have finished.
                _visibleToks = btoks;
            }
        }

        /// <summary>
        /// Reloads only in the window that shows the updated list, and refreshes the row count in
        /// its caption.
        /// </summary>
        private void OnWlUpdated(object o)
        {
            var watchlistName = o.ToString();
            if (WatchName != watchlistName)
            {
                return;
            }
            AddWLItems(watchlistName);
            SetCaption(watchlistName);
        }

        /// <summary>
        /// Matches against the name held by the delete dialog rather than the event argument.
        /// </summary>
        private void OnWlDelete(object o)
        {
            // Other windows showing other lists ignore the deletion.
            if (FrmDeleteWatchList.DeleteWatchListName != WatchName)
            {
                return;
            }
            _rowVector.ClearTokens();
            Tbl.RowCount = 0;
            SetCaption("");
            _addSymbolButton.Visible = false;
            _deleteButton.Visible = false;
            _deleteAllButton.Visible = false;
            // MultiWatch4 windows do not create this button.
            if (_addEmptyRowbutton != null)
            {
                _addEmptyRowbutton.Visible = false;
            }
            Tbl.InvalidateTable();
        }

        /// <summary>
        /// Central selection handler: records the selected token globally and for the context menu,
        /// remembers the row, and broadcasts symbol changes to linked windows.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            try
            {
                // While row selection is disabled on the table, the selection is cleared and 1001
                // marks that no token is selected.
                if (!Tbl.AllowRowSelect)
                {
                    Core.Table.Table.ClearSelection();
                    LoginManager.LastTokenSelected = 1001;
                    return;
                }
                // A negative index means no row, and is recorded with the same 1001 value.
                if (rowIndex < 0)
                {
                    LoginManager.LastTokenSelected = 1001;
                    return;
                }
                var t = _rowVector.Token(rowIndex);
                // Re-selecting the same token only refreshes the global last token, so linked
                // windows are not notified again.
                if (_selectedToken == t)
                {
                    LoginManager.LastTokenSelected = t;
                    return;
                }
                // Selecting a row makes this window the target of CHANGEWL requests.
                if (Helper.CurrentFrmAllMarketInstance != this)
                {
                    Helper.CurrentFrmAllMarketInstance = this;
                }
                LoginManager.LastTokenSelected = t;
                _selectedToken = t;
                Tbl.ClearSelection(Tbl);
                // Guards against an index past the grid's rows, which can happen while RowCount
                // and the grid disagree.
                if (Tbl.Grid.Rows.Count > rowIndex)
                {
                    Tbl.Grid.Rows[rowIndex].Selected = true;
                }
                _pSelectedRowIndex = rowIndex;
                _cMenuSym.selectedToken = t;
                Tbl.selectedToken = t;
                LoginManager.TradingQty = 0;
                // Remembers the row under the list key, so focus and RowSelection events can
                // restore it later.
                UpsertWorkspaceRow(_wlNameTm, rowIndex);
                // Blank rows (1000 or below) are never broadcast to workspace windows.
                if (_workSpace != "" && t > 1000)
                {
                    EventManager.Invoke(_workSpace, (object)t);
                    if (!LoginManager.FormLastToken.ContainsKey("WSForm"))
                    {
                        LoginManager.FormLastToken.Add("WSForm", t);
                    }
                    else
                    {
                        LoginManager.FormLastToken["WSForm"] = t;
                    }
                    UpsertWorkspaceRow(_workSpace, rowIndex);
                }
                if (t > 1000)
                {
                    EventManager.Invoke("SymbolChanged", (object)t);
                    // The extra StandardwithFO event goes out only from the StandardAndFO
                    // workspace, and never from FO/OP windows.
                    if (!IsFoOrOp && _workSpace == "StandardAndFO")
                    {
                        EventManager.Invoke("StandardwithFO", (object)t);
                    }
                    // The payload is the token and the workspace name joined by a tab, for example
                    // "5001\tStandardAndFO".
                    EventManager.Invoke("ChartSymbolChanged", (object)(t + "\t" + _workSpace));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Static, so every window shares it; it is keyed by workspace name or by list key, and the
        /// last selected row is stored under each.
        /// </summary>
        private static readonly Dictionary<string, int> WorkspaceRowIndex = new Dictionary<string, int>();

        /// <summary>
        /// Restores the remembered row, trying the workspace key first, then the list key, and
        /// otherwise selecting the first row.
        /// </summary>
        private void OnRowSelection(object obj)
        {
            var workspacePage = _workSpace;
            if (!RestoreRowSelection(workspacePage) &&
                !RestoreRowSelection(_wlNameTm))
            {
                SelectFirstRow();
            }
        }

        /// <summary>
        /// Returns true whenever a row index is remembered for the key, even if the grid has no
        /// rows; this stops the fallback in OnRowSelection.
        /// </summary>
        private bool RestoreRowSelection(string key)
        {
            if (string.IsNullOrEmpty(key) || !WorkspaceRowIndex.ContainsKey(key))
            {
                return false;
            }
            var rowIndex = WorkspaceRowIndex[key];
            // An empty grid has nothing to select, but the key still counts as found.
            if (Tbl.Grid.Rows.Count <= 0)
            {
                return true;
            }
            // A remembered index past the last row falls back to row 0; for example, a stored 12
            // with 5 rows selects row 0.
            Tbl.Grid.Rows[Tbl.Grid.Rows.Count <= rowIndex ? 0 : rowIndex].Selected = true;
            return true;
        }

        private bool SelectFirstRow()
        {
            if (Tbl.Grid.Rows.Count > 0)
            {
                Tbl.Grid.Rows[0].Selected = true;
            }
            return true;
        }

        /// <summary>
        /// Inserts or overwrites the remembered row for a key; an empty key is ignored.
        /// </summary>
        private static void UpsertWorkspaceRow(string key, int rowIndex)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (WorkspaceRowIndex.ContainsKey(key))
            {
                WorkspaceRowIndex[key] = rowIndex;
                return;
            }
            WorkspaceRowIndex.Add(key, rowIndex);
        }

        /// <summary>
        /// Builds the hover quote popup: a bordered panel sized to the quote control, with a title
        /// strip on top, starting hidden.
        /// </summary>
        private void InitSnapQuate()
        {
            _pnlSnap = new Panel { BorderStyle = BorderStyle.FixedSingle };
            _tsSnap = new CToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            _tslblSnapTitle = new ToolStripLabel();
            _tsSnap.Items.Add(_tslblSnapTitle);
            _snapQuote = new SnapQuoteDQ { Dock = DockStyle.Fill };
            _pnlSnap.Width = _snapQuote.Width;
            _pnlSnap.Height = _snapQuote.Height;
            _pnlSnap.Controls.Add(_snapQuote);
            _pnlSnap.Controls.Add(_tsSnap);
            _pnlSnap.Visible = false;
            // Added to the main application form rather than to this window, so the popup can be
            // placed anywhere on screen over other controls.
            AppFrame.AppForm.Controls.Add(_pnlSnap);
            _snapQuote.MouseHover += snapQuoteGetFocus;
            _snapQuote.MouseLeave += snapQuoteLostFocus;
        }

        /// <summary>
        /// Only records the pointer, in grid coordinates; tbl_MouseEntered converts it to screen
        /// coordinates when placing the popup.
        /// </summary>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            _snapLocation = e.Location;
        }

        private void snapQuoteGetFocus(object sender, EventArgs e)
        {
            _isSnapHoverd = true;
        }

        private void snapQuoteLostFocus(object sender, EventArgs e)
        {
            _isSnapHoverd = false;
        }

        /// <summary>
        /// Leaving a cell cancels any pending popup and hides the visible one, unless the mouse has
        /// moved onto the popup itself.
        /// </summary>
        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            CancelSearchDebounce();
            if (_pnlSnap != null && !_isSnapHoverd)
            {
                _pnlSnap.Visible = false;
            }
        }

        /// <summary>
        /// Shows the quote popup for a symbol row when the pointer rests on its Ticker, Token or
        /// Name cell, after a debounce.
        /// </summary>
        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            if (!_showSnap)
            {
                if (_pnlSnap != null)
                {
                    _pnlSnap.Visible = false;
                }
                return;
            }
            if (rowIndex < 0 || _snapQuote == null)
            {
                return;
            }
            // Blank rows have no quote to show.
            var t = _rowVector.Token(rowIndex);
            if (t < 1000)
            {
                return;
            }
            // Other columns never trigger the popup, so hovering over price cells does not cover
            // the grid.
            var col = Tbl.GetColumnID(colIndex);
            if (col != "Ticker" && col != "Token" && col != "Name")
            {
                return;
            }
            _tslblSnapTitle.Text = " " + Strings.Strings.Get("SNAPQUOTE") + " - " + Symbols.Symbols.Name(t);
            // Only the last hover within 500 ms runs this, so sweeping across rows does not load a
            // quote for every row passed.
            DebounceSearch(() =>
            {
                _snapQuote.ChangeSymbol(t);
                var loc = Tbl.Grid.PointToScreen(_snapLocation);
                // A popup that would end within 22 px of the bottom of the working area opens
                // above the pointer. With height 300, a working height of 1040 and Y 800, 1100 >
                // 1018, so Y becomes 800 - 325 = 475.
                if ((loc.Y + _pnlSnap.Height) > ExScreen.PrimaryScreen.WorkingArea.Height - 22)
                {
                    loc.Y -= _pnlSnap.Height + 25;
                }
                _pnlSnap.Location = loc;
                _pnlSnap.Visible = true;
                _pnlSnap.BringToFront();
            });
        }

        /// <summary>
        /// Runs the action after the delay unless a later call or CancelSearchDebounce cancels it
        /// first, so at most the latest action runs.
        /// </summary>
        private async void DebounceSearch(Action action, int delayMs = 500)
        {
            // Cancelling the previous token makes its pending Task.Delay throw
            // TaskCanceledException, which is swallowed below.
            _searchDebounceCts?.Cancel();
            _searchDebounceCts?.Dispose();
            _searchDebounceCts = new CancellationTokenSource();
            var token = _searchDebounceCts.Token;
            try
            {
                // As an async void method started on the UI thread, the action resumes on the UI
                // thread, so it may touch controls.
                await Task.Delay(delayMs, token);
                if (!token.IsCancellationRequested)
                {
                    action();
                }
            }
            catch (TaskCanceledException)
            {
            }
        }

        /// <summary>
        /// Cancels any pending action; setting the field to null lets the ?. calls in
        /// DebounceSearch skip the old source.
        /// </summary>
        private void CancelSearchDebounce()
        {
            _searchDebounceCts?.Cancel();
            _searchDebounceCts?.Dispose();
            _searchDebounceCts = null;
        }

        /// <summary>
        /// Refreshes view subscriptions once the grid has scrolled more than 5 rows up or down in
        /// total; FO/OP windows skip it.
        /// </summary>
        private void Grid_Scroll(object sender, ScrollEventArgs e)
        {
            if (IsFoOrOp)
            {
                return;
            }
            if (e == null || e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }
            // Net movement is accumulated, so scrolling 3 down and then 3 more reaches 6 and
            // triggers a refresh, while 3 down and 3 up cancel out.
            _inCnt += e.NewValue - e.OldValue;
            if (_inCnt > 5 || _inCnt < -5)
            {
                GetVisibleCells(Tbl.Grid);
                _inCnt = 0;
            }
        }

        /// <summary>
        /// Moves one row to a new position and renumbers blank rows so that each blank's value
        /// still equals its new row index.
        /// </summary>
        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            if (Tbl.DragDropTargetIndex <= -1)
            {
                return;
            }
            if (e.Effect != DragDropEffects.Move)
            {
                return;
            }
            var token = _rowVector.Token(Tbl.DragDropSourceIndex);
            // When moving down, the removal shifts later rows up by one, so the target drops by
            // one; dragging row 0 to target 3 inserts at 2.
            var index = Tbl.DragDropTargetIndex > Tbl.DragDropSourceIndex
                ? Tbl.DragDropTargetIndex - 1
                : Tbl.DragDropTargetIndex;
            var ftokens = Enumerable.Range(0, _rowVector.TokenCount())
                .Select(i => _rowVector.Token(i)).ToList();
            ftokens.RemoveAt(Tbl.DragDropSourceIndex);
            // Blank rows after the removed row move up, so their values drop by one; [A,B,2,C]
            // without A becomes [B,1,C].
            for (var j = 0; j < ftokens.Count; j++)
            {
                if (ftokens[j] >= Tbl.DragDropSourceIndex && ftokens[j] < 1000)
                {
                    ftokens[j]--;
                }
            }
            // A dragged blank row takes the index of its new position as its value.
            if (token < 1000)
            {
                token = index;
            }
            ftokens.Insert(index, token);
            // Blank rows at or after the insertion point move down by one, except the inserted row
            // itself. Moving blank 1 in [A,1,B,C] to target 4 gives [A,B,C,3].
            for (var j = 0; j < ftokens.Count; j++)
            {
                if ((ftokens[j] < 1000) && (ftokens[j] != token) && (ftokens[j] >= index))
                {
                    ftokens[j]++;
                }
            }
            // The vector is rebuilt from the renumbered list, so the shown order and the stored
            // order agree.
            _rowVector.ClearTokens();
            foreach (var t in ftokens)
            {
                _rowVector.Add(t);
            }
            // Selects the moved row at its new index, then saves the new order to the stored list.
            tbl_RowSelectionChanged(index);
            WL.WList.UpdateWLItems(WatchName, _rowVector.Tokens);
            Tbl.InvalidateTable();
            PopulateSymbolLayoutTokens();
        }

        /// <summary>
        /// Keyboard shortcuts: Ctrl+W opens the list selector; Ctrl+Insert, Insert and Delete edit
        /// only user lists; unmodified letters and digits start a type-ahead search.
        /// </summary>
        private void tbl_PreviewKey(PreviewKeyDownEventArgs e)
        {
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.W)
            {
                OnSelectWlClick(null, null);
            }
            // Ctrl+Insert is tested before plain Insert, because the plain Insert check ignores
            // modifiers and would otherwise catch it.
            if (e.Modifiers == Keys.Control &&
                e.KeyCode == Keys.Insert &&
                _wlType.StartsWith("W"))
            {
                EventManager.Invoke("SetScripFocus", (object)null);
            }
            else if (e.KeyCode == Keys.Insert && _wlType.StartsWith("W"))
            {
                AddNewSymbol();
            }
            else if (e.KeyCode == Keys.Delete && _wlType.StartsWith("W"))
            {
                RemoveWlItem(WatchName);
                SetCaption(WatchName);
            }
            // Only unmodified keys search, so the Ctrl shortcuts above are not also typed into the
            // search.
            if (e.Modifiers == Keys.None)
            {
                // The checks cover letters A to Z by key value, D1 to D9 (D0 is excluded by the
                // strict >), and the numpad keys strictly between NumPad0 and NumPad9.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90) ||
                    (e.KeyCode > Keys.D0 && e.KeyCode <= Keys.D9) ||
                    (e.KeyCode > Keys.NumPad0 && e.KeyCode < Keys.NumPad9))
                {
                    SearchWatchlistText(e);
                }
            }
        }

        /// <summary>
        /// Jumps to the first row whose name or ticker starts with the keys typed so far.
        /// </summary>
        private void SearchWatchlistText(PreviewKeyDownEventArgs e)
        {
            // The first key turns on the _watch timer, and the key is cleared at its next tick, at
            // most two seconds later, however many keys follow.
            if (_searchKey == "")
            {
                _watch.Enabled = true;
            }
            _searchKey += e.KeyCode.ToString();
            // A digit key's name is "D" and the digit, so "D5" becomes "5", and that digit
            // replaces anything typed before.
            if ((e.KeyCode > Keys.D0) && (e.KeyCode <= Keys.D9))
            {
                _searchKey = e.KeyCode.ToString().Substring(1, 1);
            }
            var ftokens = _rowVector.Tokens;
            for (var i = 0; i < ftokens.Count; i++)
            {
                var s = Symbols.Symbols.Name(ftokens[i]);
                var ts = Symbols.Symbols.Ticker(ftokens[i]);
                // The match is case-sensitive, and the first match in row order wins.
                if (s.StartsWith(_searchKey) || ts.StartsWith(_searchKey))
                {
                    var cell = Tbl.Grid.Rows[i].Cells["Name"];
                    // Prefers the Name cell and falls back to Ticker when Name is not displayed;
                    // the current cell moves only if the chosen cell is on screen.
                    cell = cell.Displayed ? cell : Tbl.Grid.Rows[i].Cells["Ticker"];
                    if (cell.Displayed)
                    {
                        Tbl.CurrentCell = cell;
                    }
                    // Scrolls to the match even when no displayed cell could be made current.
                    Tbl.SetScrollIndex(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Resets the type-ahead search and stops the timer until the next first key.
        /// </summary>
        private void watch_Tick(object sender, EventArgs e)
        {
            _searchKey = "";
            _watch.Enabled = false;
        }

        private void OnAddSymbol(object sender, EventArgs e)
        {
            AddNewSymbol();
        }

        private void OnRemoveSymbol(object sender, EventArgs e)
        {
            RemoveWlItem(WatchName);
            SetCaption(WatchName);
        }

        /// <summary>
        /// Clears the whole list, but only after the user confirms.
        /// </summary>
        private void OnRemoveSymbolAll(object sender, EventArgs e)
        {
            if (ConfirmBox.Show(
                    "Are you sure you want clear this watch list?",
                    ConfirmBox.Buttons.YesNo,
                    ConfirmBox.Icons.Question) != DialogResult.Yes)
            {
                return;
            }
            RemoveAll(WatchName);
            SetCaption(WatchName);
        }

        /// <summary>
        /// Opens the scrip picker; when the picker reports its selection, the callback adds the
        /// tokens after the selected row.
        /// </summary>
        private void AddNewSymbol()
        {
            var sf = SymbolsSelectionDialog.Instance(WatchName);
            sf.OnScripSelectionDone = async () =>
            {
                // Counts the selected tokens that are not already in the list, which is how many
                // rows the add will insert.
                var dups = sf.Tokens.Except(_rowVector.Tokens).Count();
                if (dups > 0)
                {
                    var l = Enumerable.Range(0, _rowVector.TokenCount())
                        .Select(i => _rowVector.Token(i)).ToList();
                    // Blank rows at or below the selected row move down by that count; with the
                    // selection at row 2, blank value 4 and 3 new tokens, the blank becomes 7.
                    for (var i = 0; i < l.Count; i++)
                    {
                        if (l[i] >= _pSelectedRowIndex && l[i] < 1000)
                        {
                            l[i] += dups;
                        }
                    }
                    _rowVector.ClearTokens();
                    foreach (var t in l)
                    {
                        _rowVector.Add(t);
                    }
                }
                // Re-reads the token at the selected row after renumbering, so the add is placed
                // relative to that row.
                if (_rowVector.Count > _pSelectedRowIndex)
                {
                    _selectedToken = _rowVector.Tokens[_pSelectedRowIndex];
                }
                WL.WList.UpdateWLItems(WatchName, _rowVector.Tokens);
                var act = WL.WList.AddWLItems(WatchName, sf.Tokens, _selectedToken);
                // When nothing new was added, the picker closes and the view scrolls to the first
                // chosen token that is already present.
                if (act.Count <= 0 && sf.Tokens.Count > 0)
                {
                    sf.Close();
                    ScrollToToken(sf.Tokens[0]);
                }
                await DataParseSnap.AddOnDemandFnOTokens(act);
                _isfirstload = true;
                SetCaption(WatchName);
            };
            sf.ShowDialog();
        }

        /// <summary>
        /// Inserts a blank row at the selected row, or just below it when the selected row is
        /// itself a blank.
        /// </summary>
        private void OnAddEmptyRow(object sender, EventArgs e)
        {
            var index = _pSelectedRowIndex;
            // A blank row's value equals its index, so this is true exactly when the selected row
            // is a blank.
            if (_rowVector.Tokens.Contains(index))
            {
                index++;
            }
            var ftokens = Enumerable.Range(0, _rowVector.TokenCount())
                .Select(i => _rowVector.Token(i)).ToList();
            // Existing blank rows at or after the insertion point move down; with index 4 and
            // blanks [3,6], they become [3,7] and the new blank is 4.
            for (var i = 0; i < ftokens.Count; i++)
            {
                if (ftokens[i] >= index && ftokens[i] < 1000)
                {
                    ftokens[i]++;
                }
            }
            _rowVector.ClearTokens();
            foreach (var t in ftokens)
            {
                _rowVector.Add(t);
            }
            WL.WList.UpdateWLItems(WatchName, _rowVector.Tokens);
            // Saves the renumbered rows first, then adds the new blank value relative to the
            // selected token.
            WL.WList.AddWLItems(WatchName, new List<int> { index }, _selectedToken);
        }

        /// <summary>
        /// Selects and scrolls to a token's row, doing nothing if the token is not shown or the
        /// grid has fewer rows.
        /// </summary>
        private void ScrollToToken(int token)
        {
            var rowIndex = _rowVector.Tokens.FindIndex(a => a == token);
            if (rowIndex < 0 || Tbl.Grid.RowCount <= rowIndex)
            {
                return;
            }
            // Row selection is turned on first, so selecting the row is not cleared by
            // tbl_RowSelectionChanged.
            Tbl.AllowRowSelect = true;
            Tbl.Grid.Rows[rowIndex].Selected = true;
            Tbl.Grid.FirstDisplayedScrollingRowIndex = rowIndex;
        }

        /// <summary>
        /// Builds the left-hand caption label and the favourites arrow; FO/OP windows get neither.
        /// </summary>
        private ToolStripItem[] MkToolBarLeft(string captiontext)
        {
            var tsi = new List<ToolStripItem>();
            // The comparison ignores case, so "fo" and "op" also skip the caption.
            if (captiontext.ToUpper() == "FO" || captiontext.ToUpper() == "OP")
            {
                return tsi.ToArray();
            }
            // Theme id 1 uses black text and any other theme white; ThemeChanged applies the same
            // rule later.
            _favWatchlistLabel = new ToolStripLabel(captiontext)
            {
                ForeColor = Themes.CurrentThemeId() == 1 ? ExColor.Black : ExColor.White
            };
            tsi.Add(_favWatchlistLabel);
            var arrowImg = Themes.CurrentThemeId() == 1 ? "ARROWUP" : "ARROWUPDARK";
            _favWatchlistIconButton = new CToolButton("", arrowImg, NullEventSource.Source, false);
            _favWatchlistIconButton.Click += OnFavClick;
            tsi.Add(_favWatchlistIconButton);
            return tsi.ToArray();
        }

        /// <summary>
        /// Adds the left-hand items directly and returns the right-hand buttons for the caller to
        /// add. MultiWatch4 gets only the editing and customise buttons.
        /// </summary>
        private ToolStripItem[] MkToolBar()
        {
            AddToolBarItems(MkToolBarLeft(_wlNameTm), ToolStripItemAlignment.Left);
            if (_workSpace == "MultiWatch4")
            {
                return MkMultiWatch4Toolbar();
            }
            var tsi = new List<ToolStripItem>();
            // Creates a button, wires its click, sets its visibility and appends it to tsi.
            CToolButton AddBtn(string key, string icon, EventHandler handler, bool visible)
            {
                var btn = new CToolButton(key, icon, NullEventSource.Source);
                btn.Click += handler;
                btn.Visible = visible;
                tsi.Add(btn);
                return btn;
            }
            var cd_slayout = new CToolButton("SYMBOLLAYOUT", "SYMBOLLAYOUT",NullEventSource.Source);
            cd_slayout.Click += OnSwitchView;
            tsi.Add(cd_slayout);
            tsi.Add(new ToolStripSeparator());
            _watchToolBtn = new CToolButton("WATCH", "ALLMKT", NullEventSource.Source, false)
            {
                ForeColor = Themes.CurrentThemeId() == 1 ? ExColor.Black : ExColor.White
            };
            _watchToolBtn.Click += OnSelectWlClick;
            // Hidden for windows built from a fixed token list, which cannot switch lists.
            _watchToolBtn.Visible = !_disableWlSelect;
            tsi.Add(_watchToolBtn);
            // Editing buttons start hidden; AddWLItems shows them once a user list has loaded.
            _addSymbolButton = AddBtn("ADDSCRIP", "ADD", OnAddSymbol, false);
            _deleteButton = AddBtn("REMOVESCRIP", "REMOVESYMBOL", OnRemoveSymbol, false);
            _deleteAllButton = AddBtn("REMOVEALLSCRIP", "DELETE", OnRemoveSymbolAll, false);
            _addEmptyRowbutton = AddBtn("ADDEMPTYROW", "ADDTABLEINSERT", OnAddEmptyRow, false);
            if (!IsFoOrOp)
            {
                tsi.Add(new ToolStripSeparator());
            }
            // Feature-gated buttons are created only when FeatureMaster accepts the feature, so
            // their fields stay null otherwise and later code null-checks them.
            if (FeatureMaster.AcceptedSilent("LINKTOEXCEL"))
            {
                tsi.Add(AddBtn("LINKTOEXCEL", "LINKTOEXCEL", OnLinkExcel, true));
            }
            if (FeatureMaster.AcceptedSilent("COPYTOEXCEL"))
            {
                tsi.Add(AddBtn("COPYTOEXCEL", "COPYTOEXCEL", OnCopyExcel, true));
            }
            tsi.Add(new ToolStripSeparator());
            _rslevelbutton = AddBtn("RSLEVELS", "TBRSLEVELS", OnRsLevelsClick, true);
            _futarbitragebutton = AddBtn("FUTARBITRAGE", "ARBITRAGE", FutureArbitrageClick, true);
            _rolloverbutton = AddBtn("ROLLOVER", "ROLLOVERPC", OnRollOverClick, true);
            if (FeatureMaster.AcceptedSilent("HIGHSANDLOWS"))
            {
                _highslowsbutton = AddBtn("HIGHSANDLOWS", "HIGHSANDLOWS", OnHighLow, true);
            }
            _movingavgbutton = AddBtn("MOVINGAVERAGE", "MOVINGAVERAGE", OnMovingAverage, true);
            _heatmapbutton = AddBtn("HEATMAP", "HEATMAP", OnHeatMap, true);
            if (FeatureMaster.AcceptedSilent("ONLYBUYORSELL"))
            {
                _onlybuysellbutton = AddBtn("ONLYBUYORSELL", "ONLYBUYORSELL", OnOnlyBuySell, true);
            }
            if (FeatureMaster.AcceptedSilent("UNUSUALVOL"))
            {
                _unusualbutton = AddBtn("UNUSUALVOL", "UNUSUALVOL", OnUnusualVolume, true);
            }
            if (FeatureMaster.AcceptedSilent("OHLWATCH"))
            {
                _openhlbutton = AddBtn("OHLWATCH", "OHLWATCH", OnOpenVsHl, true);
            }
            _hisreturnbutton = AddBtn("HISTORYRETURNS", "EXECUTIONSUMMARY", OnHistoryRet, true);
            if (!IsFoOrOp)
            {
                tsi.Add(new ToolStripSeparator());
            }
            if (FeatureMaster.AcceptedSilent("SHOWHIDESNAPQUOTE"))
            {
                _showHideSnapbutton = new CToolButton("SHOWHIDESNAPQUOTE", "SHOWHIDESNAPQUOTE", NullEventSource.Source)
                {
                    CheckOnClick = true
                };
                _showHideSnapbutton.Click += OnShowHideSnap;
                tsi.Add(_showHideSnapbutton);
            }
            if (FeatureMaster.AcceptedSilent("AUTOSCROLL"))
            {
                var autoScrollbutton = new CToolButton("AUTOSCROLL", "AUTOSCROLL", NullEventSource.Source)
                {
                    CheckOnClick = true
                };
                autoScrollbutton.Click += OnAutoScrollClick;
                tsi.Add(autoScrollbutton);
            }
            if (FeatureMaster.AcceptedSilent("CUSTOMIZATION"))
            {
                tsi.Add(AddBtn("CUSTOMIZE", "CUSTOMIZE", OnCustomizeClick, true));
            }
            // FO/OP windows hide the analysis buttons and show the empty-row button.
            if (IsFoOrOp)
            {
                _rslevelbutton.Visible = false;
                _futarbitragebutton.Visible = false;
                _rolloverbutton.Visible = false;
                _movingavgbutton.Visible = false;
                _heatmapbutton.Visible = false;
                _hisreturnbutton.Visible = false;
                if (_unusualbutton != null)
                {
                    _unusualbutton.Visible = false;
                }
                if (_showHideSnapbutton != null)
                {
                    _showHideSnapbutton.Visible = false;
                }
                if (_highslowsbutton != null)
                {
                    _highslowsbutton.Visible = false;
                }
                if (_onlybuysellbutton != null)
                {
                    _onlybuysellbutton.Visible = false;
                }
                _addEmptyRowbutton.Visible = true;
            }
            tsi.Reverse();
            return tsi.ToArray();
        }

        /// <summary>
        /// Reduced toolbar for MultiWatch4, with no empty-row button; other methods null-check that
        /// button or skip it for this workspace.
        /// </summary>
        private ToolStripItem[] MkMultiWatch4Toolbar()
        {
            var tsi = new List<ToolStripItem>();
            CToolButton AddBtn(string key, string icon, EventHandler handler, bool visible)
            {
                var btn = new CToolButton(key, icon, NullEventSource.Source);
                btn.Click += handler;
                btn.Visible = visible;
                tsi.Add(btn);
                return btn;
            }
            _addSymbolButton = AddBtn("ADDSCRIP", "ADD", OnAddSymbol, false);
            _deleteButton = AddBtn("REMOVESCRIP", "REMOVESYMBOL", OnRemoveSymbol, false);
            _deleteAllButton = AddBtn("REMOVEALLSCRIP", "DELETE", OnRemoveSymbolAll, false);
            if (FeatureMaster.AcceptedSilent("CUSTOMIZATION"))
            {
                tsi.Add(AddBtn("CUSTOMIZE", "CUSTOMIZE", OnCustomizeClick, true));
            }
            tsi.Reverse();
            return tsi.ToArray();
        }

        /// <summary>
        /// Builds a fresh menu of every user list except "FAVSCRIPS" on each click, and shows it 15
        /// px right of the pointer.
        /// </summary>
        private void OnFavClick(object sender, EventArgs e)
        {
            // Excluding "FAVSCRIPS" keeps it out of the quick-switch menu.
            var watchlist = WL.WList.GetWL().Where(w => w != "FAVSCRIPS").ToList();
            var contextMenu1 = new ContextMenuStrip();
            foreach (var i in watchlist)
            {
                contextMenu1.Items.Add(i);
            }
            contextMenu1.ItemClicked += contextMenu_ItemClicked;
            contextMenu1.Show(new ExPoint(Control.MousePosition.X + 15, Control.MousePosition.Y));
        }

        /// <summary>
        /// Switches to the clicked list as a user list with market id 0; items with blank text are
        /// ignored.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.ClickedItem.Text))
            {
                return;
            }
            ChangeWL(e.ClickedItem.Text, "W", 0);
        }

        /// <summary>
        /// Re-applies theme-dependent colours and the arrow image to toolbar items that exist; each
        /// may be null for FO/OP or MultiWatch4 windows.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            var isLight = Themes.CurrentThemeId() == 1;
            var arrowImg = isLight ? "ARROWUP" : "ARROWUPDARK";
            var foreColor = isLight ? ExColor.Black : ExColor.White;
            // Each item is null-checked because it may not have been created for this window.
            if (_favWatchlistIconButton != null)
            {
                _favWatchlistIconButton.Image = Images.Images.Get(arrowImg);
            }
            if (_favWatchlistLabel != null)
            {
                _favWatchlistLabel.ForeColor = foreColor;
            }
            if (_watchToolBtn != null)
            {
                _watchToolBtn.ForeColor = foreColor;
            }
        }

        /// <summary>
        /// Shows the name and row count, for example "Near Futures [42]", prefixed with the market
        /// name and a dash when the market id is not 0.
        /// </summary>
        private void SetCaption(string wlname)
        {
            var content = wlname + " [" + Tbl.RowCount.ToString() + "]";
            // User lists always have market id 0, so they never get the market prefix.
            if (_mid != 0)
            {
                content = UC.GetMarketName(_mid) + "-" + content;
            }
            _favWatchlistLabel.Text = content;
        }

        /// <summary>
        /// Sets the window caption, but only for the "FO" type; other types are ignored.
        /// </summary>
        public void SetCaption(string content, string type)
        {
            if (type == "FO")
            {
                CaptionText = content;
            }
        }

        /// <summary>
        /// Reapplies the table manager's customisation so the new global font takes effect, then
        /// repaints.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            Tbl.Customize(_tm);
            Tbl.InvalidateTable();
        }

        /// <summary>
        /// Several events share this handler and may be raised off the UI thread, so the repaint is
        /// moved onto it with Invoke.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            // Invoke blocks the raising thread until the repaint has been queued and run.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    Tbl.InvalidateTable();
                    _symbolLayout.Invalidate(true);
                }));
                return;
            }
            Tbl.InvalidateTable();
            _symbolLayout.Invalidate(true);
        }

        /// <summary>
        /// Starts the row flash for the token through the row vector's counters; a null payload is
        /// ignored.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null)
            {
                return;
            }
            _rowVector.UpdateFlash((int)obj);
        }

        /// <summary>
        /// Reacts only to positive tokens that are in this window's rows.
        /// </summary>
        private void UpdateCombinedFutOi(object obj)
        {
            var tok = (int)obj;
            if (tok <= 0 || !_rowVector.Tokens.Contains(tok))
            {
                return;
            }
            GetTotalTradeOI(tok);
        }

        /// <summary>
        /// Flashes a row when its day high rises above the last high seen; the first value seen for
        /// a token is only cached.
        /// </summary>
        private void UpdateHigh(object obj)
        {
            var t = (int)obj;
            if (t <= 0 || !_rowVector.Tokens.Contains(t))
            {
                return;
            }
            float.TryParse(Symbol.Value(t, "SYMBOL_HIGH"), out var val);
            // For example, a cached 100.0 followed by 101.5 sets the high flash; a value of 101.5
            // again does not.
            UpdatePriceCache(_hPrice, t, val, (cur, prev) => cur > prev, true);
        }

        /// <summary>
        /// Mirror of UpdateHigh: flashes when the day low falls below the last low seen.
        /// </summary>
        private void UpdateLow(object obj)
        {
            var t = (int)obj;
            if (t <= 0 || !_rowVector.Tokens.Contains(t))
            {
                return;
            }
            float.TryParse(Symbol.Value(t, "SYMBOL_LOW"), out var val);
            UpdatePriceCache(_lPrice, t, val, (cur, prev) => cur < prev, false);
        }

        /// <summary>
        /// Stores the new value and reports a flash only when a positive previous value exists and
        /// the comparison holds.
        /// </summary>
        private void UpdatePriceCache(
            Dictionary<int, float> cache,
            int t, float newVal,
            Func<float, float, bool> shouldFlash,
            bool isHigh)
        {
            float old = 0;
            if (cache.ContainsKey(t))
            {
                old = cache[t];
                cache[t] = newVal;
            }
            else
            {
                cache.Add(t, newVal);
            }
            // A missing entry or a cached 0 leaves old at 0, so no flash starts until a real
            // previous value exists.
            if (old > 0 && shouldFlash(newVal, old))
            {
                _rowVector.UpdateFlash(t, isHigh);
            }
        }

        private void Holdingupdate(object o)
        {
            Tbl.InvalidateTable();
        }

        /// <summary>
        /// Resets every application setting in Settings.Default to its default value, not only
        /// those of this window.
        /// </summary>
        private void ClearPositionPersistance(object obj)
        {
            Prog.Properties.Settings.Default.Reset();
        }

        /// <summary>
        /// Moves the selection one row per tick and wraps to the top; with 10 rows, index 9 becomes
        /// 10, which equals RowCount, so it resets to 0.
        /// </summary>
        private void autoScrollTimer_Tick(object sender, EventArgs e)
        {
            if (Tbl.RowCount == 0)
            {
                return;
            }
            // The pre-increment means that after OnAutoScrollClick resets the index to 0, the
            // first tick selects row 1.
            if (++_selectedIndex == Tbl.RowCount)
            {
                _selectedIndex = 0;
            }
            Tbl.SetScrollIndex(_selectedIndex);
            tbl_RowSelectionChanged(_selectedIndex);
        }

        /// <summary>
        /// Counts down the flash counters that tbl_PaintCell tests with &gt; 0, so a flash lasts a
        /// few 500 ms ticks.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            _rowVector.DecrementFlash();
        }

        /// <summary>
        /// Sorts rows by the table's sort column. Blank rows are removed first, both from the rows
        /// and from the stored list, because they have no values to sort by.
        /// </summary>
        private void tbl_SortColumn()
        {
            var sc = Tbl.SortColumnId;
            if (sc == null)
            {
                return;
            }
            // In "OP" lists the total-value column sorts under the key "SYMBOL_TOTVALOP".
            if (_wlNameTm == "OP" && sc == "SYMBOL_TOTVAL")
            {
                sc += _wlNameTm;
            }
            // Collects only symbol tokens; s records that at least one blank was removed, so the
            // vector is rebuilt only when needed.
            var ftokens = new List<int>();
            var s = false;
            for (var i = 0; i < _rowVector.TokenCount(); i++)
            {
                var t = _rowVector.Token(i);
                if (t < 1000)
                {
                    WL.WList.RemoveItem(WatchName, t);
                    s = true;
                    continue;
                }
                ftokens.Add(t);
            }
            if (s)
            {
                _rowVector.ClearTokens();
                foreach (var t in ftokens)
                {
                    _rowVector.Add(t);
                }
                Tbl.RowCount = _rowVector.Count;
                Tbl.InvalidateTable();
                SetCaption(WatchName);
            }
            var stringSortCols = new HashSet<string>
                { "Ticker", "Name", "Series", "Exchange", "SYMBOL_TIME" };
            // These columns hold text and sort as strings; all other columns sort numerically,
            // both in the order SortOrderColumn gives.
            if (stringSortCols.Contains(sc))
            {
                _rowVector.ASort(sc, Tbl.SortOrderColumn);
            }
            else
            {
                _rowVector.NSort(sc, Tbl.SortOrderColumn);
            }
            Tbl.InvalidateTable();
            // The sort changes which tokens sit in the visible range, so subscriptions are
            // recomputed.
            GetVisibleCells(Tbl.Grid);
            // Re-selects by row index, which after sorting may hold a different token, and that
            // token is then broadcast.
            tbl_RowSelectionChanged(_pSelectedRowIndex);
        }

        /// <summary>
        /// Computes implied volatility for option tokens (OPType other than "XX"), and only when
        /// the IMPVOL feature is enabled.
        /// </summary>
        private void CalculateImpliedVolatity(List<int> toks)
        {
            if (toks.Count <= 0)
            {
                return;
            }
            if (!FeatureMaster.AcceptedSilent("IMPVOL"))
            {
                return;
            }
            // Lazy filter: OPType is evaluated per token as the loop runs.
            var toksopt = toks.Where(t => Symbols.Symbols.OPType(t) != "XX");
            foreach (var t in toksopt)
            {
                GetIv(t);
            }
        }

        /// <summary>
        /// Computes implied volatility from the option token and the spot price of its underlying,
        /// caches positive results as text, and returns 0 on any failure.
        /// </summary>
        private double GetIv(int t)
        {
            try
            {
                var underly = Symbols.Symbols.UnderLyingToken(t);
                if (string.IsNullOrWhiteSpace(underly))
                {
                    return 0;
                }
                var undert = int.Parse(underly);
                string spot;
                // Index underlyings take the index's current value; currency underlyings prefer
                // the cached spot rate and fall back to the last traded price; everything else
                // uses the last traded price.
                if (IndexTokenList.IsIndexAvailable(undert))
                {
                    spot = Index.Value(ExData.IndexTokenList.GetIndexPosition(undert), "INDEX_CURRENTVALUE");
                }
                else if (Symbols.Symbols.AssetClass(undert) == "CUR")
                {
                    // Uses the currency spot cache when it holds the underlying, otherwise the
                    // last traded price.
                    spot = global::Controls.RBIRate.CurSpotPrice.ContainsKey(undert)
                        ? global::Controls.RBIRate.CurSpotPrice[undert]
                        : Symbol.Value(undert, "SYMBOL_TPRICE");
                }
                else
                {
                    spot = Symbol.Value(undert, "SYMBOL_TPRICE");
                }
                _iv = OptionVolatility.GetOptionVolatity(t, spot);
                // Values at or below 0.001 are returned but not cached, so an earlier cached value
                // stays until a larger one replaces it.
                if (_iv > 0.001)
                {
                    if (ImpliedVolatility.ContainsKey(t))
                    {
                        ImpliedVolatility[t] = _iv.ToString("N2");
                    }
                    else
                    {
                        ImpliedVolatility.Add(t, _iv.ToString("N2"));
                    }
                }
                return _iv;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Sums the open interest of every futures token for the underlying. double.Parse is used,
        /// so a non-numeric value throws to the caller.
        /// </summary>
        private double GetTotalTradeOI(int tok)
        {
            return Symbols.Symbols.UnderlyingFutures(tok)
                .Sum(tk => double.Parse(Symbol.Value(tk, "SYMBOL_OI")));
        }

        /// <summary>
        /// Fills one cell per call. Later steps may override the colours that earlier steps set, so
        /// the order of the colouring calls decides which colour wins.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            try
            {
                var r = e.Row;
                var t = _rowVector.Token(r);
                // The first paint after a load or add sets the initial view subscriptions, because
                // scrolling alone would not trigger them.
                if (_isfirstload)
                {
                    GetVisibleCells(Tbl.Grid);
                    _isfirstload = false;
                }
                // Blank separator rows are painted as empty grey bars: grey in theme 0, light grey
                // otherwise.
                if (t < 1000)
                {
                    e.FillColor = LoginManager.ThemeId == 0
                        ? ExColor.Gray
                        : ExColor.FromArgb(234, 237, 237);
                    e.TextColor = ExColor.White;
                    e.CellValue = "";
                    return;
                }
                // A new high takes precedence over a new low when both counters are active.
                if (_rowVector.HighLowFlash(r, true) > 0)
                {
                    e.FillColor = (TableDefaults.TickUp);
                    e.TextColor = (ExColor.Black);
                }
                else if (_rowVector.HighLowFlash(r, false) > 0)
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = (ExColor.Black);
                }
                float.TryParse(Symbol.Value(t, "SYMBOL_CHANGEPC"), out var cper);
                if (e.ID == "Ticker" || e.ID == "Name")
                {
                    ApplyChangePercentColor(e, t, cper);
                }
                // Cash tokens (ExType "C") join ticker and series, others join name and series;
                // ApplyChangeColor uses this text to spot rows with neither.
                var ts = Symbols.Symbols.ExType(t) == "C"
                    ? $"{Symbols.Symbols.Ticker(t)} {Symbols.Symbols.Series(t)}"
                    : $"{Symbols.Symbols.Name(t)} {Symbols.Symbols.Series(t)}";
                var s = BuildCellValue(e, t, ts);
                // Covers SYMBOL_CHANGE and SYMBOL_CHANGEPC; SYMBOL_CHANGEOI is coloured by sign
                // below instead.
                if (e.ID.StartsWith("SYMBOL_CHANGE") && e.ID != "SYMBOL_CHANGEOI")
                {
                    ApplyChangeColor(e, ref s, t, ts);
                }
                if (e.ID.Contains("_RET") || e.ID == "SYMBOL_CHANGEOI" ||
                    e.ID == "SYMBOL_CHANGEPCOI" || e.ID == "CombinedFutOIChgPer" ||
                    e.ID == "CombinedFutOIChg")
                {
                    ApplySignColor(e, s);
                }
                // Return columns are coloured by sign first and then show "NA" for ExType "D"
                // tokens, so that text keeps the sign colour.
                if (e.ID.Contains("_RET") && Symbols.Symbols.ExType(t) == "D")
                {
                    s = "NA";
                }
                // The last-traded-price cell compares prices only while the row's flash counter is
                // above 0.
                if (e.ID == "SYMBOL_TPRICE" && _rowVector.Flash(r) > 0)
                {
                    ApplyPriceFlash(e, t, ref s);
                }
                if (e.ID == "SYMBOL_BID")
                {
                    GetTickColor(e, Symbol.Value(t, "SYMBOL_BPF"));
                }
                if (e.ID == "SYMBOL_ASK")
                {
                    GetTickColor(e, Symbol.Value(t, "SYMBOL_APF"));
                }
                // A bid with quantity only on the bid side, or an ask with quantity only on the
                // ask side, overrides the tick colour set just above.
                if (e.ID == "SYMBOL_BID" && CheckBidValue(t, true))
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = ExColor.Black;
                }
                if (e.ID == "SYMBOL_ASK" && CheckBidValue(t, false))
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = ExColor.Black;
                }
                e.CellValue = s;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Market watch painting");
            }
        }

        /// <summary>
        /// Produces the text for one column; columns without a case read the raw value through
        /// BuildDefaultCell. Some cases also set colours or flags on e.
        /// </summary>
        private string BuildCellValue(PaintCellArgs e, int t, string ts)
        {
            var s = "";
            switch (e.ID)
            {
                // A strike that does not parse shows "0".
                case "StrikePrice":
                    double.TryParse(Symbols.Symbols.StrikePrice(t), out var o);
                    return o.ToString();

                case "SYMBOL_POPEN":
                    return GetEodValue(t, "Open",
                        ExData.EODDatas.GetPDayOpen,
                        ExData.EODDatas.GetOptPDayOpen,
                        n => ExData.EODDatas.GetPDayOpen(n));

                case "SBLBRPHIGH":
                    return GetEodValue(t, "High",
                        ExData.EODDatas.GetPDayHigh,
                        ExData.EODDatas.GetOptPDayHigh,
                        n => ExData.EODDatas.GetPDayHigh(n));

                case "BLBRPLOW":
                    return GetEodValue(t, "Low",
                        ExData.EODDatas.GetPDayLow,
                        ExData.EODDatas.GetOptPDayLow,
                        n => ExData.EODDatas.GetPDayLow(n));

                // Shows "NA" for tokens that are not underlying futures; otherwise it shows the
                // summed open interest without decimals.
                case "CombinedFutOI":
                    if (!Symbols.Symbols.IsUnderlyingFutures(t))
                    {
                        return "NA";
                    }
                    return GetTotalTradeOI(t).ToString("N0");

                // Current combined open interest minus the previous-day figure from EOD data; for
                // example, 15000 - 12000 shows "3,000.00". Without the feature the cell is empty.
                case "CombinedFutOIChg":
                    if (!FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI"))
                    {
                        return s;
                    }
                    var t1 = Symbols.Symbols.IsUnderlyingFutures(t) ? GetTotalTradeOI(t) : 0;
                    var t2 = Symbols.Symbols.IsUnderlyingFutures(t)
                        ? ExData.EODDatas.GetOpenint(t) : 0;
                    return (t1 - t2).ToString("N2");

                // Percentage form: (15000 - 12000) / 12000 * 100 shows "25.00"; a previous-day
                // value of 0 or less shows "NA" instead of dividing.
                case "CombinedFutOIChgPer":
                {
                    if (!FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER"))
                    {
                        return s;
                    }
                    var ct1 = Symbols.Symbols.IsUnderlyingFutures(t) ? GetTotalTradeOI(t) : 0;
                    var ct2 = Symbols.Symbols.IsUnderlyingFutures(t)
                        ? ExData.EODDatas.GetOpenint(t) : 0;
                    if (ct2 <= 0)
                    {
                        return "NA";
                    }
                    return ((ct1 - ct2) / ct2 * 100).ToString("N2");
                }
                // Calls and puts, detected by an OPType starting with C or P, get volatility
                // computed while painting; 0 shows "-" and non-options show "NA".
                case "IMPVOL":
                    if ((Symbols.Symbols.OPType(t).StartsWith("C") ||
                         Symbols.Symbols.OPType(t).StartsWith("P")) &&
                        FeatureMaster.AcceptedSilent("IMPVOL"))
                    {
                        var iv = GetIv(t);
                        return iv > 0 ? iv.ToString("N2") : "-";
                    }
                    return "NA";

                // Expects the year in characters 0 to 3, the month in 4 and 5 and the day in 6 and
                // 7, and reorders them to day-month-year; 7 characters or fewer show "0".
                case "ExpDate":
                    var exd = Symbols.Symbols.ExpDate(t);
                    if (exd.Length <= 7)
                    {
                        return "0";
                    }
                    return exd.Substring(6, 2) + "-" + exd.Substring(4, 2) + "-"
                        + exd.Substring(0, 4);

                // The flag column shows only an image, so its text stays empty.
                case "FLAG":
                    PaintFlag(e, t);
                    return s;

                case "OPTIONTYPE":
                    return Symbols.Symbols.OPType(t);

                case "MKTLOT":
                    return Symbols.Symbols.MktLot(t);

                case "SYMBOL_ISINNUM":
                    return Symbols.Symbols.GetISINByToken(t);

                // Tokens that the context menu reports as unusual get their volume in a highlight
                // colour.
                case "SYMBOL_TOTVOL":
                    long.TryParse(Symbol.Value(t, e.ID), out var l);
                    if (_cMenuInd.isunusual(t))
                    {
                        e.TextColor = ExColor.FromArgb(0, 175, 240);
                    }
                    return l.ToString("N0");

                case "SYMBOL_TOTVAL":
                    double.TryParse(Symbol.Value(t, e.ID), out var d);
                    return d.ToString("N0");

                case "SYMBOL_OI":
                case "SYMBOL_CHANGEOI":
                    double.TryParse(Symbol.Value(t, e.ID), out var f);
                    return f.ToString("N0");

                case "SYMBOL_CHANGEPCOI":
                    return Symbol.Value(t, e.ID) + "%";

                case "ONE_YER_RET":
                    return FormatReturn(LiveScannerData.GetOYReturn(t));

                case "DAY_FIVE_RET":
                    return FormatReturn(LiveScannerData.GetD5Return(t));

                case "MON_ONE_RET":
                    return FormatReturn(LiveScannerData.GetMonth1Return(t));

                case "YER_TODATE_RET":
                    return FormatReturn(LiveScannerData.GetYTDReturn(t));

                case "5Days_Avg_Vol":
                    return LiveScannerData.GetAvgDailyVol5(t).ToString("N0");

                case "PerAvgVol":
                    return BuildPerAvgVol(t);

                case "SYMBOL_OPEN":
                    return BuildOpenCell(e, t);

                default:
                    return BuildDefaultCell(e, t);
            }
        }

        /// <summary>
        /// Picks the previous-day source by instrument kind: CE/PE options by name through the
        /// option lookup, tokens with OPType and series both "XX" by name, everything else by
        /// token.
        /// </summary>
        private string GetEodValue(int t, string label, Func<int, double> getByToken,
            Func<string, double> getOptByName, Func<string, double> getByName)
        {
            string opType = Symbols.Symbols.OPType(t);
            string series = Symbols.Symbols.Series(t);
            double val;
            // The comparison ignores case, so "ce" and "pe" also count as options.
            if (opType.ToUpper() == "CE" || opType.ToUpper() == "PE")
            {
                val = getOptByName(Symbols.Symbols.Name(t));
            }
            else if (opType == "XX" && series == "XX")
            {
                val = getByName(Symbols.Symbols.Name(t));
            }
            else
            {
                val = getByToken(t);
            }
            return val.ToString(Symbols.Symbols.PriceFormatString(t));
        }

        /// <summary>
        /// Formats a return as two decimals with "%"; text that does not parse shows "0.00%".
        /// </summary>
        private static string FormatReturn(string raw)
        {
            float.TryParse(raw, out var v);
            return v.ToString("N2") + "%";
        }

        /// <summary>
        /// Shows today's volume as a percentage of the 5-day average volume; an average of 0 shows
        /// "NA", and without the feature the cell is empty.
        /// </summary>
        private string BuildPerAvgVol(int t)
        {
            if (!FeatureMaster.AcceptedSilent("PERAVGVOL"))
            {
                return "";
            }
            var avg = LiveScannerData.GetAvgDailyVol5(t);
            if (avg == 0)
            {
                return "NA";
            }
            double vol;
            string opType = Symbols.Symbols.OPType(t);
            // Option volume is valued as (average price + strike) × quantity: 12.5 and 100 with
            // 2000 traded give 225000, and against an average of 150000 that is 150.
            if (opType == "CA" || opType == "CE" || opType == "PA" || opType == "PE")
            {
                double.TryParse(Symbol.Value(t, "SYMBOL_AVG"), out var tp);
                float.TryParse(Symbol.Value(t, "SYMBOL_TOTVOL"), out var tv);
                float.TryParse(Symbols.Symbols.StrikePrice(t), out var strp);
                vol = (tp + strp) * tv;
            }
            else
            {
                double.TryParse(Symbol.Value(t, "SYMBOL_TOTVOL"), out vol);
            }
            // For a non-option, 300000 traded against an average of 200000 gives 150.
            return (vol / avg * 100).ToString(Symbols.Symbols.PriceFormatString(t));
        }

        /// <summary>
        /// Marks a positive open that equals the day high with the down colour, and one that equals
        /// the low with the up colour.
        /// </summary>
        private string BuildOpenCell(PaintCellArgs e, int t)
        {
            float.TryParse(Symbol.Value(t, "SYMBOL_OPEN"), out var open);
            float.TryParse(Symbol.Value(t, "SYMBOL_HIGH"), out var high);
            float.TryParse(Symbol.Value(t, "SYMBOL_LOW"), out var low);

            // default text color depends on theme
            e.TextColor = Themes.CurrentThemeId() == 1
                ? ExColor.Black
                : ExColor.White;

            // When open, high and low are all equal, both checks pass and the up colour, set
            // second, wins.
            if (open == high && open > 0)
            {
                e.FillColor = TableDefaults.TickDown;
                e.TextColor = ExColor.Black;
            }
            // The zero check keeps symbols with no trades from being coloured.
            if (open == low && open > 0)
            {
                e.FillColor = TableDefaults.TickUp;
                e.TextColor = ExColor.Black;
            }
            return Symbol.Value(t, "SYMBOL_OPEN");
        }

        /// <summary>
        /// Reads the column's raw value by its id, with two exceptions for the identifying columns.
        /// </summary>
        private string BuildDefaultCell(PaintCellArgs e, int t)
        {
            var series = Symbols.Symbols.Series(t);
            var s = Symbol.Value(t, e.ID);
            if (e.ID == "Ticker")
            {
                s = Symbol.Value(t, series == "XX" ? "Name" : "Ticker");
            }
            else if (e.ID == "Token")
            {
                s = t.ToString();
            }
            return s;
        }

        /// <summary>
        /// With the DJNEWS feature, announcements use the news image flag; without it, they use the
        /// plain announcement image.
        /// </summary>
        private void PaintFlag(PaintCellArgs e, int t)
        {
            e.DrawAnnNewsImage = false;
            if (FeatureMaster.AcceptedSilent("DJNEWS"))
            {
                if (Announcements.IsAnnouncement(t))
                {
                    e.DrawAnnNewsImage = true;
                }
            }
            else if (Announcements.IsAnnouncement(t))
            {
                e.DrawAnnImage = true;
            }
        }

        /// <summary>
        /// Colours Ticker and Name cells by change percent: first against the user's change
        /// thresholds for non-options, then against the price band, which overrides them.
        /// </summary>
        private static void ApplyChangePercentColor(PaintCellArgs e, int t, float cper)
        {
            // A change of exactly 0 or -100 is never coloured.
            if (cper == 0 || cper == -100)
            {
                return;
            }
            // Thresholds are checked from the outer high down: with high "5" and second high "2",
            // a change of 3 gets the second high colour.
            if (Symbols.Symbols.OPType(t) == "XX")
            {
                if (cper >= double.Parse(LoginManager.ChgPerHigh))
                {
                    e.FillColor = (LoginManager.ChgHighColor);
                    e.TextColor = (ExColor.Black);
                }
                else if (cper >= double.Parse(LoginManager.ChgPerHigh2))
                {
                    e.FillColor = (LoginManager.ChgHighColor2);
                    e.TextColor = (ExColor.Black);
                }
                else if (cper <= double.Parse(LoginManager.ChgPerLow2))
                {
                    e.FillColor = (LoginManager.ChgLowColor2);
                    e.TextColor = (ExColor.Black);
                }
                else if (cper <= double.Parse(LoginManager.ChgPerLow))
                {
                    e.FillColor = (LoginManager.ChgLowColor);
                    e.TextColor = (ExColor.Black);
                }
            }
            // A band of "0", "-", empty or unparsable applies no band colour.
            var priceBand = LiveScannerData.GetPriceBand(t);
            if (priceBand == "0")
            {
                priceBand = "-";
            }
            if (priceBand == "-" || priceBand == "")
            {
                return;
            }
            if (!double.TryParse(priceBand, out var p))
            {
                return;
            }
            // Reaching the band in either direction overrides the threshold colour; with band 10,
            // a change of 10.2 turns green and -10 turns red.
            if (cper >= p)
            {
                e.FillColor = (ExColor.FromArgb(0, 221, 0));
                e.TextColor = (ExColor.Black);
            }
            else if (cper <= -1 * p)
            {
                e.FillColor = (ExColor.FromArgb(255, 62, 62));
                e.TextColor = (ExColor.Black);
            }
        }

        /// <summary>
        /// Forces "0.00" when there is no positive traded price, blanks that when the row has
        /// neither name nor series, and then colours by sign.
        /// </summary>
        private static void ApplyChangeColor(PaintCellArgs e, ref string s, int t, string ts)
        {
            float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out var tprice);
            if (tprice <= 0)
            {
                s = "0.00";
            }
            // ts is " " only when both parts were empty, so such rows show nothing instead of a
            // zero change.
            if (ts.Equals(" ") && s == "0.00")
            {
                s = "";
            }
            float.TryParse(s, out var sp);
            if (sp < 0)
            {
                e.TextColor = (TableDefaults.ChangeDownColor);
            }
            if (sp > 0)
            {
                e.TextColor = (TableDefaults.ChangeUpColor);
            }
        }

        /// <summary>
        /// Colours by the sign of the number, ignoring a trailing "%"; text that does not parse
        /// leaves the colours as they were.
        /// </summary>
        private static void ApplySignColor(PaintCellArgs e, string s)
        {
            float.TryParse(s.Replace("%", ""), out var rt);
            if (rt < 0)
            {
                e.TextColor = (TableDefaults.ChangeDownColor);
            }
            if (rt > 0)
            {
                e.TextColor = (TableDefaults.ChangeUpColor);
            }
        }

        /// <summary>
        /// Compares the painted price with the previous one, then stores the new price as the next
        /// baseline; 101.5 after 101.0 gives the up colour.
        /// </summary>
        private void ApplyPriceFlash(PaintCellArgs e, int t, ref string s)
        {
            float.TryParse(s, out var val);
            float pp = 0;
            if (_pPrice.ContainsKey(t))
            {
                pp = _pPrice[t];
                _pPrice[t] = val;
            }
            else
            {
                _pPrice.Add(t, val);
            }
            // With no positive previous price, nothing is coloured; the stored value only becomes
            // the baseline.
            if (pp <= 0)
            {
                return;
            }
            if (val > pp)
            {
                e.FillColor = (TableDefaults.TickUp);
                e.TextColor = (ExColor.Black);
            }
            else if (val < pp)
            {
                e.FillColor = (TableDefaults.TickDown);
                e.TextColor = (ExColor.Black);
            }
        }

        /// <summary>
        /// "+" gives the up colour and "-" the down colour, both with black text; any other flag
        /// leaves the cell as it was.
        /// </summary>
        private static void GetTickColor(PaintCellArgs e, string f)
        {
            if (f == "+")
            {
                e.FillColor = (TableDefaults.TickUp);
            }
            else if (f == "-")
            {
                e.FillColor = (TableDefaults.TickDown);
            }
            if (f == "+" || f == "-")
            {
                e.TextColor = (ExColor.Black);
            }
        }

        /// <summary>
        /// For the bid side, true when only bid quantity exists; for the ask side, true when only
        /// ask quantity exists. A value that does not parse counts as 0.
        /// </summary>
        private static bool CheckBidValue(int tb, bool isBidQty)
        {
            double.TryParse(Symbol.Value(tb, "SYMBOL_BIDQTY"), out var bidQty);
            double.TryParse(Symbol.Value(tb, "SYMBOL_ASKQTY"), out var askQty);
            if (!isBidQty)
            {
                return bidQty == 0 && askQty > 0;
            }
            return bidQty > 0 && askQty == 0;
        }

        /// <summary>
        /// Swaps between grid and symbol layout and saves the choice in the same "1"/"0" form that
        /// LoadWorkspacePrefernces reads.
        /// </summary>
        private void OnSwitchView(object sender, EventArgs e)
        {
            _isGridView = !_isGridView;
            if (!_isGridView)
            {
                AddSymbolLayoutControl(_symbolLayout);
                PopulateSymbolLayoutTokens();
            }
            else
            {
                AddTableControl(Tbl.Grid);
                Tbl.InvalidateTable();
            }
            // Saved on every switch, so the next window opens in the same view.
            Store.Insert("WorkspacePrefernces", _isGridView ? "1" : "0");
        }

        /// <summary>
        /// Re-selects the remembered row if the grid has it, then runs selection for that index,
        /// which broadcasts its token unless it is already selected.
        /// </summary>
        protected void OnActivated(EventArgs e)
        {
            if (Tbl.Grid.Rows.Count > _pSelectedRowIndex)
            {
                if (!Tbl.Grid.Rows[_pSelectedRowIndex].Selected)
                {
                    Tbl.Grid.Rows[_pSelectedRowIndex].Selected = true;
                }
            }
            tbl_RowSelectionChanged(_pSelectedRowIndex);
        }

        /// <summary>
        /// On focus, clears the selection and restores the row remembered for the workspace, then
        /// for the list key, and otherwise selects row 0.
        /// </summary>
        private void tbl_gotfocus(object sender, EventArgs e)
        {
            var lastsel = 0;
            Core.Table.Table.ClearSelection();
            if (Tbl.Grid.Rows.Count > 0)
            {
                // The workspace key takes priority, matching the order in OnRowSelection.
                if (!string.IsNullOrEmpty(_workSpace) && WorkspaceRowIndex.ContainsKey(_workSpace))
                {
                    lastsel = GetSafeRowIndex(WorkspaceRowIndex[_workSpace]);
                    Tbl.Grid.Rows[lastsel].Selected = true;
                }
                else if (!string.IsNullOrEmpty(_wlNameTm) && WorkspaceRowIndex.ContainsKey(_wlNameTm))
                {
                    lastsel = GetSafeRowIndex(WorkspaceRowIndex[_wlNameTm]);
                    Tbl.Grid.Rows[lastsel].Selected = true;
                }
                else if (Tbl.Grid.Rows.Count > 0)
                {
                    Tbl.Grid.Rows[0].Selected = true;
                }
            }
            // lastsel stays 0 unless a remembered row was restored.
            LoginManager.LastTokenSelected = _rowVector.Token(lastsel);
            OnActivated(null);
        }

        /// <summary>
        /// Clamps a remembered index to the grid: 7 with 5 rows gives 0, and an empty grid gives 0.
        /// </summary>
        private int GetSafeRowIndex(int rowIndex)
        {
            if (Tbl.Grid.Rows.Count <= 0)
            {
                return 0;
            }
            return Tbl.Grid.Rows.Count <= rowIndex ? 0 : rowIndex;
        }

        private void tbl_lostfocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes double-clicks on symbol rows to the context menu's handler; blank rows are
        /// ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            var t = _rowVector.Token(rowIndex);
            if (t >= 1000)
            {
                _cMenuSym.DoubleClickEvent(t);
            }
        }

        /// <summary>
        /// CheckOnClick flips Checked before Click is raised, so this reads the new state.
        /// </summary>
        private void OnShowHideSnap(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("SHOWHIDESNAPQUOTE"))
            {
                _showSnap = ((ToolStripButton)sender).Checked;
            }
        }

        /// <summary>
        /// Opens the table manager's customisation and applies the result to the table.
        /// </summary>
        private void OnCustomizeClick(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("CUSTOMIZATION"))
            {
                Tbl.Customize(_tm.CustomizeTable());
            }
        }

        private void OnLinkExcel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("LINKTOEXCEL"))
            {
                ExcelProcess.LinkToExcel(Tbl, _rowVector, false);
            }
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                ExcelProcess.CopyToExcel(Tbl, _rowVector, false);
            }
        }

        /// <summary>
        /// Opens an analysis workspace window with the current tokens and list name, doing nothing
        /// when the list is empty; the feature check runs only when asked for.
        /// </summary>
        private void OpenWorkspaceIfTokens(string workspace, string bounds,
            bool checkFeature = false, string featureKey = "")
        {
            if (checkFeature && !FeatureMaster.Accepted(featureKey))
            {
                return;
            }
            // Checked after the feature gate, so an empty list opens nothing.
            if (_rowVector.Tokens == null || _rowVector.Tokens.Count <= 0)
            {
                return;
            }
            WorkSpace.Manager.Create(
                workspace,
                (object)new object[] { _rowVector.Tokens, WatchName },
                WindowsBound.Get(bounds));
        }

        private void OnRsLevelsClick(object sender, EventArgs e)
        {
            OpenWorkspaceIfTokens("FrmRSLevels", "FrmRSLevels");
        }

        private void FutureArbitrageClick(object sender, EventArgs e)
        {
            OpenWorkspaceIfTokens("FrmArbitrage", "FrmArbitrage");
        }

        private void OnMovingAverage(object sender, EventArgs e)
        {
            OpenWorkspaceIfTokens("FrmMovingAverage", "FrmMovingAverage");
        }

        private void OnRollOverClick(object sender, EventArgs e)
        {
            OpenWorkspaceIfTokens("FrmRollOver", "FrmRollOver");
        }

        private void OnHistoryRet(object sender, EventArgs e)
        {
            OpenWorkspaceIfTokens("HistoryReturn", "FrmHistoryRtn");
        }

        /// <summary>
        /// Opens the heat map directly, without the empty-list check that OpenWorkspaceIfTokens
        /// applies.
        /// </summary>
        private void OnHeatMap(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create(
                "Controls", "FrmHeatMap",
                (object)new object[] { _rowVector.Tokens, WatchName },
                WindowsBound.Get("FrmHeatMap"));
        }

        private void OnOnlyBuySell(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("ONLYBUYORSELL"))
            {
                return;
            }
            WorkSpace.Manager.Create(
                "Frmonlybuyersandsellers",
                (object)new object[] { _rowVector.Tokens, WatchName },
                WindowsBound.Get("Frmonlybuyersandsellers"));
        }

        private void OnUnusualVolume(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("UNUSUALVOL"))
            {
                return;
            }
            WorkSpace.Manager.Create(
                "FrmUnusualVol",
                (object)new object[] { _rowVector.Tokens, WatchName },
                WindowsBound.Get("FrmUnusualVol"));
        }

        private void OnOpenVsHl(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("OHLWATCH"))
            {
                return;
            }
            WorkSpace.Manager.Create(
                "Controls", "FrmOhlWatch",
                (object)new object[] { _rowVector.Tokens, WatchName },
                WindowsBound.Get("FrmOhlWatch"));
        }

        private void OnHighLow(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("HIGHSANDLOWS"))
            {
                return;
            }
            OpenWorkspaceIfTokens("FrmHL", "FrmHighLow");
        }

        /// <summary>
        /// Starts or stops auto-scroll to match the toggle, and restarts it from the top.
        /// </summary>
        private void OnAutoScrollClick(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("AUTOSCROLL"))
            {
                return;
            }
            if (sender is CToolButton tb)
            {
                _autoScrollTimer.Enabled = tb.Checked;
            }
            // The first tick after this reset selects row 1, because autoScrollTimer_Tick
            // increments before using the index.
            _selectedIndex = 0;
            Tbl.InvalidateTable();
        }
    }
}
