/*
 * A user control that builds a combination of option contracts, shows each one's live premium in a
 * grid, and saves the combination as a named alert with a numeric value. The pickers cascade in a
 * fixed order. Changing the exchange sets the market id and reloads symbols. Changing the symbol
 * resolves the underlying token and loads cached expiry dates. Changing the expiry loads cached
 * strike prices, preselects the one nearest the underlying price and subscribes the month's option
 * tokens. Add turns the current picks into a token and appends it to _addedTokenList, which drives
 * the grid's row count, cell text and premium sum; a five-second timer repaints both.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Symbols;

namespace Prog.Alertmanager
{
    public partial class OptionComboAlert : UserControl
    {
        /// <summary>
        /// Market id looked up from the selected exchange name; the value 3 switches the symbol
        /// lookup to series "XX" and replaces the ticker with the underlying token's own ticker.
        /// </summary>
        private int _mid;
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Current option type and strike text from their combos, read by btnAdd_Click together
        /// with _selectXch, _ticker and _expiryDateStr to build a token.
        /// </summary>
        private string _optType, _strike;
        private string _selectXch;
        /// <summary>
        /// Symbol and expiry last passed to BestAddTokens, so rerunning the expiry handler with the
        /// same picks does not subscribe again.
        /// </summary>
        private string _oldSymbol, _oldExpiry;
        private string _ticker;
        private string _expiryDateStr;
        private int _underlyingToken;
        /// <summary>
        /// Shared scrip table that PopulateExpiryDates filters; it is assigned before
        /// ExchangeComboLoad because that call already runs the whole cascade.
        /// </summary>
        private readonly DataTable _dataTableScrip;
        /// <summary>
        /// Every option token, calls and puts, for the current underlying and month; refilled by
        /// GetStrikePrices only when the strike cache misses.
        /// </summary>
        private readonly List<int> _tokenList = new List<int>();
        /// <summary>
        /// Tokens in the combination; the index in this list is the grid row index. The saved-alert
        /// constructor replaces it with the alert's own list, so adds and removes change that list
        /// directly.
        /// </summary>
        private readonly List<int> _addedTokenList = new List<int>();
        /// <summary>
        /// Text of the strike nearest the underlying price, or empty when there are no strikes.
        /// </summary>
        private string strikePriceclosest = "";
        /// <summary>
        /// Expiry lists keyed by instrument number, exchange and ticker joined with no separator.
        /// </summary>
        private readonly Dictionary<string, List<string>> _expiryDictionary = new Dictionary<string, List<string>>();
        /// <summary>
        /// Column IDs here are the keys switched on in tbl_PaintCell.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 65, 0, true, false),
            new TableColumn("OPTIONTYPE", 85, 1, true, false),
            new TableColumn("Name", 150, 2, true, false),
            new TableColumn("ExpDate", 85, 3, true, true),
            new TableColumn("StrikePrice", 85, 4, true, true),
            new TableColumn("Premium", 85, 5, true, true)
        };
        /// <summary>
        /// Selected grid row, or -1 when none is valid.
        /// </summary>
        private int _selectedRow;
        private List<int> _oldTokenList = new List<int>();
        /// <summary>
        /// Strike lists keyed by ticker plus expiry text; the exchange is not part of the key.
        /// </summary>
        private readonly Dictionary<string, List<float>> _strikeDictionary = new Dictionary<string, List<float>>();
        /// <summary>
        /// True only inside the four-argument constructor, so the symbol handler keeps the preset
        /// _ticker instead of reading the combo.
        /// </summary>
        private bool isEditMode;

        #region MyRegion

        /// <summary>
        /// ExchangeComboLoad runs before InitTable; the cascade it starts touches only the combos
        /// and caches, never _tbl.
        /// </summary>
        public OptionComboAlert()
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            InitTable();
        }

        /// <summary>
        /// Reopens the picker at a given contract. Edit mode is used only when all four arguments
        /// are non-empty; otherwise the default exchange is loaded.
        /// </summary>
        public OptionComboAlert(string Name, string Strikeprice, string Expdate, string xch)
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(xch) && !string.IsNullOrEmpty(Strikeprice) && !string.IsNullOrEmpty(Expdate))
            {
                _ticker = Name;
                isEditMode = true;
                ExchangeComboLoad(xch);
            }
            else
            {
                ExchangeComboLoad();
            }

            

            InitTable();

            // FindString returns the first item that starts with the text, or -1, which clears the
            // selection and makes the handler return early.
            var expIndex = cboExpiry.FindString(Expdate);
            cboExpiry.SelectedIndex = expIndex;
            // Called directly because assigning the index that is already selected raises no
            // event, and the strike list must match this expiry.
            cboExpiry_SelectedIndexChanged(null, null);

            if (!string.IsNullOrEmpty(Strikeprice))
            {
                var sPIndex = cboStrike.FindString(Strikeprice);
                cboStrike.SelectedIndex = sPIndex;
            }
            // Edit mode ends here so later symbol changes read _ticker from the combo again.
            isEditMode = false;

        }

        /// <summary>
        /// Opens an existing alert: its tokens, value and name fill the form, and the grid shows
        /// the saved contracts.
        /// </summary>
        public OptionComboAlert(string name, OptionsAlert alerts)
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            InitTable();
            _addedTokenList = alerts.Tokens;
            txtValue.Text = alerts.AlertValue.ToString() ?? "";
            txtAlertName.Text = name;
            LoadAlerts();
        }

        #endregion

        /// <summary>
        /// Builds the grid inside pnlTbl, hooks cell painting and row selection, and starts the
        /// repaint timer.
        /// </summary>
        private void InitTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col)
            {
                ItemsFont = new System.Drawing.Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style),
                RowHeight = 20
            };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            pnlTbl.Controls.Add(_tbl.Grid);

            // System.Timers.Timer raises Elapsed every 5000 ms; SynchronizingObject marshals it to
            // the UI thread, and any exception is dropped so later ticks still run.
            var t = new System.Timers.Timer(5000);
            t.SynchronizingObject = this;
            t.Elapsed += alertTimer_Elapsed;
            // The timer is tied to the control's lifetime, so ticks stop once the control is
            // disposed.
            Disposed += (s, ev) => t.Dispose();
            t.Enabled = true;

            // Starts with no row selected so Remove needs an explicit pick.
            _tbl.Grid.ClearSelection();
            _selectedRow = -1;
        }

        private void alertTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Resets the row count and repaints, so the Premium column shows the latest price
                // on every tick.
                RefreshTable();
                CalculateSumPremium();
            }
            catch
            {
            }
        }

        private void LoadAlerts()
        {
            RefreshTable();
            _tbl.Grid.ClearSelection();
            _selectedRow = -1;
        }

        #region ComboLoad
        //load exchange to cbo
        private void ExchangeComboLoad(string xchName = "")
        {
            cboXch.Items.Clear();
            // One entry per broker market, shown by market name.
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                var mktid = UC.GetBrokerMktID(i);
                cboXch.Items.Add(UC.GetMarketName(mktid));
            }

            if (string.IsNullOrEmpty(xchName))
            {
                // The default exchange id is used as a list index only when it is in range. For
                // example, with 3 markets and a default of 4, index 0 is chosen.
                cboXch.SelectedIndex = (cboXch.Items.Count > LoginManager.SetDefaultExchangeID) ? LoginManager.SetDefaultExchangeID : 0;
            }
            else
            {
                cboXch.SelectedItem = xchName;
            }
            // Option types are filled after the exchange cascade has run, so the expiry handler's
            // reset to CE is skipped on first load; assigning index 0 here sets _optType instead.
            cboOptionType.Items.Clear();
            cboOptionType.Items.Add("CE");
            cboOptionType.Items.Add("PE");
            cboOptionType.SelectedIndex = 0;

        }

        private void SymbolComboLoad()
        {
            // The handler is detached while the data source is swapped, so binding cannot run the
            // cascade with a half-built list.
            cboSymbolName.SelectedIndexChanged -= cboSymbolName_SelectedIndexChanged;
            cboSymbolName.DataSource = null;
            var lists = Symbols.Symbols.CashInFoWithIndexTickerLists(_mid);
            cboSymbolName.DataSource = lists;
            cboSymbolName.SelectedIndexChanged += cboSymbolName_SelectedIndexChanged;
            if (isEditMode && !string.IsNullOrEmpty(_ticker) && cboSymbolName.Items.Contains(_ticker))
            {
                bool sendEventFlag = false;
                // Assigning the item that is already selected raises no event, so the handler is
                // called by hand in that case.
                if (Equals(cboSymbolName.SelectedItem, _ticker))
                {
                    sendEventFlag = true;
                }
                cboSymbolName.SelectedItem = _ticker;
                if (sendEventFlag)
                {
                    cboSymbolName_SelectedIndexChanged(null, null);
                }
            }
            else
            {
                // Binding a non-empty list may already select item 0 while the handler is
                // detached, so the direct call makes sure the cascade still runs.
                cboSymbolName.SelectedIndex = 0;
                cboSymbolName_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// The instrument name is parsed to its enum number, which is used only in the cache key.
        /// For example, number 2, exchange "X" and ticker "ABC" give the key "2XABC".
        /// </summary>
        private List<string> PopulateExpiryDates(string inst, string exchange, string ticker)
        {
            var instrument = (int)Enum.Parse(typeof(Instrument), inst);
            var key = string.Format("{0}{1}{2}", instrument, exchange, ticker);
            List<string> expiryDates;
            if (_expiryDictionary.TryGetValue(key, out expiryDates))
            {
                return expiryDates;
            }
            // Quotes are doubled for DataTable filter syntax; the rows kept have series "XX" and
            // an option type other than "XX".
            string strRowFilter = string.Format("Exchange='{0}' AND Ticker='{1}' AND Series='{2}' and OPType<>'{3}'", exchange?.Replace("'", "''"), ticker?.Replace("'", "''"), "XX", "XX");
            DataRow[] dr = _dataTableScrip.Select(strRowFilter);
            expiryDates = new List<string>(dr.Length);
            foreach (var t in dr)
            {
                var temp = t.Field<int>(7).ToString();
                if (!expiryDates.Contains(temp))
                    expiryDates.Add(temp);
            }
            // Dates are sorted as text, which matches numeric order only when every value has the
            // same number of digits.
            expiryDates.Sort();
            // The cached list itself is returned and bound to the combo.
            _expiryDictionary[key] = expiryDates;
            return expiryDates;
        }

        #endregion
        #region Table

        private void RefreshTable()
        {
            // The grid holds no data; it asks tbl_PaintCell for each cell up to this row count.
            _tbl.RowCount = _addedTokenList.Count;
            _tbl.InvalidateTable();
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _tbl.Grid.SelectedRows.Count == 0 ||
                _addedTokenList == null || _addedTokenList.Count <= 0 ||
                _addedTokenList.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }
            _selectedRow = rowIndex;
        }

        /// <summary>
        /// Computes each cell on demand from the token at that row, looked up by column ID.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= e.Row)
                return;
            var token = _addedTokenList[e.Row];
            var value = "";
            switch (e.ID)
            {
                case "Name": value = Symbols.Symbols.Name(token); break;
                case "Exchange": value = Symbols.Symbols.MarketName(token); break;
                case "ExpDate": value = Symbols.Symbols.ExpDate(token); break;
                case "OPTIONTYPE": value = Symbols.Symbols.OPType(token); break;
                case "StrikePrice": value = Symbols.Symbols.StrikePrice(token); break;
                case "Premium":
                    float ltp;
                    // A price that fails to parse shows as 0, formatted with the contract's own
                    // price format.
                    float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                    value = ltp.ToString(Symbols.Symbols.PriceFormatString(token));
                    break;
            }
            e.CellValue = value;
        }

        #endregion

        #region ADD REMOVE
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A combination holds at most five tokens.
            if (_addedTokenList != null && _addedTokenList.Count == 5)
            {
                ConfirmBox.Show("You are allowed a maximum of 5 Symbols in one Options Combo Alert...",
               ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error, ParentForm);
                return;
            }

            var token = Symbols.Symbols.Token(_selectXch, _ticker, "XX", _expiryDateStr, _optType, _strike);
            if (_addedTokenList.Contains(token))
            {
                ConfirmBox.Show("Selected symbol already exists...",
                ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error, ParentForm);
                return;
            }

            _tbl.Grid.ClearSelection();
            Logs.Instance.Trace("Option Combo Alert subscription: " + token);
            // Subscribes to on-demand data so the Premium column and the sum get prices.
            Data.DataParseSnap.AddOnDemandFnOTokens(new List<int>() { token });
            _addedTokenList.Add(token);
            RefreshTable();

            CalculateSumPremium();
            _selectedRow = -1;

        }

        /// <summary>
        /// Adds up the price of every token, counting an unparsable price as 0. If any token's
        /// asset class is CUR, four decimals are shown instead of two; for example, a sum of
        /// 3.23456 shows as "3.2346" rather than "3.23".
        /// </summary>
        private void CalculateSumPremium()
        {
            double sumPermium = 0.0;
            bool isCur = false;
            foreach (var t in _addedTokenList)
            {
                float ltp;
                float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);
                if (Symbols.Symbols.AssetClass(t).ToUpper() == "CUR")
                {
                    isCur = true;
                }
                sumPermium += ltp;
            }
            if (isCur)
            {
                // Marshals the label update when called off the UI thread; BeginInvoke queues it
                // without waiting.
                if (lblPremiumSum.InvokeRequired)
                {
                    lblPremiumSum.BeginInvoke(new MethodInvoker(() =>
                    {
                        lblPremiumSum.Text = @"Premium Sum : " + sumPermium.ToString("N4");
                    }));
                }
                else
                {
                    lblPremiumSum.Text = @"Premium Sum : " + sumPermium.ToString("N4");
                }
            }
            else
            {
                if (lblPremiumSum.InvokeRequired)
                {
                    lblPremiumSum.BeginInvoke(new MethodInvoker(() =>
                    {
                        lblPremiumSum.Text = @"Premium Sum : " + sumPermium.ToString("N2");
                    }));
                }
                else
                {
                    lblPremiumSum.Text = @"Premium Sum : " + sumPermium.ToString("N2");
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Needs both a grid selection and a valid _selectedRow from tbl_RowSelectionChanged.
            if (_tbl.Grid.SelectedRows.Count == 0 || _selectedRow < 0)
            {
                _selectedRow = -1;
                ConfirmBox.Show("Please select at least one item to remove.",
                ConfirmBox.Buttons.OK, ConfirmBox.Icons.Exclamation);
                return;
            }
            var token = 0;
            // Guards against a row index left over after the list shrank.
            if (_addedTokenList.Count > _selectedRow)
            {
                token = _addedTokenList[_selectedRow];
                _addedTokenList.RemoveAt(_selectedRow);
            }
            // The token is unsubscribed only when a row was actually removed.
            if (token > 0)
            {
                Logs.Instance.Trace("Option Combo Alert un-subscription: " + token);
                WL.BList.RemoveTradeFnOToken(new List<int>() { token });
            }
            RefreshTable();
            CalculateSumPremium();
        }
        #endregion





        #region ControlEvents
        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboOptionType.SelectedItem != null)
            {
                _optType = cboOptionType.SelectedItem.ToString();
            }
        }

        private void cboSymbolName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isEditMode)
            {
                _ticker = cboSymbolName.SelectedItem?.ToString();
                _ticker = _ticker?.Trim();
            }
            // Market 3 looks up the underlying with series "XX"; every other market uses "EQ".
            var series = _mid == 3 ? "XX" : "EQ";

            _underlyingToken = Symbols.Symbols.Token(_mid, _ticker, series);
            // Both pickers are cleared first, so an empty expiry list leaves no stale strikes
            // showing.
            cboExpiry.DataSource = null;
            _ticker = _mid == 3 ? Symbols.Symbols.Ticker(_underlyingToken) : _ticker;
            cboStrike.DataSource = null;
            // "OPTSTK" only contributes to the cache key, not to the row filter.
            cboExpiry.DataSource = PopulateExpiryDates("OPTSTK", _selectXch, _ticker);

            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = 0;
            }
        }

        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExpiry.SelectedItem == null)
            {
                return;
            }
            _expiryDateStr = cboExpiry.SelectedItem.ToString();
            cboStrike.DataSource = null;
            // The strike list comes from the cache or is built; either way strikePriceclosest is
            // refreshed before SetStrikePriceCombo reads it.
            cboStrike.DataSource = GetStrikePrices();
            SetStrikePriceCombo();
            if (cboOptionType.Items.Count > 0)
            {
                cboOptionType.SelectedIndex = 0;
            }

            // Subscribes to the month's option tokens only when the symbol or the expiry has
            // changed.
            if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
            {
                Data.DataParseSnap.BestAddTokens(_tokenList);
                _oldTokenList = _tokenList;
                _oldSymbol = _ticker;
                _oldExpiry = _expiryDateStr;
            }
        }


        private List<float> GetStrikePrices()
        {
            // A cache hit still recomputes the nearest strike, because the underlying price moves.
            var key = _ticker + _expiryDateStr;
            List<float> retVal;
            if (_strikeDictionary.TryGetValue(key, out retVal))
            {
                GetClosestStrikePrice(retVal);
                return retVal;
            }
            var foMth = Symbols.Symbols.FOMonth(_selectXch, _ticker, _expiryDateStr);
            // A month of 0 is treated as 1.
            foMth = foMth == 0 ? 1 : foMth;
            var futTokens = Symbols.Symbols.UnderlyingOptions(_underlyingToken).Where(t => Symbols.Symbols.FOMonth(t) == foMth).ToList();
            var sPrice = new List<float>();
            // Strikes are taken from calls only, without duplicates; a strike that fails to parse
            // becomes 0.
            foreach (var token in futTokens.Where(token => Symbols.Symbols.OPType(token) == "CE"))
            {
                float result;
                float.TryParse(Symbols.Symbols.StrikePrice(token), out result);
                if (!sPrice.Contains(result))
                    sPrice.Add(result);
            }

            // Sorted as numbers, in ascending order.
            sPrice.Sort();

            GetClosestStrikePrice(sPrice);
            _tokenList.Clear();
            _tokenList.AddRange(futTokens);

            if (!_strikeDictionary.ContainsKey(key))
            {
                _strikeDictionary.Add(key, sPrice);
            }
            else
            {
                _strikeDictionary[key] = sPrice;
            }
            return sPrice;
        }

        /// <summary>
        /// Aggregate keeps whichever strike is closer to the underlying price. A tie goes to the
        /// later, higher strike because the test is strict. For example, with 100, 110 and 120 at a
        /// price of 112, the result is 110; at a price of 105, 100 and 110 tie and 110 wins.
        /// </summary>
        private void GetClosestStrikePrice(List<float> sPrice)
        {
            if (sPrice == null || sPrice.Count == 0)
            {
                strikePriceclosest = "";
                return;
            }
            var tokprice = Helper.GetUnderlyingTokenPrice(_underlyingToken);
            strikePriceclosest = sPrice.Aggregate(
               (x, y) => Math.Abs(x - tokprice) < Math.Abs(y - tokprice) ? x : y).ToString();
        }
        private void SetStrikePriceCombo()
        {
            if (cboStrike.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(strikePriceclosest))
                {
                    cboStrike.SelectedIndex = 0;
                }
                else
                {
                    // Both texts come from float.ToString, so this text matches an item in the
                    // list.
                    cboStrike.Text = strikePriceclosest;
                }
            }
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the hosting form, if there is one.
            ParentForm?.Close();
        }

        private void btnSetAlert_Click(object sender, EventArgs e)
        {
            // A combined message when both fields are empty, then one message for each missing
            // field.
            if (string.IsNullOrEmpty(txtAlertName.Text) && string.IsNullOrEmpty(txtValue.Text))
            {
                ConfirmBox.Show("Alert Name and Value should not be empty....");
                return;
            }
            if (string.IsNullOrEmpty(txtAlertName.Text))
            {
                ConfirmBox.Show("Alert Name should not be empty.... ...");
                return;
            }
            if (string.IsNullOrEmpty(txtValue.Text))
            {
                ConfirmBox.Show("Value should not be empty....");
                return;
            }
            double result;
            // A value that fails to parse is saved as 0.
            double.TryParse(txtValue.Text, out result);
            AlertManager.AddOptionsAlerts(txtAlertName.Text.Trim(), result, _addedTokenList);
        }

        /// <summary>
        /// Every exchange change reloads symbols, which cascades through expiry and strike.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selectXch = cboXch.SelectedItem?.ToString() ?? "";
            _mid = UC.GetMarketID(_selectXch);
            SymbolComboLoad();
        }

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboStrike.SelectedItem != null)
            {
                _strike = cboStrike.SelectedItem.ToString();
            }
        }
    }
}
