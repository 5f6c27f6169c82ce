/*
 * Shows one end-of-day technical screener at a time in a grid, fetching its rows over HTTP for the
 * chosen category and exchange and overlaying live price, change and volume looked up by token.
 * Changing the category only records the screener code and clears the grid; Apply drops the cached
 * response for that screener and exchange and calls LoadDataForCategory, which rebuilds the table
 * with that screener's column set, fetches, caches and hands the response to a Load method. Each
 * Load method keeps an unfiltered list and a filtered list, and the index combo narrows the
 * filtered list by token without a new fetch. Painting, sorting and row-to-token lookups all
 * switch on _activeScreener and read the filtered list under _itemsLock, so the active code, the
 * column set and the filtered list must always change together.
 */
using Core;
using Core.Table;
using Data;
using ExData;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WL;

namespace Controls
{
    

    /// <summary>
    /// A user control whose symbol-update subscription lives exactly as long as its window handle.
    /// All list state is per instance except _oldTokens, which is static and so shared by every
    /// instance.
    /// </summary>
    public class ScreenerIndicator : UserControl
    {

        /// <summary>
        /// Row context menu and double-click target. tbl_RowSelectionChanged keeps its
        /// selectedToken in step with the grid selection, so menu actions apply to the highlighted
        /// row.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        private RisingDeliveryDataResponseModel _deliveryData;
        private BindingSource _bindingSource;
        private List<StockDeliveryItem> _filteredItems;
        /// <summary>
        /// Guards every unfiltered and filtered list. Paint methods take it only for a bounds check
        /// and to copy out one row object, then format outside it; lists are replaced, sorted or
        /// nulled only while it is held.
        /// </summary>
        private readonly object _itemsLock = new object();

        private RsiScreenerResponseModel _rsiData;
        private List<RsiScreenerItem> _rsiFilteredItems;


        private MacdScreenerResponseModel _macdData;
        private List<MacdScreenerItem> _macdFilteredItems;
        private BreakoutResponse _breakoutData;
        private List<BreakoutScreenerItem> _breakoutFilteredItems;

        private FiiDiiIndicesCorrelationModel FIIDIICorelationData;
        private List<FiiDiiIndicesCorrelationItem> _FIIDIICorelationFilteredItems;

        private W52SlopeResponseModel _w52SlopeData;
        private List<W52SlopeItem> _w52SlopeFilteredItems;

        private DMAResponseModel dmaData;
        private List<DMAItem> _dmaFilteredItems;

        /// <summary>
        /// Unfiltered rows from the latest response for each screener. The FilterByIndexTokens
        /// overloads derive the filtered lists from these, which is why an index change never needs
        /// a new fetch. ClearCachedData nulls them before a reload.
        /// </summary>
        private List<StockDeliveryItem> _allDeliveryItems;
        private List<RsiScreenerItem> _allRsiItems;
        private List<MacdScreenerItem> _allMacdItems;
        private List<BreakoutScreenerItem> _allBreakoutItems;
        private List<FiiDiiIndicesCorrelationItem> _allFIIDIICorelationItems;
        private List<W52SlopeItem> _allW52SlopeItems;
        private List<DMAItem> _alldmaItems;

        private Core.Table.TableManager _tm;
        private Core.Table.Table _tbl;
        /// <summary>
        /// Last price painted per token, used to choose the tick-up or tick-down fill. GetOrAdd
        /// returns the stored value, or the new one on first sight, so a token's first paint never
        /// flashes. Example: stored 100, painted 101 gives TickUp and then 101 is stored. Cleared
        /// on every category change.
        /// </summary>
        private readonly ConcurrentDictionary<int, float> _flashDataLtp = new ConcurrentDictionary<int, float>();

        /// <summary>
        /// _lastSortColumn and _lastSortOrder remember the previous sort so a repeat click on the
        /// same column flips direction; sc and so hold the column id and order that the Compare
        /// methods read during List.Sort.
        /// </summary>
        private string _lastSortColumn = "";

