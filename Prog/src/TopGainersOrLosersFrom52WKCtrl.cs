/*
 * Shows a sortable table of symbols ranked by how far the current price sits above the 52-week low
 * (gainers tab) or below the 52-week high (losers tab), for a chosen market index or watchlist.
 * The market and index combo boxes rebuild _idxTokens and mark the Apply button orange. Apply
 * requests the tokens, clears the rows when the selection changed, and then Set52wkData builds
 * _items from static 52-week data plus live price fields. Each tab's derived values are computed
 * once per selection, tracked by _isGainersLoaded and _isLosersLoaded, while UpdateSymbol events
 * refresh live figures in place. _items is shared between UI handlers and the cell painter under
 * _itemsLock, and a table row index is an index into _items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using ExData;
using Strings;
using Symbols;
using WL;
using FeatureMaster = Core.FeatureMaster;
using Store = Core.Store;
using Symbol = Data.Symbol;
using Table = Core.Table.Table;
using TableColumn = Core.Table.TableColumn;
using TableManager = Core.Table.TableManager;

namespace Prog
{
    public partial class TopGainersOrLosersFrom52WKCtrl : UserControl
    {
        /// <summary>
        /// One table row: a token with its 52-week high and low, live price, change and volume, and
        /// the distance and day counts derived for each tab. Instances are changed in place by the
        /// update methods.
        /// </summary>
        private class Symbol52WkData
        {
            public int Token { get; set; }
            /// <summary>
            /// Whole days since the 52-week low date, filled when the gainers side is computed;
            /// LoserDays is the same count for the 52-week high date.
            /// </summary>
            public int GainerDays { get; set; }
            public int LoserDays { get; set; }
            public float Price { get; set; }
            public string Ticker { get; set; }
            public double ChangePc { get; set; }
            /// <summary>
            /// Percent distance of Price from YearHigh, negative when below it; ChangePcFrmLow is
            /// the distance above YearLow. On live updates only the active tab's value is
            /// recomputed.
            /// </summary>
            public float ChangePcFrmhigh { get; set; }
            public float ChangePcFrmLow { get; set; }
            public float YearHigh { get; set; }
            public float YearLow { get; set; }
            public double Volume { get; set; }
        }

        /// <summary>
        /// Column ids here are the keys matched by CompareItems and tbl_PaintCell. Entries 2 and 3
        /// are the tab-specific distance columns whose Visible flag UpdateTableColumnList flips, so
        /// their positions must stay fixed.
        /// </summary>
        private TableColumn[] columnlist =
        {
            new("Exchange", 15, 0, true, false), new("Ticker", 80, 1, true, false),
            new("Up frm 52 WKL", 130, 2, true, true), 
            new("Dn frm 52 WKH", 130, 3, false, true),
            new("52WKH Price", 100, 4, true, true), new("52WKL Price", 100, 5, true, true),
            new("In # of days", 90, 6, true, true),
            new("SYMBOL_TPRICE", 80, 7, true, true), new("SYMBOL_CHANGEPC", 55, 8, true, true),
            new("SYMBOL_TOTVOL", 105, 9, true, true),
        };

        private TableManager _tm;
        private Table _tbl;
        private readonly Controls.SymCMenu _cMenuSym = new();
        /// <summary>
        /// _indx is the selected index or watchlist name and _selind its combo position; both are
        /// written by cbIndex_SelectedIndexChanged.
        /// </summary>
        private string _indx = "";
        private int _selind;
        /// <summary>
        /// _oldselind and _oldselxhg snapshot the index position and market id at the last load, so
        /// ResetDataToNewOptionSelected can tell whether Apply must reload. _si is the market combo
        /// position plus one: 1 through the broker market count picks a market, and anything above
        /// picks the watchlist entry. _mid is the market id, set to 0 for watchlists.
        /// </summary>
        private int _oldselind = 0, _oldselxhg = 0, _si = 0, _mid = 0;
        /// <summary>
        /// _idxTokens holds the current selection's tokens after the volume filter, and _idxtok the
        /// raw list before filtering. _previousTokens keeps the list replaced by the last rebuild
        /// so its subscriptions can be removed.
        /// </summary>
        private List<int> _idxTokens;
        private List<int> _idxtok;
        private List<int> _previousTokens;
        /// <summary>
        /// Rows shown by the table, in display order after sorting; guarded by _itemsLock.
        /// </summary>
        private List<Symbol52WkData> _items = [];
        /// <summary>
        /// 0 is the gainers tab and 1 the losers tab.
        /// </summary>
        private int _currentTab = 0;

        private Color foreColor;
        private Color backColor;
        private Color backColor2;
        private Color backColor3;
        /// <summary>
        /// Fixed shades that ApplyTheme picks for the tab buttons (black1/white1) and the Apply
        /// button (black2/white2).
        /// </summary>
        private Color black1 = Color.FromArgb(37, 37, 38);
        private Color black2 = Color.FromArgb(59, 59, 59);
        private Color white1 = Color.FromArgb(240, 244, 248);
        private Color white2 = Color.FromArgb(228, 231, 235);
        private Color selectedTabBtnBackColor;
        private readonly object _itemsLock = new();
        /// <summary>
        /// Set once the corresponding tab's derived distance and day values exist for the current
        /// _items; a reload for a new selection clears both flags.
        /// </summary>
        private bool _isGainersLoaded;
        private bool _isLosersLoaded = false;
        /// <summary>
        /// Milliseconds to wait after requesting on-demand tokens before their values are read.
        /// </summary>
        private const int MsDelayToWaitForSubscribedData = 700;
        /// <summary>
        /// 0 sorts ascending and 1 descending; CompareItems negates its result for 1.
        /// </summary>
        private int _lastSortOrder;
        private string _lastSortColumn = "";
        /// <summary>
        /// Volatile because UpdateSymbol can arrive from another thread; the handlers return early
        /// once Dispose has started.
        /// </summary>
        private volatile bool _isDisposed;
        /// <summary>
        /// True after Set52wkData has filled _items for the current selection. It turns
        /// UpdateStaticData into a no-op and tells the index handler to flag Apply.
        /// </summary>
        private bool _isStaticDataLoadedForCurrentSelection;

        public TopGainersOrLosersFrom52WKCtrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills the ticker and 52-week high and low for data's token, returning false so the
        /// symbol is dropped when any of them is missing. Both extremes must be nonzero because
        /// they later serve as divisors in the percent calculations. Once static data is loaded for
        /// the selection, it returns true without touching data.
        /// </summary>
        private bool UpdateStaticData(ref Symbol52WkData data)
        {
            if (_isStaticDataLoadedForCurrentSelection)
            {
                //no need to UpdateStaticData again
                return true;
            }

            int tok = data.Token;

            // Symbols whose series is XX are shown by name, all others by ticker.
            string ticker = Symbols.Symbols.Series(tok) == "XX" ? Symbols.Symbols.Name(tok) : Symbols.Symbols.Ticker(tok);
            if (ticker == "") return false;
            if (!float.TryParse(LiveScannerData.GetW52High(tok), out float w52High)) return false;
            if (w52High == 0) return false;
            if (!float.TryParse(LiveScannerData.GetW52Low(tok), out float w52low)) return false;
            if (w52low == 0) return false;

            data.YearHigh = w52High;
            data.YearLow = w52low;
            data.Ticker = ticker;
            return true;
        }

        /// <summary>
        /// Reads live price, percent change and total volume. If any field fails to parse it
        /// returns false before assigning anything, so the row keeps its previous live values.
        /// </summary>
        private bool UpdateDynamicData(ref Symbol52WkData data)
        {
            int tok = data.Token;

            if (!float.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out float price))
            {
                return false;
            }

            if (!float.TryParse(Symbol.Value(tok, "SYMBOL_CHANGEPC"), out float changePc)) return false;
            if (!long.TryParse(Symbol.Value(tok, "SYMBOL_TOTVOL"), out long totalVolume)) return false;

            data.Price = price;
            data.ChangePc = changePc;
            data.Volume = totalVolume;

            return true;
        }

        private void SetBtnColors(Color foreColor, Color backColor2)
        {
            gainersBtn.BackColor = backColor2;
            losersBtn.BackColor = backColor2;

            gainersBtn.ForeColor = foreColor;
            losersBtn.ForeColor = foreColor;
        }

        /// <summary>
        /// Resets both tab buttons to the base colours, then highlights the one matching
        /// _currentTab; any other tab value leaves both unhighlighted.
        /// </summary>
        private void UpdateTabStyles()
        {
            SetBtnColors(foreColor, backColor2);

            Button button = _currentTab switch
            {
                0 => gainersBtn,
                1 => losersBtn,
                _ => null
            };

            if (button != null)
            {
                button.BackColor = selectedTabBtnBackColor;
            }
        }
        /// <summary>
        /// Sets column visibility for the active tab and pushes the column list to the table. It
        /// uses _tbl, so CreateTable must run first.
        /// </summary>
        private void UpdateColumn()
        {
            UpdateTableColumnList();
            _tbl.ColumnsList = columnlist;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Builds the table from columnlist and the manager named after this control's type, docks
        /// its grid into pnlTbl, and wires sorting, painting, row selection, double-click and the
        /// row context menu.
        /// </summary>
        private void CreateTable()
        {
            _tm = Core.Table.TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, columnlist) { IsDragDropEnable = true };
            _tbl.AllowRowSelect = true;

            _tbl.SortColumn += TblSortColumn;
            _tbl.PaintCell += tbl_PaintCell;
            pnlTbl.Controls.Clear();

            _tbl.Grid.Dock = DockStyle.Fill;

            pnlTbl.Controls.Add(_tbl.Grid);
            _tbl.ShowGrid = false;

            _tbl.InvalidateTable();

            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += this.tbl_DoubleClick;

            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
        }
        /// <summary>
        /// Publishes the selected row's token to the context menu, the table and the login manager.
        /// Out-of-range rows and non-positive tokens are ignored.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (_isDisposed)
            {
                return;
            }
            lock (_itemsLock)
            {
                if (rowIndex < 0 || _items == null || _items.Count <= rowIndex)
                {
                    return;
                }

                int tok = _items[rowIndex].Token;

                if (tok <= 0)
                {
                    return;
                }

                _cMenuSym.selectedToken = tok;
                _tbl.selectedToken = tok;
                Core.LoginManager.LastTokenSelected = tok;
            }
        }

        /// <summary>
        /// Hands the double-clicked row's token to the symbol context menu, with the same bounds
        /// and token checks as row selection.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (_isDisposed)
            {
                return;
            }
            lock (_itemsLock)
            {
                if (rowIndex < 0 || _items == null || _items.Count <= rowIndex)
                {
                    return;
                }

                int tok = _items[rowIndex].Token;

                if (tok <= 0)
                {
                    return;
                }

                _cMenuSym.DoubleClickEvent(tok);
            }
        }

        /// <summary>
        /// Shows the distance-from-low column on tab 0 and the distance-from-high column on tab 1;
        /// any other value leaves visibility as it is.
        /// </summary>
        private void UpdateTableColumnList()
        {
            switch (_currentTab)
            {
                case 0:
                    columnlist[2].Visible = true;
                    columnlist[3].Visible = false;
                    break;
                case 1:
                    columnlist[2].Visible = false;
                    columnlist[3].Visible = true;
                    break;
            }
        }

        private void TblSortColumn()
        {
            TblSortColumnDefault();
        }

        /// <summary>
        /// A header click on the column already sorted toggles the order, while a different column
        /// keeps the current order and becomes the remembered column. DefaultSort passes false so
        /// the order it chose is applied without toggling. Example: clicking Ticker twice sorts one
        /// way and then the other.
        /// </summary>
        private void TblSortColumnDefault(bool isFromHeader = true)
        {
            string columnId = _tbl.SortColumnId;
            if (columnId == null)
            {
                return;
            }

            if (columnId == _lastSortColumn & isFromHeader)
            {
                _lastSortOrder = _lastSortOrder == 0 ? 1 : 0;
            }
            else
            {
                _lastSortColumn = _tbl.SortColumnId;
            }

            lock (_itemsLock)
            {
                // An empty or null list skips both sorting and the redraw.
                if (_items == null || _items.Count == 0) return;
                _items.Sort(CompareItems);
            }

            _tbl.InvalidateTable();
        }
        /// <summary>
        /// Compares two rows on the table's current sort column, and unknown ids compare equal. 'In
        /// # of days' uses GainerDays on tab 0 and LoserDays otherwise, matching what tbl_PaintCell
        /// shows.
        /// </summary>
        private int CompareItems(Symbol52WkData x, Symbol52WkData y)
        {
            int result = 0;

            switch (_tbl.SortColumnId)
            {
                case "Ticker":
                    result = string.Compare(x.Ticker, y.Ticker, StringComparison.Ordinal);
                    break;
                case "SYMBOL_TPRICE":
                    result = x.Price.CompareTo(y.Price);
                    break;
                case "52WKH Price":
                    result = x.YearHigh.CompareTo(y.YearHigh);
                    break;
                case "52WKL Price":
                    result = x.YearLow.CompareTo(y.YearLow);
                    break;
                case "SYMBOL_CHANGEPC":
                    result = x.ChangePc.CompareTo(y.ChangePc);
                    break;
                case "SYMBOL_TOTVOL":
                    result = x.Volume.CompareTo(y.Volume);
                    break;
                case "Dn frm 52 WKH":
                    result = x.ChangePcFrmhigh.CompareTo(y.ChangePcFrmhigh);
                    break;
                case "Up frm 52 WKL":
                    result = x.ChangePcFrmLow.CompareTo(y.ChangePcFrmLow);
                    break;
                case "In # of days":
                    if (_currentTab == 0)
                        result = x.GainerDays.CompareTo(y.GainerDays);
                    else
                        result = x.LoserDays.CompareTo(y.LoserDays);
                    break;
            }

            return _lastSortOrder == 0 ? result : -result;
        }

        /// <summary>
        /// Brings _items up to date for the active tab in one of three ways. If both tabs are
        /// computed, it only restores the row count. If exactly one is, the rows already exist and
        /// each is passed to UpdateDaysAndChgPcFrm52WkHighLow, which decides from the tab and the
        /// flags what to fill. If neither is, rows are built from _idxTokens. It then marks static
        /// data and the current tab as loaded and returns the Apply button from orange to the theme
        /// colours.
        /// </summary>
        private void Set52wkData()
        {
            if (_isGainersLoaded && _isLosersLoaded)
            {
                _tbl.RowCount = _items.Count;
                applyBtn.BackColor = backColor;
                applyBtn.ForeColor = foreColor;
                return;
            }
            if (_isGainersLoaded || _isLosersLoaded)
            {
                lock (_itemsLock)
                {

                    foreach (Symbol52WkData data in _items)
                    {
                        UpdateDaysAndChgPcFrm52WkHighLow(data);
                    }
                }
            }
            else
            {
                lock (_itemsLock)
                {
                    // Tokens that fail the static, live or date checks are skipped, so _items can
                    // be shorter than _idxTokens.
                    foreach (int idxToken in _idxTokens!)
                    {
                        Symbol52WkData data52Wk = Get52WkData(idxToken);
                        if (data52Wk == null) continue;
                        _items.Add(data52Wk);
                    }
                }
            }
            _tbl.RowCount = _items.Count;
            _isStaticDataLoadedForCurrentSelection = true;
            if (_currentTab == 0)
                _isGainersLoaded = true;
            else if (_currentTab == 1)
                _isLosersLoaded = true;
            applyBtn.BackColor = backColor;
            applyBtn.ForeColor = foreColor;
        }
        /// <summary>
        /// Live-update path: it refreshes the price fields, then recomputes only the active tab's
        /// distance, leaving the day counts as they were at load. Example: price 120 with low 100
        /// gives (120 - 100) / 100 * 100 = 20, and price 90 with high 120 gives -25.
        /// </summary>
        private void UpdateChgFromDays(Symbol52WkData data)
        {
            if (_currentTab == 0)
            {
                if (UpdateDynamicData(ref data))
                {
                    float priceDiffer = data.Price - data.YearLow;
                    data.ChangePcFrmLow = priceDiffer / data.YearLow * 100;
                }
            }
            else
            {
                if (UpdateDynamicData(ref data))
                {
                    float priceDiffer = data.Price - data.YearHigh;
                    data.ChangePcFrmhigh = priceDiffer / data.YearHigh * 100;
                }
            }
        }
        /// <summary>
        /// Builds one row. It returns null when static data, live data or the 52-week date for the
        /// active side is unavailable, and Set52wkData skips nulls.
        /// </summary>
        private Symbol52WkData Get52WkData(int tok)
        {
            var data = new Symbol52WkData { Token = tok };

            if (!UpdateStaticData(ref data)) return null;
            if (!UpdateDynamicData(ref data)) return null;
            if (!UpdateDaysAndChgPcFrm52WkHighLow(data)) return null;

            return data;
        }
        /// <summary>
        /// Fills the days since a 52-week extreme and the percent distance from it. On tab 0 before
        /// gainers are loaded it uses the low. Otherwise it uses the high while losers are not
        /// loaded, and if neither case applies it changes nothing and still returns true. A '-'
        /// date means no date is known and makes the row invalid.
        /// </summary>
        private bool UpdateDaysAndChgPcFrm52WkHighLow(Symbol52WkData obj)
        {
            DateTime time;
            DateTime now = Core.LoginManager.CurrentDate;
            string date;
            DateTime newDt;
            float changePcFrm52WkHighLow;
            int days;
            if (_currentTab == 0 && !_isGainersLoaded)
            {
                date = LiveScannerData.GetW52LowDate(obj.Token);
                if (date == "-")
                {
                    return false;
                }
                newDt = Core.LoginManager.GetTime(date);
                TimeSpan timeSpan = now.Subtract(newDt);
                // TimeSpan.Days counts whole days, so a date 45 days and 20 hours before
                // CurrentDate yields 45.
                days = timeSpan.Days;
                // Example: Price 130 and YearLow 100 give 30. YearLow is nonzero because of
                // UpdateStaticData's check.
                changePcFrm52WkHighLow = (obj.Price - obj.YearLow) / obj.YearLow * 100;
                obj.ChangePcFrmLow = changePcFrm52WkHighLow;
                obj.GainerDays = days;
            }
            else if (!_isLosersLoaded)
            {
                date = LiveScannerData.GetW52HighDate(obj.Token);
                if (date == "-")
                {
                    return false;
                }
                time = Core.LoginManager.GetTime(date);
                TimeSpan timeSpan = now.Subtract(time);
                days = timeSpan.Days;
                // Example: Price 90 and YearHigh 120 give -25, so losers carry negative values.
                changePcFrm52WkHighLow = (obj.Price - obj.YearHigh) / obj.YearHigh * 100;
                obj.LoserDays = days;
                obj.ChangePcFrmhigh = changePcFrm52WkHighLow;
            }
            return true;
        }

        /// <summary>
        /// Load sequence: fill the market combo, and restore the saved selections, which fires the
        /// combo handlers that build _idxTokens. Then it snapshots the selection, subscribes to
        /// events, requests the tokens and waits, creates the table, and loads and sorts the rows.
        /// The table must exist before Set52wkData and DefaultSort, which use _tbl. Any exception
        /// is logged and ends the loading.
        /// </summary>
        private async void Form_Load(object sender, EventArgs e)
        {
            try
            {
                cbMarket.Items.Clear();
                cbMarket.Enabled = false;
                // Only entitlements above UserDiamond get broker markets; otherwise the combo
                // stays disabled and holds just the watchlist entry.
                if (Core.LoginManager.Entitlement > FeatureMaster.UserDiamond)
                {
                    for (int k = 0; k < Core.UC.GetBrokerMktCount(); k++)
                    {
                        cbMarket.Items.Add(Core.UC.GetMarketName(Core.UC.GetBrokerMktID(k)));
                    }
                    cbMarket.Enabled = true;
                }

                // The watchlist entry is always last, so its position equals the market count. _si
                // then becomes count + 1, which the handlers treat as watchlist mode.
                cbMarket.Items.Add(Strings.Strings.Get("WATCHLIST"));

                SetControls();
                // The snapshot is taken after SetControls, so a first Apply with unchanged choices
                // does not reload.
                _oldselind = _selind;
                _oldselxhg = _mid;
                SetParentTitle();
                ApplyTheme();
                Core.EventManager.Add("UpdateSymbol", UpdateSymbol);
                Core.EventManager.Add("ThemeChanged", ThemeChanged);
                await Data.DataParseSnap.AddOnDemandFnOTokens(_idxTokens);
                // Gives the requested tokens time to deliver values before the rows are read.
                await Task.Delay(MsDelayToWaitForSubscribedData);
                CreateTable();
                UpdateColumn();
                Set52wkData();
                DefaultSort();
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error in form load: {ex.Message}");
            }
        }

        /// <summary>
        /// EventManager callback for symbol updates. It marshals onto the UI thread with Invoke
        /// because the work touches the table control, and it is ignored until CreateTable has run.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (_tbl == null)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { UpdateSymbolInternal(); }));
                return;
            }

            UpdateSymbolInternal();
        }

        private void UpdateSymbolInternal()
        {
            if (_isDisposed)
            {
                return;
            }
            UpdateItems();
            if (_tbl != null)
                _tbl.InvalidateTable();

        }
        /// <summary>
        /// Recomputes live values for every row while holding _itemsLock, so sorting cannot reorder
        /// the list while it is walked.
        /// </summary>
        private void UpdateItems()
        {
            if (_isDisposed)
            {
                return;
            }
            if (_idxTokens == null)
            {
                return;
            }
            lock (_itemsLock)
            {
                foreach (Symbol52WkData data in _items)
                {
                    UpdateChgFromDays(data);
                }
            }
        }
        /// <summary>
        /// Restores the 'market,index' pair written by SaveControls. Selecting the market fires
        /// cbMarket_SelectedIndexChanged, which rebuilds cbIndex, so the saved index is checked
        /// against the new items before it is selected. Missing or short settings, or any
        /// exception, fall back to SetDefaultOptions.
        /// </summary>
        private void SetControls()
        {
            try
            {
                string storedSettings = Store.Get("TopGainersOrLosersFrom52WK");

                if (string.IsNullOrEmpty(storedSettings))
                {
                    SetDefaultOptions();
                    return;
                }

                // RemoveEmptyEntries drops blank parts, and only the first two parts are read.
                string[] stored = storedSettings.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                if (stored.Length < 2)
                {
                    SetDefaultOptions();
                    return;
                }

                cbMarket.SelectedItem = stored[0];
                if (cbIndex.Items.Contains(stored[1]))
                {
                    cbIndex.SelectedItem = stored[1];
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error setting controls: {ex.Message}");
                SetDefaultOptions();
            }
        }

        /// <summary>
        /// Tab 0 sorts the gain from the 52-week low in descending order and tab 1 the distance
        /// from the high in ascending order, so in both the largest move comes first: 45% before
        /// 10%, and -40% before -5%.
        /// </summary>
        private void DefaultSort()
        {
            _tbl.SortColumnId = _currentTab == 0 ? "Up frm 52 WKL" : "Dn frm 52 WKH";
            _lastSortOrder = _currentTab == 0 ? 1 : 0;
            TblSortColumnDefault(false);
        }

        /// <summary>
        /// Selects the login's default exchange position when the combo has more entries than that
        /// number; the selection fires the market handler.
        /// </summary>
        private void SetDefaultOptions()
        {
            try
            {
                if (cbMarket.Items.Count > Core.LoginManager.SetDefaultExchangeID)
                {
                    cbMarket.SelectedIndex = Core.LoginManager.SetDefaultExchangeID;
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error setting default options: {ex.Message}");
            }
        }
        /// <summary>
        /// Formats one cell from the row's cached record; only Exchange and SYMBOL_TICK are read
        /// live from Symbol. The record is fetched under _itemsLock and then formatted outside it.
        /// </summary>
        private void tbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            if (_idxTokens == null || _idxTokens.Count <= 0)
            {
                return;
            }

            // Rows beyond the token count are skipped before the lock, and _items is checked again
            // inside because it can be shorter than _idxTokens.
            if (e.Row < 0 || e.Row >= _idxTokens.Count)
            {
                return;
            }

            try
            {
                Symbol52WkData data;
                int tok;

                lock (_itemsLock)
                {
                    if (_items == null || e.Row < 0 || e.Row >= _items.Count)
                    {
                        return;
                    }
                    data = _items[e.Row];
                    tok = data.Token;
                }

                string cellValue = string.Empty;

                switch (e.ID)
                {
                    case "SYMBOL_TPRICE":
                        cellValue = data.Price.ToString(Symbols.Symbols.PriceFormatString(tok));
                        break;
                    case "Ticker":
                        cellValue = data.Ticker;
                        break;
                    case "Exchange":
                        cellValue = Symbol.Value(tok, e.ID);
                        break;
                    case "SYMBOL_TICK":
                        cellValue = Symbol.Value(tok, e.ID);
                        break;
                    case "SYMBOL_CHANGEPC":
                        cellValue = data.ChangePc.ToString("N2");
                        break;
                    case "SYMBOL_TOTVOL":
                        cellValue = data.Volume.ToString("N0");
                        break;
                    case "Dn frm 52 WKH":
                        cellValue = data.ChangePcFrmhigh.ToString("N2");
                        break;
                    case "Up frm 52 WKL":
                        cellValue = data.ChangePcFrmLow.ToString("N2");
                        break;
                    case "52WKH Price":
                        cellValue = data.YearHigh.ToString(Symbols.Symbols.PriceFormatString(tok));
                        break;
                    case "52WKL Price":
                        cellValue = data.YearLow.ToString(Symbols.Symbols.PriceFormatString(tok));
                        break;
                    case "In # of days":
                        cellValue = _currentTab == 0 ? data.GainerDays.ToString() : data.LoserDays.ToString();
                        break;
                }

                // Percent columns are coloured by the sign of the formatted text. A leading '-'
                // gets the down colour, anything not starting with 0.00 or NA gets the up colour,
                // and zero keeps the default. Example: -2.35 becomes '-2.35%' in the down colour.
                if (e.ID.StartsWith("SYMBOL_CHANGE") || e.ID.StartsWith("Dn ") || e.ID.StartsWith("Up "))
                {
                    if (cellValue.StartsWith("-"))
                    {
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                    }
                    else if (!cellValue.StartsWith("0.00") &&
                             !cellValue.StartsWith("NA")
                            )
                    {
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    }

                    cellValue += "%";

                }

                e.CellValue = cellValue;
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error painting cell: {ex.Message}");
            }
        }
        /// <summary>
        /// Rebuilds the token list for the newly chosen index. If rows were already loaded it turns
        /// Apply orange, since the shown rows no longer match the choice. The row count is set to
        /// zero so nothing stale is painted until Apply.
        /// </summary>
        private void cbIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _selind = cbIndex.SelectedIndex;
                _indx = cbIndex.SelectedItem?.ToString() ?? "";

                if (_si > 0 && _si <= Core.UC.GetBrokerMktCount())
                {
                    _mid = Core.UC.GetBrokerMktID(cbMarket.SelectedIndex);
                }

                if (cbIndex.Items.Count <= 0) return;

                Isallowed();
                // The separator line cannot be chosen: picking it moves the selection to the item
                // above, which fires this handler again for that item.
                if (_indx.StartsWith("____") && _selind > 0)
                    cbIndex.SelectedIndex = _selind - 1;

                if(_isStaticDataLoadedForCurrentSelection)
                {
                    applyBtn.BackColor = Color.Orange;
                    applyBtn.ForeColor = Color.Black;
                }
                if (_tbl != null)
                    _tbl.RowCount = 0;
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error in index selection changed: {ex.Message}");
            }
        }
        /// <summary>
        /// Reloads only when the index position or market id differs from the last snapshot. In
        /// that case it clears the tab flags, the static flag and the rows, and drops the
        /// subscriptions of the replaced token list. It then requests the new tokens without
        /// awaiting and waits the fixed delay before Set52wkData reads them.
        /// </summary>
        private async Task ResetDataToNewOptionSelected()
        {
            if (_oldselind != _selind || _oldselxhg != _mid)
            {
                _oldselind = _selind;
                _oldselxhg = _mid;
                _isGainersLoaded = false;
                _isLosersLoaded = false;
                _isStaticDataLoadedForCurrentSelection = false;
                _items.Clear();
                _tbl.RowCount = 0;

                BList.RemoveTradeFnOToken(_previousTokens);
                Data.DataParseSnap.AddOnDemandFnOTokens(_idxTokens);
                await Task.Delay(MsDelayToWaitForSubscribedData);
            }
        }
        /// <summary>
        /// Positions 0 to market count - 1 are broker markets; BuildIndexDict rebuilds their index
        /// list, and its selection triggers cbIndex_SelectedIndexChanged. An inactive market shows
        /// a notice and clears the tokens. The last position, or a disabled combo, fills cbIndex
        /// with watchlists and selects the first.
        /// </summary>
        private void cbMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _si = cbMarket.SelectedIndex + 1;

                if (cbMarket.Enabled)
                {
                    if (_si > 0 && _si <= Core.UC.GetBrokerMktCount())
                    {
                        _mid = Core.UC.GetBrokerMktID(cbMarket.SelectedIndex);
                        BuildIndexDict(_mid);

                        string marketName = Core.UC.GetMarketName(_mid);
                        if (!Core.UC.IsActiveMarket(_mid))
                        {
                            Core.ConfirmBox.Show($"{Strings.Strings.Get("XCHNOSUBSC")} {marketName} {Strings.Strings.Get("XCH")}");
                            _idxTokens?.Clear();
                        }
                    }
                    if (_si > Core.UC.GetBrokerMktCount())
                    {
                        _mid = 0;
                        cbIndex.Items.Clear();
                        cbIndex.Items.AddRange(WList.GetWL());
                        cbIndex.SelectedIndex = 0;
                    }

                    if (cbIndex.Items.Count <= 0) return;
                }
                else
                {
                    cbIndex.Items.Clear();
                    cbIndex.Items.AddRange(WList.GetWL());
                    cbIndex.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error in market selection changed: {ex.Message}");
            }
        }
        /// <summary>
        /// Picks the raw token list for the selection. 'All Markets' uses FODerivative on market 3
        /// and CashTokens elsewhere, 'Underlying FnO Scrips' uses CashInFO, other names map through
        /// SIMap, and watchlist mode reads the watchlist items. The old _idxTokens moves to
        /// _previousTokens before a new list replaces it.
        /// </summary>
        private void BuildSymbolDict(int marketId, string idxName)
        {
            if (string.IsNullOrEmpty(idxName))
            {
                return;
            }
            try
            {
                if (cbMarket.Enabled)
                {
                    if (_si > 0 && _si <= Core.UC.GetBrokerMktCount())
                    {
                        if (idxName == "All Markets")
                        {
                           _idxtok =  _mid == 3 ? Symbols.Symbols.FODerivative(_mid)
                                : Symbols.Symbols.CashTokens(_mid);
                        }
                        else if (idxName == "Underlying FnO Scrips")
                        {
                            _idxtok = Symbols.Symbols.CashInFO(_mid);
                        }
                        else
                        {
                            _idxtok = Symbols.SIMap.MappedTokensList(_mid, idxName);
                        }
                    }

                    if (_si > Core.UC.GetBrokerMktCount())
                    {
                        _idxtok = WList.GetWLItems(idxName);
                    }
                }
                else
                {
                    _idxtok = WList.GetWLItems(idxName);
                }

                _previousTokens = _idxTokens;
                _idxTokens = [];

                if (_idxtok == null) return;

                // Keeps only tokens whose total volume parses as an integer above zero, so
                // unparsed or untraded symbols never become rows.
                foreach (int tok in _idxtok)
                {
                    if (int.TryParse(Symbol.Value(tok, "SYMBOL_TOTVOL"), out int totVol))
                    {
                        if(totVol > 0)
                            _idxTokens.Add(tok);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error building symbol dictionary: {ex.Message}");
            }
        }

        /// <summary>
        /// Rebuilds the tokens, then rejects an empty list or one larger than TotalSymbol. Over the
        /// limit, the list is cleared and a message is shown. Within the same market, the index
        /// combo also goes back to the last loaded position, which fires the index handler again.
        /// </summary>
        private bool Isallowed()
        {
            BuildSymbolDict(_mid, _indx);

            if (_idxTokens == null || _idxTokens.Count == 0)
            {
                _idxTokens?.Clear();
                return false;
            }

            if (_idxTokens.Count > Core.FeatureMaster.TotalSymbol)
            {
                _idxTokens.Clear();
                Core.ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");

                if (_mid == _oldselxhg)
                {
                    cbIndex.SelectedIndex = _oldselind;
                }
                return false;
            }

            return true;
        }
        private void ThemeChanged(object obj)
        {
            ApplyTheme();
        }
        /// <summary>
        /// Treats theme id 0 as dark. Recomputes the colour fields, applies them to the control and
        /// the Apply button, then reapplies the tab highlighting, which reads those fields.
        /// </summary>
        private void ApplyTheme()
        {
            try
            {
                if (pnlTbl == null)
                {
                    return;
                }

                bool isDarkTheme = Core.Table.Themes.CurrentThemeId() == 0;
                foreColor = isDarkTheme ? Color.White : Color.Black;
                backColor = isDarkTheme ? Color.Black : Color.White;
                backColor2 = isDarkTheme ? black1 : white1;
                backColor3 = isDarkTheme ? black2 : white2;
                selectedTabBtnBackColor = isDarkTheme ? Color.DarkGray : Color.LightGray;

                BackColor = backColor;
                ForeColor = foreColor;

                applyBtn.ForeColor = foreColor;
                applyBtn.BackColor = backColor3;

                UpdateTabStyles();

                Invalidate();
            }
            catch (Exception ex)
            {
                Logs.Error("TopGainersLosers52Wk, can't apply theme: " + ex.Message);
            }
        }
        /// <summary>
        /// Fills cbIndex for a market: the 'All Markets' entry, the main indices and the
        /// 'Underlying FnO Scrips' entry, then a separator and the sorted sector indices. Any list
        /// with more tokens than TotalSymbol is left out. The separator is added only when more
        /// than one entry comes before it.
        /// </summary>
        private void BuildIndexDict(int marketId)
        {
            try
            {
                cbIndex.Items.Clear();

                string[] mainIndices = SIMap.Indices(_mid, "M");
                string[] sectorIndices = SIMap.Indices(_mid, "SR");

                if (mainIndices != null && mainIndices.Length > 0)
                {
                    List<int> abc = Symbols.Symbols.CashTokens(marketId);

                    if (abc != null && abc.Count <= Core.FeatureMaster.TotalSymbol)
                    {
                        cbIndex.Items.Add("All Markets");
                    }

                    foreach (var idx in mainIndices)
                    {
                        abc = SIMap.MappedTokensList(_mid, idx);
                        if (abc != null && abc.Count <= Core.FeatureMaster.TotalSymbol)
                        {
                            cbIndex.Items.Add(idx);
                        }
                    }

                    abc = Symbols.Symbols.CashInFO(_mid);
                    if (abc != null && abc.Count <= Core.FeatureMaster.TotalSymbol)
                    {
                        cbIndex.Items.Add("Underlying FnO Scrips");
                    }
                }

                // On market 3, 'All Markets' is offered based on the count of future tokens whose
                // decimal text begins with 5, unless the entry is already present.
                if (marketId == 3)
                {
                    List<int> abc = Symbols.Symbols.FutureTokens().Where(t => t.ToString().StartsWith("5")).ToList();

                    if (abc.Count <= Core.FeatureMaster.TotalSymbol)
                    {
                        if (!cbIndex.Items.Contains("All Markets"))
                        {
                            cbIndex.Items.Add("All Markets");
                        }
                    }
                }

                if (sectorIndices != null && sectorIndices.Length > 0)
                {
                    Array.Sort(sectorIndices);

                    if (cbIndex.Items.Count > 1)
                    {
                        cbIndex.Items.Add("__________________________");
                    }

                    foreach (var idx in sectorIndices)
                    {
                        List<int> filteredTokens = SIMap.MappedTokensList(_mid, idx);
                        if (filteredTokens != null && filteredTokens.Count <= Core.FeatureMaster.TotalSymbol)
                        {
                            cbIndex.Items.Add(idx);
                        }
                    }
                }

                // Default choice: on market 1 the underlying entry if present, otherwise the first
                // item; on market 2 SENSEX, where IndexOf gives -1 when it is absent and leaves no
                // selection; elsewhere the first item. A changed SelectedIndex fires
                // cbIndex_SelectedIndexChanged.
                if (cbIndex.Items.Count > 0)
                {
                    switch (marketId)
                    {
                        case 1:
                            cbIndex.SelectedIndex = cbIndex.Items.Contains("Underlying FnO Scrips")
                                ? cbIndex.Items.IndexOf("Underlying FnO Scrips") : 0;
                            break;
                        case 2:
                            cbIndex.SelectedIndex = cbIndex.Items.IndexOf("SENSEX");
                            break;
                        default:
                            cbIndex.SelectedIndex = 0;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"52weekGainersOrLosers Error building index dictionary: {ex.Message}");

                if (cbIndex.Items.Count > 0)
                {
                    cbIndex.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Apply reloads only if the selection changed, then fills the active tab and applies its
        /// default sort.
        /// </summary>
        private async void btnApply_Click(object sender, EventArgs e)
        {
            UpdateTabStyles();
            await ResetDataToNewOptionSelected();
            Set52wkData();
            DefaultSort();
        }

        private void gainersBtn_Click(object sender, EventArgs e)
        {
            SwitchTab(0);
        }

        /// <summary>
        /// Order matters: _currentTab must be set before Set52wkData computes values for that tab,
        /// and UpdateColumn and DefaultSort read it to pick column visibility and the sort column.
        /// </summary>
        private void SwitchTab(int tab)
        {
            _currentTab = tab;
            UpdateTabStyles();
            SetParentTitle();
            Set52wkData();
            UpdateColumn();
            DefaultSort();
        }

        private void losersBtn_Click(object sender, EventArgs e)
        {
            SwitchTab(1);
        }

        /// <summary>
        /// Titles the hosting window after the active tab when the control has a parent.
        /// </summary>
        private void SetParentTitle()
        {
            if (this.Parent != null)
            {
                if (_currentTab == 0)
                {
                    this.Parent.Text = "Top Gainers from 52Wk low";
                }
                else
                {
                    this.Parent.Text = "Top Losers from 52Wk high";
                }
            }
        }

        /// <summary>
        /// _isDisposed is set first so event handlers arriving during teardown return early. When
        /// disposing, the event handlers are removed, the token subscriptions are released and the
        /// current selections are saved.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposed = true;
            if (disposing)
            {
                Core.EventManager.Remove("UpdateSymbol", UpdateSymbol);
                Core.EventManager.Remove("ThemeChanged", ThemeChanged);
                BList.RemoveTradeFnOToken(_previousTokens);
                BList.RemoveTradeFnOToken(_idxTokens);

                SaveControls();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Saves 'market,index' for SetControls to read back. Nothing is saved when either combo
        /// has no selection.
        /// </summary>
        private void SaveControls()
        {
            try
            {
                if (cbMarket?.SelectedItem != null && cbIndex?.SelectedItem != null)
                {
                    Store.Insert("TopGainersOrLosersFrom52WK", $"{cbMarket.SelectedItem}" + "," + $"{cbIndex.SelectedItem}");
                }
            }
            catch (Exception ex)
            {
                Logs.Error($"TopGainersOrLosersFrom52WK: Error saving controls: {ex.Message}");
            }
        }
    }
}
