/*
 * Builds multi-leg option positions on one underlying, lists them in a grid and plots their
 * combined gain or loss against spot at maturity. Exchange, symbol and expiry selections pass
 * through their change handlers into cached expiry and strike lists. Each added leg becomes a row
 * of the OptionPayOffDetails table in _optionStrategyDset; the grid paints from that row, the
 * payoff math reads it, and save and load turn it into pipe-delimited text. A strategy picked from
 * the context menu sets the leg cap, the strike-list mode in _nearestStrikeCnt and the allowed
 * option type and side, and btnAdd_Click moves those settings on after each leg. Compute starts a
 * background loop that runs LoadProcess on the UI thread once a second: the first pass samples and
 * draws the payoff curve, and later passes only refresh live prices, per-leg profit and labels.
 */
using AppLogs;
using Core;
using Core.Table;
using Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Symbols;
using Controls;
using Prog.WorkSpaces;
using Strings;
using WL;

namespace Prog
{
    public partial class OptionPayOffCus : UserControl
    {
        #region  Class Definition Members

        /// <summary>
        /// Option tokens for the current ticker and expiry, built by GetStrikePrices or
        /// btnLoad_Click. Calls at the near-spot strikes come first, then every option of that
        /// month, so those calls appear twice. The list goes to the on-demand feed request, and to
        /// BList.RemoveTradeFnOToken on clear and on teardown.
        /// </summary>
        private readonly List<int> _tokenList = new List<int>();
        /// <summary>
        /// Token of the selected ticker's EQ series in market _mid. Zero or less means no usable
        /// symbol, and several handlers return early on it. Its price is the spot used to choose
        /// the nearest strikes and to label the chart.
        /// </summary>
        private int _underlyingToken;
        /// <summary>
        /// Sorted expiry strings per instrument, exchange and ticker, filled by PopulateExpiryDates
        /// and kept for the life of the control.
        /// </summary>
        private readonly Dictionary<string, List<string>> _expiryDictionary = new Dictionary<string, List<string>>();
        /// <summary>
        /// Scrip master taken from Symbols.Symbols.ScripTable in the constructor;
        /// PopulateExpiryDates filters it for expiries.
        /// </summary>
        private readonly DataTable _dataTableScrip;
        private string _ticker;
        private string _expiryDateStr;
        /// <summary>
        /// Holds the OptionPayOffDetails table, one row per leg. Its thirteen columns are exchange,
        /// name, expiry, option type, strike, entry price, current price, side, lot size, lot
        /// quantity, points, profit/loss and token, in the order OptionPayOffUpdate adds them.
        /// </summary>
        private readonly OptionStrategyDset _optionStrategyDset = new OptionStrategyDset();
        /// <summary>
        /// Working alias of that table, set by LoadOptSymbolsDetails and null until it first runs,
        /// which is why the grid and button handlers check it for null.
        /// </summary>
        private DataTable _dtOptPayOffDetailsTable;
        /// <summary>
        /// Mean leg strike after GetRoundOffValue; LoadProcess centres the sampled spot range on
        /// it, and CalculateLongCallPutReturns measures each sample against it.
        /// </summary>
        private float _avgStrikePrice;
        /// <summary>
        /// Number of legs added through Add or Load. It is compared with _maxAllowedCnt, picks the
        /// per-leg step in btnAdd_Click and divides the strike total in LoadProcess. Update leaves
        /// it unchanged.
        /// </summary>
        private int _symbolCnt;
        /// <summary>
        /// Leg cap for the current strategy: seven for Custom, one to four for the presets.
        /// </summary>
        private int _maxAllowedCnt;
        /// <summary>
        /// Text of the preset picked in a submenu, empty for Custom. It selects the cases in
        /// StrategySubTypeChanged and btnAdd_Click and is written into the save header.
        /// </summary>
        private string _selStrategyTypeStr;
        /// <summary>
        /// Text of the top-level menu item in use, either "Custom" or the owner of the clicked
        /// submenu item; only the "Custom" value changes behaviour in this class.
        /// </summary>
        private string _selStrategy;
        /// <summary>
        /// Sampled payoff curve keyed by spot at maturity, inserted in ascending spot order by
        /// CalculateLongCallPutReturns. DrawChart plots it in enumeration order, and the breakeven
        /// search reads neighbours by position through ElementAt, so both rely on that order.
        /// </summary>
        private Dictionary<float, ReturnsSummary> _strikeReturnsValues;
        /// <summary>
        /// Sampling step chosen in LoadProcess; DrawChart uses four times it as the X-axis label
        /// interval.
        /// </summary>
        private float _diffRange;
        /// <summary>
        /// Ticker and expiry whose option tokens were last requested from the on-demand feed. When
        /// the current pair differs, the next expiry change, Add or Load asks again; Clear sets
        /// _oldSymbol to null to force that.
        /// </summary>
        private string _oldSymbol;
        private string _oldExpiry;
        /// <summary>
        /// Loop flag for Start, set true in the constructor and by btnCompute_Click. Every handler
        /// that makes the chart stale clears it.
        /// </summary>
        private bool _proceed;
        /// <summary>
        /// Background thread running Start. It is aborted before a new one starts and whenever
        /// exchange, symbol, expiry or strategy changes.
        /// </summary>
        private Thread _t;
        /// <summary>
        /// Market id of the selected exchange, from UC.GetMarketID; symbol lists and EQ token
        /// lookups use it.
        /// </summary>
        private int _mid;
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Set by CalculateLongCallPutReturns when the sampled payoff rises somewhere and never
        /// falls. It chooses "above" or "below" in a title with one breakeven.
        /// </summary>
        private bool _profitAbove;
        /// <summary>
        /// Strike-list mode for GetStrikePrices. -2 gives all strikes, -1 gives only strikes above
        /// or below spot according to _isAbove, and a positive n gives about n strikes each side of
        /// spot through GetClosestStrike. 0 gives the cached list on a hit, or the fifteen-per-side
        /// set on a first build. It starts at -2, the Custom setting.
        /// </summary>
        private int _nearestStrikeCnt = -2;
        /// <summary>
        /// Shared symbol context menu; grid selection and double-click hand it the leg's token.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Grid columns. Their captions match the case labels tbl_PaintCell switches on, so
        /// renaming one needs the matching case changed as well.
        /// </summary>
        private readonly TableColumn[] _col = new[]
                                                   {new TableColumn("Exchange", 35, 0, true, false),
                                                       new TableColumn("Symbol", 90, 1, true, false),
                                                       new TableColumn("Exp Date", 65, 2, true, true),
                                                       new TableColumn("Opt Type", 60, 3, true, true),
                                                       new TableColumn("Strike Price", 80, 4, true, true),
                                                       new TableColumn("B/S Price", 75, 5, true, true),
                                                       new TableColumn("Cur Price", 75, 6, true, true),
                                                       new TableColumn("Buy/Sell", 65, 7, true, true),
                                                       new TableColumn("Lot Size", 60, 8, true, true),
                                                       new TableColumn("Lot Qty", 55, 9, true, true),
                                                       new TableColumn("Points +/-", 75, 10, true, true),
                                                       new TableColumn("Profit/Loss", 80, 11, true, true)
                                                   };
        /// <summary>
        /// Breakeven text for the chart title. Slot 0 holds a spot level. Slot 1 holds "-" when
        /// there is one breakeven, or a second spot level when the payoff both falls and rises.
        /// </summary>
        private string[] _profitRanges = new string[2];
        private List<string> _allSymbols = new List<string>();
        /// <summary>
        /// Result buffer reused by GetClosestStrike. Each call clears and refills this same list,
        /// so any caller still holding an earlier result, including a combo bound to it, sees it
        /// change.
        /// </summary>
        private readonly List<float> _selectsPrice = new List<float>();
        /// <summary>
        /// Strike lists cached per ticker plus expiry string. The stored list depends on
        /// _nearestStrikeCnt when that key was first built.
        /// </summary>
        private readonly Dictionary<string, List<float>> _strikeDictionary = new Dictionary<string, List<float>>();
        /// <summary>
        /// The option tokens GetStrikePrices built for each _strikeDictionary key.
        /// </summary>
        private readonly Dictionary<string, List<int>> _tokenDictionary = new Dictionary<string, List<int>>();
        /// <summary>
        /// Strike nearest spot in float text form, set by setStrikePrice; SetStrikePriceCombo uses
        /// it to preselect a strike.
        /// </summary>
        string strikePriceclosest = "";
        /// <summary>
        /// Toolbar label showing the current strategy or preset name; ThemeChanged sets its colour.
        /// </summary>
        private ToolStripLabel _favWatchlistLabel;
        /// <summary>
        /// Arrow button beside the label that opens the strategy menu.
        /// </summary>
        private CToolButton _favWatchlistIconButton;
        /// <summary>
        /// Balloon tooltip that chart1_MouseMove fills with axis values under the cursor.
        /// </summary>
        private readonly ToolTip _tooltip = new ToolTip
        {
            BackColor = Color.LightYellow,
            IsBalloon = true
        };
        /// <summary>
        /// Direction for mode -1 strike lists: true keeps strikes above spot, false keeps strikes
        /// below.
        /// </summary>
        private bool _isAbove;
        /// <summary>
        /// Last mouse position handled by chart1_MouseMove; an unchanged position is ignored so the
        /// tooltip is not reset.
        /// </summary>
        private Point? _prevPosition;
        /// <summary>
        /// List shown under the symbol box with the filtered matches.
        /// </summary>
        private ListBox _symbolDropdown;
        /// <summary>
        /// While true, cboSymbol_TextChanged skips filtering.
        /// </summary>
        private bool _isFilteringSymbol;
        /// <summary>
        /// Set by expiry change, Add and Load to the same list object as _tokenList.
        /// </summary>
        private List<int> _oldTokenList = new List<int>();
        #endregion

