/*
 * A WinForms user control for building or editing a custom index, meaning a list of symbol tokens
 * with a base value and a start date. Symbols come in through the typed ticker box plus Add, or
 * through the selection dialog. Each added token is stored in _addedTokenList, subscribed through
 * DataParseSnap.AddOnDemandFnOTokens, and shown as one grid row, so row i is always
 * _addedTokenList[i]. RefreshTable first recomputes the shared totalMktCap, then repaints;
 * tbl_PaintCell reads that total to work out each row's weightage. Saving sends the name, base
 * value, token list, total, start date and ticker map to CustomIndexManager.AddCustomIndex on a
 * background task. In edit mode the save button reads "Re-compute", and handlers turn it orange
 * after any change to the symbols, the date or the base value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Data;
using Images;
using SDlg;
using Symbols;
using WL;

namespace Prog
{
    public partial class CreateCustomIndex : UserControl
    {
        /// <summary>
        /// Market id of the exchange chosen in cboXch, set in cboXch_SelectedIndexChanged and used
        /// when resolving a ticker in the hidden symbol combo.
        /// </summary>
        int _mid;
        readonly List<int> _tokenList = new List<int>();
        /// <summary>
        /// Tokens in the index, in grid row order; every add, remove and paint indexes into this
        /// list.
        /// </summary>
        List<int> _addedTokenList = new List<int>();
        Core.Table.Table _tbl;
        TableManager _tm;
        string _selectXch, _ticker;
        /// <summary>
        /// Display ticker for each added token; the Ticker column prefers this value over
        /// Symbols.Ticker, and saving passes it along with the tokens.
        /// </summary>
        Dictionary<int, string> _symbolInfo = new Dictionary<int, string>();
        /// <summary>
        /// Last price painted for each token, used to flash a cell up or down when the next paint
        /// sees a different price.
        /// </summary>
        readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
        readonly Controls.SymCMenu _cMenuSym = new Controls.SymCMenu();
        readonly DataTable _dataTableScrip;
        /// <summary>
        /// Index of the selected grid row, or -1 when nothing valid is selected; both remove paths
        /// read it.
        /// </summary>
        int _selectedRow;
        float _basePrice;
        DateTime _indexStartDate;
        /// <summary>
        /// Ticker to token map for the current exchange, rebuilt by GetFilteredTickersTokens and
        /// used to resolve what is typed into txtSymbol.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        private string _txtsym = "";
        /// <summary>
        /// Token resolved from the text box; 0 means no valid symbol, and btnAdd_Click rejects
        /// that.
        /// </summary>
        private int _temptok;

        /// <summary>
        /// Column IDs here must match the case labels in tbl_PaintCell; "Delete" is the ID that
        /// tbl_CellClick reacts to.
        /// </summary>
        readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 50, 0, true, false),
            new TableColumn("Ticker", 90, 1, true, false),
            new TableColumn("Mkt Cap(Cr)", 85, 2, true, true),
            new TableColumn("Weightage %", 90, 3, true, true),
            new TableColumn("SYMBOL_TPRICE", 70, 4, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 65, 5, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 6, true, true),
            new TableColumn("Delete", 65, 7, true)
        };

        /// <summary>
        /// Same columns as _col without the Delete column, used when the control only displays an
        /// index.
        /// </summary>
        readonly TableColumn[] _colViewOnly =
        {
            new TableColumn("Exchange", 50, 0, true, false),
            new TableColumn("Ticker", 90, 1, true, false),
            new TableColumn("Mkt Cap(Cr)", 100, 2, true, true),
            new TableColumn("Weightage %", 90, 3, true, true),
            new TableColumn("SYMBOL_TPRICE", 80, 4, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 70, 5, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 6, true, true)
        };

        /// <summary>
        /// Creates an empty index: Re-compute stays disabled and the save button keeps its designer
        /// text, so later handlers treat this as a new index.
        /// </summary>
        public CreateCustomIndex()
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            // Loading the exchange combo sets its SelectedIndex, which fires
            // cboXch_SelectedIndexChanged and fills the autocomplete list before the table exists.
            ExchangeComboLoad();
            btnReCompute.Enabled = false;
            InitTable();
        }

        /// <summary>
        /// Opens an existing index from a data object; the name is locked and the save button text
        /// is set to "Re-compute", which marks edit mode for the other handlers.
        /// </summary>
        public CreateCustomIndex(string key, CustomIndexData customIndexData, bool isViewOnly = false)
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            _basePrice = customIndexData.BaseValue;
            ExchangeComboLoad();
            // InitTable selects base value index 1, whose change handler overwrites _basePrice
            // with 1000; the stored base value is applied again through the combo further down.
            InitTable(isViewOnly);
            _addedTokenList = new List<int>(customIndexData.Tokens);
            _symbolInfo = new Dictionary<int, string>(customIndexData.SymbolInfo);
            txtAlertName.Text = key;
            txtAlertName.Enabled = false;
            btnReCompute.Enabled = true;

            var startDate = customIndexData.StartDate;
            // DateTime.MinValue (the default) means no start date was stored, and the picker keeps
            // today.
            if (startDate > DateTime.MinValue)
            {
                // DateTimePicker throws when Value is outside MinDate..MaxDate, so an older stored
                // date first widens MinDate.
                if (startDate < dtStartDate.MinDate)
                {
                    dtStartDate.MinDate = startDate;
                }

                dtStartDate.Value = startDate;
            }

            cboBaseValue.SelectedItem = customIndexData.BaseValue.ToString();

            // Subscribes every loaded token and then fills the grid; selection is cleared
            // afterwards so no row starts out selected.
            EditRefresh();
            _tbl.Grid.ClearSelection();

            btnSaveIndex.Text = "Re-compute";
            if (isViewOnly)
            {
                HideTopAndBottomRows();
            }
        }

        /// <summary>
        /// Opens an existing index by looking up its name in
        /// CustomIndexManager.CustomIndexDataDict. If the name is missing, the lists stay empty but
        /// the control still enters edit mode.
        /// </summary>
        public CreateCustomIndex(string key)
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            InitTable();
            DateTime startDate = default;
            if (CustomIndexManager.CustomIndexDataDict.ContainsKey(key))
            {
                _addedTokenList = new List<int>(CustomIndexManager.CustomIndexDataDict[key].Tokens);
                _symbolInfo = new Dictionary<int, string>(CustomIndexManager.CustomIndexDataDict[key].SymbolInfo);
                startDate = CustomIndexManager.CustomIndexDataDict[key].StartDate;
                cboBaseValue.SelectedItem = CustomIndexManager.CustomIndexDataDict[key].BaseValue.ToString();
            }

            txtAlertName.Text = key;
            txtAlertName.Enabled = false;
            btnReCompute.Enabled = true;
            btnSaveIndex.Text = "Re-compute";
            if (startDate > DateTime.MinValue)
            {
                if (startDate < dtStartDate.MinDate)
                {
                    dtStartDate.MinDate = startDate;
                }

                dtStartDate.Value = startDate;
            }

            EditRefresh();
        }

        /// <summary>
        /// Builds the grid from the full or the view-only column set, wires grid and text box
        /// events, applies defaults, and registers for "UpdateSymbol" notifications, which
        /// OnHandleDestroyed removes again.
        /// </summary>
        void InitTable(bool isViewOnly = false)
        {
            _tm = TableManagers.Get();
            _tbl = isViewOnly ? new Core.Table.Table(_tm, _colViewOnly) : new Core.Table.Table(_tm, _col);
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.CellClick += tbl_CellClick;
            pnlTbl.Controls.Add(_tbl.Grid);
           
            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;
            InitialLoad();
            // Index 1 is "1000" among the designer items 100, 1000 and 10000; setting it fires
            // cboBaseValue_SelectedIndexChanged, which stores the value in _basePrice.
            cboBaseValue.SelectedIndex = 1;
            Imageload();
            // The loading strip is built here but stays hidden until a save is running.
            img.Visible = false;
            ConfigureDateTimePicker();
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            btnReCompute.Visible = false;
            btnRemove.Visible = false;
        }
        private void InitialLoad()
        {
            txtSymbol.Focus();
        }

        /// <summary>
        /// Limits the start date to the period from FeatureMaster.MaxCusIndexHisYears years ago up
        /// to now, and defaults it to today.
        /// </summary>
        private void ConfigureDateTimePicker()
        {
            dtStartDate.MaxDate = DateTime.Now;
            dtStartDate.MinDate = DateTime.Now.AddYears(-FeatureMaster.MaxCusIndexHisYears);
            dtStartDate.Value = DateTime.Today;
            dtStartDate.Format = DateTimePickerFormat.Short;
        }
        /// <summary>
        /// Lists only markets whose broker id is 2 or lower. The default exchange index is used
        /// only when it fits the list, for example with 2 items a default of 1 selects index 1 but
        /// a default of 2 falls back to 0.
        /// </summary>
        void ExchangeComboLoad()
        {

            cboXch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                int id = UC.GetBrokerMktID(i);
                if (id <= 2)
                    cboXch.Items.Add(UC.GetMarketName(id));
            }

            cboXch.SelectedIndex = cboXch.Items.Count > LoginManager.SetDefaultExchangeID ? LoginManager.SetDefaultExchangeID : 0;
        }

        /// <summary>
        /// Puts a single "Loading" status label with the DOWNLOADING image into the img strip,
        /// replacing any earlier item.
        /// </summary>
        private void Imageload()
        {
            var imageLoader = Images.Images.Get("DOWNLOADING");
            ToolStripLabel newLabel = new ToolStripStatusLabel("Loading... Please wait...", imageLoader)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Bold),
                ForeColor = System.Drawing.Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            };
            img.Items.Clear();
            img.Items.Add(newLabel);
        }

        /// <summary>
        /// Fills the hidden symbol combo with the current exchange's tickers, sorted by
        /// CustomListSort, and selects the first when any exist. The data source is cleared first
        /// so the list can be replaced.
        /// </summary>
        void SymbolComboLoad()
        {
            cboSymbolName.DataSource = null;
            List<string> tickerList = GetFilteredTickers(_selectXch).OrderBy(
                    ticker => ticker, new CustomListSort())
                .ToList();

            cboSymbolName.DataSource = tickerList;
            if (cboSymbolName.Items.Count > 0)
            {
                cboSymbolName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// NSE rows are kept when their Series is in ValidSearchSeries, BSE rows when ExtSeries is
        /// "A" or "B"; any other exchange gives an empty list. The lowercase test only picks the
        /// branch, while rows must match the exchange string exactly as passed.
        /// </summary>
        List<string> GetFilteredTickers(string exchange)
        {
            if (exchange.ToLower() == "nse")
            {
                return _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  Symbols.Symbols.ValidSearchSeries.Contains(row.Field<string>("Series")))
                    .Select(row => row.Field<string>("Ticker"))
                    .ToList();
            }

            if (exchange.ToLower() == "bse")
            {
                return _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  new[] { "A", "B" }.Contains(row.Field<string>("ExtSeries")))
                    .Select(row => row.Field<string>("Ticker"))
                    .ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// Clears and refills the shared _allSymList and returns that same instance. When a ticker
        /// occurs more than once, the first row's token is kept. BSE rows are filtered by
        /// FeatureMaster.BseGroups rather than a fixed set.
        /// </summary>
        Dictionary<string, int> GetFilteredTickersTokens(string exchange)
        {
            _allSymList.Clear();
            if (exchange.ToLower() == "nse")
            {
                var nseRows = _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  Symbols.Symbols.ValidSearchSeries.Contains(row.Field<string>("Series")));

                foreach (var row in nseRows)
                {
                    var ticker = row.Field<string>("Ticker");
                    var token = row.Field<int>("Token");
                    
                    if (!_allSymList.ContainsKey(ticker))
                    {
                        _allSymList[ticker] = token;
                    }
                }
            }
            else if (exchange.ToLower() == "bse")
            {
                var bseGroups = FeatureMaster.BseGroups.ToArray();

                var bseRows = _dataTableScrip.AsEnumerable()
                    .Where(row => row.Field<string>("Exchange") == exchange &&
                                  bseGroups.Contains(row.Field<string>("ExtSeries")));

                foreach (var row in bseRows)
                {
                    var ticker = row.Field<string>("Ticker");
                    var token = row.Field<int>("Token");
                    if (!_allSymList.ContainsKey(ticker))
                    {
                        _allSymList[ticker] = token;
                    }
                }
            }

            return _allSymList;
        }

        /// <summary>
        /// Called by EventManager and possibly off the UI thread. It marshals RefreshTable onto the
        /// UI thread, or waits for HandleCreated if no handle exists yet, since Invoke needs one.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (IsHandleCreated)
                Invoke(new MethodInvoker(RefreshTable));
            else
                HandleCreated += (s, e) => Invoke(new MethodInvoker(RefreshTable));
        }

        /// <summary>
        /// Used when an existing index is loaded, to subscribe all its tokens at once before the
        /// first refresh.
        /// </summary>
        void EditRefresh()
        {
            DataParseSnap.AddOnDemandFnOTokens(_addedTokenList);
            RefreshTable();
        }

        void RefreshTable()
        {
            // Grid and label updates must run on the UI thread, so a call from another thread
            // re-enters through Invoke and then returns.
            if (InvokeRequired)
            {
                Invoke(new Action(RefreshTable));
                return;
            }

            // The total has to be computed before the grid repaints, because the weightage cells
            // divide by it.
            CalculateTotalMktCap();
            _tbl.RowCount = _addedTokenList.Count;
            _tbl.InvalidateTable();

            lblPremiumSum.Text = "Total Symbols : " + _addedTokenList.Count;
            lblTotMktCap.Text = "Total Mkt Cap(Cr) : " + totalMktCap.ToString("N2");
        }

        /// <summary>
        /// Total market cap in crore of all added tokens. It is shared by RefreshTable,
        /// tbl_PaintCell and the save call.
        /// </summary>
        double totalMktCap = 0;

        /// <summary>
        /// Sums total shares times last traded price, divided by 1 crore, for each token. For
        /// example 5,000,000 shares at 200 gives 100 Cr. A price that cannot be parsed counts as 0.
        /// </summary>
        private void CalculateTotalMktCap()
        {
            totalMktCap = 0;
            foreach (var token in _addedTokenList)
            {
                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out var ltp);
                var mktCap = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token)) *
                             ltp;
                //MktCap(Cr) = Total no of shares * LTP / 1 crore
                mktCap = mktCap / 10000000;
                totalMktCap += mktCap;
            }
        }

        /// <summary>
        /// Records the selected row and hands its token to the symbol context menu. Any
        /// out-of-range or empty case stores -1 instead.
        /// </summary>
        void tbl_RowSelectionChanged(int rowIndex)
        {
            if (_tbl.Grid.SelectedRows.Count == 0 || rowIndex < 0 || _addedTokenList == null || _addedTokenList.Count <= 0 ||
                _addedTokenList.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }

            _selectedRow = rowIndex;
            var selectedToken = _addedTokenList[rowIndex];
            _cMenuSym.selectedToken = selectedToken;
        }

        /// <summary>
        /// Passes the token of the double-clicked row to the symbol menu's double-click action,
        /// ignoring rows outside the list.
        /// </summary>
        void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= rowIndex)
            {
                return;
            }
            var selectedToken = _addedTokenList[rowIndex];
            _cMenuSym.DoubleClickEvent(selectedToken);
        }

        /// <summary>
        /// Acts only on the Delete column. It removes the entry at _selectedRow, the index recorded
        /// by tbl_RowSelectionChanged, together with its ticker, and drops the token's
        /// subscription.
        /// </summary>
        void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnId != "Delete" || rowIndex < 0)
            {
                return;
            }
            int token = 0;
            if (_addedTokenList.Count > _selectedRow)
            {
                //Have to update the subscription
                token = _addedTokenList[_selectedRow];
                _addedTokenList.RemoveAt(_selectedRow);
                _symbolInfo.Remove(token);
            }

            // Token 0 means nothing was removed, so there is no subscription to drop.
            if (token > 0)
            {
                Logs.Instance.Trace("Custom Index un-subscription: " + token);
                BList.RemoveTradeFnOToken(new List<int> { token });
            }

            // In edit mode the save button turns orange to show the index has changed since it was
            // loaded.
            if (btnSaveIndex.Text == "Re-compute")
            {
                btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = System.Drawing.Color.White;
            }
            RefreshTable();
        }

        /// <summary>
        /// Supplies the text and colors for one cell from live symbol data. Rows past the end of
        /// _addedTokenList are left blank.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (_addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= e.Row)
            {
                return;
            }

            var token = _addedTokenList[e.Row];

            var val = "";

            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out var tprice);
            switch (e.ID)
            {
                case "Ticker":
                    if (_symbolInfo.ContainsKey(token))
                    {
                        val = _symbolInfo[token];
                    }
                    else
                    {
                        val = Symbols.Symbols.Ticker(token);
                    }

                    break;
                case "Exchange":
                    val = Symbols.Symbols.MarketName(token);
                    break;
                // Market cap in crore with no decimals, or NA when the total share count is 0.
                case "Mkt Cap(Cr)":
                    var actVol = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token));
                    if (actVol == 0)
                    {
                        val = "NA";
                    }
                    else
                    {
                        val = (actVol * tprice / 10000000).ToString("N0");
                    }

                    break;
                // The row's market cap as a percent of totalMktCap. For example 100 Cr out of a
                // 400 Cr total shows 25.00.
                case "Weightage %":
                    var actVolume = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token));
                    if (actVolume == 0)
                    {
                        val = "NA";
                    }
                    else
                    {
                        val = ((actVolume * tprice / 10000000) / totalMktCap * 100).ToString("N2");
                    }

                    break;
                case "SYMBOL_TPRICE":
                    val = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                    // On a token's first paint the current price is stored, so the first paint
                    // compares against itself and does not flash.
                    if (!_flashDataLtp.ContainsKey(token))
                    {
                        _flashDataLtp.Add(token, tprice);
                    }
                    float valueLtp = 0;
                    if (_flashDataLtp.ContainsKey(token))
                    {
                        valueLtp = _flashDataLtp[token];
                        _flashDataLtp[token] = tprice;
                    }

                    // A price above the previous paint gets TickUp and one below gets TickDown,
                    // for example 100 then 101 gives TickUp. The stored price has already been
                    // updated for the next paint.
                    if (valueLtp > 0 && tprice > valueLtp)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = System.Drawing.Color.Black;
                    }
                    else if (valueLtp > 0 && tprice < valueLtp)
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
                    val = Data.Symbol.Value(token, e.ID);
                    break;
                case "SYMBOL_TOTVOL":
                    val = Data.Symbol.Value(token, e.ID);
                    // A volume that cannot be parsed shows as 0; otherwise it gets thousands
                    // separators.
                    long.TryParse(val, out var vol);
                    val = vol.ToString("N0");
                    break;
                default:
                    val = Data.Symbol.Value(token, e.ID);
                    break;
            }

            // Change columns show 0.00 when there is no positive price, and are colored by their
            // sign.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out var ltp);
                if (ltp <= 0)
                {
                    val = "0.00";
                }

                float.TryParse(val, out var val1);
                if (val1 < 0)
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (val1 > 0)
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }

            e.CellValue = val;
        }

        /// <summary>
        /// Enter runs the same resolution as leaving the box, so a typed ticker can be confirmed
        /// without tabbing away.
        /// </summary>
        void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtSymbol_LostFocus(sender, e);
            }
        }

        void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtSymbol.SelectAll();
        }

        /// <summary>
        /// Resolves the typed ticker through _allSymList. On a match it stores the ticker and token
        /// and moves focus to Add; otherwise it sets _temptok to 0 so Add will refuse. An empty box
        /// leaves the previous token unchanged.
        /// </summary>
        void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            var t = txtSymbol.Text.Trim().ToUpper();
            if (string.IsNullOrEmpty(t))
            {
                return;
            }
            if (_allSymList != null && _allSymList.ContainsKey(t))
            {
                _ticker = t;
                _temptok = _allSymList[t];
                btnAdd.Focus();
                return;
            }
            _temptok = 0;
            return;
        }

        /// <summary>
        /// Rebuilds the ticker autocomplete for the selected exchange from the refreshed
        /// _allSymList. Any exception is logged instead of being raised to the caller.
        /// </summary>
        private void AutoFillSymbols()
        {
            try
            {
                txtSymbol.AutoCompleteCustomSource.Clear();
                GetFilteredTickersTokens(_selectXch);
                if (_allSymList == null || _allSymList.Count == 0) return;

                var stringArray = new string[_allSymList.Count];
                int i = 0;

                foreach (var key in _allSymList.Keys)
                {
                    stringArray[i] = key;
                    i++;
                }

                txtSymbol.AutoCompleteCustomSource.AddRange(stringArray);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "AutoFillSymbols Method");
            }
        }

        /// <summary>
        /// An exchange change resets the market id and the autocomplete list and clears the typed
        /// text.
        /// </summary>
        void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selectXch = cboXch.SelectedItem?.ToString() ?? "";
            _mid = UC.GetMarketID(_selectXch);
            AutoFillSymbols();
            txtSymbol.Clear();
        }

        /// <summary>
        /// MCX symbols are looked up with the instrument name "XX" and others with "EQ"; for MCX
        /// the ticker is then replaced by the one stored for the resolved token.
        /// </summary>
        void cboSymbolName_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ticker = cboSymbolName.SelectedItem?.ToString();
            _ticker = _ticker?.Trim();
            var instrumentName = _mid == (int)ExgId.MCX ? "XX" : "EQ";
            var token = Symbols.Symbols.Token(_mid, _ticker, instrumentName);
            _ticker = _mid == (int)ExgId.MCX ? Symbols.Symbols.Ticker(token) : _ticker;
        }

        /// <summary>
        /// Checks run in this order: a valid symbol, the FeatureMaster.MaxCusIndexSymbolsCount
        /// limit, then duplicates. A passing token is subscribed first, then appended, so it
        /// becomes the last grid row.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            if (_temptok <= 0)
            {
                ConfirmBox.Show("Please select a symbol to add...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            if (_addedTokenList != null && _addedTokenList.Count >= FeatureMaster.MaxCusIndexSymbolsCount)
            {
                ConfirmBox.Show($"You are allowed a maximum of {FeatureMaster.MaxCusIndexSymbolsCount} " +
                                "symbols in one Index...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }

            var token = _temptok;
            if (_addedTokenList.Contains(token))
            {
                ConfirmBox.Show("Selected symbol already exists...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }

            if (btnSaveIndex.Text == "Re-compute")
            {
                btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = System.Drawing.Color.White;
            }
            //Need to create the subscription after add
            Logs.Instance.Trace("Custom Index create subscription: " + token);
            DataParseSnap.AddOnDemandFnOTokens(new List<int> { token });
            _addedTokenList.Add(token);
            // An existing ticker entry is kept, so the name the symbol was first added under
            // stays.
            if (!_symbolInfo.ContainsKey(token))
            {
                _symbolInfo.Add(token, _ticker);
            }

            RefreshTable();
        }

        /// <summary>
        /// Needs a selected row. It removes that token and its ticker, drops its subscription, and
        /// in edit mode turns the save button orange.
        /// </summary>
        void btnRemove_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0 || _selectedRow < 0)
            {
                _selectedRow = -1;
                ConfirmBox.Show("Please select at least one item to remove.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            int token = 0;
            if (_addedTokenList.Count > _selectedRow)
            {
                //Have to update the subscription
                token = _addedTokenList[_selectedRow];
                _addedTokenList.RemoveAt(_selectedRow);
                _symbolInfo.Remove(token);
            }

            if (token > 0)
            {
                Logs.Instance.Trace("Custom Index un-subscription: " + token);
                BList.RemoveTradeFnOToken(new List<int> { token });
            }

            if (btnSaveIndex.Text == "Re-compute")
            {
                btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = System.Drawing.Color.White;
            }
            RefreshTable();
        }

        /// <summary>
        /// Forces the market cap update for this index on a worker thread. The continuation runs on
        /// the UI thread through the captured synchronization context, so it can show a message and
        /// enable the button again whether or not the task failed.
        /// </summary>
        private void btnReCompute_Click(object sender, EventArgs e)
        {
            btnReCompute.Enabled = false;
            Task.Run(() =>
            {
                //Force update the Cap in Cr
                CustomIndexManager.UpdateEodMktCap(true, txtAlertName.Text);
            }).ContinueWith(t =>
            {
                if (t.IsFaulted && t.Exception != null)
                {
                    Logs.Error(t.Exception);
                    ConfirmBox.Show("An error occurred in Re-compute", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    btnReCompute.Enabled = true;
                }
                else
                {
                    ConfirmBox.Show("Re-compute process completed", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
                    btnReCompute.Enabled = true;
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Checks the name, base value and symbols, and in edit mode also that every token still
        /// resolves to a ticker. It then disables the buttons, shows the loader and runs
        /// AddCustomIndex on a worker thread. The await resumes on the UI thread to undo those
        /// changes.
        /// </summary>
        async void btnSaveIndex_Click(object sender, EventArgs e)
        {
            // When both the name and the base value are missing, one combined message is shown
            // instead of two.
            if (string.IsNullOrEmpty(txtAlertName.Text) && cboBaseValue.SelectedIndex < 0)
            {
                ConfirmBox.Show("Index name and value should not be empty.");
                return;
            }

            if (string.IsNullOrEmpty(txtAlertName.Text))
            {
                ConfirmBox.Show("Index name should not be empty.");
                return;
            }
            if (cboBaseValue.SelectedIndex < 0)
            {
                ConfirmBox.Show("Base value should not be empty.");
                return;
            }

            if (_addedTokenList.Count <= 0)
            {
                ConfirmBox.Show("Symbols should not be empty.");
                return;
            }

            var isEdit = btnSaveIndex.Text == "Re-compute";
            if (isEdit)
            {
                foreach (var token in _addedTokenList)
                {
                    if (string.IsNullOrEmpty(Symbols.Symbols.Ticker(token)))
                    {
                        ConfirmBox.Show("Please update the index with valid tokens.", ConfirmBox.Buttons.OK,
                            ConfirmBox.Icons.Information);
                        return;
                    }
                }
            }

            img.Visible = true;
            // The base value and start date are read on the UI thread before the background call.
            // The token list and ticker map are passed as they are.
            float.TryParse(cboBaseValue.SelectedItem.ToString(), out _basePrice);
            _indexStartDate = dtStartDate.Value.Date;
            btnAdd.Enabled = btnRemove.Enabled = btnCancel.Enabled = btnSaveIndex.Enabled = false;
            await Task.Run(() =>
            {
                CustomIndexManager.AddCustomIndex(txtAlertName.Text.Trim(), _basePrice, _addedTokenList, totalMktCap, _indexStartDate, null, isEdit, _symbolInfo);
            });
            img.Visible = false;
            btnAdd.Enabled = btnRemove.Enabled = btnCancel.Enabled = btnSaveIndex.Enabled = true;
        }

        public void CloseWindow()
        {
            ParentForm?.Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        /// <summary>
        /// Stops UpdateSymbol notifications once the window handle is gone, which matches the
        /// registration made in InitTable.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
        }

        /// <summary>
        /// The date is sent as yyyyMMdd to IsTradedDate. A date that is not a traded day is reset
        /// to today, and focus goes back to the picker.
        /// </summary>
        private void dtStartDate_CloseUp(object sender, EventArgs e)
        {
            if (!CustomIndexManager.IsTradedDate(dtStartDate.Value.ToString("yyyyMMdd")))
            {
                ConfirmBox.Show("The selected date is not a traded date.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                dtStartDate.Value = DateTime.Today;
                dtStartDate.Focus();
                return;
            }

            if (btnSaveIndex.Text == "Re-compute")
            {
                btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(255, 165, 0);
                btnSaveIndex.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Upper-cases typed text while keeping the caret where it was, and opens the drop-down so
        /// matches show while typing.
        /// </summary>
        private void cboSymbolName_TextUpdate(object sender, EventArgs e)
        {
            int cursorPosition = cboSymbolName.SelectionStart;
            cboSymbolName.Text = cboSymbolName.Text.ToUpper();
            cboSymbolName.SelectionStart = cursorPosition;
            if(!cboSymbolName.DroppedDown)
                cboSymbolName.DroppedDown = true;
        }

        /// <summary>
        /// Compares the old base value with the new item as text, for example 1000 against "10000",
        /// and in edit mode turns the save button orange when they differ. The new value is stored
        /// afterwards.
        /// </summary>
        private void cboBaseValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_basePrice.ToString() != cboBaseValue.SelectedItem.ToString())
            {
                if (btnSaveIndex.Text == "Re-compute")
                {
                    btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(255, 165, 0);
                    btnSaveIndex.ForeColor = System.Drawing.Color.White;
                }
            }
            float.TryParse(cboBaseValue.SelectedItem.ToString(), out _basePrice);
        }

        /// <summary>
        /// Opens the symbol selection dialog. Its callback checks the chosen tokens against the
        /// list and the limit, then adds only the ones not yet present.
        /// </summary>
        private void btnAddSymbol_Click(object sender, EventArgs e)
        {
            SymbolsSelectionDialog symFinder = SymbolsSelectionDialog.Instance(false, true);
            symFinder.OnScripSelectionDone = async () =>
            {
                // Counts only the tokens not yet in the index. For example, with a limit of 50, 48
                // existing tokens and 3 new ones, 51 is over the limit and nothing is added.
                var newItemsCount = symFinder.Tokens.Except(_addedTokenList).Count();
                if(symFinder.Tokens.Count == 1 && _addedTokenList.Contains(symFinder.Tokens[0]))
                {
                    ConfirmBox.Show("Selected symbol already exists...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }
                if (_addedTokenList != null && _addedTokenList.Count + newItemsCount > FeatureMaster.MaxCusIndexSymbolsCount)
                {
                    ConfirmBox.Show($"You are allowed a maximum of {FeatureMaster.MaxCusIndexSymbolsCount} " +
                        "symbols in one Index...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }

                // When every chosen token is already present and more than one was chosen, this
                // block does not run and the dialog is not closed here.
                if (newItemsCount > 0)
                {
                    var newlist = new List<int>();
                    foreach (var token in symFinder.Tokens)
                    {
                        if (!_addedTokenList.Contains(token))
                        { 
                            _addedTokenList.Add(token);
                            newlist.Add(token);
                        }
                        // add the symbol Ticker if exists
                        _ticker = Symbols.Symbols.Ticker(token);
                        // A ticker entry is added for every returned token that lacks one,
                        // including tokens that were already in the index.
                        if (!_symbolInfo.ContainsKey(token))
                        {
                            _symbolInfo.Add(token, _ticker);
                        }
                    }
                    symFinder.Close();
                    //Need to create the subscription after add
                    Logs.Instance.Trace("Custom Index create subscription: " + string.Join(",", newlist));
                    // Only the tokens that were actually added get a new subscription.
                    DataParseSnap.AddOnDemandFnOTokens(newlist);

                    RefreshTable();
                    if (btnSaveIndex.Text == "Re-compute")
                    {
                        btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(255, 165, 0);
                        btnSaveIndex.ForeColor = System.Drawing.Color.White;
                    }
                }

            };
            symFinder.ShowDialog();
        }

        /// <summary>
        /// Collapses the top and bottom rows to zero height and hides their panels, or restores
        /// both rows to the 30-pixel height they have in the designer.
        /// </summary>
        public void SetViewMode(bool isViewMode)
        {
            if (isViewMode)
            {
                // Hide the top and bottom rows
                tblLayoutMainPanel.RowStyles[0].Height = 0;
                tblLayoutMainPanel.RowStyles[0].SizeType = SizeType.Absolute;
                tblLayoutMainPanel.RowStyles[3].Height = 0;
                tblLayoutMainPanel.RowStyles[3].SizeType = SizeType.Absolute;

                // Optionally hide the controls inside these rows
                pnlTop.Visible = false;
                pnlBottom.Visible = false;
            }
            else
            {
                // Restore the top and bottom rows
                tblLayoutMainPanel.RowStyles[0].Height = 30; // Original height
                tblLayoutMainPanel.RowStyles[0].SizeType = SizeType.Absolute;
                tblLayoutMainPanel.RowStyles[3].Height = 30; // Original height
                tblLayoutMainPanel.RowStyles[3].SizeType = SizeType.Absolute;

                // Show the controls inside these rows
                pnlTop.Visible = true;
                pnlBottom.Visible = true;
            }

            // Re-layout the TableLayoutPanel after making changes
            tblLayoutMainPanel.PerformLayout();
        }

        /// <summary>
        /// One-way form of SetViewMode. It relies on rows 0 and 3 already being Absolute, as the
        /// designer sets them, so a zero height hides them.
        /// </summary>
        public void HideTopAndBottomRows()
        {
            // Hide the top and bottom rows
            tblLayoutMainPanel.RowStyles[0].Height = 0;
            tblLayoutMainPanel.RowStyles[3].Height = 0;

            // Optionally hide the panels or their contents
            pnlTop.Visible = false;
            pnlBottom.Visible = false;

            // Re-layout the TableLayoutPanel after making changes
            tblLayoutMainPanel.PerformLayout();
        }
    }
}