        private bool _isDisposed = false;
        private int so;
        private string sc;
        private int _lastSortOrder;
        /// <summary>
        /// _idxname and _idxselno record the current index combo entry; _idxselno lets the handler
        /// step back off the separator row.
        /// </summary>
        private string _idxname = "";
        private int _idxselno;
        /// <summary>
        /// Tokens of the selected index. Null or empty means no index filter, so every filtering
        /// overload returns the full list. It is also what OnHandleDestroyed passes to
        /// WL.BList.RemoveViewToken.
        /// </summary>
        private List<int> _idxTokens;
        /// <summary>
        /// Counts UpdateSymbol calls; the grid repaints on every fourth one.
        /// </summary>
        int _count;
        /// <summary>
        /// _slexg is a position in the broker market list, not in the exchange combo (see
        /// BrokerIndex); _mid1 and _mid hold values from UC.GetBrokerMktID. ResolveTokens and
        /// PopulateSectors read these, so they must be set before a load.
        /// </summary>
        private int _slexg;
        private int _mid;
        private int _mid1;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Column set for the delivery screener. Each id must match a case label in
        /// PaintDeliveryCell to show text and in CompareDeliveryItems to sort; an id with no
        /// compare case makes every comparison 0.
        /// </summary>
        private readonly Core.Table.TableColumn[] DelVol = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 100, 0, true, false),
            new Core.Table.TableColumn("DeliveryPctLtd", 80, 1, true, true),
            new Core.Table.TableColumn("DeliveryPctPtd", 80, 2, true, true),
            new Core.Table.TableColumn("DeliveryPctWeeklyAvg", 80, 3, true, true),
             new Core.Table.TableColumn("DeliveryPctMonAvg", 80, 4, true, true),
              new Core.Table.TableColumn("SYMBOL_TPRICE", 85, 5, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 80, 6, true, true),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 80, 7, true, true)
        };

        /// <summary>
        /// Used only when _activeScreener is RSI. The RSI column has its own light and dark
        /// colours, and PaintRsiCell also fills that cell by level.
        /// </summary>
        private readonly Core.Table.TableColumn[] RsiCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 140, 0, true, false),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 110, 1, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 90, 2, true, true),
            new Core.Table.TableColumn("RSI", 90, 3, true, true,
                Color.FromArgb(255, 255, 200), Color.FromArgb(255, 255, 180)),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 80, 4, true, true)
        };

        /// <summary>
        /// Shared by the overbought and oversold screeners. The STATUS text colour is picked from
        /// _activeScreener in PaintRsiStatusCell, not from the row.
        /// </summary>
        private readonly Core.Table.TableColumn[] RsiStatusCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 100, 0, true, false),
            new Core.Table.TableColumn("RSI", 90, 1, true, true,
                Color.FromArgb(255, 255, 200), Color.FromArgb(255, 255, 180)),
            new Core.Table.TableColumn("STATUS", 100, 2, true, false),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 100, 3, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 100, 4, true, true),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 80, 5, true, true)
        };

        /// <summary>
        /// For both MACD crossover screeners. The four indicator columns come from the response and
        /// are coloured by sign in PaintMacdCell; price, change and volume are live.
        /// </summary>
        private readonly Core.Table.TableColumn[] MacdCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 100, 0, true, false),
           
            new Core.Table.TableColumn("MACDVALUE", 80, 1, true, true),
            new Core.Table.TableColumn("SIGNALVALUE", 80, 2, true, true),
            new Core.Table.TableColumn("MACDPTDVALUE", 80, 3, true, true),
            new Core.Table.TableColumn("SIGNALPTDVALUE", 80, 4, true, true),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 90, 5, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 80, 6, true, true),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 80, 7, true, true)
        };

        /// <summary>
        /// Breakout rows carry only a token and a ticker, so every column after Ticker is read live
        /// from Symbol.Value.
        /// </summary>
        private readonly Core.Table.TableColumn[] BreakoutCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 120, 0, true, false),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 110, 1, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 90, 2, true, true),
            new Core.Table.TableColumn("SYMBOL_TOTVOL", 100, 3, true, true,
                TableDefaults.VolumeLight, TableDefaults.VolumeDark)

        };

        /// <summary>
        /// The SMA columns come from the response and stay fixed between loads; price, change and
        /// volume are live.
        /// </summary>
        private readonly Core.Table.TableColumn[] DmaCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 100, 0, true, false),
            new Core.Table.TableColumn("SMA10", 70, 1, true, true),
            new Core.Table.TableColumn("SMA20", 70, 2, true, true),
            new Core.Table.TableColumn("SMA50", 70, 3, true, true),
            new Core.Table.TableColumn("SMA100", 70, 4, true, true),
            new Core.Table.TableColumn("SMA200", 70, 5, true, true),
             new Core.Table.TableColumn("SYMBOL_TPRICE", 70, 6, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 60, 7, true, true),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 80, 8, true, true)
        };

        /// <summary>
        /// The high and low variants differ only in their 52-week column id, which the painter and
        /// comparer both fetch from LiveScannerData by token.
        /// </summary>
        private readonly Core.Table.TableColumn[] W52HSlopeCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 140, 0, true, false),
            new Core.Table.TableColumn("52WKHIGH", 100, 1, true, true),
            new Core.Table.TableColumn("L.Close", 100, 2, true, true),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 100, 3, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 70, 4, true, true),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 90, 5, true, true)
        };

        private readonly Core.Table.TableColumn[] W52LSlopeCols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("Ticker", 140, 0, true, false),
            new Core.Table.TableColumn("52WKLOW", 100, 1, true, true),
            new Core.Table.TableColumn("L.Close", 100, 2, true, true),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 120, 3, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 70, 4, true, true),
             new Core.Table.TableColumn("SYMBOL_TOTVOL", 90, 5, true, true)
        };

        /// <summary>
        /// Used here only for its isunusual check, which turns the volume text of a flagged token a
        /// fixed blue.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();

        /// <summary>
        /// Screener code that every switch in this class keys on. It starts as DELVOL to match
        /// category index 0; GetScreenerCode sets it on each category change.
        /// </summary>
        private string _activeScreener = "DELVOL";
        /// <summary>
        /// Responses keyed by GetCacheKey, which is screener code plus exchange text; only non-null
        /// responses are stored. btnGo_Click removes the current key before calling
        /// LoadDataForCategory, so that path always fetches.
        /// </summary>
        private readonly Dictionary<string, object> _dataCache = new Dictionary<string, object>();
        /// <summary>
        /// The token set most recently added for on-demand subscription. It is replaced wholesale
        /// by the index handler, LoadBreakoutData and ApplyIndexFilter.
        /// </summary>
        private static List<int> _oldTokens = new List<int>();
        /// <summary>
        /// Text of the chosen DMA trend style. PassesDmaTrendFilter and ApplyDmaDefaultSort compare
        /// it with string literals, so the combo texts must match those literals exactly. It is
        /// reset to All for non-DMA categories.
        /// </summary>
        private string _selectedTrendFilter = "All";

        /// <summary>
        /// Root that GetApiUrl appends screener paths to. The field initializer reads LoginManager
        /// once, when the control is constructed.
        /// </summary>
        private string _baseUrl = "https://" + LoginManager.DataserverIp + "/api/eodanalytics/technicalscreeners";
        private string _breakoutUrl = LoginManager.HttpProtocal + LoginManager.DataServerIP + "/api/eodanalytics/breakout/";
        /// <summary>
        /// Order matters here. InitCombos runs before the category handler is attached, so
        /// selecting its first item does not fire cbocategory_SelectedIndexChanged; the exchange
        /// and index handlers are attached in InitializeComponent, so they do fire and set _mid1
        /// and _idxTokens before the first load. CreateTable gives the grid a table before the
        /// fetch starts.
        /// </summary>
        public ScreenerIndicator()
        {
            InitializeComponent();
            InitCombos();
            cbocategory.SelectedIndexChanged += cbocategory_SelectedIndexChanged;
            CreateTable(DelVol);
            // Async void: the method runs up to its first await and returns, so the toolbar setup
            // below runs while the request is still pending.
            LoadDataForCategory();

            this._bindingSource = new BindingSource();
            CToolStrip toolStrip = new CToolStrip();

            // The help button sits in its own strip inside pnlhelp; colours are copied from
            // panelFilter so the strip blends into the filter bar.
            ToolStripButton tb = new ToolStripButton(Images.Images.Get("HELP"));
            tb.ToolTipText = Strings.Strings.Get("HELP");
            tb.Click += new EventHandler(tb_Click);

            toolStrip.Items.Add(tb);

            toolStrip.BackColor = panelFilter.BackColor;
            toolStrip.Renderer = new ToolStripProfessionalRenderer(new ProfessionalColorTable { UseSystemColors = false });

            // Set grip style to none
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;

            pnlhelp.Controls.Add(toolStrip);
            pnlhelp.Width = 24;
            pnlhelp.Height = 22;
            toolStrip.BackColor = panelFilter.BackColor;
            pnlhelp.BackColor = panelFilter.BackColor;

            // White marks the filters as applied. Combo handlers turn Apply orange when a choice
            // changes, and btnGo_Click turns it white again.
            btnGo.BackColor = Color.White;
        }


        /// <summary>
        /// Opens the link stored under the SIN key when that key exists and its value is non-empty;
        /// Process.Start hands the string to the shell.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("SIN"))
            {
                string url = FeatureMaster.MenuLinks["SIN"];
                if (url == "")
                {
                    return;
                }

                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Handler for the UpdateSymbol event registered in OnHandleCreated. Invoke runs the body
        /// on the UI thread and blocks the caller until it is done. _count goes 0, 1, 2, 3; the
        /// call that finds 3 resets it and repaints, so one call in four repaints. Live cell text
        /// is read at paint time, so nothing is copied here.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (_tbl == null)
                return;

            // Just invalidate the grid to pick up new prices
            Invoke((MethodInvoker)(() =>
            {
               
                if (_count == 3)
                {
                    _count = 0;
                    _tbl.InvalidateTable();
                }
                else
                {
                    _count++;
                }

            }));
        }

        #region Delivery Table
        /// <summary>
        /// Replaces the grid with a new Table for the given column set. Each call creates a Table
        /// and subscribes this control's handlers to it; the old grid is only removed from panel1.
        /// Every load calls it because each screener has its own columns.
        /// </summary>
        private void CreateTable(TableColumn[] columns)
        {
            // Clear the panel
            panel1.Controls.Clear();

            // Create table manager
            _tm = TableManagers.Get();

            // Create the Table using existing infrastructure
            _tbl = new Core.Table.Table(_tm, columns);

            // Enable drag and drop for column reordering
            _tbl.IsDragDropEnable = true;

            // Wire up events
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tblSortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;

            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // Set padding
            panel1.Padding = new Padding(0, 5, 0, 0);

            // Add the grid to the panel and dock it
            _tbl.Grid.Dock = DockStyle.Fill;
            panel1.Controls.Add(_tbl.Grid);

            // Make sure it's visible
            _tbl.Grid.Visible = true;
        }

        /// <summary>
        /// Hands the row's token to the symbol menu; rows that yield 0 (FII/DII rows, rows out of
        /// range) do nothing.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (_isDisposed) return;
            // The lookup runs under the lock so the row index is read against the same list a
            // concurrent sort or filter would replace.
            lock (_itemsLock)
            {
                int token = GetTokenAtRow(rowIndex);
                if (token > 0)
                    _cMenuSym.DoubleClickEvent(token);
            }
        }

        /// <summary>
        /// Keeps the menu, the table and LoginManager on the same token. A token of 0 returns
        /// early, leaving the previous selection in place.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (_isDisposed) return;
            lock (_itemsLock)
            {
                int token = GetTokenAtRow(rowIndex);
                if (token <= 0) return;
                _cMenuSym.selectedToken = token;
                _tbl.selectedToken = token;
                LoginManager.LastTokenSelected = token;
            }
        }

        /// <summary>
        /// Maps a grid row to a token through the active screener's filtered list, so grid row
        /// order is filtered list order and sorting the list reorders the grid. Callers hold
        /// _itemsLock. Negative or past-end rows, and screeners whose rows have no token, yield 0.
        /// </summary>
        private int GetTokenAtRow(int rowIndex)
        {
            if (rowIndex < 0) return 0;
            switch (_activeScreener)
            {
                case "DELVOL":
                    return _filteredItems != null && rowIndex < _filteredItems.Count ? _filteredItems[rowIndex].Token : 0;
                case "RSI":
                case "RSIOVERBOUGHT":
                case "RSIOVERSOLD":
                    return _rsiFilteredItems != null && rowIndex < _rsiFilteredItems.Count ? _rsiFilteredItems[rowIndex].Token : 0;
                case "MACDABOVE":
                case "MACDBELOW":
                    return _macdFilteredItems != null && rowIndex < _macdFilteredItems.Count ? _macdFilteredItems[rowIndex].Token : 0;
                case "BREAKOUT":
                    return _breakoutFilteredItems != null && rowIndex < _breakoutFilteredItems.Count ? _breakoutFilteredItems[rowIndex].Token : 0;
                case "FIIDIICOREL":
                    return 0;
                case "UPTRENDDMA":
                case "DOWNTRENDDMA":
                    return _dmaFilteredItems != null && rowIndex < _dmaFilteredItems.Count ? _dmaFilteredItems[rowIndex].Token : 0;
                case "W52HNEARSLOPEUP":
                case "W52LNEARSLOPEDN":
                    return _w52SlopeFilteredItems != null && rowIndex < _w52SlopeFilteredItems.Count ? _w52SlopeFilteredItems[rowIndex].Token : 0;
                default: return 0;
            }
        }

        /// <summary>
        /// Row count of the active filtered list, 0 when that list is null; its switch mirrors
        /// GetTokenAtRow.
        /// </summary>
        private int GetCurrentRowCount()
        {
            switch (_activeScreener)
            {
                case "DELVOL": return _filteredItems == null ? 0 : _filteredItems.Count;
                case "RSI":
                case "RSIOVERBOUGHT":
                case "RSIOVERSOLD": return _rsiFilteredItems == null ? 0 : _rsiFilteredItems.Count;
                case "MACDABOVE":
                case "MACDBELOW": return _macdFilteredItems == null ? 0 : _macdFilteredItems.Count;
                case "BREAKOUT": return _breakoutFilteredItems == null ? 0 : _breakoutFilteredItems.Count;
                case "UPTRENDDMA":
                case "DOWNTRENDDMA": return _dmaFilteredItems == null ? 0 : _dmaFilteredItems.Count;
                case "W52HNEARSLOPEUP":
                case "W52LNEARSLOPEDN": return _w52SlopeFilteredItems == null ? 0 : _w52SlopeFilteredItems.Count;
                default: return 0;
            }
        }
        /// <summary>
        /// Sort handler raised by the table, and also called directly after breakout loads. Order 0
        /// sorts ascending and 1 descending, because the Compare methods return -c when so is 1. A
        /// new column starts at 1 and a repeat click flips it. Example: first click on change%
        /// gives 1 (highest first), the next click gives 0 (lowest first).
        /// </summary>
        private void tblSortColumn()
        {
            sc = _tbl.SortColumnId;

            if (sc == null) return;

            if (sc == _lastSortColumn)
                _lastSortOrder = _lastSortOrder == 0 ? 1 : 0;
            else
            {
                _lastSortOrder = 1;
                _lastSortColumn = sc;
            }

            so = _lastSortOrder;

            // The list is sorted in place under the lock; since the grid reads rows by index, the
            // new order appears on the invalidate below. A null or empty list returns from inside
            // the lock and skips the repaint.
            lock (_itemsLock)
            {
                switch (_activeScreener)
                {
                    case "DELVOL":
                        if (_filteredItems == null || _filteredItems.Count == 0) return;
                        _filteredItems.Sort(CompareDeliveryItems);
                        break;
                    case "RSI":
                    case "RSIOVERBOUGHT":
                    case "RSIOVERSOLD":
                        if (_rsiFilteredItems == null || _rsiFilteredItems.Count == 0) return;
                        _rsiFilteredItems.Sort(CompareRsiItems);
                        break;
                    case "MACDABOVE":
                    case "MACDBELOW":
                        if (_macdFilteredItems == null || _macdFilteredItems.Count == 0) return;
                        _macdFilteredItems.Sort(CompareMacdItems);
                        break;
                    case "BREAKOUT":
                        if (_breakoutFilteredItems == null || _breakoutFilteredItems.Count == 0) return;
                        _breakoutFilteredItems.Sort(CompareBreakoutItems);
                        break;
                    case "FIIDIICOREL":
                        if (_FIIDIICorelationFilteredItems == null || _FIIDIICorelationFilteredItems.Count == 0) return;
                        _FIIDIICorelationFilteredItems.Sort(CompareFiiDiiItems);
                        break;
                    case "UPTRENDDMA":
                    case "DOWNTRENDDMA":
                        if (_dmaFilteredItems == null || _dmaFilteredItems.Count == 0) return;
                        _dmaFilteredItems.Sort(CompareDmaItems);
                        break;
                    case "W52HNEARSLOPEUP":
                    case "W52LNEARSLOPEDN":
                        if (_w52SlopeFilteredItems == null || _w52SlopeFilteredItems.Count == 0) return;
                        _w52SlopeFilteredItems.Sort(CompareW52SlopeItems);
                        break;
                }
            }

            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Comparison for List.Sort keyed on sc. Live columns parse Symbol.Value or LiveScannerData
        /// text; a failed parse leaves 0, so tokens without a value sort as 0. Unknown column ids
        /// compare equal, and List.Sort is not stable, so equal rows may swap places between sorts.
        /// </summary>
        private int CompareW52SlopeItems(W52SlopeItem x, W52SlopeItem y)
        {
            int c = 0;
            double dbx = 0, dby = 0;
            switch (sc)
            {
                case "Ticker": c = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "52WKHIGH":
                    Double.TryParse(LiveScannerData.GetW52High(x.Token), out dbx);
                    Double.TryParse(LiveScannerData.GetW52High(y.Token), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "52WKLOW":
                    Double.TryParse(LiveScannerData.GetW52Low(x.Token), out dbx);
                    Double.TryParse(LiveScannerData.GetW52Low(y.Token), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "L.Close":
                    c = x.Close.CompareTo(y.Close);
                    break;
                case "SYMBOL_TPRICE":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TPRICE"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TPRICE"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_CHANGEPC":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_CHANGEPC"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_CHANGEPC"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_TOTVOL":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TOTVOL"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TOTVOL"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
            }
            return so == 0 ? c : -c;
        }

            /// <summary>
            /// Column ids here are the display names of the FII/DII columns. Date compares the raw
            /// strings ordinally, which matches calendar order only when the text puts larger units
            /// first.
            /// </summary>
            private int CompareFiiDiiItems(FiiDiiIndicesCorrelationItem x, FiiDiiIndicesCorrelationItem y)
        {
            int c = 0;
            switch (sc)
            {
                case "Date": c = string.Compare(x.Date, y.Date, StringComparison.Ordinal); break;
                case "FII Net": c = x.FIInet.CompareTo(y.FIInet); break;
                case "DII Net": c = x.DIInet.CompareTo(y.DIInet); break;
                case "Nifty50 Returns": c = x.Nifty50returns.CompareTo(y.Nifty50returns); break;
                case "Nifty500 Returns": c = x.Nifty500returns.CompareTo(y.Nifty500returns); break;
                case "Niftymidcap Returns": c = x.Niftymidcapreturns.CompareTo(y.Niftymidcapreturns); break;
                case "Niftysmallcap Returns": c = x.Niftysmallcapreturns.CompareTo(y.Niftysmallcapreturns); break;
                case "Sensex Returns": c = x.Sensexreturns.CompareTo(y.Sensexreturns); break;
            }
            return so == 0 ? c : -c;
        }

        /// <summary>
        /// Stored delivery percentages compare directly; price and change are parsed from live text
        /// at sort time, so the order reflects prices at the moment of the click and is not kept up
        /// as prices move.
        /// </summary>
        private int CompareDeliveryItems(StockDeliveryItem x, StockDeliveryItem y)
        {
            int c = 0;
            double dbx = 0, dby = 0;
            switch (sc)
            {
                case "Ticker": c = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "SYMBOL_TPRICE":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TPRICE"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TPRICE"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_CHANGEPC":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_CHANGEPC"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_CHANGEPC"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "WKVOL": c = x.WeeklyAvgTradedVolume.CompareTo(y.WeeklyAvgTradedVolume); break;
                case "DeliveryPctLtd": c = x.DeliveryPctLtd.CompareTo(y.DeliveryPctLtd); break;
                case "DeliveryPctPtd": c = x.DeliveryPctPtd.CompareTo(y.DeliveryPctPtd); break;
                case "DeliveryPctMonAvg": c = x.DeliveryPctMonAvg.CompareTo(y.DeliveryPctMonAvg); break;
                case "DeliveryPctWeeklyAvg": c = x.DeliveryPctWeeklyAvg.CompareTo(y.DeliveryPctWeeklyAvg); break;
            }
            return so == 0 ? c : -c;
        }

        /// <summary>
        /// Price sorts on the stored Ltp from the response, while the cell shows the live
        /// Symbol.Value text. STATUS treats null as empty, so null statuses sort first in ascending
        /// order.
        /// </summary>
        private int CompareRsiItems(RsiScreenerItem x, RsiScreenerItem y)
        {
            int c = 0;
            double dbx = 0, dby = 0;
            switch (sc)
            {
                case "Ticker": c = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "SYMBOL_TPRICE": case "LTP": c = x.Ltp.CompareTo(y.Ltp); break;
                case "SYMBOL_CHANGEPC":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_CHANGEPC"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_CHANGEPC"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "RSI": c = x.Rsi.CompareTo(y.Rsi); break;
                case "STATUS": c = string.Compare(x.Status ?? "", y.Status ?? "", StringComparison.Ordinal); break;
            }
            return so == 0 ? c : -c;
        }

        /// <summary>
        /// Indicator values come from the item; price and change are parsed from live text, with 0
        /// for text that does not parse.
        /// </summary>
        private int CompareMacdItems(MacdScreenerItem x, MacdScreenerItem y)
        {
            int c = 0;
            double dbx = 0, dby = 0;
            switch (sc)
            {
                case "Ticker": c = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "SYMBOL_TPRICE":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TPRICE"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TPRICE"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_CHANGEPC":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_CHANGEPC"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_CHANGEPC"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "MACDVALUE": c = x.MacdValue.CompareTo(y.MacdValue); break;
                case "SIGNALVALUE": c = x.SignalValue.CompareTo(y.SignalValue); break;
            }
            return so == 0 ? c : -c;
        }
        /// <summary>
        /// Breakout items hold only a token and a ticker, so every numeric column is parsed live at
        /// sort time.
        /// </summary>
        private int CompareBreakoutItems(BreakoutScreenerItem x, BreakoutScreenerItem y)
        {
            int c = 0;
            double dbx = 0, dby = 0;
            switch (sc)
            {
                case "Ticker": c = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "SYMBOL_TPRICE":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TPRICE"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TPRICE"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_CHANGEPC":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_CHANGEPC"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_CHANGEPC"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_TOTVOL":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TOTVOL"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TOTVOL"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
            }
            return so == 0 ? c : -c;
        }

        /// <summary>
        /// The SMA columns compare the response values; the last three columns parse live text,
        /// with 0 on a failed parse.
        /// </summary>
        private int CompareDmaItems(DMAItem x, DMAItem y)
        {
            int c = 0;
            double dbx = 0, dby = 0;
            switch (sc)
            {
                case "Ticker": c = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal); break;
                case "SMA10": c = x.sma10.CompareTo(y.sma10); break;
                case "SMA20": c = x.sma20.CompareTo(y.sma20); break;
                case "SMA50": c = x.sma50.CompareTo(y.sma50); break;
                case "SMA100": c = x.sma100.CompareTo(y.sma100); break;
                case "SMA200": c = x.sma200.CompareTo(y.sma200); break;
                case "SYMBOL_TPRICE":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TPRICE"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TPRICE"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_CHANGEPC":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_CHANGEPC"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_CHANGEPC"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
                case "SYMBOL_TOTVOL":
                    Double.TryParse(Symbol.Value(x.Token, "SYMBOL_TOTVOL"), out dbx);
                    Double.TryParse(Symbol.Value(y.Token, "SYMBOL_TOTVOL"), out dby);
                    c = dbx.CompareTo(dby);
                    break;
            }
            return so == 0 ? c : -c;
        }
      
        

       
        #endregion

        #region Events

       
        /// <summary>
        /// Called per cell by the table and dispatched on _activeScreener. Plain RSI and the status
        /// RSI screeners share one list but use different painters because their column sets
        /// differ.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_isDisposed) return;

            switch (_activeScreener)
            {
                case "DELVOL":
                    PaintDeliveryCell(e);
                    break;
                case "RSI":
                    PaintRsiCell(e);
                    break;
                case "RSIOVERBOUGHT":
                case "RSIOVERSOLD":
                    PaintRsiStatusCell(e);
                    break;
                case "MACDABOVE":
                case "MACDBELOW":

                    PaintMacdCell(e);
              
                    break;
                case "BREAKOUT":
                    PaintBreakoutCell(e);
                    break;
                case "FIIDIICOREL":
                    PaintFIIDIICorelationCell(e);
                    break;
                case "UPTRENDDMA":
                case "DOWNTRENDDMA":
                    PaintDmaCell(e);
                    break;
                case "W52HNEARSLOPEUP":
                case "W52LNEARSLOPEDN":
                    PaintW52SlopeCell(e);
                    break;
            }
        }
        #endregion
        #region PaintCell Methods
        /// <summary>
        /// Copies the row object under the lock and formats outside it, so the lock covers only the
        /// bounds check and the read. A row outside the list, as when RowCount and the list briefly
        /// disagree, paints nothing.
        /// </summary>
        private void PaintW52SlopeCell(PaintCellArgs e)
        {
            W52SlopeItem item = null;
            lock (_itemsLock)
            {
                if (_w52SlopeFilteredItems == null || e.Row < 0 || e.Row >= _w52SlopeFilteredItems.Count) return;
                item = _w52SlopeFilteredItems[e.Row];
            }

            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;
                case "52WKHIGH":
                    // The 52-week figures arrive as text from LiveScannerData and are shown
                    // without reformatting.
                    e.CellValue = LiveScannerData.GetW52High(item.Token);
                    break;
                case "52WKLOW":
                    e.CellValue = LiveScannerData.GetW52Low(item.Token);
                    break;
                case "L.Close":
                  
                    e.CellValue = item.Close.ToString("F2");
                    e.TextColor = TableDefaults.ItemsColor;
                    break;
                case "SYMBOL_TPRICE":
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    // The value kept for flashing is the response close, not the live text shown
                    // in the cell. Example: the first paint stores 250; later paints of the same
                    // row store 250 again, compare equal and only set the item colour.
                    float ltpdata = (float)item.Close;
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltpdata);
                    _flashDataLtp[token] = ltpdata;
                    if (oldLtp > 0 && ltpdata > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltpdata < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    // The sign is read from the text: anything starting with '-' gets the down
                    // colour, everything else, empty text included, the up colour.
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
                case "SYMBOL_TOTVOL":
                    long lng;
                    // A failed parse leaves 0, which is shown as 0. N0 groups thousands with the
                    // current culture's separator, e.g. 1234567 becomes 1,234,567.
                    long.TryParse(Symbol.Value(item.Token, e.ID), out lng);
                    if (_cMenuInd.isunusual(item.Token))
                        e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                    e.CellValue = lng.ToString("N0");
                    break;
            }
        }

        /// <summary>
        /// Rows of this screener carry no token, so nothing here is live. The ####.00 format prints
        /// no leading zero: 0.5 becomes .50, 1234.5 becomes 1234.50 and -12.3 becomes -12.30.
        /// </summary>
        private void PaintFIIDIICorelationCell(PaintCellArgs e)
        {
            FiiDiiIndicesCorrelationItem item = null;
            lock (_itemsLock)
            {
                if (_FIIDIICorelationFilteredItems == null || e.Row < 0 || e.Row >= _FIIDIICorelationFilteredItems.Count) return;
                item = _FIIDIICorelationFilteredItems[e.Row];
            }

            switch (e.ID)
            {
                case "Date":
                    e.CellValue = item.Date;
                    break;
                case "FII Net":
                    e.CellValue = item.FIInet.ToString("####.00");
                    break;
                case "DII Net":
                    e.CellValue =item.DIInet.ToString("####.00");
                    break;
                case "Nifty50 Returns":
                    e.CellValue = item.Nifty50returns.ToString("####.00");
                    break;
                case "Nifty500 Returns":
                    e.CellValue = item.Nifty500returns.ToString("####.00");
                    break;
                case "Niftymidcap Returns":
                    e.CellValue = item.Niftymidcapreturns.ToString("####.00");
                    break;
                case "Niftysmallcap Returns":
                    e.CellValue = item.Niftysmallcapreturns.ToString("####.00");
                    break;
               
                case "Sensex Returns":
                    e.CellValue = item.Sensexreturns.ToString("####.00");
                    break;

            }
        }

        /// <summary>
        /// Same shape as the other painters. The delivery percentages use #,##0.00, so 1234.5 shows
        /// as 1,234.50 and 7 as 7.00.
        /// </summary>
        private void PaintDeliveryCell(PaintCellArgs e)
        {
            StockDeliveryItem item = null;
            lock (_itemsLock)
            {
                if (_filteredItems == null || e.Row < 0 || e.Row >= _filteredItems.Count) return;
                item = _filteredItems[e.Row];
            }

            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    // As in the 52-week painter, the flash compares the stored LtdClose from the
                    // response rather than the live price written to the cell.
                    float ltpdata = (float)item.LtdClose;
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltpdata);
                    _flashDataLtp[token] = ltpdata;
                    if (oldLtp > 0 && ltpdata > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltpdata < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                    // Live — use token-based lookup
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
                case "WKVOL":
                    e.CellValue = item.WeeklyAvgTradedVolume.ToString("#,##0");
                    break;
                case "DeliveryPctLtd":
                    e.CellValue = item.DeliveryPctLtd.ToString("#,##0.00");
                    break;
                case "DeliveryPctPtd":
                    e.CellValue = item.DeliveryPctPtd.ToString("#,##0.00");
                    break;
                case "DeliveryPctMonAvg":
                    e.CellValue = item.DeliveryPctMonAvg.ToString("#,##0.00");
                    break;
                case "DeliveryPctWeeklyAvg":
                    e.CellValue = item.DeliveryPctWeeklyAvg.ToString("#,##0.00");
                    break;
                case "SYMBOL_TOTVOL":
                    // Live — use token-based lookup
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    // The raw text set above is replaced a few lines down by the grouped number,
                    // so only the parsed value reaches the cell; unparsable text ends up as 0.
                    long lngx;
                    long.TryParse(Symbol.Value(item.Token, e.ID), out lngx);
                    if (_cMenuInd.isunusual(item.Token))
                        e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                    e.CellValue = lngx.ToString("N0");
                    break;
            }
        }

        /// <summary>
        /// Used for the plain RSI column set only. The RSI cell is filled by level: below 30 light
        /// red, above 70 light green, and 30 to 70 inclusive keeps the column colour. Example: 72.4
        /// turns green, 30.0 stays unfilled.
        /// </summary>
        private void PaintRsiCell(PaintCellArgs e)
        {
            RsiScreenerItem item = null;
            lock (_itemsLock)
            {
                if (_rsiFilteredItems == null || e.Row < 0 || e.Row >= _rsiFilteredItems.Count) return;
                item = _rsiFilteredItems[e.Row];
            }
            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    float ltpdata = (float)item.Ltp;
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltpdata);
                    _flashDataLtp[token] = ltpdata;
                    if (oldLtp > 0 && ltpdata > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltpdata < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                    // Live — use token
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
                case "LTP":
                    e.CellValue = item.Ltp.ToString("F2");
                    break;
                case "RSI":
                    e.CellValue = item.Rsi.ToString("F2");
                    // Color based on RSI level — always colored, not just when status filter is applied
                    if (item.Rsi < 30)
                    {
                        e.FillColor = System.Drawing.Color.FromArgb(255, 170, 170);
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (item.Rsi > 70)
                    {
                        e.FillColor = System.Drawing.Color.FromArgb(170, 255, 170);
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    break;
                case "SYMBOL_TOTVOL":
                    long lng;
                    long.TryParse(Symbol.Value(item.Token, e.ID), out lng);
                    if (_cMenuInd.isunusual(item.Token))
                        e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                    e.CellValue = lng.ToString("N0");
                    break;
            }
        }

        /// <summary>
        /// The status text is indented by four spaces and has underscores turned into spaces by
        /// FormatStatus. Its colour depends only on the active screener, red for overbought and
        /// green otherwise, not on the row.
        /// </summary>
        private void PaintRsiStatusCell(PaintCellArgs e)
        {
            RsiScreenerItem item = null;
            lock (_itemsLock)
            {
                if (_rsiFilteredItems == null || e.Row < 0 || e.Row >= _rsiFilteredItems.Count) return;
                item = _rsiFilteredItems[e.Row];
            }
            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    float ltpdata = (float)item.Ltp;
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltpdata);
                    _flashDataLtp[token] = ltpdata;
                    if (oldLtp > 0 && ltpdata > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltpdata < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                    // Live — use token
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
                case "LTP":
                    e.CellValue = item.Ltp.ToString("F2");
                    break;
                case "RSI":
                    e.CellValue = item.Rsi.ToString("F2");
                    break;
                case "STATUS":
                    string status = item.Status ?? "";
                    e.CellValue = "    " + FormatStatus(status);
                    e.TextColor = _activeScreener == "RSIOVERBOUGHT" ? System.Drawing.Color.Red : System.Drawing.Color.Green;
                    break;
                case "SYMBOL_TOTVOL":
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    long lng;
                    long.TryParse(Symbol.Value(item.Token, e.ID), out lng);
                    if (_cMenuInd.isunusual(item.Token))
                        e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                    e.CellValue = lng.ToString("N0");
                    break;
            }
        }

        /// <summary>
        /// Here the flash value is the parsed live price, so consecutive paints flash on real
        /// moves. A failed parse stores 0, and a stored 0 never flashes because of the oldLtp &gt;
        /// 0 test. The indicator columns use the up colour at zero or above, so 0.00 shows as up.
        /// </summary>
        private void PaintMacdCell(PaintCellArgs e)
        {
            MacdScreenerItem item = null;
            lock (_itemsLock)
            {
                if (_macdFilteredItems == null || e.Row < 0 || e.Row >= _macdFilteredItems.Count) return;
                item = _macdFilteredItems[e.Row];
            }
            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    float ltp;
                     float.TryParse(e.CellValue,out ltp);
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltp);
                    _flashDataLtp[token] = ltp;
                    if (oldLtp > 0 && ltp > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltp < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
               
                case "SYMBOL_CHANGEPC":
                    // Live — use token
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
                case "MACDVALUE":
                    e.CellValue = item.MacdValue.ToString("F2");
                    e.TextColor = item.MacdValue >= 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
                case "SIGNALVALUE":
                    e.CellValue = item.SignalValue.ToString("F2");
                    e.TextColor = item.SignalValue >= 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
                case "MACDPTDVALUE":
                    e.CellValue = item.MacdPtdValue.ToString("F2");
                    e.TextColor = item.MacdPtdValue >= 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
                case "SIGNALPTDVALUE":
                    e.CellValue = item.SignalPtdValue.ToString("F2");
                    e.TextColor = item.SignalPtdValue >= 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
               
                case "MACDDAY":
                    e.CellValue = FormatDateString(item.MacdDay);
                    break;
                case "SYMBOL_TOTVOL":
                    // Live — use token
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    long lng;
                    long.TryParse(Symbol.Value(item.Token, e.ID), out lng);
                    if (_cMenuInd.isunusual(item.Token))
                        e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                    e.CellValue = lng.ToString("N0");
                    break;
            }
        }
        /// <summary>
        /// The flash compares parsed live prices, as in PaintMacdCell. Volume is parsed as a double
        /// and shown with #,##0, without the unusual-volume colour the other painters apply.
        /// </summary>
        private void PaintBreakoutCell(PaintCellArgs e)
        {
            BreakoutScreenerItem item = null;
            lock (_itemsLock)
            {
                if (_breakoutFilteredItems == null || e.Row < 0 || e.Row >= _breakoutFilteredItems.Count) return;
                item = _breakoutFilteredItems[e.Row];
            }
            switch (e.ID)
            {
                case "Ticker":
                    e.CellValue = item.Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    // Live LTP from Symbol table
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    float ltp;
                    float.TryParse(e.CellValue,out ltp);
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltp);
                    _flashDataLtp[token] = ltp;
                    if (oldLtp > 0 && ltp > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltp < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
               
                case "SYMBOL_CHANGEPC":
                    // Live — use token
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;

                case "SYMBOL_TOTVOL":
                    // Live — use token
                    double dbl;
                    Double.TryParse(Symbol.Value(item.Token, "SYMBOL_TOTVOL"), out dbl);
                    e.CellValue = dbl.ToString("#,##0");
                    break;
                case "DUMMY":
                    e.CellValue = "";
                    break;
            }
        }

        /// <summary>
        /// Parses the live price once per cell before the switch, whichever column is asked for;
        /// only the price case uses it.
        /// </summary>
        private void PaintDmaCell(PaintCellArgs e)
        {
            DMAItem item = null;
            lock (_itemsLock)
            {
                if (_dmaFilteredItems == null || e.Row < 0 || e.Row >= _dmaFilteredItems.Count) return;
                item = _dmaFilteredItems[e.Row];
            }
            double price = 0;
            double.TryParse(Symbol.Value(item.Token, "SYMBOL_TPRICE"), out price);
            switch (e.ID)
            {
                case "Ticker":
                    // Ticker — static.
                    e.CellValue = item.Ticker;
                    break;
                case "SMA10":
                    e.CellValue = item.sma10.ToString("F2");
                    break;
                case "SMA20":
                    e.CellValue = item.sma20.ToString("F2");
                    break;
                case "SMA50":
                    e.CellValue = item.sma50.ToString("F2");
                    break;
                case "SMA100":
                    e.CellValue = item.sma100.ToString("F2");
                    break;
                case "SMA200":
                    e.CellValue = item.sma200.ToString("F2");
                    break;
                case "SYMBOL_TPRICE":
                    // LTP — live price from Symbol table, flash on tick
                    e.CellValue = Symbol.Value(item.Token, "SYMBOL_TPRICE");
                    float ltp = (float)price;
                    int token = item.Token;
                    float oldLtp = _flashDataLtp.GetOrAdd(token, ltp);
                    _flashDataLtp[token] = ltp;
                    if (oldLtp > 0 && ltp > oldLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (oldLtp > 0 && ltp < oldLtp)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ItemsColor;
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                    // Change% — live via token, green/red
                    e.CellValue = Symbol.Value(item.Token, e.ID);
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
                case "SYMBOL_TOTVOL":
                    // Volume — live via token
                    long lng;
                    long.TryParse(Symbol.Value(item.Token, e.ID), out lng);
                    if (_cMenuInd.isunusual(item.Token))
                        e.TextColor = System.Drawing.Color.FromArgb(0, 175, 240);
                    e.CellValue = lng.ToString("N0");
                    break;
            }
        }

        /// <summary>
        /// Tests a row against the chosen style using the live price and the five SMAs. Any style
        /// other than All needs a non-zero price and all five SMAs non-zero. Example with SMA10 to
        /// SMA200 of 100, 95, 90, 85, 80: price 105 passes Consistent Uptrend, price 98 passes
        /// Short-term Pullback in Uptrend instead, and price 100 passes neither. A style text not
        /// listed passes every row.
        /// </summary>
        private bool PassesDmaTrendFilter(DMAItem item)
        {
            // All accepts every row, even one with no live price or zero SMAs.
            if (_selectedTrendFilter == "All") return true;

            // Any exception from the price lookup or comparisons drops that row instead of
            // aborting the whole filter.
            try
            {
                double.TryParse(Symbol.Value(item.Token, "SYMBOL_TPRICE"), out double ltp);
                if (ltp == 0) return false; // filter out symbols with no price
                double sma10 = item.sma10;
                double sma20 = item.sma20;
                double sma50 = item.sma50;
                double sma100 = item.sma100;
                double sma200 = item.sma200;

                // ── All SMAs must be valid — skip ticker entirely if any are 0 ──
                if (sma10 == 0 || sma20 == 0 || sma50 == 0 || sma100 == 0 || sma200 == 0)
                    return false;

                switch (_selectedTrendFilter)
                {
                    case "Consistent Uptrend":
                        return (ltp > sma10 && sma10 > sma20 && sma20 > sma50 && sma50 > sma100 && sma100 > sma200);

                    case "Consistent Downtrend":
                        return (ltp < sma10 && sma10 < sma20 && sma20 < sma50 && sma50 < sma100 && sma100 < sma200);

                    case "Short-term Pullback in Uptrend":
                        // LTP below SMA10 while the SMAs stay stacked upward
                        return (ltp < sma10 && sma10 > sma20 && sma20 > sma50 && sma50 > sma100 && sma100 > sma200);

                    case "Short-term Bounce in Downtrend":
                        // LTP above SMA10 while the SMAs stay stacked downward
                        return (ltp > sma10 && sma10 < sma20 && sma20 < sma50 && sma50 < sma100 && sma100 < sma200);

                    default:
                        return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets sc, so and the remembered column and order directly, so a later header click on
        /// change% flips from this default. It runs only for the DMA screeners with a non-empty
        /// list; All leaves the server order. Callers may already hold _itemsLock; Monitor locks
        /// are re-entrant, so the nested lock below does not block.
        /// </summary>
        private void ApplyDmaDefaultSort()
        {
            if (_activeScreener != "UPTRENDDMA" && _activeScreener != "DOWNTRENDDMA") return;
            if (_dmaFilteredItems == null || _dmaFilteredItems.Count == 0) return;

            switch (_selectedTrendFilter)
            {
                // Uptrend filters → bullish → sort LTD% descending (highest first)
                case "Consistent Uptrend":
                case "Short-term Bounce in Downtrend":
                    sc = "SYMBOL_CHANGEPC";
                    so = 1;
                    break;
                // Downtrend filters → bearish → sort LTD% ascending (lowest first)
                case "Consistent Downtrend":
                case "Short-term Pullback in Uptrend":
                    sc = "SYMBOL_CHANGEPC";
                    so = 0;
                    break;
                default:
                    return;
            }

            _lastSortColumn = sc;
            _lastSortOrder = so;

            lock (_itemsLock)
            {
                if (_dmaFilteredItems != null && _dmaFilteredItems.Count > 0)
                    _dmaFilteredItems.Sort(CompareDmaItems);
            }

            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Only records the style and marks Apply pending; the list is refiltered on the next load
        /// or index change.
        /// </summary>
        private void cbodmastyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbodmastyle.SelectedItem == null) return;
            _selectedTrendFilter = cbodmastyle.SelectedItem.ToString();
            btnGo.BackColor = Color.Orange;
        }
        #endregion
        #region Helper Methods
       
        /// <summary>
        /// Fills the exchange, index, category and DMA style combos. Setting
        /// cboExchange.SelectedIndex fires the exchange handler attached in InitializeComponent,
        /// which already sets _slexg and _mid1; they are set again here. GetScreenerCode matches
        /// category items by position, and cbocategory_SelectedIndexChanged matches some by
        /// lowercase text, so renaming or reordering an item needs both updated.
        /// </summary>
        private void InitCombos()
        {
            // Exchange constants
            cboExchange.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            // After this removal a combo position is no longer a broker position, so every
            // conversion goes through BrokerIndex.
            cboExchange.Items.Remove("MCX");
            cboExchange.SelectedIndex = 0;
            _slexg = BrokerIndex(cboExchange.SelectedIndex);
            _mid1 = UC.GetBrokerMktID(_slexg);


            // Populate indices based on exchange
            PopulateSectors(_mid1);

            cbocategory.Items.Clear();
            cbocategory.Items.Add("Rising Delivery Volume");
            cbocategory.Items.Add("RSI Overbought");
            cbocategory.Items.Add("RSI Oversold");
            cbocategory.Items.Add("MACD Postive Crossover");
            cbocategory.Items.Add("MACD Negative Crossover");
            cbocategory.Items.Add("Positive Breakout");
            cbocategory.Items.Add("SMA Uptrend");
            cbocategory.Items.Add("SMA Downtrend");
            cbocategory.Items.Add("Slope Up near 52WKH");
            cbocategory.Items.Add("Slope Down near 52WKL");
            cbocategory.SelectedIndex = 0;

            // dmastyle combo
            cbodmastyle.Items.Clear();
            foreach (string style in new[]
            {
        "All",
        "Consistent Uptrend",
        "Consistent Downtrend",
        "Short-term Pullback in Uptrend",
        "Short-term Bounce in Downtrend"
            })
            {
                cbodmastyle.Items.Add(style);
            }
            cbodmastyle.SelectedIndex = 0;
            cbodmastyle.Visible = false;
            // Attached after SelectedIndex is set, so initialising the combo neither overwrites
            // _selectedTrendFilter nor turns Apply orange.
            cbodmastyle.SelectedIndexChanged += cbodmastyle_SelectedIndexChanged;

        }


        /// <summary>
        /// Rebuilds the index list for one market: main indices, an optional FnO entry, then a
        /// separator and the sorted additional indices. An entry is offered only when its token
        /// list is no longer than FeatureMaster.TotalSymbol, and All Markets only when the whole
        /// cash list fits. Setting SelectedIndex at the end fires cboindices_SelectedIndexChanged,
        /// which sets _idxTokens.
        /// </summary>
        private void PopulateSectors(int mid1)
        {
            cboindices.Items.Clear();
            string[] indices = Symbols.SIMap.Indices(false, mid1, "M");
            string[] additionals = Symbols.SIMap.Indices(mid1, "SR");

            if (indices != null && indices.Length > 0)
            {
                List<int> toki = Symbols.Symbols.CashTokens(mid1);
                if (toki != null && toki.Count <= FeatureMaster.TotalSymbol)
                {
                    cboindices.Items.Add("All Markets");
                }
                // Each candidate index costs one MappedTokensList call just to check its size; an
                // index over the limit is left out entirely.
                var res = indices
                    .Select(t => new { t, idxTokens = Symbols.SIMap.MappedTokensList(mid1, t) })
                     .Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol)
                     .Select(a => a.t);
                foreach (var item in res)
                {
                    cboindices.Items.Add(item);
                }
                // The FnO entry follows the main indices and is offered only when the cash-in-FnO
                // list fits the same limit.
                toki = Symbols.Symbols.CashInFO(mid1);
                if (toki != null && toki.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("Underlying FnO Scrips");
            }
            if (additionals != null && additionals.Length > 0)
            {
                // Only the additional names are sorted; the main indices keep the order they were
                // returned in.
                Array.Sort(additionals);
                // The separator is added only when more than one entry precedes it;
                // cboindices_SelectedIndexChanged steps off it if it is chosen.
                if (cboindices.Items.Count > 1)
                    cboindices.Items.Add("__________________________");

                var res = additionals
                    .Select(t => new { t, idxTokens = Symbols.SIMap.MappedTokensList(mid1, t) }).
                     Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol)
                     .Select(a => a.t);
                foreach (var item in res)
                {
                    cboindices.Items.Add(item);
                }
            }
            // Select the default index for the market
            if (cboindices.Items.Count > 0)
            {
                // Default entry by market value: for 1, the FnO entry if present, otherwise a
                // fixed index name; for 2, the FnO entry; otherwise the first item. IndexOf
                // returns -1 when the text is absent, which leaves no item selected.
                switch (mid1)
                {
                    case 1:
                        cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ? cboindices.Items.IndexOf("Underlying FnO Scrips") : cboindices.Items.IndexOf("NIFTY 50"); break;
                    case 2:
                        cboindices.SelectedIndex = cboindices.Items.IndexOf("Underlying FnO Scrips"); break;
                    default:
                        cboindices.SelectedIndex = 0;
                        break;
                }
            }
        }

        #endregion

        #region API Consumer
        /// <summary>
        /// Builds the endpoint for the active screener from _baseUrl and the exchange text.
        /// Overbought and oversold also pass their status in the query string. Breakout maps the
        /// exchange to one of two cash codes: only the first literal maps to the first code, and
        /// every other name maps to the second. Unknown codes fall back to the delivery path.
        /// </summary>
        private string GetApiUrl(string exchange)
        {
            switch (_activeScreener)
            {
                case "DELVOL":
                    return $"{_baseUrl}/risingdeliveryvol/{exchange}";
                case "RSI":
                    return $"{_baseUrl}/rsiRangeScreener/{exchange}";
                case "RSIOVERBOUGHT":
                    return $"{_baseUrl}/rsi/overbought/{exchange}?status=overbought";
                case "RSIOVERSOLD":
                    return $"{_baseUrl}/rsi/oversold/{exchange}?status=oversold";
                case "MACDABOVE":
                    return $"{_baseUrl}/macdCoAboveSignal/{exchange}";    
                case "MACDBELOW":
                    return $"{_baseUrl}/macdCoBelowSignal/{exchange}";
                case "BREAKOUT":
                    string breakexcg = exchange == "NSE" ? "NSECASH" : "BSECASH";
                    return $"{_baseUrl}/breakout/{breakexcg}";
                case "UPTRENDDMA":
                    return $"{_baseUrl}/uptrenddma/{exchange}";
                case "DOWNTRENDDMA":
                    return $"{_baseUrl}/downtrenddma/{exchange}";
                case "W52HNEARSLOPEUP":
                    return $"{_baseUrl}/52WKHNEARSLOPEUP/{exchange}";
                case "W52LNEARSLOPEDN":
                    return $"{_baseUrl}/52WKLNEARSLOPEDN/{exchange}";
                default:
                    return $"{_baseUrl}/risingdeliveryvol/{exchange}";
            }
        }

        /// <summary>
        /// Position-to-code table that must follow the order in which InitCombos adds the category
        /// texts; any index past 9 falls back to DELVOL.
        /// </summary>
        private string GetScreenerCode(int categoryIndex)
        {
            switch (categoryIndex)
            {
                case 0: return "DELVOL";
                case 1: return "RSIOVERBOUGHT";
                case 2: return "RSIOVERSOLD";
                case 3: return "MACDABOVE";
                case 4: return "MACDBELOW";
                case 5: return "BREAKOUT";
                case 6: return "UPTRENDDMA";
                case 7: return "DOWNTRENDDMA";
                case 8: return "W52HNEARSLOPEUP";
                case 9: return "W52LNEARSLOPEDN";
                default: return "DELVOL";
            }
        }

        /// <summary>
        /// Rebuilds the table for the active screener and feeds it a cached response. The as casts
        /// yield null on a type mismatch, and each Load method returns on null without touching the
        /// table.
        /// </summary>
        private void ApplyCachedData(object cachedData)
        {
            switch (_activeScreener)
            {
                case "DELVOL":
                    CreateTable(DelVol);
                    LoadDeliveryData(cachedData as RisingDeliveryDataResponseModel);
                    break;
                case "RSI":
                    CreateTable(RsiCols);
                    LoadRsiData(cachedData as RsiScreenerResponseModel);
                    break;
                case "RSIOVERBOUGHT":
                case "RSIOVERSOLD":
                    CreateTable(RsiStatusCols);
                    LoadRsiData(cachedData as RsiScreenerResponseModel);
                    break;
                case "MACDABOVE":
                case "MACDBELOW":
                    CreateTable(MacdCols);
                    LoadMacdData(cachedData as MacdScreenerResponseModel);
                    break;
                case "BREAKOUT":
                    CreateTable(BreakoutCols);
                    LoadBreakoutData(cachedData as BreakoutResponse);
                    break;
                case "UPTRENDDMA":
                case "DOWNTRENDDMA":
                    CreateTable(DmaCols);
                    LoadDMAData(cachedData as DMAResponseModel);
                    break;
                case "W52HNEARSLOPEUP":
                    CreateTable(W52HSlopeCols);
                    LoadW52SlopeData(cachedData as W52SlopeResponseModel);
                    break;
                case "W52LNEARSLOPEDN":
                    CreateTable(W52LSlopeCols);
                    LoadW52SlopeData(cachedData as W52SlopeResponseModel);
                    break;
            }
        }

        /// <summary>
        /// Keeps the raw list, filters it by index tokens and then by trend style, updates the
        /// footer and row count, and finally applies the style's default sort. A null Items list
        /// becomes an empty one.
        /// </summary>
        private void LoadDMAData(DMAResponseModel data)
        {
            if (data == null) return;
            dmaData = data;
            lock (_itemsLock)
            {
                   // Copying keeps the cached response's own list untouched by anything later done
                   // to the lists held here.
                   _alldmaItems = new List<DMAItem>(data.Items ?? new List<DMAItem>());
                   _dmaFilteredItems = FilterByIndexTokens(_alldmaItems).Where(x => PassesDmaTrendFilter(x)).ToList();
            }

            lblLTD.Text = $"LTD: {FormatDateString(data.LTD)}";
            lblPTD.Text = "";
            wkStartdate.Text = "";
            lblmnstartdate.Text = "";

            lblTotalRecords.Text = $"Total Records: {_dmaFilteredItems.Count}";

            // RowCount is set after the lock is released; ApplyDmaDefaultSort then reorders the
            // list in place without changing its count.
            _tbl.RowCount = _dmaFilteredItems.Count;
            _tbl.InvalidateTable();
            ApplyDmaDefaultSort();
        }
        /// <summary>
        /// Entry point for a load, called from the constructor and from Apply. On a cache hit the
        /// stored response is applied without a fetch. On a miss it resets the footer and creates
        /// the table before awaiting, so the right headers show while the request is pending, then
        /// caches a non-null response and loads it. Being async void, nothing can observe its
        /// exceptions, so they are caught here and shown in a message box.
        /// </summary>
        public async void LoadDataForCategory()
        {
            try
            {
                string cacheKey = GetCacheKey();

                // Check if data is already cached
                if (_dataCache.ContainsKey(cacheKey))
                {
                    ApplyCachedData(_dataCache[cacheKey]);
                    return;
                }

                // Clear UI before fetching
                lblLTD.Text = "LTD: ";
                lblPTD.Text = "PTD: ";
                wkStartdate.Text = "";
                lblmnstartdate.Text = "";
                lblTotalRecords.Text = $"Total Records: {0}";

                // Falls back to a fixed exchange literal when nothing is selected; GetCacheKey
                // uses the same fallback, so the key and the URL always agree.
                string exchange = (cboExchange.SelectedItem != null) ? cboExchange.SelectedItem.ToString() : "NSE";
                string apiUrl = GetApiUrl(exchange);

                // Set up table and fetch data for each screener
                switch (_activeScreener)
                {
                    case "DELVOL":
                        CreateTable(DelVol);                      
                        // After the await, execution resumes on the captured synchronization
                        // context, which for a call from the UI thread is that thread, so the Load
                        // methods can touch controls directly.
                        var deliveryResponse = await EndPointService.GetApiDataAsync<RisingDeliveryDataResponseModel>(apiUrl);
                        if (deliveryResponse != null) _dataCache[cacheKey] = deliveryResponse;
                        LoadDeliveryData(deliveryResponse);
                        break;

                    case "RSI":
                        CreateTable(RsiCols);
                        var rsiResponse = await EndPointService.GetApiDataAsync<RsiScreenerResponseModel>(apiUrl);
                        if (rsiResponse != null) _dataCache[cacheKey] = rsiResponse;
                        LoadRsiData(rsiResponse);
                        break;

                    case "RSIOVERBOUGHT":
                    case "RSIOVERSOLD":
                        CreateTable(RsiStatusCols);
                        var rsiStatusResponse = await EndPointService.GetApiDataAsync<RsiScreenerResponseModel>(apiUrl);
                        if (rsiStatusResponse != null) _dataCache[cacheKey] = rsiStatusResponse;
                        LoadRsiData(rsiStatusResponse);
                        break;

                    case "MACDABOVE":
                    case "MACDBELOW":
                        CreateTable(MacdCols);
                        var macdResponse = await EndPointService.GetApiDataAsync<MacdScreenerResponseModel>(apiUrl);
                        if (macdResponse != null) _dataCache[cacheKey] = macdResponse;
                        LoadMacdData(macdResponse);
                        break;

                    case "BREAKOUT":
                        CreateTable(BreakoutCols);
                        var breakoutResponse = await EndPointService.GetApiDataAsync<BreakoutResponse>(apiUrl);
                        if (breakoutResponse != null) _dataCache[cacheKey] = breakoutResponse;
                        LoadBreakoutData(breakoutResponse);
                        break;

                    case "UPTRENDDMA":
                    case "DOWNTRENDDMA":
                        CreateTable(DmaCols);
                        var dmaResponse = await EndPointService.GetApiDataAsync<DMAResponseModel>(apiUrl);
                        if (dmaResponse != null) _dataCache[cacheKey] = dmaResponse;
                        LoadDMAData(dmaResponse);
                        break;
                    case "W52HNEARSLOPEUP":
                        CreateTable(W52HSlopeCols);
                        var w52Hresponse = await EndPointService.GetApiDataAsync<W52SlopeResponseModel>(apiUrl);
                        if (w52Hresponse != null) _dataCache[cacheKey] = w52Hresponse;
                        LoadW52SlopeData(w52Hresponse);
                        break;
                    case "W52LNEARSLOPEDN":
                        CreateTable(W52LSlopeCols);
                        var w52Lresponse = await EndPointService.GetApiDataAsync<W52SlopeResponseModel>(apiUrl);
                        if (w52Lresponse != null) _dataCache[cacheKey] = w52Lresponse;
                        LoadW52SlopeData(w52Lresponse);
                        break;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading data: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Data Loading Methods

       
        /// <summary>
        /// No token resolution here; when an index is selected, rows whose token is not among
        /// _idxTokens are dropped.
        /// </summary>
        private void LoadW52SlopeData(W52SlopeResponseModel data)
        {
            if (data == null) return;
            _w52SlopeData = data;
            lock (_itemsLock)
            {
                _allW52SlopeItems = new List<W52SlopeItem>(data.Items ?? new List<W52SlopeItem>());
                _w52SlopeFilteredItems = FilterByIndexTokens(_allW52SlopeItems);
            }

            lblLTD.Text = $"LTD: {FormatDateString(data.LTD)}";
            lblPTD.Text = "";
            wkStartdate.Text = "";
            lblmnstartdate.Text = "";

            lblTotalRecords.Text = $"Total Records: {_w52SlopeFilteredItems.Count}";

            _tbl.RowCount = _w52SlopeFilteredItems.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Fills the FII/DII list; its FilterByIndexTokens overload ignores _idxTokens because
        /// these rows carry no token.
        /// </summary>
        private void LoadFIIDIICorelation(FiiDiiIndicesCorrelationModel fiidiicorelationdata)
        {
            if (fiidiicorelationdata == null) return;
            FIIDIICorelationData = fiidiicorelationdata;
            lock (_itemsLock)
            {
                _allFIIDIICorelationItems = new List<FiiDiiIndicesCorrelationItem>(fiidiicorelationdata.data);
                _FIIDIICorelationFilteredItems = FilterByIndexTokens(_allFIIDIICorelationItems);
            }
            lblLTD.Text = $"LTD: {FormatDateString(fiidiicorelationdata.LTD)}";
            lblPTD.Text = "";
            wkStartdate.Text = "";
            lblmnstartdate.Text = "";

            lblTotalRecords.Text = $"Total Records: {_FIIDIICorelationFilteredItems.Count}";

            _tbl.RowCount = _FIIDIICorelationFilteredItems.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// The header dates come from UpdateDeliveryHeaderInfo, which reads _deliveryData, so that
        /// field must be assigned first.
        /// </summary>
        private void LoadDeliveryData(RisingDeliveryDataResponseModel response)
        {
            if (response == null) return;
            _deliveryData = response;
            lock (_itemsLock)
            {
                // Copied for the same reason as in LoadDMAData: the cached response keeps its own
                // list.
                _allDeliveryItems = new List<StockDeliveryItem>(response.data);
                _filteredItems = FilterByIndexTokens(_allDeliveryItems);
            }
            UpdateDeliveryHeaderInfo();
            lblTotalRecords.Text = $"Total Records: {_filteredItems.Count}";

            _tbl.RowCount = _filteredItems.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Tokens are resolved on the copy before it becomes _allRsiItems, so rows whose ticker
        /// cannot be matched are dropped from both lists and from the record count. Shared by the
        /// plain and status RSI screeners.
        /// </summary>
        private void LoadRsiData(RsiScreenerResponseModel data)
        {
            if (data == null) return;
            _rsiData = data;
            lock (_itemsLock)
            {
                var items = new List<RsiScreenerItem>(data.Items);
                ResolveTokens(items);
                _allRsiItems = items;
                _rsiFilteredItems = FilterByIndexTokens(_allRsiItems);
            }

            lblLTD.Text = $"LTD: {FormatDateString(data.Ltddate)}";
            lblPTD.Text = "";
            wkStartdate.Text = "";
            lblmnstartdate.Text = "";

            lblTotalRecords.Text = $"Total Records: {_rsiFilteredItems.Count}";

            _tbl.RowCount = _rsiFilteredItems.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Same as LoadRsiData, but the footer shows both the LTD and PTD dates.
        /// </summary>
        private void LoadMacdData(MacdScreenerResponseModel data)
        {
            if (data == null) return;
            _macdData = data;
            lock (_itemsLock)
            {
                var items = new List<MacdScreenerItem>(data.Items);
                ResolveTokens(items);
                _allMacdItems = items;
                _macdFilteredItems = FilterByIndexTokens(_allMacdItems);
            }

            lblLTD.Text = $"LTD: {FormatDateString(data.LTD)}";
            lblPTD.Text = $"PTD: {FormatDateString(data.PTD)}";
            wkStartdate.Text = "";
            lblmnstartdate.Text = "";

            lblTotalRecords.Text = $"Total Records: {_macdFilteredItems.Count}";

            _tbl.RowCount = _macdFilteredItems.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Uses only the first BreakOut entry; a row needs a positive token and a non-empty ticker.
        /// All rows show at first, and FilterBreakoutAfterVolumeLoadedAsync trims zero-volume rows
        /// two seconds later. The final sort sets order 0 and column change% before calling
        /// tblSortColumn: a repeated column flips 0 to 1 and a new column starts at 1, so either
        /// way the rows come out in descending change%.
        /// </summary>
        private void LoadBreakoutData(BreakoutResponse data)
        {
            if (data == null || data.BreakOut == null || data.BreakOut.Count == 0) return;

            _breakoutData = data;
            var breakOutItem = data.BreakOut[0];

            // Step 1 — parse directly, no symbol table needed
            var breakoutList = new List<BreakoutScreenerItem>();
            foreach (var item in breakOutItem.Tickers ?? Enumerable.Empty<BreakoutTickerItem>())
            {
                // Rows failing either test are skipped silently, so Total Records counts only rows
                // that can be painted and resolved.
                if (item.Token > 0 && !string.IsNullOrEmpty(item.Ticker))
                    breakoutList.Add(new BreakoutScreenerItem
                    {
                        Token = item.Token,
                        Ticker = item.Ticker
                    });
            }

            // Step 2 — store all, show all until volume is loaded
            lock (_itemsLock)
            {
                _allBreakoutItems = breakoutList;
                // Both fields point at the same list until the delayed filter replaces the
                // filtered one.
                _breakoutFilteredItems = _allBreakoutItems;
            }

            // Step 3 — subscribe tokens for live quotes
            var tokens = _allBreakoutItems.Select(x => x.Token).Distinct().ToList();
            if (tokens != null && LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(tokens);
                // The previous set is given back after the new one is added, so tokens in both
                // keep their subscription. _oldTokens is static, so it spans every screener
                // instance.
                if (_oldTokens.Count > 0)
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = tokens.ToList();
            }
            lblLTD.Text = "";
            lblPTD.Text = "";
            wkStartdate.Text = "";
            lblmnstartdate.Text = "";
            lblTotalRecords.Text = $"Total Records: {_breakoutFilteredItems.Count}";

            // Step 4 — after 2 seconds, filter out zero volume
            FilterBreakoutAfterVolumeLoadedAsync();

            _lastSortOrder = 0;
            _tbl.SortColumnId = "SYMBOL_CHANGEPC";
            tblSortColumn();
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Each list overload of this name follows one rule: null input gives an empty list, no
        /// index gives a copy, and otherwise only rows whose token is in the index set, in their
        /// original order. The copy matters because sorting the filtered list must not reorder the
        /// unfiltered list it came from. The HashSet makes each lookup constant time.
        /// </summary>
        private List<W52SlopeItem> FilterByIndexTokens(List<W52SlopeItem> allItems)
        {
            if (allItems == null) return new List<W52SlopeItem>();
            if (_idxTokens == null || _idxTokens.Count == 0) return new List<W52SlopeItem>(allItems);
            var tokenSet = new HashSet<int>(_idxTokens);
            return allItems.Where(x => tokenSet.Contains(x.Token)).ToList();
        }
        /// <summary>
        /// Waits two seconds so live volumes can arrive for the just-subscribed tokens, then keeps
        /// rows whose volume parses to a positive number. Its caller does not await it, so a reload
        /// in the meantime can replace _allBreakoutItems; the method then filters whatever list is
        /// current at that point.
        /// </summary>
        private async Task FilterBreakoutAfterVolumeLoadedAsync()
        {
            await Task.Delay(2000);

            lock (_itemsLock)
            {
                // Returns inside the lock, without touching the UI, when a reload has emptied or
                // nulled the list.
                if (_allBreakoutItems == null || _allBreakoutItems.Count == 0) return;

                // Now volume is loaded — filter out zero volume
                _breakoutFilteredItems = _allBreakoutItems
                    .Where(x => double.TryParse(Symbol.Value(x.Token, "SYMBOL_TOTVOL"), out var vol) && vol > 0)
                    .ToList();
            }

            // Invoke marshals the row count, footer and sort onto the UI thread; the sort repeats
            // the descending change% reset from LoadBreakoutData.
            Invoke((MethodInvoker)(() =>
            {
                lblTotalRecords.Text = $"Total Records: {_breakoutFilteredItems.Count}";
                _tbl.RowCount = _breakoutFilteredItems.Count;

                _lastSortOrder = 0;
                _tbl.SortColumnId = "SYMBOL_CHANGEPC";
                tblSortColumn();
                _tbl.InvalidateTable();
            }));
        }

        /// <summary>
        /// Recomputes the active filtered list from its unfiltered source after an index change,
        /// without a fetch. It holds _itemsLock while updating labels and RowCount, so it must run
        /// on the UI thread. A null source returns before the repaint.
        /// </summary>
        private void ApplyIndexFilter()
        {
            lock (_itemsLock)
            {
                switch (_activeScreener)
                {
                    case "DELVOL":
                        if (_allDeliveryItems == null) return;
                        _filteredItems = FilterByIndexTokens(_allDeliveryItems);
                        lblTotalRecords.Text = $"Total Records: {_filteredItems.Count}";
                        _tbl.RowCount = _filteredItems.Count;
                        break;
                    case "RSI":
                    case "RSIOVERBOUGHT":
                    case "RSIOVERSOLD":
                        if (_allRsiItems == null) return;
                        _rsiFilteredItems = FilterByIndexTokens(_allRsiItems);
                        lblTotalRecords.Text = $"Total Records: {_rsiFilteredItems.Count}";
                        _tbl.RowCount = _rsiFilteredItems.Count;
                        break;
                    case "MACDABOVE":
                    case "MACDBELOW":
                        if (_allMacdItems == null) return;
                        _macdFilteredItems = FilterByIndexTokens(_allMacdItems);
                        lblTotalRecords.Text = $"Total Records: {_macdFilteredItems.Count}";
                        _tbl.RowCount = _macdFilteredItems.Count;
                        break;
                    // Breakout rows are not narrowed by index; the full list is restored, which
                    // also undoes the zero-volume trim made after loading.
                    case "BREAKOUT":
                        if (_allBreakoutItems == null) return;
                        // Re-subscribe the already-parsed breakout tokens — no server call
                        var breakoutTokens = _allBreakoutItems.Select(x => x.Token).Distinct().ToList();
                        if (breakoutTokens != null && LoginManager.IsOnDemandSubscribe)
                        {
                            DataParseSnap.AddOnDemandFnOTokens(breakoutTokens);
                            if (_oldTokens.Count > 0)
                                WL.BList.RemoveTradeFnOToken(_oldTokens);
                            _oldTokens = breakoutTokens.ToList();
                        }
                        _breakoutFilteredItems = _allBreakoutItems;
                        lblTotalRecords.Text = $"Total Records: {_breakoutFilteredItems.Count}";
                        _tbl.RowCount = _breakoutFilteredItems.Count;
                        break;
                    case "UPTRENDDMA":
                    case "DOWNTRENDDMA":
                        if (_alldmaItems == null) return;
                        _dmaFilteredItems = FilterByIndexTokens(_alldmaItems)
                            .Where(x => PassesDmaTrendFilter(x))
                            .ToList();
                        lblTotalRecords.Text = $"Total Records: {_dmaFilteredItems.Count}";
                        _tbl.RowCount = _dmaFilteredItems.Count;
                        ApplyDmaDefaultSort();
                        break;
                    case "W52HNEARSLOPEUP":
                    case "W52LNEARSLOPEDN":
                        if (_allW52SlopeItems == null) return;
                        _w52SlopeFilteredItems = FilterByIndexTokens(_allW52SlopeItems);
                        lblTotalRecords.Text = $"Total Records: {_w52SlopeFilteredItems.Count}";
                        _tbl.RowCount = _w52SlopeFilteredItems.Count;
                        break;
                }
            }
            _tbl.InvalidateTable();
        }
        /// <summary>
        /// Same rule as the W52 overload, for delivery rows.
        /// </summary>
        private List<StockDeliveryItem> FilterByIndexTokens(List<StockDeliveryItem> allItems)
        {
            if (allItems == null) return new List<StockDeliveryItem>();
            if (_idxTokens == null || _idxTokens.Count == 0) return new List<StockDeliveryItem>(allItems);
            var tokenSet = new HashSet<int>(_idxTokens);
            return allItems.Where(x => tokenSet.Contains(x.Token)).ToList();
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so sorting the filtered list also reorders
        /// _allFIIDIICorelationItems.
        /// </summary>
        private List<FiiDiiIndicesCorrelationItem> FilterByIndexTokens(List<FiiDiiIndicesCorrelationItem> allItems)
        {
            if (allItems == null) return new List<FiiDiiIndicesCorrelationItem>();
            return allItems;
        }

        private List<RsiScreenerItem> FilterByIndexTokens(List<RsiScreenerItem> allItems)
        {
            if (allItems == null) return new List<RsiScreenerItem>();
            if (_idxTokens == null || _idxTokens.Count == 0) return new List<RsiScreenerItem>(allItems);
            var tokenSet = new HashSet<int>(_idxTokens);
            return allItems.Where(x => tokenSet.Contains(x.Token)).ToList();
        }

        private List<MacdScreenerItem> FilterByIndexTokens(List<MacdScreenerItem> allItems)
        {
            if (allItems == null) return new List<MacdScreenerItem>();
            if (_idxTokens == null || _idxTokens.Count == 0) return new List<MacdScreenerItem>(allItems);
            var tokenSet = new HashSet<int>(_idxTokens);
            return allItems.Where(x => tokenSet.Contains(x.Token)).ToList();
        }

        private List<BreakoutScreenerItem> FilterByIndexTokens(List<BreakoutScreenerItem> allItems)
        {
            if (allItems == null) return new List<BreakoutScreenerItem>();
            if (_idxTokens == null || _idxTokens.Count == 0) return new List<BreakoutScreenerItem>(allItems);
            var tokenSet = new HashSet<int>(_idxTokens);
            return allItems.Where(x => tokenSet.Contains(x.Token)).ToList();
        }


        private List<DMAItem> FilterByIndexTokens(List<DMAItem> allItems)
        {
            if (allItems == null) return new List<DMAItem>();
            if (_idxTokens == null || _idxTokens.Count == 0) return new List<DMAItem>(allItems);
            var tokenSet = new HashSet<int>(_idxTokens);
            return allItems.Where(x => tokenSet.Contains(x.Token)).ToList();
        }

        /// <summary>
        /// The delivery screener is the only one that shows weekly and monthly start dates in the
        /// footer.
        /// </summary>
        private void UpdateDeliveryHeaderInfo()
        {
            if (_deliveryData == null) return;
            lblLTD.Text = $"LTD: {FormatDateString(_deliveryData.LTD)}";
            lblPTD.Text = $"PTD: {FormatDateString(_deliveryData.PTD)}";
            wkStartdate.Text = $"WkSD: {FormatDateString(_deliveryData.StartDateofWeeklyDeliveryPct)}";
            lblmnstartdate.Text = $"MnSD: {FormatDateString(_deliveryData.StartDateofMonDeliveryPct)}";
        }
        #endregion
        #endregion
        #region Section: UI Event Handlers & Overrides

        /// <summary>
        /// Null or empty gives '-'; text that DateTime.TryParse accepts under the current culture
        /// is rewritten as day-month-year with dashes; anything else is returned unchanged.
        /// </summary>
        private string FormatDateString(string dateString)
        {
            if (string.IsNullOrEmpty(dateString)) return "-";
            if (DateTime.TryParse(dateString, out DateTime dt))
                return dt.ToString("dd-MM-yyyy");
            return dateString;
        }

        /// <summary>
        /// Example: A_B_C becomes A B C; null or empty becomes '-'.
        /// </summary>
        private string FormatStatus(string status)
        {
            if (string.IsNullOrEmpty(status)) return "-";
            return status.Replace("_", " ");
        }

        /// <summary>
        /// Symbol updates are subscribed only while a handle exists, because UpdateSymbol calls
        /// Invoke, which needs one; OnHandleDestroyed removes the subscription before the handle
        /// goes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Releases the view tokens of the selected index; _idxTokens is passed as it stands,
            // including null when All Markets was chosen.
            WL.BList.RemoveViewToken(_idxTokens);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            base.OnHandleDestroyed(e);
        }
      
       #endregion

        #region Combo Events

        /// <summary>
        /// Only prepares for a load: sets the screener code, toggles the combos, turns Apply
        /// orange, clears the flash cache and removes the grid from panel1. Nothing is fetched
        /// until Apply, so the grid is empty in between. The text checks compare lowercase item
        /// text, so they depend on the literals added in InitCombos.
        /// </summary>
        private void cbocategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbocategory.SelectedIndex < 0) return;
            cboindices.Enabled = true;
            cboExchange.Enabled = true;
            btnGo.BackColor = Color.Orange;
            _activeScreener = GetScreenerCode(cbocategory.SelectedIndex);

            // Show dmastyle only for DMA filters
            bool isDmaFilter = _activeScreener == "UPTRENDDMA" || _activeScreener == "DOWNTRENDDMA";
            cbodmastyle.Visible = isDmaFilter;

            // Index 0 is All in every version of the style list, so this reset is valid whichever
            // list is loaded; it fires the style handler, which sets the filter to All again and
            // marks Apply pending.
            if (!isDmaFilter)
            {
                _selectedTrendFilter = "All";
                cbodmastyle.SelectedIndex = 0;
            }

            // Breakout rows are not filtered by index, so the index combo is disabled for that
            // category.
            if (cbocategory.SelectedItem.ToString().ToLower() == "positive breakout")
            {
                cboindices.Enabled = false;
            }

            if (cbocategory.SelectedItem.ToString().ToLower() == "fiidiiindices correlation")
            {
                cboExchange.Enabled = false;
                cboindices.Enabled = false;
            }

            if (cbocategory.SelectedItem.ToString().ToLower() == "sma uptrend")
            {
                cbodmastyle.Items.Clear();
                foreach (string style in new[]
                {      
                     "All","Consistent Uptrend","Short-term Pullback in Uptrend"
                })
                {
                    cbodmastyle.Items.Add(style);
                }
                // Selecting the second entry fires cbodmastyle_SelectedIndexChanged, so the
                // default style becomes the consistent trend for the chosen direction.
                cbodmastyle.SelectedIndex = 1;
            }

            if (cbocategory.SelectedItem.ToString().ToLower() == "sma downtrend")
            {
                cbodmastyle.Items.Clear();
                foreach (string style in new[]
                {      
                     "All", "Consistent Downtrend","Short-term Bounce in Downtrend"
                })
                {
                    cbodmastyle.Items.Add(style);
                }
                cbodmastyle.SelectedIndex = 1;
            }

            _flashDataLtp.Clear();
            panel1.Controls.Clear();
        }
        /// <summary>
        /// The broker market position of an exchange combo entry; the combo lacks "MCX", so the
        /// two indices differ after it.
        /// </summary>
        private int BrokerIndex(int comboIndex)
        {
            // A negative index stays negative, and a name not found in the broker list falls back
            // to the combo index. Example: broker list X, the removed entry, Y; combo list X, Y.
            // Combo index 1 (Y) returns 2.
            if (comboIndex < 0) return comboIndex;
            string name = cboExchange.Items[comboIndex].ToString();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                if (UC.GetMarketName(UC.GetBrokerMktID(i)) == name) return i;
            return comboIndex;
        }

        /// <summary>
        /// Exchange handler. Positions before the last broker entry are markets: an inactive one
        /// shows a notice and empties and disables the index combo, and an active one repopulates
        /// it. The last position loads lists from WList.GetWL() instead and sets _mid to 0.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _slexg = BrokerIndex(cboExchange.SelectedIndex);
            _mid1 = UC.GetBrokerMktID(_slexg);
            if (cboExchange.SelectedIndex < 0) return;

            string excg = cboExchange.SelectedItem.ToString();
            cboindices.Enabled = true;

            // The last broker position is handled as the list entry, not as a market.
            if (_slexg < UC.GetBrokerMktCount() - 1)
            {
                _mid = UC.GetBrokerMktID(_slexg);
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + excg + Strings.Strings.Get("XCH"));
                    cboindices.Items.Clear();
                    cboindices.Enabled = false;
                    return;
                }

                PopulateSectors(_mid1);
            }
            if (_slexg >= UC.GetBrokerMktCount() - 1)
            {
                _mid = 0;
                cboindices.Items.Clear();
                cboindices.Items.AddRange(WList.GetWL());
                cboindices.SelectedIndex = 0;
                btnGo.BackColor = Color.Orange;

            }
        }

        /// <summary>
        /// Resolves the selected entry to _idxTokens, resubscribes on-demand tokens and refilters
        /// without a fetch. Choosing the separator moves the selection to the entry above, which
        /// re-enters this handler with a real entry. All Markets clears the filter, the FnO entry
        /// uses cash-in-FnO tokens, and market value 3 asks the mapping for its Cash variant.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnGo.BackColor = Color.Orange;
            _idxname = cboindices.SelectedItem.ToString();
            _idxselno = cboindices.SelectedIndex;
            if (_idxname.StartsWith("____"))
            {
                cboindices.SelectedIndex = _idxselno - 1;
                return;
            }

            if (_idxname == "All Markets")
                _idxTokens = null;
            else if (_idxname == "Underlying FnO Scrips")
            {
                _idxTokens = Symbols.Symbols.CashInFO(_mid1);
            }
            else
            {
                _idxTokens = _mid1 == 3 ? Symbols.SIMap.
                    MappedTokensList(_mid1, _idxname, "Cash")
                    : Symbols.SIMap.MappedTokensList(_mid1, _idxname);
            }

            // Add FnO subscription for the index change
            if (_idxTokens != null && LoginManager.IsOnDemandSubscribe)
            {
                // Same add-then-remove order as in LoadBreakoutData. All Markets leaves _idxTokens
                // null, so the previous subscription stays in place.
                DataParseSnap.AddOnDemandFnOTokens(_idxTokens);
                if (_oldTokens.Count > 0)
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = _idxTokens.ToList();
            }

           // Filter from _allXxxItems (completely unfiltered) — no server call needed
            ApplyIndexFilter();
        }

        #endregion

        #region  Data Cache
        /// <summary>
        /// Nulls every list under the lock so paints and token lookups during the reload see null
        /// and return early; the response cache is left alone.
        /// </summary>
        private void ClearCachedData()
        {
            lock (_itemsLock)
            {
                _allDeliveryItems = null;
                _allRsiItems = null;
                _allMacdItems = null;
                _allBreakoutItems = null;
                _allFIIDIICorelationItems = null;
                _alldmaItems = null;
                _filteredItems = null;
                _rsiFilteredItems = null;
                _macdFilteredItems = null;
                _breakoutFilteredItems = null;
                _FIIDIICorelationFilteredItems = null;
                _dmaFilteredItems = null;
                _allW52SlopeItems = null;
                _w52SlopeFilteredItems = null;

            }
        }

        /// <summary>
        /// The index choice is not part of the key because index filtering is done locally.
        /// Example: screener MACDABOVE with exchange text E gives MACDABOVE_E.
        /// </summary>
        private string GetCacheKey()
        {
            string exchange = (cboExchange.SelectedItem != null) ? cboExchange.SelectedItem.ToString() : "NSE";
            return $"{_activeScreener}_{exchange}";
        }

        /// <summary>
        /// Forces a fresh fetch for the current screener and exchange only; cached responses under
        /// other keys stay.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            string cacheKey = GetCacheKey();

            // Clear cached data so the next LoadDataForCategory call re-fetches from server
            if (_dataCache.ContainsKey(cacheKey))
            {
                _dataCache.Remove(cacheKey);
            }

            // Clear symbol-interaction caches (filtered lists)
            ClearCachedData();

            btnGo.BackColor = Color.White;
            LoadDataForCategory();
        }
        #endregion

        //token resolver
        private void ResolveTokens(List<RsiScreenerItem> items)
        {
            // Fills a missing token by looking up the ticker with the EQ series in the market for
            // _slexg at load time, then drops rows still without a positive token. The list is
            // changed in place.
            int mid = UC.GetBrokerMktID(_slexg);
            foreach (var item in items)
            {
                if (item.Token <= 0)
                    item.Token = Symbols.Symbols.Token(mid, item.Ticker, "EQ");
            }
            items.RemoveAll(x => x.Token <= 0);
        }
        private void ResolveTokens(List<MacdScreenerItem> items)
        {
            // Same lookup and removal, for MACD rows.
            int mid = UC.GetBrokerMktID(_slexg);
            foreach (var item in items)
            {
                if (item.Token <= 0)
                    item.Token = Symbols.Symbols.Token(mid, item.Ticker, "EQ");
            }
            items.RemoveAll(x => x.Token <= 0);
        }
        /// <summary>
        /// Disposes the designer components; the event unsubscription happens in OnHandleDestroyed,
        /// not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.panelFilter = new System.Windows.Forms.Panel();
            this.pnlhelp = new Core.CPanel();
            this.btnGo = new System.Windows.Forms.Button();
            this.cbocategory = new System.Windows.Forms.ComboBox();
            this.cboindices = new System.Windows.Forms.ComboBox();
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.lblmnstartdate = new System.Windows.Forms.Label();
            this.wkStartdate = new System.Windows.Forms.Label();
            this.lblPTD = new System.Windows.Forms.Label();
            this.lblTotalRecords = new System.Windows.Forms.Label();
            this.lblLTD = new System.Windows.Forms.Label();
            this.panel1 = new Core.CPanel();
            this.cbodmastyle = new System.Windows.Forms.ComboBox();
            this.cTableLayoutPanel1.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Controls.Add(this.panelFilter, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.panelFooter, 0, 2);
            this.cTableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 3;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(857, 455);
            this.cTableLayoutPanel1.TabIndex = 4;
            // 
            // panelFilter
            // 
            this.panelFilter.BackColor = System.Drawing.SystemColors.Control;
            this.panelFilter.Controls.Add(this.cbodmastyle);
            this.panelFilter.Controls.Add(this.pnlhelp);
            this.panelFilter.Controls.Add(this.btnGo);
            this.panelFilter.Controls.Add(this.cbocategory);
            this.panelFilter.Controls.Add(this.cboindices);
            this.panelFilter.Controls.Add(this.cboExchange);
            this.panelFilter.Controls.Add(this.btnRefresh);
            this.panelFilter.Controls.Add(this.btnExport);
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFilter.Location = new System.Drawing.Point(3, 3);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(851, 39);
            this.panelFilter.TabIndex = 1;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlhelp.BackColor = System.Drawing.SystemColors.Control;
            this.pnlhelp.BorderColor = System.Drawing.Color.Transparent;
            this.pnlhelp.BorderRadius = 0;
            this.pnlhelp.BorderWidth = 1;
            this.pnlhelp.Location = new System.Drawing.Point(821, 8);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(27, 19);
            this.pnlhelp.TabIndex = 14;
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(600, 9);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(75, 23);
            this.btnGo.TabIndex = 10;
            this.btnGo.Text = "Apply";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // cbocategory
            // 
            this.cbocategory.AccessibleName = "";
            this.cbocategory.DropDownHeight = 370;
            this.cbocategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbocategory.DropDownWidth = 184;
            this.cbocategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbocategory.FormattingEnabled = true;
            this.cbocategory.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbocategory.IntegralHeight = false;
            this.cbocategory.Items.AddRange(new object[] {
            "Select Category"});
            this.cbocategory.Location = new System.Drawing.Point(260, 8);
            this.cbocategory.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.cbocategory.Name = "cbocategory";
            this.cbocategory.Size = new System.Drawing.Size(166, 22);
            this.cbocategory.TabIndex = 8;
            // 
            // cboindices
            // 
            this.cboindices.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.cboindices.DropDownHeight = 360;
            this.cboindices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindices.DropDownWidth = 185;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.IntegralHeight = false;
            this.cboindices.Location = new System.Drawing.Point(103, 8);
            this.cboindices.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(153, 22);
            this.cboindices.TabIndex = 9;
            this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // cboExchange
            // 
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Items.AddRange(new object[] {
            "All Delivery %",
            ">= 90%",
            "75% - 90%",
            "50% - 75%",
            "< 50%"});
            this.cboExchange.Location = new System.Drawing.Point(8, 8);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(89, 23);
            this.cboExchange.TabIndex = 7;
            this.cboExchange.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.Location = new System.Drawing.Point(822, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 30);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Visible = false;
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(150)))), ((int)(((byte)(136)))));
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnExport.ForeColor = System.Drawing.Color.White;
            this.btnExport.Location = new System.Drawing.Point(851, 5);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(23, 30);
            this.btnExport.TabIndex = 4;
            this.btnExport.Text = "Export CSV";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Visible = false;
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelFooter.Controls.Add(this.lblmnstartdate);
            this.panelFooter.Controls.Add(this.wkStartdate);
            this.panelFooter.Controls.Add(this.lblPTD);
            this.panelFooter.Controls.Add(this.lblTotalRecords);
            this.panelFooter.Controls.Add(this.lblLTD);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFooter.Location = new System.Drawing.Point(3, 421);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(851, 31);
            this.panelFooter.TabIndex = 2;
            // 
            // lblmnstartdate
            // 
            this.lblmnstartdate.AutoSize = true;
            this.lblmnstartdate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmnstartdate.Location = new System.Drawing.Point(385, 8);
            this.lblmnstartdate.Name = "lblmnstartdate";
            this.lblmnstartdate.Size = new System.Drawing.Size(113, 15);
            this.lblmnstartdate.TabIndex = 4;
            this.lblmnstartdate.Text = "MnSD: 11-02-2026";
            // 
            // wkStartdate
            // 
            this.wkStartdate.AutoSize = true;
            this.wkStartdate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wkStartdate.Location = new System.Drawing.Point(255, 8);
            this.wkStartdate.Name = "wkStartdate";
            this.wkStartdate.Size = new System.Drawing.Size(114, 15);
            this.wkStartdate.TabIndex = 3;
            this.wkStartdate.Text = "WkSD: 11-02-2026";
            // 
            // lblPTD
            // 
            this.lblPTD.AutoSize = true;
            this.lblPTD.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPTD.Location = new System.Drawing.Point(135, 8);
            this.lblPTD.Name = "lblPTD";
            this.lblPTD.Size = new System.Drawing.Size(102, 15);
            this.lblPTD.TabIndex = 2;
            this.lblPTD.Text = "PTD: 11-02-2026";
            // 
            // lblTotalRecords
            // 
            this.lblTotalRecords.AutoSize = true;
            this.lblTotalRecords.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTotalRecords.Location = new System.Drawing.Point(571, 8);
            this.lblTotalRecords.Name = "lblTotalRecords";
            this.lblTotalRecords.Size = new System.Drawing.Size(95, 15);
            this.lblTotalRecords.TabIndex = 0;
            this.lblTotalRecords.Text = "Total Records: 0";
            // 
            // lblLTD
            // 
            this.lblLTD.AutoSize = true;
            this.lblLTD.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLTD.Location = new System.Drawing.Point(14, 8);
            this.lblLTD.Name = "lblLTD";
            this.lblLTD.Size = new System.Drawing.Size(100, 15);
            this.lblLTD.TabIndex = 1;
            this.lblLTD.Text = "LTD: 11-02-2026";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderRadius = 0;
            this.panel1.BorderWidth = 1;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(851, 367);
            this.panel1.TabIndex = 3;
            // 
            // cbodmastyle
            // 
            this.cbodmastyle.AccessibleName = "";
            this.cbodmastyle.DropDownHeight = 370;
            this.cbodmastyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbodmastyle.DropDownWidth = 184;
            this.cbodmastyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbodmastyle.FormattingEnabled = true;
            this.cbodmastyle.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbodmastyle.IntegralHeight = false;
            this.cbodmastyle.Items.AddRange(new object[] {
            "Select Category"});
            this.cbodmastyle.Location = new System.Drawing.Point(430, 9);
            this.cbodmastyle.Margin = new System.Windows.Forms.Padding(3, 1, 1, 1);
            this.cbodmastyle.Name = "cbodmastyle";
            this.cbodmastyle.Size = new System.Drawing.Size(166, 22);
            this.cbodmastyle.TabIndex = 15;
            // 
            // ScreenerIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cTableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "ScreenerIndicator";
            this.Size = new System.Drawing.Size(857, 455);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The footer labels are rewritten by every Load method, so their designer text shows only
        /// until the first load.
        /// </summary>
        private Label lblPTD;
        private Label lblLTD;
        private Panel panelFilter;
        private Button btnExport;
        private Panel panelFooter;
        private Label lblTotalRecords;
        private Button btnRefresh;
        private Core.CPanel panel1;
        private ComboBox cboExchange;
        private CTableLayoutPanel cTableLayoutPanel1;
        private Label lblmnstartdate;
        private Label wkStartdate;
        private ComboBox cbocategory;
        private ComboBox cboindices;
        private Button btnGo;
        private Core.CPanel pnlhelp;
        private ComboBox cbodmastyle;
        #endregion
    }
}