        /// <summary>
        /// Wires the control and runs the first selection cascade. The scrip table is assigned
        /// before ExchangeComboLoad because selecting an exchange loads symbols and then expiries
        /// from it. The last call, with null arguments, applies the Custom setup that InitTable
        /// preselected, and returns at once if no symbol resolved to a token. Failures are logged
        /// and not rethrown, which can leave the control partly set up.
        /// </summary>
        public OptionPayOffCus()
        {
            try
            {
                InitializeComponent();
                InitTable();
                _dataTableScrip = Symbols.Symbols.ScripTable;
                _strikeReturnsValues = new Dictionary<float, ReturnsSummary>();
                _proceed = true;
                ExchangeComboLoad();
                cboSymbol.ItemSelected += (s, selectedSymbol) => OnSymbolSelected(selectedSymbol);
                chart1.Series[0].Name = "";
                chart1.GetToolTipText += chart1_GetToolTipText;
                contextMenuStrip1_ItemClicked(null, null);
            }
            catch (Exception ex)
            {
                Logs.Error("Constructor error: " + ex.Message + "\n\n" + ex);
            }
        }


        /// <summary>
        /// Creates the grid, hooks its paint, double-click and selection events and places it in
        /// pnlTable. The toolbar is built before ThemeChanged(null) runs, because ThemeChanged
        /// colours _favWatchlistLabel, which MkToolBarLeft creates. OnHandleDestroyed removes the
        /// ThemeChanged subscription.
        /// </summary>
        private void InitTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col);
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style);
            _tbl.RowHeight = 20;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            pnlTable.Controls.Add(_tbl.Grid);
            AddToolBarItems(MkToolBarLeft("Custom"));
            _selStrategy = "Custom";
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Theme id 0 gets white label text; any other id uses the grid's item colour.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            _favWatchlistLabel.ForeColor = LoginManager.ThemeId == 0 ? Color.White : TableDefaults.ItemsColor;
        }

        /// <summary>
        /// Returns the label and then the arrow button; AddToolBarItems relies on the button being
        /// at index 1. The icon name depends on whether theme id 1 is active.
        /// </summary>
        private ToolStripItem[] MkToolBarLeft(string captiontext)
        {
            var items = new List<ToolStripItem>();

            _favWatchlistLabel = new ToolStripLabel(captiontext) { Anchor = AnchorStyles.None };
            items.Add(_favWatchlistLabel);
            var watchListIcon = Themes.CurrentThemeId() == 1 ? "ARROWUP" : "ARROWUPDARK";
            _favWatchlistIconButton = new CToolButton("", watchListIcon, NullEventSource.Source, false);
            _favWatchlistIconButton.Click += OnFavClick;
            items.Add(_favWatchlistIconButton);
            return items.ToArray();
        }

        /// <summary>
        /// Left-aligns each item and anchors the second one to the top, then adds them all at once.
        /// A null item makes it return before AddRange, so then none of the items are added.
        /// </summary>
        private void AddToolBarItems(ToolStripItem[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] == null)
                    return;
                items[i].Alignment = ToolStripItemAlignment.Left;
                if (i == 1)
                {
                    items[i].Anchor = AnchorStyles.Top;
                }
            }
            cToolStrip1.Items.AddRange(items);
        }

        /// <summary>
        /// Keeps at least six grid rows. Two legs give six rows, four of them blank because
        /// tbl_PaintCell leaves rows past the data empty; eight legs give eight rows.
        /// </summary>
        private void RefreshTable()
        {
            _tbl.RowCount = _dtOptPayOffDetailsTable.Rows.Count >= 6 ? _dtOptPayOffDetailsTable.Rows.Count : 6;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Opens the strategy menu 15 pixels right of the cursor.
        /// </summary>
        private void OnFavClick(object sender, EventArgs e)
        {
            Point loc = new Point(MousePosition.X + 15, MousePosition.Y);
            contextMenuStrip1.Show(loc);
        }

        #region Symbol Selection panel

        /// <summary>
        /// Runs the symbol menu's double-click action for the leg's token. Rows outside the data,
        /// and legs whose token does not parse to a positive number, are ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _dtOptPayOffDetailsTable == null || rowIndex >= _dtOptPayOffDetailsTable.Rows.Count)
                return;
            var booksRow = _dtOptPayOffDetailsTable.Rows[rowIndex];
            if (booksRow == null)
                return;
            int.TryParse(booksRow["dtoken"]?.ToString() ?? "", out var tok);
            if (tok <= 0) return;
            _cMenuSym.DoubleClickEvent(tok);
        }

        /// <summary>
        /// Supplies one cell's text from the leg row by column ID. Rows past the data, which
        /// RefreshTable adds as padding, stay blank. Stored strings are shown as they are, except
        /// the current price, which is reparsed and shown with two decimals; an unparsable value
        /// shows as 0.00.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 || _dtOptPayOffDetailsTable.Rows.Count <= e.Row)
            {
                return;
            }
            var optPayOffRow = _dtOptPayOffDetailsTable.Rows[e.Row];
            string cellValue = "";

            switch (e.ID)
            {
                case "Symbol":
                    cellValue = optPayOffRow["bstr_OptName"]?.ToString() ?? "";
                    break;
                case "Exchange":
                    cellValue = optPayOffRow["bstr_Exchange"]?.ToString() ?? "";
                    break;
                case "Exp Date":
                    cellValue = optPayOffRow["bstr_ExpiryDate"]?.ToString() ?? "";
                    break;
                case "Opt Type":
                    cellValue = optPayOffRow["bstr_OptType"]?.ToString() ?? "";
                    break;
                case "Strike Price":
                    cellValue = optPayOffRow["bstr_Strike"]?.ToString() ?? ""; 
                    break;
                case "B/S Price":
                    cellValue = optPayOffRow["bstr_BuySellPrice"]?.ToString() ?? "";
                    break;
                case "Cur Price":
                    float.TryParse(optPayOffRow["bstr_Ltp"]?.ToString() ?? "", out float tltp);
                    cellValue = tltp.ToString("N2");
                    break;
                case "Buy/Sell":
                    cellValue = optPayOffRow["bstr_BuySell"]?.ToString() ?? "";
                    break;
                case "Lot Size":
                    cellValue = optPayOffRow["bstr_LotSize"]?.ToString() ?? "";
                    break;
                case "Lot Qty":
                    cellValue = optPayOffRow["bstr_LotQty"]?.ToString() ?? "";
                    break;
                case "Points +/-":
                    cellValue = optPayOffRow["bstr_Points"]?.ToString() ?? "";
                    break;
                case "Profit/Loss":
                    cellValue = optPayOffRow["bstr_ProfitLossVal"]?.ToString() ?? "";
                    break;
            }
            e.CellValue = cellValue;
        }

        /// <summary>
        /// Tracks the leg used by Edit Row and Update. Any index outside the data sets _selectedRow
        /// to -1, so those buttons do nothing. A positive token is shared with the symbol menu, the
        /// grid and LoginManager as the last selected token.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _dtOptPayOffDetailsTable == null ||
                _dtOptPayOffDetailsTable.Rows.Count <= 0 ||
                _dtOptPayOffDetailsTable.Rows.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }
            _selectedRow = rowIndex;
            int.TryParse(_dtOptPayOffDetailsTable.Rows[rowIndex]["dtoken"]?.ToString() ?? "", out int tok);
            if (tok <= 0)
                return;
            _cMenuSym.selectedToken = tok;
            _tbl.selectedToken = tok;
            LoginManager.LastTokenSelected = tok;
        }

        #endregion

        #region ComboLoad_World
        /// <summary>
        /// Fills the exchange list with every broker market except MCX, then selects the login
        /// default if it is in range, else the first. The default is an index into this filtered
        /// list. Setting SelectedIndex raises cboXch_SelectedIndexChanged, which loads symbols,
        /// expiries and strikes in turn.
        /// </summary>
        private void ExchangeComboLoad()
        {
            cboXch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                int mid = UC.GetBrokerMktID(i);
                if (UC.GetMarketName(mid) == "MCX") continue;
                cboXch.Items.Add(UC.GetMarketName(mid));
            }

            if (cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            else
                cboXch.SelectedIndex = 0;
            // Option type and side reset to CE and BUY, the Custom defaults.
            cboOptionType.Items.Clear();
            cboOptionType.Items.Add("CE");
            cboOptionType.Items.Add("PE");
            cboOptionType.SelectedIndex = 0;

            cboBuySell.Items.Clear();
            cboBuySell.Items.Add("BUY");
            cboBuySell.Items.Add("SELL");
            cboBuySell.SelectedIndex = 0;
        }

        /// <summary>
        /// Binds the market's ticker list to the symbol box and applies the first ticker through
        /// OnSymbolSelected. An empty list leaves the previous symbol state in place.
        /// </summary>
        private void SymbolComboLoad()
        {
            List<string> symList = Symbols.Symbols.CashInFoWithIndexTickerLists(_mid);
            cboSymbol.SetItems(symList);
            if (symList.Count > 0)
            {
                OnSymbolSelected(symList[0]);
            }
        }

        /// <summary>
        /// Returns the expiry strings for a ticker, from the cache when present. The key joins the
        /// Instrument enum's numeric value with exchange and ticker; inst must be an Instrument
        /// name or Enum.Parse throws.
        /// </summary>
        private List<string> PopulateExpiryDates(string inst, string exchange, string ticker)
        {
            var instval = (int)Enum.Parse(typeof(Instrument), inst);
            string key = $"{instval}{exchange}{ticker}";
            if (_expiryDictionary.TryGetValue(key, out List<string> value))
                return value;
            // Single quotes are doubled so a ticker containing one still gives a valid DataTable
            // filter. Rows with series XX and any option type other than XX are kept.
            string strexp = $"Exchange='{exchange?.Replace("'", "''")}' AND Ticker='{ticker?.Replace("'", "''")}' AND Series='{"XX"}' and OPType<>'{"XX"}'";
            var sr = _dataTableScrip.Select(strexp);
            value = new List<string>(sr.Length);
            foreach (DataRow row in sr)
            {
                // Column 7 is read as an int expiry; duplicates are dropped, and the list is
                // sorted in string order before caching.
                var val = row.Field<int>(7).ToString();
                if (!value.Contains(val))
                    value.Add(val);
            }
            value.Sort();
            _expiryDictionary[key] = value;
            return value;
        }

        /// <summary>
        /// Splits an ascending strike list at the current spot. With strikes 90, 95, 100 and 105
        /// and spot 98, below gives 90 and 95 and above gives 100 and 105. A strike equal to spot
        /// falls in neither list. TakeWhile and SkipWhile stop at the first break, so the list must
        /// be ascending.
        /// </summary>
        private List<float> GetClosestAboveBelowStrikes(List<float> spriceList, bool isAbove)
        {
            float tokprice = Helper.GetUnderlyingTokenPrice(_underlyingToken);
            if (!isAbove)
            {
                return spriceList.TakeWhile(p => p < tokprice).ToList();
            }
            return spriceList.SkipWhile(p => p <= tokprice).ToList();
        }

        /// <summary>
        /// Picks strikes near spot into the shared _selectsPrice list. With selcnt 1 it returns the
        /// single nearest strike. On a tie the later strike wins because the comparison is strict,
        /// and an empty list makes Aggregate throw.
        /// </summary>
        private List<float> GetClosestStrike(List<float> spriceList, int selcnt)
        {
            double tokprice = Helper.GetUnderlyingTokenPrice(_underlyingToken);
            _selectsPrice.Clear();
            if (selcnt == 1)
            {
                float closestToValue = spriceList.Aggregate((x, y) => Math.Abs(x - tokprice) < Math.Abs(y - tokprice) ? x : y);
                _selectsPrice.Add(closestToValue);
            }
            else
            {
                int cnt = 0;
                // A request for more than half the list is cut to half minus two. With 20 strikes
                // from 50 to 145 in steps of 5, spot 98 and selcnt 15, selcnt becomes 8: 100 to
                // 135 come from above and 95 down to 60 from below, sixteen strikes. With three
                // strikes and selcnt 2 it becomes -1, and nothing is selected.
                if (selcnt > spriceList.Count / 2)
                {
                    selcnt = spriceList.Count / 2 - 2;
                }

                // Takes up to selcnt positive strikes above spot, in list order.
                foreach (var spric in spriceList.Where(i => i > 0).Where(i => i > tokprice && cnt < selcnt))
                {
                    _selectsPrice.Add(spric);
                    cnt++;
                }
                _selectsPrice.Sort();
                // Strikes below spot are added only when at least two were found above, so a
                // single strike above spot gives a one-element result.
                if (_selectsPrice.Count > 1)
                {
                    float selval = _selectsPrice[0];
                    int iselIndex = spriceList.IndexOf(selval);
                    int indiclose = iselIndex - 1;
                    // Walks down from the index just below the lowest strike found, visiting
                    // selcnt indices at most and stopping at index 0. Non-positive strikes are
                    // skipped but still use up a visit.
                    while (indiclose >= iselIndex - selcnt)
                    {
                        if (indiclose < 0)
                            break;
                        if (spriceList.Count >= indiclose)
                        {
                            if (spriceList[indiclose] <= 0)
                            {
                                indiclose--;
                                continue;
                            }
                            _selectsPrice.Add(spriceList[indiclose]);
                            indiclose--;
                        }
                    }
                    _selectsPrice.Sort();
                }
            }
            return _selectsPrice;
        }

        /// <summary>
        /// Returns the strike list for the combo in the current _nearestStrikeCnt mode. As side
        /// effects it sets _tokenList and strikePriceclosest. setStrikePrice throws on an empty
        /// strike list, so a month with no call strikes raises an exception here.
        /// </summary>
        private List<float> GetStrikePrices()
        {
            string keyValue = _ticker + _expiryDateStr;
            // On a cache hit for ticker plus expiry, the stored tokens are restored and the stored
            // list is filtered by mode; both dictionaries are always written together below.
            if (_strikeDictionary.TryGetValue(keyValue, out List<float> stPrice))
            {
                _tokenList.Clear();
                _tokenList.AddRange(_tokenDictionary[keyValue]);
                setStrikePrice(stPrice);
                if (_nearestStrikeCnt == -1)
                    return GetClosestAboveBelowStrikes(stPrice, _isAbove);
                if (_nearestStrikeCnt <= 0)
                    return stPrice;
                return GetClosestStrike(stPrice, _nearestStrikeCnt);
            }
            // An FOMonth of 0 is treated as month 1.
            var foMth = Symbols.Symbols.FOMonth(_selectXch, _ticker, _expiryDateStr);
            foMth = foMth == 0 ? 1 : foMth;
            var optTokenLst = Symbols.Symbols.UnderlyingOptions(_underlyingToken).Where(t => Symbols.Symbols.FOMonth(t) == foMth).ToList();
            var strikePriceList = new List<float>();
            // Strikes come from call contracts only; put tokens still enter _tokenList below.
            foreach (var token in optTokenLst)
            {
                if (Symbols.Symbols.OPType(token) != "CE")
                    continue;
                float.TryParse(Symbols.Symbols.StrikePrice(token), out float strikePriceStr);
                if (!strikePriceList.Contains(strikePriceStr))
                    strikePriceList.Add(strikePriceStr);
            }
            strikePriceList.Sort();
            // Fifteen strikes per side, subject to GetClosestStrike's cap, decide which call
            // tokens go first in _tokenList.
            var invokeStrikeList = GetClosestStrike(strikePriceList, 15);
            setStrikePrice(strikePriceList);
            _tokenList.Clear();
            foreach (var token in optTokenLst)
            {
                if (Symbols.Symbols.OPType(token) != "CE")
                    continue;
                float.TryParse(Symbols.Symbols.StrikePrice(token), out float strikePriceStr);
                if (invokeStrikeList.Contains(strikePriceStr))
                    _tokenList.Add(token);
            }
            // Every option of the month is appended after the near-spot calls, so those calls are
            // listed twice; the copy in _tokenDictionary keeps this order for cache hits.
            _tokenList.AddRange(optTokenLst);
            _tokenDictionary[keyValue] = new List<int>(_tokenList);

            var selList = new List<float>();
            selList.Clear();
            // Custom mode caches the full strike list. Any other mode caches only the near-spot
            // set, so a later hit in mode -2 or 0 returns that reduced list.
            if (_nearestStrikeCnt == -2)
                selList.AddRange(strikePriceList);
            else
                selList.AddRange(invokeStrikeList);
            if (!_strikeDictionary.ContainsKey(keyValue))
                _strikeDictionary.Add(keyValue, selList);
            else
                _strikeDictionary[keyValue] = selList;
            if (_nearestStrikeCnt == -1)
                return GetClosestAboveBelowStrikes(selList, _isAbove);
            if (_nearestStrikeCnt == -2)
                return strikePriceList;
            if (_nearestStrikeCnt > 0)
                return GetClosestStrike(selList, _nearestStrikeCnt);
            return invokeStrikeList;
        }

        /// <summary>
        /// Completes after a ten-second delay and does nothing else.
        /// </summary>
        private async Task PutTaskDelay()
        {
            await Task.Delay(10000);
        }

        /// <summary>
        /// Handles a new ticker from the symbol box. _ticker is replaced before the token check, so
        /// a ticker without an EQ token here still changes _ticker, while the previous symbol's
        /// expiry and strike lists stay. Otherwise the expiry list is rebound, set to null first so
        /// the binding is rebuilt even when the cache returns the same list object.
        /// </summary>
        private void OnSymbolSelected(string selectedSymbol)
        {
            _ticker = selectedSymbol;
            _underlyingToken = Symbols.Symbols.Token(_mid, _ticker, "EQ");
            if (_underlyingToken <= 0)
                return;
            cboExpiry.DataSource = null;
            cboExpiry.DataSource = PopulateExpiryDates("OPTSTK", _selectXch, _ticker);
            if (cboExpiry.Items.Count > 0)
            {
                // When the index changes, this raises cboExpiry_SelectedIndexChanged, which loads
                // strikes and requests the month's tokens.
                cboExpiry.SelectedIndex = 0;
            }
            // Stops the refresh loop and clears the chart, since the drawn payoff belongs to the
            // old symbol.
            _proceed = false;
            if(_t != null && _t.IsAlive)
                _t.Abort();
            UpdateUnderlyingPriceLabel();
            ClearChart();
        }

        /// <summary>
        /// On teardown, releases the current option tokens, stops the loop thread and drops the
        /// theme subscription before the base handler runs.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            BList.RemoveTradeFnOToken(_tokenList);
            _proceed = false;
            if (_t != null)
                _t.Abort();
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Points the working alias at the dataset table, which is the same table object each time.
        /// </summary>
        private void LoadOptSymbolsDetails()
        {
            _dtOptPayOffDetailsTable = _optionStrategyDset.Tables["OptionPayOffDetails"];
        }

        /// <summary>
        /// Empties all legs and the sampled curve, refreshes grid and chart, and resets the leg
        /// count so Add starts again from the first leg. AcceptChanges leaves no pending deletions
        /// in the table.
        /// </summary>
        private void ClearOptionPayOffTable()
        {
            _optionStrategyDset.Tables["OptionPayOffDetails"].Rows.Clear();
            _optionStrategyDset.Tables["OptionPayOffDetails"].AcceptChanges();
            _strikeReturnsValues.Clear();
            LoadOptSymbolsDetails();
            RefreshTable();
            ClearChart();
            _symbolCnt = 0;
        }

        #endregion


        #region Payoff
        // call Buy = premium (paid)  maxloss
        private float CallBuyCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            // Long call payoff at expiry for one leg: intrinsic value max(spot - strike, 0) minus
            // premium, times lot size and lot quantity. With spot 110, strike 100, premium 4, lot
            // 50 and quantity 1 it gives (10 - 4) x 50 = 300; at spot 95 it gives -4 x 50 = -200.
            float prem = 0;
            var intvalue = xPrice - strike;
            intvalue = intvalue < 0 ? 0 : intvalue;
            prem = intvalue - premium;
            return prem * (lotSize * lotQty);
        }

        //  call Sell = premium(received)  maxgain

        private float CallSellCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            // Long call formula with the sign flipped: with the numbers above, the seller gets
            // -300 at spot 110 and +200 at spot 95.
            float prem = 0;
            var intvalue = xPrice - strike;
            intvalue = intvalue < 0 ? 0 : intvalue;
            prem = intvalue - premium;
            return prem * (lotSize * lotQty) * -1;
        }

        //put Sell = premium (received) maxgain

        private float PutSellCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            // Short put: intrinsic value max(strike - spot, 0) minus premium, negated. With strike
            // 100, premium 3 and lot 50, spot 90 gives -(10 - 3) x 50 = -350 and spot 105 gives
            // +150.
            float prem = 0;
            var intvalue = strike - xPrice;
            intvalue = intvalue < 0 ? 0 : intvalue;
            prem = intvalue - premium;
            return prem * (lotSize * lotQty) * -1;
        }

        //put Buy  premium (paid) = maxloss
        private float PutBuyCompute(float xPrice, float strike, float premium, float lotSize, float lotQty)
        {
            // Long put: the short put amounts with the buyer's sign, +350 at spot 90 and -150 at
            // spot 105.
            float prem = 0;
            var intvalue = strike - xPrice;
            intvalue = intvalue < 0 ? 0 : intvalue;
            prem = intvalue - premium;
            return prem * (lotSize * lotQty);
        }

        private void CalculateLongCallPutReturns(float startRange, float endRange, float addRange, float premiumLtp)
        {
            // Samples the summed payoff of all legs from startRange to endRange. LoadProcess
            // always passes a step of at least 1, so the step used is exactly 1 spot unit; 920 to
            // 1180 gives 261 samples.
            float valAdd = addRange < 1 ? addRange : 1;
            while (startRange <= endRange)
            {
                // The first value stored per sample is how far spot exceeds _avgStrikePrice,
                // floored at 0.
                float val = startRange - _avgStrikePrice;
                if (val < 0)
                    val = 0;
                var calcReturns = 0f;
                ReturnsSummary retSummary;
                for (int i = 0; i < _dtOptPayOffDetailsTable.Rows.Count; i++)
                {
                    if (_dtOptPayOffDetailsTable.Rows.Count > i)
                    {
                        var tbuysellstr = _dtOptPayOffDetailsTable.Rows[i]["bstr_BuySell"]?.ToString() ?? "";
                        // Only the first letter of BUY or SELL is used; an empty side string makes
                        // Substring throw. Legs with any other side or type add nothing.
                        tbuysellstr = tbuysellstr.Substring(0, 1);
                        var optType = _dtOptPayOffDetailsTable.Rows[i]["bstr_OptType"]?.ToString() ?? "";
                        float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_BuySellPrice"]?.ToString() ?? "",
                            out float premiumAmt);
                        float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_LotSize"]?.ToString() ?? "",
                            out float lotSize);
                        float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_LotQty"]?.ToString() ?? "",
                            out float lotQty);
                        float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_Strike"]?.ToString() ?? "",
                            out float strikeP);
                        // call Buy = premium (paid)  maxloss
                        if (tbuysellstr == "B" && optType == "CE")
                        {
                            calcReturns += CallBuyCompute(startRange, strikeP, premiumAmt, lotSize, lotQty);
                        }
                            // put Buy  premium (paid) = maxloss
                        else if (tbuysellstr == "B" && optType == "PE")
                        {
                            calcReturns += PutBuyCompute(startRange, strikeP, premiumAmt, lotSize, lotQty);
                        }
                        else if (tbuysellstr == "S" && optType == "CE")
                        {
                            //  call Sell = premium(received)  maxgain
                            calcReturns += CallSellCompute(startRange, strikeP, premiumAmt, lotSize, lotQty);
                        }
                        else if (tbuysellstr == "S" && optType == "PE")
                        {
                            //put Sell = premium (received) maxgain
                            calcReturns += PutSellCompute(startRange, strikeP, premiumAmt, lotSize, lotQty);
                        }
                    }
                }

                retSummary = new ReturnsSummary(val, calcReturns);
                _strikeReturnsValues[startRange] = retSummary;
                startRange += valAdd;
            }
            // Walks the curve, comparing each rounded payoff with the last distinct one. A rise
            // sets _profitAbove and a fall sets startAbove; while the previous rounded value is
            // exactly 0, no comparison is made. A long call, flat at -200 and then rising, sets
            // only _profitAbove; a short call, flat at +200 and then falling, sets only
            // startAbove.
            double prevVal = 0;
            _profitAbove = false;
            bool double0 = false;
            bool startAbove = false;
            foreach (KeyValuePair<float, ReturnsSummary> summary in _strikeReturnsValues)
            {
                double currentPayoff = Math.Round((double)_strikeReturnsValues[summary.Key].PayOff);
                if (prevVal != 0)
                {
                    if (prevVal == currentPayoff)
                    {
                        continue;
                    }
                    if (prevVal < currentPayoff)
                        _profitAbove = true;
                    if (prevVal > currentPayoff)
                        startAbove = true;
                }
                prevVal = currentPayoff;
            }
            // Both a fall and a rise, as in a straddle's V shape, mean two breakevens; the
            // single-direction flag is then cleared.
            if (_profitAbove && startAbove)
            {
                double0 = true;
                _profitAbove = false;
            }
            // The sample with payoff nearest zero is the first breakeven; ties go to the earlier
            // spot because OrderBy is stable. With one breakeven the title reads "Profit above" or
            // "Profit below" this spot.
            var sloss = _strikeReturnsValues.OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
            _profitRanges[0] = "";
            _profitRanges[1] = "";
            _profitRanges[0] = sloss.Key.ToString("N0");
            _profitRanges[1] = "-";
            if (!double0)
                return;
            // For two breakevens, the sample nearest zero once the first is removed is taken as
            // the second.
            var strikeSt = new Dictionary<float, ReturnsSummary>(_strikeReturnsValues);
            strikeSt.Remove(sloss.Key);
            var test1 = strikeSt.OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
            int idxfa = _strikeReturnsValues.Keys.ToList().IndexOf(sloss.Key);

            int idxsa = _strikeReturnsValues.Keys.ToList().IndexOf(test1.Key);
            int a = idxfa - 1;
            int b = idxfa + 1;
            // Checks the first breakeven's neighbours. A payoff falling through it, higher before
            // and lower after, makes it the upper bound in slot 1; a payoff rising through it
            // makes it the lower bound in slot 0. A sample at either end of the range lacks a
            // neighbour and keeps the values set above.
            if (a >= 0 && _strikeReturnsValues.Count > b)
            {
                var kk1fa = _strikeReturnsValues.ElementAt(a);
                var kk2fa = _strikeReturnsValues.ElementAt(b);
                bool aboveb = kk1fa.Value.PayOff > sloss.Value.PayOff, belowb = sloss.Value.PayOff > kk2fa.Value.PayOff;
                if (aboveb && belowb)
                {
                    _profitRanges[1] = sloss.Key.ToString("N0");
                }
                else
                {
                    bool below = kk1fa.Value.PayOff < sloss.Value.PayOff, above = sloss.Value.PayOff < kk2fa.Value.PayOff;
                    if (below && above)
                    {
                        _profitRanges[0] = sloss.Key.ToString("N0");
                    }
                }
            }
            int aSA = idxsa - 1;
            int bSa = idxsa + 1;
            // Same test for the second breakeven: a rise fills slot 0 and ends, a fall fills slot
            // 1. For a long straddle at strike 1000 costing 50, the crossings near 950 (falling)
            // and 1050 (rising) give slot 1 = 950 and slot 0 = 1050.
            if (aSA >= 0 && _strikeReturnsValues.Count > bSa)
            {
                var kk1sa = _strikeReturnsValues.ElementAt(aSA);
                var kk2sa = _strikeReturnsValues.ElementAt(bSa);
                bool below = kk1sa.Value.PayOff < test1.Value.PayOff, above = test1.Value.PayOff < kk2sa.Value.PayOff;
                if (below && above)
                {
                    _profitRanges[0] = test1.Key.ToString("N0");
                    return;
                }
                bool aboveb = kk1sa.Value.PayOff > test1.Value.PayOff, belowb = test1.Value.PayOff > kk2sa.Value.PayOff;
                if (aboveb && belowb)
                {
                    _profitRanges[1] = test1.Key.ToString("N0");
                }
            }
        }

        private int GetRoundOffValue(double rndPremium)
        {
            // Rounds to a step that grows with size: whole units up to 100, then 5, 10, 20, 50 and
            // 100. For example 233 gives 235, 742 gives 740, 1234 gives 1240, 7321 gives 7300 and
            // 12345 gives 12300. Math.Round sends halves to even, so 1050 (52.5 twenties) gives
            // 1040. Negative values match no band and are only truncated to int.
            if (rndPremium >= 0 && rndPremium <= 100)
                rndPremium = Math.Round(rndPremium);
            else if (rndPremium > 100 && rndPremium <= 500)
                rndPremium = (Math.Round(rndPremium / 5)) * 5;
            else if (rndPremium > 500 && rndPremium <= 1000)
                rndPremium = (Math.Round(rndPremium / 10)) * 10;
            else if (rndPremium > 1000 && rndPremium <= 5000)
                rndPremium = (Math.Round(rndPremium / 20)) * 20;
            else if (rndPremium > 5000 && rndPremium < 10000)
                rndPremium = (Math.Round(rndPremium / 50)) * 50;
            else if (rndPremium >= 10000)
                rndPremium = (Math.Round(rndPremium / 100)) * 100;
            return (int)rndPremium;
        }
        #endregion

        #region Chart Drawing



        /// <summary>
        /// Clears the breakeven title and the plotted points; the second title is left as it is.
        /// </summary>
        private void ClearChart()
        {
            chart1.Titles[0].Text = "";
            chart1.Series[0].Points.Clear();
        }

        /// <summary>
        /// Plots _strikeReturnsValues as one line and writes the breakeven title. When slot 1
        /// starts with "-", the title reads "Profit above/below X" by _profitAbove; otherwise
        /// "Profit above X and below Y". With no samples the title is "Not Active". Errors are
        /// logged, not thrown.
        /// </summary>
        private void DrawChart()
        {
            try
            {
                chart1.ChartAreas[0].AxisX.IsLabelAutoFit = false;
                var series1 = chart1.Series[0];
                series1.Name = "";
                // The label interval is four sampling steps, so a step of 10 gives 40; the int
                // cast drops any fraction of the step first.
                chart1.ChartAreas[0].AxisX.Interval = (int)_diffRange * 4;
                series1.Points.Clear();
                chart1.Titles[0].Text = "Not Active";
                chart1.Titles[1].Text = "";
                if (_strikeReturnsValues.Count > 0)
                {
                    chart1.Titles[0].Text = _profitRanges[1].StartsWith("-")
                        ? (_profitAbove ? "Profit above " : "Profit below ") + _profitRanges[0]
                        : "Profit above " + _profitRanges[0] + " and below " + _profitRanges[1];
                    foreach (KeyValuePair<float, ReturnsSummary> keyValue in _strikeReturnsValues)
                    {
                        series1.Points.AddXY(keyValue.Key, keyValue.Value.PayOff);
                    }
                }
                // The first refresh comes before the Y minimum is read as the X axis crossing, and
                // the second refresh draws with that crossing.
                chart1.Refresh();
                chart1.ChartAreas[0].AxisY.Crossing = chart1.ChartAreas[0].AxisY.Minimum;
                chart1.Refresh();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// For a hovered data point, shows the ticker, the spot (X) and its gain or loss (Y); other
        /// chart elements keep their default text.
        /// </summary>
        private void chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint)
            {
                var pt = (DataPoint)e.HitTestResult.Object;
                if (pt != null)
                    e.Text = Symbols.Symbols.Ticker(_underlyingToken) + "\r\n\r\nStrike: " + pt.XValue.ToString("#,##") + "\r\nGain/Loss: " + pt.YValues[0].ToString("#,##0");
                else
                    e.Text = "";
            }

        }

        #endregion

        #region  Click, Changed events & Methods
        /// <summary>
        /// Shows axis values under the cursor, converted from pixels rather than taken from the
        /// nearest data point. It skips negative coordinates and repeats of the last handled
        /// position, and turns the tooltip off while there are no samples.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            _tooltip.BackColor = Color.LightYellow;
            if (_strikeReturnsValues.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }
            var currentPos = e.Location;

            if (currentPos.X < 0 || currentPos.Y < 0)
                return;
            if (_prevPosition.HasValue && currentPos == _prevPosition.Value)
                return;
            _prevPosition = currentPos;
            var text = "Strike: " + chart1.ChartAreas[0].AxisX.PixelPositionToValue(e.X).ToString("#,##")
                       + "\r\nGain/Loss: " + chart1.ChartAreas[0].AxisY.PixelPositionToValue(e.Y).ToString("#,##");
            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken);
            _tooltip.SetToolTip(chart1, text);
            _tooltip.Active = true;
            _tooltip.IsBalloon = true;
            _tooltip.OwnerDraw = true;
            _tooltip.BackColor = Color.Yellow;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Body of the background thread. While _proceed stays true it runs LoadProcess on the UI
        /// thread through Invoke, which blocks until that pass ends, then waits a second. So all
        /// table and chart access happens on the UI thread. Clearing _proceed ends the loop after
        /// the current pass.
        /// </summary>
        private void Start()
        {
            while (_proceed)
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(LoadProcess));
                else
                    LoadProcess();
                Thread.Sleep(1000);
            }
        }

        private void cboStrategyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reapplies the strategy setup from the hidden strategy type combo.
            StrategyClick();
        }

        /// <summary>
        /// Resets the inputs for Custom: seven legs, lot quantity 1, both option types and a free
        /// side, then stops the loop, clears legs and chart, and picks the first exchange and
        /// symbol. For any other _selStrategy only the enable states, leg count and Compute button
        /// change.
        /// </summary>
        private void StrategyClick()
        {
            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = true;
            _symbolCnt = 0;
            btnCompute.Enabled = false;
            if (_selStrategy == "Custom")
            {
                _maxAllowedCnt = 7;
                txtLotQty.Text = "1";
                _selStrategyTypeStr = "";
                cboBuySell.Enabled = true;
                cboBuySell.SelectedIndex = 0;
                cboOptionType.Items.Clear();
                cboOptionType.Items.Add("CE");
                cboOptionType.Items.Add("PE");
                cboOptionType_SelectedIndexChanged(null, null);
                _proceed = false;
                if (_t != null && _t.IsAlive)
                    _t.Abort();
                ClearChart();
                ClearOptionPayOffTable();
                cboXch.SelectedIndex = 0;
                cboSymbol.SelectFirst();

            }
        }

        private void cboStrategySubType_SelectedIndexChanged(object sender, EventArgs e)
        {
            StrategySubTypeChanged();
        }

        /// <summary>
        /// Starts a preset over: stops the loop, clears legs, reselects the default exchange and
        /// first symbol, and sets lot quantity 1. The switch then sets the leg cap, the strike
        /// mode, the single allowed option type and the first leg's side. The side combo stays
        /// disabled, so btnAdd_Click steers the side of later legs.
        /// </summary>
        private void StrategySubTypeChanged()
        {
            _proceed = false;
            if(_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();
            ClearOptionPayOffTable();
            LoadOptSymbolsDetails();
            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = true;
            if (cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            else
                cboXch.SelectedIndex = 0;
            cboSymbol.SelectFirst();
            txtLotQty.Text = "1";
            _symbolCnt = 0;
            btnCompute.Enabled = false;
            cboOptionType.Items.Clear();
            cboBuySell.Enabled = false;
            cboBuySell.SelectedIndex = 0;
            // Single-leg presets use mode 0, spreads and covered presets mode 2, straddles and
            // butterflies mode 1 (the nearest strike), Buy Strangle mode 0, and Sell Strangle mode
            // -1 starting above spot. Vertical Spread keeps whatever mode was active.
            switch (_selStrategyTypeStr)
            {
                case "Buy Call":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.Enabled = false;
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Sell Put":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Bull Call Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Bull Put Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Vertical Spread":
                    _maxAllowedCnt = 1;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Buy Put":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Sell Call":
                    _maxAllowedCnt = 1;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Bear Put Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Bear Call Spread":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Sell Straddle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Sell Strangle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = -1;
                    _isAbove = true;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Long Butterfly":
                    _maxAllowedCnt = 4;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Covered Call":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Buy Straddle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Buy Strangle":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 0;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Short Butterfly":
                    _maxAllowedCnt = 4;
                    _nearestStrikeCnt = 1;
                    cboOptionType.Items.Add("CE");
                    cboBuySell.SelectedIndex = 0;
                    break;
                case "Covered Put":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("PE");
                    cboBuySell.SelectedIndex = 1;
                    break;
            }
            // Strikes are reloaded after the switch so the new mode applies. SelectedIndex 0 on
            // the option type relies on the item added in the matching case.
            cboStrike.DataSource = GetStrikePrices();
            SetStrikePriceCombo();
            cboOptionType.SelectedIndex = 0;
            cboOptionType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Stores the strike nearest spot as text; ties go to the later strike, and an empty list
        /// makes Aggregate throw. Strikes 95, 100 and 105 with spot 101 give "100".
        /// </summary>
        private void setStrikePrice(List<float> sPrice)
        {
            double tokprice = Helper.GetUnderlyingTokenPrice(_underlyingToken);
            strikePriceclosest = sPrice.Aggregate((x, y) => Math.Abs(x - tokprice) < Math.Abs(y - tokprice) ? x : y).ToString();
        }

        /// <summary>
        /// Filters _allSymbols by case-insensitive substring while the box has focus, and shows the
        /// matches in a list under it. Empty text, lost focus or no match hides the list. Errors
        /// are logged.
        /// </summary>
        private void cboSymbol_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (_isFilteringSymbol)
                    return;

                string typed = cboSymbol.Text.ToUpper();

                if (string.IsNullOrEmpty(typed) || !cboSymbol.Focused)
                {
                    _symbolDropdown.Visible = false;
                    return;
                }

                var filtered = _allSymbols.Where(s => s.ToUpper().Contains(typed)).ToList();

                if (filtered.Count == 0)
                {
                    _symbolDropdown.Visible = false;
                    return;
                }

                _symbolDropdown.Items.Clear();
                foreach (var item in filtered)
                    _symbolDropdown.Items.Add(item);

                // Show dropdown below ComboBox
                var location = cboSymbol.Location;

                // The position is in the symbol box's parent coordinates, so the list lines up
                // only when it shares that parent. Height is 16 pixels per match plus 4, capped at
                // 150: 5 matches give 84 and 20 give 150.
                _symbolDropdown.Location = new Point(location.X, location.Y + cboSymbol.Height);
                _symbolDropdown.Width = cboSymbol.Width;
                _symbolDropdown.Height = Math.Min(filtered.Count * 16 + 4, 150);
                _symbolDropdown.Visible = true;
                _symbolDropdown.BringToFront();
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
            }
        }

        private void cboSymbol_LostFocus(object sender, EventArgs e)
        {
            // Hides the list 200 ms later on the UI thread unless it has taken focus, which gives
            // a click on the list time to land first.
            Task.Delay(200).ContinueWith(_ =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (_symbolDropdown != null && !_symbolDropdown.Focused)
                        _symbolDropdown.Visible = false;
                }));
            });
        }

        /// <summary>
        /// Applies a new expiry. It rebinds strikes, with null first to force a fresh binding,
        /// preselects the nearest strike, stops the loop and clears the chart.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExpiry.SelectedItem == null)
                return;
            _expiryDateStr = cboExpiry.SelectedItem.ToString();
            cboStrike.DataSource = null;
            cboStrike.DataSource = GetStrikePrices();
            SetStrikePriceCombo();
            if (cboOptionType.Items.Count > 0)
            {
                cboOptionType.SelectedIndex = 0;
            }
            _proceed = false;
            if(_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();
            // When ticker or expiry differ from the last request, asks the feed for the tokens
            // GetStrikePrices just set. _oldTokenList then refers to the same list object as
            // _tokenList, not a copy.
            if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(_tokenList);
                _oldTokenList = _tokenList;
                _oldSymbol = _ticker;
                _oldExpiry = _expiryDateStr;
            }
        }
        private void SetStrikePriceCombo()
        {
            // Setting Text picks the item with the same text, so the nearest strike is preselected
            // only when it is in the bound list. With no nearest strike recorded, the first item
            // is used.
            if (cboStrike.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(strikePriceclosest))
                    cboStrike.SelectedIndex = 0;
                else
                    cboStrike.Text = strikePriceclosest;
            }
            if (cboOptionType.Items.Count > 0)
                cboOptionType.SelectedIndex = 0;
        }

        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps _optType in step with the combo; other methods call it directly with nulls
            // after they change the items.
            if (cboOptionType.SelectedItem != null)
            {
                _optType = cboOptionType.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Switching exchange stops the loop, clears the chart, resolves the market id and reloads
        /// symbols, which selects the first ticker and runs on to expiries and strikes.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _proceed = false;
            if(_t != null && _t.IsAlive)
                _t.Abort();
            ClearChart();
            _selectXch = cboXch.SelectedItem?.ToString() ?? "";
            _mid = UC.GetMarketID(_selectXch);
            SymbolComboLoad();
        }

        /// <summary>
        /// Option type of the leg being entered, CE or PE, copied from cboOptionType.
        /// </summary>
        private string _optType;
        /// <summary>
        /// Strike text of the leg being entered; Add and Update pass it to Symbols.Symbols.Token.
        /// </summary>
        private string _strike;
        /// <summary>
        /// Exchange name in use, from the exchange combo or a loaded file.
        /// </summary>
        private string _selectXch;
        /// <summary>
        /// Index of the grid row used by Edit Row and Update; -1 when none is valid.
        /// </summary>
        private int _selectedRow;
        /// <summary>
        /// False until LoadProcess has drawn the chart after Compute. Once true, later passes
        /// refresh only prices, profit and labels, so the curve is not recomputed while the loop
        /// runs.
        /// </summary>
        private bool _chartUpdate;

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboStrike.SelectedItem != null)
            {
                // The combo is bound to floats, so _strike holds the float's text form.
                _strike = cboStrike.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Reads a saved .dat file from the user's OptionPayOff folder and rebuilds the legs. The
        /// first line, the strategy header, is skipped and not restored, so _selStrategy,
        /// _selStrategyTypeStr and the leg cap stay as they were.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = "Option Payoff data|*.dat",
                    Multiselect = false,
                    InitialDirectory = Path.Combine(LoginManager.UserPath, "OptionPayOff")
                };
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //Get the path of specified file
                    string filePath = openFileDialog.FileName;
                    if (!File.Exists(filePath))
                        return;
                    _strikeReturnsValues.Clear();
                    if (_t != null && _t.IsAlive)
                        _t.Abort();
                    _proceed = false;
                    ClearOptionPayOffTable();
                    try
                    {
                        var optDetProfilesLst = File.ReadAllLines(filePath);
                        for (int i = 0; i < optDetProfilesLst.Length; i++)
                        {
                            string[] updRow = optDetProfilesLst[i].Split(new[] { "|" }, StringSplitOptions.None);
                            if (i != 0)
                            {
                                // Each later line needs 13 pipe fields. A shorter line stops
                                // loading with an error, and rows already added stay.
                                if (updRow.Length < 13)
                                {
                                    ConfirmBox.Show("There is something wrong with this file. Please use the correct file.", ConfirmBox.Buttons.OK,
                                        ConfirmBox.Icons.Error);
                                    return;
                                }
                                int.TryParse(updRow[12], out var tokenVal);
                                if (tokenVal > 0)
                                {
                                    // An expired contract (FOMonth 0 or less) clears everything,
                                    // tells the user and deletes the file. Rows whose token is not
                                    // positive are skipped silently.
                                    if (Symbols.Symbols.FOMonth(tokenVal) <= 0)
                                    {
                                        ClearOptionPayOffTable();
                                        ConfirmBox.Show("Selected file contracts are expired... Please select another file to load...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
                                        File.Delete(filePath);
                                        return;
                                    }
                                    // The last valid row's exchange, ticker and expiry become the
                                    // current selection.
                                    _ticker = updRow[1];
                                    _expiryDateStr = updRow[2];
                                    _selectXch = updRow[0];
                                    OptionPayOffUpdate(updRow[0], updRow[1], updRow[2], updRow[3],
                                        updRow[4], updRow[5], updRow[6], updRow[7], updRow[8], updRow[9], updRow[10],
                                        updRow[11], tokenVal);
                                    _symbolCnt++;
                                }
                            }
                        }

                        // Rebuilds _tokenList the way GetStrikePrices does, without touching its
                        // caches, and requests those tokens.
                        if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
                        {
                            var foMth = Symbols.Symbols.FOMonth(_selectXch, _ticker, _expiryDateStr);
                            foMth = foMth == 0 ? 1 : foMth;
                            _mid = UC.GetMarketID(_selectXch);
                            _underlyingToken = Symbols.Symbols.Token(_mid, _ticker, "EQ");
                            var optTokenLst = Symbols.Symbols.UnderlyingOptions(_underlyingToken).Where(t => Symbols.Symbols.FOMonth(t) == foMth).ToList();
                           
                            var strikePriceList = new List<float>();
                            foreach (var token in optTokenLst)
                            {
                                if (Symbols.Symbols.OPType(token) != "CE")
                                    continue;
                                float.TryParse(Symbols.Symbols.StrikePrice(token), out float strikePriceStr);
                                if (!strikePriceList.Contains(strikePriceStr))
                                    strikePriceList.Add(strikePriceStr);
                            }
                            strikePriceList.Sort();
                            var invokeStrikeList = GetClosestStrike(strikePriceList, 15);
                            _tokenList.Clear();
                            foreach (var token in optTokenLst)
                            {
                                if (Symbols.Symbols.OPType(token) != "CE")
                                    continue;
                                float.TryParse(Symbols.Symbols.StrikePrice(token), out float strikePriceStr);
                                if (invokeStrikeList.Contains(strikePriceStr))
                                    _tokenList.Add(token);
                            }
                            _tokenList.AddRange(optTokenLst);
                            Data.DataParseSnap.AddOnDemandFnOTokens(_tokenList);
                            _oldTokenList = _tokenList;
                            _oldSymbol = _ticker;
                            _oldExpiry = _expiryDateStr;
                        }

                        // The combos are synced before Compute starts, because their change
                        // handlers stop the loop; starting it last keeps it running.
                        _proceed = false;
                        LoadOptSymbolsDetails();
                        LoadComboItems();
                        RefreshTable();
                        btnCompute_Click(null, null);
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Shows the loaded exchange, ticker and expiry in their controls where present, then locks
        /// those three so legs stay on one underlying and expiry. Lot quantity stays editable.
        /// </summary>
        private void LoadComboItems()
        {
            if (cboXch.Items.Contains(_selectXch))
                cboXch.SelectedItem = _selectXch;
            cboSymbol.SelectValue(_ticker);
            if (cboExpiry.Items.Contains(_expiryDateStr))
                cboExpiry.SelectedItem = _expiryDateStr;
            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = false;
            txtLotQty.Enabled = true;
        }

        private string _buySellStr = "BUY";
        private void cboBuySell_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Side text, BUY or SELL; the payoff and points math read only its first letter.
            _buySellStr = cboBuySell.SelectedItem?.ToString() ?? "";
        }

        /// <summary>
        /// Shared handler for the four preset submenus: the clicked item names the preset and its
        /// owner item names the group. It updates the parent window title and toolbar label, then
        /// rebuilds the inputs for that preset.
        /// </summary>
        private void toolStripMenuItem2_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            _selStrategyTypeStr = e.ClickedItem.Text;
            _selStrategy = e.ClickedItem.OwnerItem.Text;
            Parent.Text = Strings.Strings.Get("OPTIONPAYOFFCHART") + " - " + _selStrategyTypeStr;
            _favWatchlistLabel.Text = _selStrategyTypeStr;
            StrategySubTypeChanged();
        }

        /// <summary>
        /// Handles top-level menu items, and the constructor's call with null arguments, which
        /// keeps _selStrategy as set. It does nothing until a symbol has a token. A group item such
        /// as Bullish only relabels here; its submenu handler sets up the preset.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (_underlyingToken <= 0)
                return;
            if (e != null)
                _selStrategy = e.ClickedItem.Text;
            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = true;
            _symbolCnt = 0;
            btnCompute.Enabled = false;
            _favWatchlistLabel.Text = _selStrategy;
            // Custom resets to seven legs with free type and side and mode -2 (all strikes),
            // clears everything, reselects the default exchange and first symbol, and reloads
            // strikes.
            if (_selStrategy == "Custom")
            {
                if (Parent != null)
                {
                    Parent.Text = Strings.Strings.Get("OPTIONPAYOFFCHART") + " - " + _selStrategy;
                }
                _maxAllowedCnt = 7;
                txtLotQty.Text = "1";
                _selStrategyTypeStr = "";
                _nearestStrikeCnt = -2;
                cboBuySell.Enabled = true;
                cboBuySell.SelectedIndex = 0;
                cboOptionType.Items.Clear();
                cboOptionType.Items.Add("CE");
                cboOptionType.Items.Add("PE");
                cboOptionType_SelectedIndexChanged(null, null);
                _proceed = false;
                if (_t != null && _t.IsAlive)
                    _t.Abort();
                ClearChart();
                ClearOptionPayOffTable();
                if (cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                    cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
                else
                    cboXch.SelectedIndex = 0;
                cboSymbol.SelectFirst();
                cboStrike.DataSource = GetStrikePrices();
                SetStrikePriceCombo();
            }
        }

        #region Table

        /// <summary>
        /// Copies a selected grid row's index into _selectedRow when it lies within the leg table.
        /// </summary>
        private void dataGridOptPayOff_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged != DataGridViewElementStates.Selected || !e.Row.Selected || _dtOptPayOffDetailsTable == null
                || _dtOptPayOffDetailsTable.Rows.Count <= e.Row.Index)
                return;
            _selectedRow = e.Row.Index;
        }

        #endregion

        /// <summary>
        /// Adds a leg from the current inputs, or in Update mode rewrites the selected row. An
        /// empty lot quantity is refused.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtLotQty.Text == "")
            {
                ConfirmBox.Show("Lot qty should not be empty", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            if (btnAdd.Text == "Update")
            {
                if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 || _selectedRow < 0)
                {
                    return;
                }
                // Update resolves the new contract, takes its current price as both entry and
                // current price, zeroes points and profit, and re-enables Compute. The leg count
                // is unchanged, and the button returns to Add.
                int tok = Symbols.Symbols.Token(_selectXch, _ticker, "XX", _expiryDateStr, _optType, _strike);
                if (tok <= 0)
                {
                    ConfirmBox.Show("Invalid token", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }
                float tokprice = Helper.GetUnderlyingTokenPrice(tok);
                var updmktlot = Symbols.Symbols.MktLot(tok);
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_OptType"] = _optType ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_Strike"] = _strike ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_Ltp"] = tokprice.ToString("####.00");
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_BuySell"] = _buySellStr ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_LotSize"] = updmktlot ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_LotQty"] = txtLotQty.Text ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["dtoken"] = tok.ToString() ?? "";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_BuySellPrice"] = tokprice.ToString("####.00");
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_Points"] = "0";
                _dtOptPayOffDetailsTable.Rows[_selectedRow]["bstr_ProfitLossVal"] = "0";
                RefreshTable();
                ClearChart();
                btnCompute.Enabled = true;
                btnAdd.Text = "Add";
                return;
            }
            // Refuses legs beyond the strategy's cap, seven for Custom.
            if (_symbolCnt >= _maxAllowedCnt)
            {
                ConfirmBox.Show($"User allowed maximum {_maxAllowedCnt} option contract(s) to {_selStrategyTypeStr} strategy type", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            int token = Symbols.Symbols.Token(_selectXch, _ticker, "XX", _expiryDateStr, _optType, _strike);
            if (token <= 0)
            {
                ConfirmBox.Show("Invalid token", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            // Requests feed tokens once per ticker and expiry pair.
            if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(_tokenList);
                _oldTokenList = _tokenList;
                _oldSymbol = _ticker;
                _oldExpiry = _expiryDateStr;
            }
            float underlyingTokenPrice = Helper.GetUnderlyingTokenPrice(token);
            var mktlot = Symbols.Symbols.MktLot(token);
            // N2 text can carry group separators, such as 1,234.50, which OptionPayOffUpdate
            // strips before storing. The current price is the entry price, and points and profit
            // start at 0.
            OptionPayOffUpdate(_selectXch, _ticker, _expiryDateStr, _optType, _strike, underlyingTokenPrice.ToString("N2"), underlyingTokenPrice.ToString("N2"), _buySellStr, mktlot, txtLotQty.Text, "0", "0", token);

            LoadOptSymbolsDetails();
            RefreshTable();
            _symbolCnt++;
            // Custom locks exchange, symbol and expiry after the first leg and allows Compute from
            // then on; presets enable Compute only at their full leg count.
            if (_selStrategy == "Custom")
            {
                if (_symbolCnt > 0)
                {
                    cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = false;
                    btnCompute.Enabled = true;
                }                
            }
            else if (_symbolCnt == _maxAllowedCnt)
            {
                btnCompute.Enabled = true;
            }

            // Prepares the next leg of multi-leg presets.
            switch (_selStrategyTypeStr)
            {
                case "Bull Call Spread":
                    // Spreads: after the first leg the mode becomes 0, underlying and lot quantity
                    // lock, strikes reload, and the side switches to the opposite of the first
                    // leg's.
                    if (_symbolCnt == 1)
                    {
                        _nearestStrikeCnt = 0;
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                        cboStrike.DataSource = GetStrikePrices();
                        SetStrikePriceCombo();
                        cboBuySell.SelectedIndex = 1;
                    }
                    break;
                case "Bull Put Spread":
                    if (_symbolCnt == 1)
                    {
                        _nearestStrikeCnt = 0;
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                        cboStrike.DataSource = GetStrikePrices();
                        SetStrikePriceCombo();
                        cboBuySell.SelectedIndex = 0;
                    }
                    break;
                case "Vertical Spread":
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Bear Put Spread":
                    if (_symbolCnt == 1)
                    {
                        _nearestStrikeCnt = 0;
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                        cboStrike.DataSource = GetStrikePrices();
                        SetStrikePriceCombo();
                        cboBuySell.SelectedIndex = 1;
                    }
                    break;
                case "Bear Call Spread":
                    if (_symbolCnt == 1)
                    {
                        _nearestStrikeCnt = 0;
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                        cboStrike.DataSource = GetStrikePrices();
                        SetStrikePriceCombo();
                        cboBuySell.SelectedIndex = 0;
                    }
                    break;
                // Straddles: the second leg is a put at the same strike, held there by disabling
                // the strike and option type combos.
                case "Sell Straddle":
                case "Buy Straddle":
                    if (_symbolCnt == 1)
                    {
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = cboOptionType.Enabled = cboStrike.Enabled = txtLotQty.Enabled = false;
                        cboOptionType.Items.Clear();
                        cboOptionType.Items.Add("PE");
                        cboOptionType.SelectedIndex = 0;
                        cboOptionType_SelectedIndexChanged(null, null);
                    }
                    break;
                // Strangles: the second leg is a put. With Sell Strangle's mode -1, the reload now
                // lists strikes below spot.
                case "Sell Strangle":
                case "Buy Strangle":
                    if (_symbolCnt == 1)
                    {
                        cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                        cboOptionType.Items.Clear();
                        cboOptionType.Items.Add("PE");
                        cboOptionType.SelectedIndex = 0;
                        cboOptionType_SelectedIndexChanged(null, null);
                        _isAbove = false;
                        cboStrike.DataSource = GetStrikePrices();
                        SetStrikePriceCombo();
                    }
                    break;
                // Butterflies run four legs: an at-the-money call, an at-the-money put, a call
                // from strikes above spot, then a put from strikes below. Long Butterfly sells the
                // first two and buys the outer pair.
                case "Long Butterfly":
                    switch (_symbolCnt)
                    {
                        case 1:
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("PE");
                            break;
                        case 2:
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("CE");
                            _nearestStrikeCnt = -1;
                            _isAbove = true;
                            cboStrike.DataSource = GetStrikePrices();
                            SetStrikePriceCombo();
                            cboBuySell.SelectedIndex = 0;
                            break;
                        case 3:
                            _isAbove = false;
                            cboStrike.DataSource = GetStrikePrices();
                            SetStrikePriceCombo();
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("PE");
                            break;
                    }

                    cboOptionType.SelectedIndex = 0;
                    cboOptionType_SelectedIndexChanged(null, null);
                    break;
                // Covered Call adds another CE entry and selects CE and SELL for the next leg.
                case "Covered Call":
                    _maxAllowedCnt = 2;
                    _nearestStrikeCnt = 2;
                    cboOptionType.Items.Add("CE");
                    cboOptionType.SelectedItem = "CE";
                    cboBuySell.SelectedIndex = 1;
                    break;
                case "Short Butterfly":
                    // Short Butterfly mirrors Long Butterfly: it buys the at-the-money pair and
                    // sells the outer call and put.
                    switch (_symbolCnt)
                    {
                        case 1:
                            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = txtLotQty.Enabled = false;
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("PE");
                            break;
                        case 2:
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("CE");
                            _nearestStrikeCnt = -1;
                            _isAbove = true;
                            cboStrike.DataSource = GetStrikePrices();
                            SetStrikePriceCombo();
                            cboBuySell.SelectedIndex = 1;
                            break;
                        case 3:
                            _isAbove = false;
                            cboStrike.DataSource = GetStrikePrices();
                            SetStrikePriceCombo();
                            cboOptionType.Items.Clear();
                            cboOptionType.Items.Add("PE");
                            cboOptionType.SelectedItem = "PE";
                            break;
                    }
                    cboOptionType.SelectedIndex = 0;
                    cboOptionType_SelectedIndexChanged(null, null);
                    break;
            }
        }


        /// <summary>
        /// Opens the option chain window for the current underlying after the OP feature check. It
        /// passes the token, "1" and the ticker, and uses the all-market window's bounds.
        /// </summary>
        private void btnOptionChain_Click(object sender, EventArgs e)
        {
            if (_underlyingToken <= 0)
            {
                ConfirmBox.Show("Please select a symbol to load the option chain.", ConfirmBox.Buttons.OK);
                return;
            }
            if (!FeatureMaster.Accepted("OP"))
                return;
            var ticker = Symbols.Symbols.Ticker(_underlyingToken);
            WorkSpace.Manager.Create("FrmOption", new[] { _underlyingToken.ToString(), "1", ticker }, WindowsBound.Get("FrmAllMarket"));
        }

        /// <summary>
        /// Resets the Add button; then, if any legs exist, releases the tokens, clears the legs and
        /// reopens all inputs. _oldSymbol is nulled so the next expiry change or Add requests
        /// tokens again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            btnAdd.Text = "Add";
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0)
                return;
            if (_tokenList.Count > 0)
            {
                BList.RemoveTradeFnOToken(_tokenList);
            }
            _oldSymbol = null;
            ClearOptionPayOffTable();
            cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = cboOptionType.Enabled = cboBuySell.Enabled = txtLotQty.Enabled = true;
            cboStrike.Enabled = true;
            txtLotQty.Text = "1";
            btnCompute.Enabled = false;
        }

        /// <summary>
        /// Loads the selected leg into the inputs and turns Add into Update. The strike list is
        /// rebound before the saved strike is selected; the strike is parsed to float because the
        /// combo holds floats and SelectedItem matches by value. Custom legs may change type,
        /// strike and side; preset legs only the strike.
        /// </summary>
        private void btnEditRow_Click(object sender, EventArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0 || _selectedRow < 0)
            {
                return;
            }
            btnAdd.Text = "Update";
            var optDetailRow = _dtOptPayOffDetailsTable.Rows[_selectedRow];
            cboXch.SelectedItem = optDetailRow["bstr_Exchange"].ToString();
            cboSymbol.SelectValue(optDetailRow["bstr_OptName"].ToString());
            cboExpiry.SelectedItem = optDetailRow["bstr_ExpiryDate"].ToString();
            cboOptionType.SelectedItem = optDetailRow["bstr_OptType"].ToString();
            cboStrike.DataSource = null;
            cboStrike.DataSource = GetStrikePrices();
            SetStrikePriceCombo();
            if (float.TryParse(optDetailRow["bstr_Strike"].ToString(), out float editStrike))
                cboStrike.SelectedItem = editStrike;
            cboBuySell.SelectedItem = optDetailRow["bstr_BuySell"].ToString();
            txtLotQty.Text = optDetailRow["bstr_LotQty"].ToString();
            if (_selStrategy == "Custom")
            {
                cboOptionType.Enabled = cboStrike.Enabled = cboBuySell.Enabled = true;
                cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = false;
            }
            else
            {
                cboXch.Enabled = cboSymbol.Enabled = cboExpiry.Enabled = cboOptionType.Enabled = cboBuySell.Enabled = false;
                cboStrike.Enabled = true;
            }
        }

        /// <summary>
        /// Writes a header line with strategy and preset, then one pipe-joined line per leg. The
        /// fields follow the argument order of OptionPayOffUpdate, so btnLoad_Click maps field n
        /// back to argument n. The folder is created if missing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0)
                return;
            var file = new System.Text.StringBuilder();
            file.AppendLine(_selStrategy + "|" + _selStrategyTypeStr);
            for (int i = 0; i < _dtOptPayOffDetailsTable.Rows.Count; i++)
            {
                var row = _dtOptPayOffDetailsTable.Rows[i];
                var line = row["bstr_Exchange"]?.ToString() + "|" +
                           row["bstr_OptName"]?.ToString() + "|" +
                           row["bstr_ExpiryDate"]?.ToString() + "|" +
                           row["bstr_OptType"]?.ToString() + "|" +
                           row["bstr_Strike"]?.ToString() + "|" +
                           row["bstr_BuySellPrice"]?.ToString() + "|" +
                           row["bstr_Ltp"].ToString() + "|" +
                           row["bstr_BuySell"].ToString() + "|" +
                           row["bstr_LotSize"]?.ToString() + "|" +
                            row["bstr_LotQty"]?.ToString() + "|" +
                           row["bstr_Points"]?.ToString() + "|" +
                           row["bstr_ProfitLossVal"]?.ToString() + "|" +
                           row["dtoken"]?.ToString();
                file.AppendLine(line);
            }
            string path = Path.Combine(LoginManager.UserPath, "OptionPayOff");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".dat",
                InitialDirectory = path,
                Filter = "Option Payoff data|*.dat"
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (var writer = new StreamWriter(saveFileDialog.FileName))
                {
                    writer.Write(file.ToString());
                }
            }
        }

        /// <summary>
        /// Starts the refresh loop. Any running thread is aborted, _chartUpdate is cleared so the
        /// first pass redraws the curve, and the new thread is a background thread, so it does not
        /// keep the process alive.
        /// </summary>
        private void btnCompute_Click(object sender, EventArgs e)
        {
            if (_dtOptPayOffDetailsTable == null || _dtOptPayOffDetailsTable.Rows.Count <= 0)
                return;
            if (_t != null && _t.IsAlive)
                _t.Abort();
            _proceed = true;
            _chartUpdate = false;
            _t = new Thread(Start)
            {
                IsBackground = true,
                Name = "Option Payoff Strategy"
            };
            _t.Start();
        }

        #region MainCalc

        /// <summary>
        /// One refresh pass on the UI thread. For each leg it stores the live price and computes
        /// points as (price - entry) for a buy or (entry - price) for a sell, times lot quantity;
        /// profit is points times lot size. A buy at 50, now 55, with quantity 2 and lot 25 gives
        /// 10 points and 250 profit.
        /// </summary>
        private void LoadProcess()
        {
            _strikeReturnsValues.Clear();
            float totalStrikePrice = 0;
            float totalBuySellPrice = 0;
            float minStrikePrice = 0, maxStrikePrice = 0;
            float totalProfitLoss = 0;
            for (int i = 0; i < _dtOptPayOffDetailsTable.Rows.Count; i++)
            {
                float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_Strike"]?.ToString() ?? "", out float strikePriceValue);
                // A minimum of 0 counts as unset, so the first leg's strike always sets it.
                if (minStrikePrice == 0 || minStrikePrice > strikePriceValue)
                    minStrikePrice = strikePriceValue;
                if (maxStrikePrice < strikePriceValue)
                    maxStrikePrice = strikePriceValue;
                totalStrikePrice += strikePriceValue;
                int.TryParse(_dtOptPayOffDetailsTable.Rows[i]["dtoken"]?.ToString() ?? "", out int token);
                float selectedTokenPrice = Helper.GetUnderlyingTokenPrice(token);
                _dtOptPayOffDetailsTable.Rows[i]["bstr_Ltp"] = selectedTokenPrice.ToString() ?? "";
                float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_BuySellPrice"]?.ToString() ?? "", out float buySellPrice);
                float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_LotSize"]?.ToString() ?? "", out float lotSize);
                float.TryParse(_dtOptPayOffDetailsTable.Rows[i]["bstr_LotQty"]?.ToString() ?? "", out float lotQty);
                float pointsPL = (_dtOptPayOffDetailsTable.Rows[i]["bstr_BuySell"]?.ToString() ?? "").StartsWith("B") ? selectedTokenPrice - buySellPrice : buySellPrice - selectedTokenPrice;
                pointsPL *= lotQty;
                float profitLoss = pointsPL * lotSize;
                totalProfitLoss += profitLoss;
                _dtOptPayOffDetailsTable.Rows[i]["bstr_Points"] = pointsPL.ToString("N2");
                _dtOptPayOffDetailsTable.Rows[i]["bstr_ProfitLossVal"] = profitLoss.ToString("N2");
                RefreshTable();
                totalBuySellPrice += buySellPrice;
            }
            // After the chart has been drawn, only the labels are updated and the curve is left
            // alone.
            if (_chartUpdate)
            {
                UpdateUnderlyingPriceLabel();
                UpdateNetProfitLossLabel(totalProfitLoss);
                return;
            }
            // The range is the rounded mean strike minus and plus twice the rounded total of entry
            // prices, widened to the lowest and highest strike by the same margin and rounded to
            // tens. Strikes 1000 and 1100 priced 30 and 10 give a mean of 1040 after rounding, a
            // margin of 80 and a range of 920 to 1180.
            _avgStrikePrice = GetRoundOffValue((totalStrikePrice / _symbolCnt));
            var premiumLtpAmt = GetRoundOffValue(totalBuySellPrice * 2);
            var startRange = _avgStrikePrice - premiumLtpAmt;
            var lowerRange = minStrikePrice - premiumLtpAmt;
            startRange = startRange < lowerRange ? startRange : lowerRange;
            startRange = (float)(Math.Round(startRange / 10) * 10);
            var endRange = _avgStrikePrice + premiumLtpAmt;
            var upperRange = maxStrikePrice + premiumLtpAmt;
            var endSrange = endRange > upperRange ? endRange : upperRange;
            endSrange = (float)(Math.Round(endSrange / 10) * 10);
            // About forty steps across the range. In the example, 260 / 40 = 6.5 rounds to 10, so
            // the axis interval is 40 while samples are still taken every unit.
            float addRange = ((endSrange) - (startRange)) / 40;
            // A step over 1 and up to 5 is rounded to a whole unit, a larger one to tens, and
            // anything else becomes 1.
            if (addRange <= 5 && addRange > 1)
                addRange = (float)Math.Round(addRange);
            else if (addRange > 5)
                addRange = (int)(Math.Round(addRange / 10) * 10);
            else
                addRange = 1;
            _diffRange = addRange;
            CalculateLongCallPutReturns(startRange, endSrange, addRange, premiumLtpAmt);
            ClearChart();
            DrawChart();
            _chartUpdate = true;
            UpdateUnderlyingPriceLabel();
            UpdateNetProfitLossLabel(totalProfitLoss);
        }

        /// <summary>
        /// Sets the net profit label, posting to the UI thread when called from another thread.
        /// </summary>
        private void UpdateNetProfitLossLabel(float netPL)
        {
            if (lblTotPL.InvokeRequired)
            {
                lblTotPL.BeginInvoke(new Action(() =>
                {
                    lblTotPL.Text = "Net Profit/Loss: " + netPL.ToString("N2");
                }));
            }
            else
            {
                lblTotPL.Text = "Net Profit/Loss: " + netPL.ToString("N2");
            }
        }

        /// <summary>
        /// Reads spot on the calling thread and posts only the label write when needed.
        /// </summary>
        private void UpdateUnderlyingPriceLabel()
        {
            string labelText = "Underlying Price: " + Helper.GetUnderlyingTokenPrice(_underlyingToken).ToString("N2");
            if (lblUnderlyingPrice.InvokeRequired)
            {
                lblUnderlyingPrice.BeginInvoke(new Action(() =>
                {
                    lblUnderlyingPrice.Text = labelText;
                }));
            }
            else
            {
                lblUnderlyingPrice.Text = labelText;
            }
        }

        /// <summary>
        /// Appends one leg row by column position and commits it; the argument order is the table's
        /// column order and the save file's field order. Commas are stripped from the two price
        /// strings so later float parsing succeeds. Any failure, such as a value the column cannot
        /// hold, is logged, and no row is added.
        /// </summary>
        private void OptionPayOffUpdate(string exchange, string symbol, string expDate, string optType, string strikePrice, string buySellPrice, string price,
            string buySell, string lotSize, string lotQty, string points, string profitLoss, int token)
        {
            try
            {
                _optionStrategyDset.Tables["OptionPayOffDetails"].Rows.Add(exchange, symbol, expDate, optType, strikePrice, buySellPrice.Replace(",", ""), price.Replace(",", ""),
                    buySell, lotSize, lotQty, points, profitLoss, token);
                _optionStrategyDset.Tables["OptionPayOffDetails"].AcceptChanges();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        #endregion
        #endregion
    }
}
