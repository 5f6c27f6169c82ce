/*
 * Records a buy or sell of a symbol in a portfolio. A constructor builds the symbol map and a
 * starting Transaction, then Load calls SetControlsText, whose type choice switches between a
 * free-text symbol box with autocomplete for Buy and a dropdown of the selected portfolio's
 * holdings for Sell. Choosing a symbol resolves its token into symtoken, may request on-demand
 * data, fills the price from the live value or from a server daily bar for the picked date, and
 * recomputes commission from the portfolio rate. Save checks the inputs against
 * PortfolioManagement, asks for confirmation and returns the result through NewTransaction with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Data;
using Core;
using Strings;
using Symbols;
using SDlg;


namespace Controls
{
    /// <summary>
    /// Handlers share three pieces of state: _allsymlist maps symbol text to tokens, symtoken holds
    /// the last resolved token, and NewTransaction carries the saved result back to the caller.
    /// </summary>
    public class FrmTransaction : WSForm
    {
        /// <summary>
        /// The transaction being edited, or the empty one from Init for a new entry.
        /// SetControlsText reads its Token, and in edit mode its Portfolio as well.
        /// </summary>
        Transaction Trans;
        /// <summary>
        /// Set by the two-argument constructors. SetControlsText uses it to choose the starting
        /// index of cbTransType.
        /// </summary>
        TransactionType TransType;
        /// <summary>
        /// Maps symbol text to a token for AllSymList. Buy mode merges scrip and ticker names into
        /// it; Sell mode replaces it with only the held tickers.
        /// </summary>
        Dictionary<string, int> _allsymlist;
        Dictionary<string, float> closePrice = new Dictionary<string, float>();
        /// <summary>
        /// True only from the editing constructor. It makes SetControlsText preload the portfolio,
        /// type, symbol and quantity from Trans.
        /// </summary>
        bool IsEdit;
        bool isDefault;
        /// <summary>
        /// Controls whether txtsymbol_Leave calls DataSubscription. The editing constructor turns
        /// it off, but btnsymbol_Click subscribes either way.
        /// </summary>
        bool issubscription = true;
        float _clsPrice;

        /// <summary>
        /// isDefault stays false, so the dialog opens in Buy mode on the default portfolio.
        /// </summary>
        public FrmTransaction()
        {
            InitializeComponent();
            issubscription = true;
            Init();
            IsEdit = false;
        }
        
        /// <summary>
        /// Windows message codes for key-up and key-down, compared with Message.Msg in
        /// ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x101;
        const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// Set on an Escape key-down and cleared on any key-up. Escape therefore closes the form
        /// only when both its press and its release reach this form.
        /// </summary>
        bool escapeDown;
        /// <summary>
        /// An Escape key-up whose key-down went to another window is ignored, because escapeDown is
        /// still false.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The key-up is seen here before the focused control handles it; the base result is
            // still returned.
            if (m.Msg == WM_KEYDOWN && m.WParam.ToInt32() == (int)Keys.Escape)
                escapeDown = true;
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape && escapeDown)
                    Close();
                // Any key-up clears the flag. If another key is released between Escape down and
                // Escape up, the form stays open.
                escapeDown = false;
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// isDefault makes SetControlsText select Buy or Sell from type.
        /// </summary>
        public FrmTransaction(TransactionType type)
        {
            InitializeComponent();
            Init();
            // Only this constructor sets isDefault. SetControlsText applies it after the edit
            // block, so the type passed here sets the starting mode.
            isDefault = true;
            TransType = type;
        }

        /// <summary>
        /// Subscription is turned off, so leaving the symbol box does not subscribe. The
        /// Transaction created in Init is replaced by t.
        /// </summary>
        public FrmTransaction(Transaction t, TransactionType type)
        {
            InitializeComponent();
            Init();
            issubscription = false;
            IsEdit = true;
            // SetControlsText reads t.Portfolio.Name in edit mode, so t must have a portfolio.
            Trans = t;
            TransType = type;
        }

        /// <summary>
        /// _allsymlist must exist before AutoFillSymbols, which adds to it.
        /// </summary>
        void Init()
        {
            _allsymlist = new Dictionary<string, int>();
            Trans = new Transaction();
            // This also fills the autocomplete source of txtsymbol, before any portfolio or type
            // has been chosen.
            AutoFillSymbols();
        }

        private void FrmTransaction_Load(object sender, EventArgs e)
        {
            // The controls exist after InitializeComponent but are filled only here, after the
            // constructor has set the mode flags.
            SetControlsText();
        }

        /// <summary>
        /// Runs on Load, after a constructor has set IsEdit, isDefault and TransType. Setting
        /// cbTransType.SelectedIndex raises its change handler, which switches the symbol controls.
        /// </summary>
        void SetControlsText()
        {
            labelPortfolio.Text = Strings.Strings.Get("PORTFOLIO");
            labelTransDate.Text = Strings.Strings.Get("TRANSACTIONDATE");
            labelTransType.Text = Strings.Strings.Get("TRANSACTIONTYPE");
            labelSymbol.Text = Strings.Strings.Get("SYMBOL");
            labelPrice.Text = Strings.Strings.Get("PRICE");
            labelQty.Text = Strings.Strings.Get("SYM_QTY");
            labelCommPaid.Text = Strings.Strings.Get("COMMISSION");
            labelNote.Text = Strings.Strings.Get("NOTESMAX");
           // Commission starts at zero. CalculateCommission at the end replaces this when a
           // portfolio name matches.
           tbCommPaid.Text = "0.00";
            Text = Strings.Strings.Get("ADDTRANSACTION");
            dateTimeTrans.Value = DateTime.Now;
            cbPortfolio.Items.Clear();
            // Items are added in list order so that a combo index maps to the same portfolio in
            // getAvailbleQty.
            foreach (Portfolio p in PortfolioManagement.portfolios)
            {
                cbPortfolio.Items.Add(p.Name);
            }
            // At least one portfolio must exist, or this index is out of range. The first
            // portfolio is used when none is flagged default.
            cbPortfolio.SelectedIndex = 0;
            // This second pass moves the selection to the first portfolio flagged default.
            // cbTransType has no items yet, so the portfolio change handler returns at once.
            foreach (Portfolio p in PortfolioManagement.portfolios)
            {
                if (p.IsDefault && cbPortfolio.Items.Contains(p.Name))
                {
                    cbPortfolio.SelectedItem = p.Name;
                    break;
                }
            }

            cbTransType.Items.Clear();
            cbTransType.Items.Add(Strings.Strings.Get("BUY"));
            cbTransType.Items.Add(Strings.Strings.Get("SELL"));
            // The index moves from -1 to 0, which raises the type handler and sets up the Buy
            // layout. Setting index 0 again later raises no event, because the index does not
            // change.
            cbTransType.SelectedIndex = 0;

            buttonOk.Text = Strings.Strings.Get("SAVE");
            buttonCancel.Text = Strings.Strings.Get("CANCEL");

            // For a new transaction Trans is the empty one created in Init.
            tbPrice.Text = Symbol.Value(Trans.Token, "SYMBOL_TPRICE");
            if(IsEdit)
            {
                // cbTransType is still at Buy here, so the portfolio change handler returns
                // without rebuilding anything.
                cbPortfolio.SelectedItem = Trans.Portfolio.Name;
                if(TransType == TransactionType.BUY)
                {
                    cbTransType.SelectedIndex = 0;
                }
                else
                {
                    // Switching to Sell clears txtsymbol and fills the holdings dropdown before
                    // the quantity is written.
                    cbTransType.SelectedIndex = 1;
                    // When editing a sale, the quantity starts at all shares held.
                    tbQty.Text = getAvailbleQty(Trans.Token).ToString();
                }

                // In Buy mode the text box shows the framed scrip. In Sell mode, if the ticker is
                // in the dropdown, selecting it raises cbosymbol_SelectedIndexChanged, which
                // refills price and quantity.
                txtsymbol.Text = PortfolioManagement.FrameScripToken(Trans.Token);
                cbosymbol.SelectedItem = Symbols.Symbols.Ticker(Trans.Token);
            }

            // Only the type-only constructor sets isDefault and only the editing constructor sets
            // IsEdit, so this block and the edit block never both apply.
            if (isDefault)
            {
                if (TransType == TransactionType.BUY)
                {
                    cbTransType.SelectedIndex = 0;
                }
                else
                {
                    cbTransType.SelectedIndex = 1;
                }
            }

            // Commission uses the price, quantity and portfolio left by the handlers that ran
            // above.
            CalculateCommission();
        }

        private void cbPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Buy symbols do not depend on the portfolio, so only Sell mode rebuilds the list and
            // the quantity.
            if (cbTransType.SelectedIndex != 1)
            {
                return;
            }

            AutoFillSymbolsSell();
            // AutoFillSymbolsSell has already selected the first holding. This recomputes the
            // quantity for the symbol the dropdown now shows; a symbol that cannot be resolved
            // gives token 0.
            tbQty.Text = getAvailbleQty(AllSymList(cbosymbol.Text.Trim())).ToString();
        }

        /// <summary>
        /// Index 0 is Buy, with free text and the picker; index 1 is Sell, with a dropdown of
        /// holdings. The symbol text is cleared for Sell, so the Leave call below only refreshes
        /// price and commission.
        /// </summary>
        private void cbTransType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTransType.SelectedIndex == 0)
            {
                SetTitleBarColor(true);
                Text = Strings.Strings.Get("BUYTRANS");
                // Merges the full symbol list back into _allsymlist after Sell mode narrowed it.
                // Keys already present keep their tokens.
                AutoFillSymbols();
                txtsymbol.Visible = true;
                // The visible control is widened to 240 so it covers the shared cell, and the
                // other control is hidden.
                txtsymbol.Size = new Size(240, 22);
                cbosymbol.Visible = false;
                btnsymbol.Visible = true;
            }
            else if (cbTransType.SelectedIndex == 1)
            {
                SetTitleBarColor(false);
                Text = Strings.Strings.Get("SELLTRANS");
                txtsymbol.Text = "";
                txtsymbol.Visible = false;
                cbosymbol.Visible = true;
                cbosymbol.Size = new Size(240, 22);
                btnsymbol.Visible = false;
                // This runs after the dropdown is shown and reads the current portfolio selection.
                AutoFillSymbolsSell();
            }

            // In Buy mode with text present, this resolves the typed symbol again against the
            // rebuilt list.
            txtsymbol_Leave(null, null);
        }

        /// <summary>
        /// Last resolved token, used for price downloads and subscription; 0 until a symbol
        /// resolves.
        /// </summary>
        int symtoken;


        /// <summary>
        /// The one-second sleep runs on the UI thread, so the dialog stops responding for that
        /// time.
        /// </summary>
        void DataSubscription()
        {
            // The list holds only symtoken, which is 0 when no symbol has resolved yet.
            List<int> toks = new List<int>();
            toks.Add(symtoken);
            if (toks.Count > 0 && LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(toks);
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Rebuilds the sell list from holdings in the selected portfolio, one entry per ticker; a
        /// repeated ticker keeps its first token. Holdings without a portfolio are skipped. This
        /// replaces _allsymlist, so AllSymList then resolves only held tickers until
        /// Buy mode or btnsymbol_Click merges the full list back in.
        /// </summary>
        private void AutoFillSymbolsSell()
        {
            // A new dictionary is filled and then assigned, so no Buy-mode names stay in
            // _allsymlist.
            Dictionary<string, int> allsymlist = new Dictionary<string, int>();
            for (int i = 0; i < PortfolioManagement.ConsHoldings.Count; i++)
            {
                if (PortfolioManagement.ConsHoldings[i].Portfolio != null)
                {
                    // cbPortfolio must have a selection, because SelectedItem.ToString is called
                    // for each holding that has a portfolio.
                    if (PortfolioManagement.ConsHoldings[i].Portfolio.Name == cbPortfolio.SelectedItem.ToString())
                    {
                        int tok = PortfolioManagement.ConsHoldings[i].Token;
                        string tikr = Symbols.Symbols.Ticker(tok);
                        if (!allsymlist.ContainsKey(tikr))
                        {
                            allsymlist.Add(tikr, tok);
                        }
                    }
                }
            }
            _allsymlist = allsymlist;
            if (_allsymlist == null)
            {
                return;
            }

            cbosymbol.Items.Clear();
            foreach (string tschm in _allsymlist.Keys)
            {
                cbosymbol.Items.Add(tschm);
            }
            if (cbosymbol.Items.Count > 0)
            {
                // Setting the index raises cbosymbol_SelectedIndexChanged, which fills price and
                // quantity for the first holding. With no holdings nothing is selected and those
                // fields keep their old text.
                cbosymbol.SelectedIndex = 0;
            }
            // DropDownList stops the user from typing a symbol that is not held.
            cbosymbol.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Scrip names take precedence: a ticker entry is added only when its key is not already a
        /// scrip key, so ToDictionary never sees a duplicate. Names containing "XX" or "FUT" are
        /// left out.
        /// </summary>
        private void AutoFillSymbols()
        {
            var tAllSymList = Symbols.Symbols.ScripTokenList;
            var dictTicker = Symbols.Symbols.TickerTokenList;
            var dictScrip = tAllSymList
                .Concat(dictTicker.Where(kvp => !tAllSymList.ContainsKey(kvp.Key)))
                .ToDictionary(x => x.Key, x => x.Value);
            foreach(string tschm in dictScrip.Keys)
            {
                string ser = Symbols.Symbols.Series(dictScrip[tschm]);
                // The filters test the key text. A key already in _allsymlist keeps its earlier
                // token, so repeated calls add only new names.
                if(!tschm.Contains("XX") && !tschm.Contains("FUT")
                    && !_allsymlist.ContainsKey(tschm))
                {
                    _allsymlist.Add(tschm, dictScrip[tschm]);
                }
            }

            if (_allsymlist == null)
            {
                return;
            }
            // The source is rebuilt from every key, including held tickers left over from Sell
            // mode.
            txtsymbol.AutoCompleteCustomSource.Clear();
            foreach (string tschm in _allsymlist.Keys)
            {
                txtsymbol.AutoCompleteCustomSource.Add(tschm);
            }

            // Suggest shows a list of matches without completing the text inline.
            txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Resolves symbol text from either control to a token. The Leave, Save, portfolio and
        /// dropdown handlers all use it.
        /// </summary>
        private int AllSymList(string symbol)
        {
            // Lookup is case-sensitive, and an unknown symbol gives 0, which callers treat as no
            // symbol.
            if (_allsymlist.ContainsKey(symbol))
            {
                return _allsymlist[symbol];
            }
            else
            {
                return 0;
            }
        }

        private void btnsymbol_Click(object sender, EventArgs e)
        {
            // The dialog comes from SymbolsSelectionDialog.Instance, and its Token is read only
            // after OK.
            SymbolsSelectionDialog fSymbol = SymbolsSelectionDialog.Instance(true);
            if (fSymbol.ShowDialog() == DialogResult.OK)
            {
                // Picking the token already chosen returns without refreshing price or
                // subscription.
                if (symtoken == fSymbol.Token)
                    return;
                // symtoken takes the new token before the check below, so it keeps that token even
                // when the check shows the restriction message.
                symtoken = fSymbol.Token;
                if (symtoken > 0)
                {
                    // Same merge and filter as AutoFillSymbols, but the autocomplete source is not
                    // rebuilt.
                    var tAllSymList = Symbols.Symbols.ScripTokenList;
                    var dictTicker = Symbols.Symbols.TickerTokenList;
                    var dictScrip = tAllSymList
                        .Concat(dictTicker.Where(kvp => !tAllSymList.ContainsKey(kvp.Key)))
                        .ToDictionary(x => x.Key, x => x.Value);
                    
                    foreach (string tschm in dictScrip.Keys)
                    {
                        string ser = Symbols.Symbols.Series(dictScrip[tschm]);
                        if (!tschm.Contains("XX") 
                            && !tschm.Contains("FUT")
                            && !_allsymlist.ContainsKey(tschm))
                        {
                            _allsymlist.Add(tschm, dictScrip[tschm]);
                        }
                    }
                    // Only tokens that survived the "XX"/"FUT" filter are accepted.
                    if(!_allsymlist.ContainsValue(symtoken))
                    {
                        ConfirmBox.Show("Can buy or sell only cash symbols, FO is restricted");
                        return;
                    }
                    
                    // The Leave call below resolves this text through AllSymList again. The framed
                    // ticker must therefore match a key, or symtoken becomes 0.
                    txtsymbol.Text = PortfolioManagement.FrameScripTicker(symtoken);
                    // This subscribes even when issubscription is false.
                    DataSubscription();
                    txtsymbol_Leave(null, null);
                }
            }
        }

        /// <summary>
        /// Checks run in order: required fields for the type, portfolio, price, quantity, symbol,
        /// holdings, then confirmation. Each failure leaves the dialog open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            double comm;
            // A commission that fails to parse counts as 0; only a blank or negative value is
            // rejected.
            double.TryParse(tbCommPaid.Text, out comm);
            // Sell checks the dropdown text and Buy checks the text box. Portfolio, price,
            // commission and quantity are required in both modes.
            if (cbTransType.SelectedIndex == 1)
            {
                if (cbPortfolio == null || cbTransType == null || cbPortfolio.SelectedIndex < 0 || cbTransType.SelectedIndex < 0 || cbosymbol.Text.Trim() == "" || tbPrice.Text.Trim() == "" || tbCommPaid.Text.Trim() == "" || tbQty.Text.Trim() == "" || comm < 0)
                {
                    ShowMessage("MSG_ENTERVALUE");
                    return;            
                }
            }
            else if(cbTransType.SelectedIndex == 0)
            {
                if (cbPortfolio == null || cbTransType == null || cbPortfolio.SelectedIndex < 0 || cbTransType.SelectedIndex < 0 || txtsymbol.Text.Trim() == "" || tbPrice.Text.Trim() == "" || tbCommPaid.Text.Trim() == "" || tbQty.Text.Trim() =="" || comm < 0)
                {
                    ShowMessage("MSG_ENTERVALUE");
                    return;			
                }
            }

            // A new Transaction is built and Trans is not modified, even when editing.
            Transaction nt = new Transaction();

            // The portfolio is matched by its exact trimmed name, and the first match wins.
            foreach (Portfolio p in PortfolioManagement.portfolios)
            {
                if (p.Name.Equals(cbPortfolio.Text.Trim()))
                {
                    nt.Portfolio = p;
                    break;
                }
            }

            if (nt.Portfolio == null)
            {
                ShowMessage("MSGSELECTPORTFOLIO");
                return;
            }

            double price;
            // A price that fails to parse leaves 0, which fails the check below.
            double.TryParse(tbPrice.Text, out price);
            if (price <= 0)
            {
                ShowMessage("MSG_NOTVALIDPRICE");
                return;
            }

            uint qty;
            // Text with a sign or decimals fails to parse and leaves 0, so "-5" or "2.5" triggers
            // the quantity message.
            uint.TryParse(tbQty.Text.Trim(), out qty);
            if (qty <= 0)
            {
                ShowMessage("MSG_QTYNOTVALID");
                return;
            }
            int tkScrip;
            // Buy mode reads the text box and Sell mode the dropdown. An unresolved symbol returns
            // without a message.
            tkScrip = AllSymList(txtsymbol.Text.Trim());
            if (cbTransType.SelectedIndex == 1)
            {
                tkScrip = AllSymList(cbosymbol.Text.Trim());
            }
            if (tkScrip <= 0)
            {
                return;
            }

            // The ISIN is looked up from the market ID and ticker of the resolved token.
            string tikr = Symbols.Symbols.Ticker(tkScrip);
            string isin = Symbols.Groups.GetIsinNumber(Symbols.Symbols.MarketID(tkScrip), tikr);

            string strsoldType = "";
            if (cbTransType.SelectedIndex == 1)
            {
                bool scripHold = false;
                strsoldType = "sold";
                // Every holding is scanned. One match of portfolio name and token is enough; for
                // example, holding the token only in another portfolio gives NOSCRIP.
                foreach (ConsolidatedHoldings ch in PortfolioManagement.ConsHoldings)
                {
                    if (ch.Portfolio != null && ch.Portfolio.Name == nt.Portfolio.Name && ch.Token == tkScrip)
                    {
                        scripHold = true;
                    }
                }
                if (!scripHold)
                {
                    ShowMessage("NOSCRIP");
                    return;
                }
                // A sale may not exceed the shares still held in this portfolio.
                if (getAvailbleQty(tkScrip) < qty)
                {
                    ShowMessage("MSG_QTYNOTVALID");
                    return;
                }
            }
            else
            {
                strsoldType = "bought";
            }

            // Cancel here keeps the dialog open with all inputs intact.
            if(ConfirmBox.Show("You have " + strsoldType + " " + qty.ToString() + " shares of " +
                               Symbols.Symbols.Name(tkScrip) + " @ " + price.ToString() + "\r\non " +
                               dateTimeTrans.Value.ToString("dd MMM yyyy") + " under " + nt.Portfolio.Name,
                               ConfirmBox.Buttons.OKCancel, 
                               ConfirmBox.Icons.Question) == System.Windows.Forms.DialogResult.Cancel)
                return;

            // Fields are filled only after the user confirms.
            nt.Token = tkScrip;
            nt.IsinNumber = isin;
            // The type comes from the combo box, not from TransType.
            nt.TransType = cbTransType.SelectedIndex == 0 ? TransactionType.BUY : TransactionType.SELL;
            nt.TransDate = dateTimeTrans.Value;
            nt.Price = price;
            nt.Quantity = qty;
            //If the transaction type is Buy, add block of shares as holding
            // that will be tagged to original purchases 
            if (nt.TransType == TransactionType.BUY)
                nt.HoldingQty = qty;
            nt.CommPaid = comm;
            // tbNote.MaxLength limits the note to 50 characters.
            nt.Note = tbNote.Text;

            // This is the only path that sets OK; the caller reads the result from NewTransaction.
            NewTransaction = nt;
            // Setting DialogResult closes the modal dialog and returns OK to ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Backing field for NewTransaction. It stays null unless Save succeeds or a caller sets
        /// it.
        /// </summary>
        Transaction t;

        public Transaction NewTransaction { get { return t; } set { t = value; } }

        /// <summary>
        /// Looks up the message text by key and shows it with an error icon and an OK button.
        /// </summary>
        void ShowMessage(string msg)
        {
            ConfirmBox.Show(Strings.Strings.Get(msg), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
        }

        /// <summary>
        /// Sums the open HoldingQty of every transaction for this token in the selected portfolio.
        /// For example, two buys still holding 10 and 5 give 15, and no match gives 0. Portfolios
        /// are matched by name, looked up through cbPortfolio.SelectedIndex. This needs a selection
        /// and the combo items in the same order as PortfolioManagement.portfolios.
        /// </summary>
        uint getAvailbleQty(int tok)
        {
            uint availQty = 0;
            foreach (Transaction t in PortfolioManagement.Transactions)
            {
                if (t.Portfolio != null && t.Portfolio.Name == PortfolioManagement.portfolios[cbPortfolio.SelectedIndex].Name)
                {
                    if (t.Token == tok && t.HoldingQty > 0)
                        availQty += t.HoldingQty;
                }
            }
            return availQty;
        }

        /// <summary>
        /// buttonCancel.DialogResult already gives the same result. NewTransaction is left unset.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

        }

        /// <summary>
        /// Also called directly with null arguments after a type change or a picked symbol. In Sell
        /// mode with no shares held it returns early, skipping the price download and commission.
        /// When the text is blank, symtoken keeps its last value, so the price below is fetched for
        /// that token.
        /// </summary>
        private void txtsymbol_Leave(object sender, EventArgs e)
        {
            if (txtsymbol.Text.Trim() != "")
            {
                // A symbol that is not in the map sets symtoken to 0.
                symtoken = AllSymList(txtsymbol.Text.Trim());
                if (issubscription)
                {
                    DataSubscription();
                }
                if (cbTransType.SelectedIndex == 1)
                {
                    try
                    {
                        if (getAvailbleQty(symtoken) > 0)
                            tbQty.Text = getAvailbleQty(symtoken).ToString();
                        else
                        {
                            tbPrice.Text = "";
                            tbQty.Text = "";
                            ShowMessage("NOSCRIP");
                            epSymbols.SetError(txtsymbol, Strings.Strings.Get("NOSCRIP"));
                            return;
                        }
                    }
                    catch
                    {
                        txtsymbol.Text = "";
                        tbPrice.Text = "";
                        tbQty.Text = "";
                        epSymbols.Clear();
                        ShowMessage("MSG_ENTERVALUE");
                    }
                }
            }

            // Removes any earlier symbol error once the symbol passes the checks above.
            epSymbols.Clear();
            //Set Todays Closing Price
           tbPrice.Text = DownloadClosePriceFromServer(symtoken, dateTimeTrans.Value.ToString("yyyyMMdd"));

            
            // Price was just replaced, so commission is recomputed to match.
            CalculateCommission();
        }

        /// <summary>
        /// Commission is recalculated only when a field loses focus, not on each keystroke.
        /// </summary>
        private void tbPrice_Leave(object sender, EventArgs e)
        {
            CalculateCommission();
        }

        private void tbQty_Leave(object sender, EventArgs e)
        {
            CalculateCommission();
        }

        /// <summary>
        /// Commission is price times quantity times the portfolio rate, divided by 100, to two
        /// decimals. For example 250 × 40 × 0.5 / 100 = 50.00. Unparsable price or quantity counts
        /// as 0. If no portfolio name matches, the field keeps its previous text. Any commission
        /// the user typed is replaced each time price or quantity loses focus.
        /// </summary>
        void CalculateCommission()
        {
            double price;
            double.TryParse(tbPrice.Text.Trim(), out price);
            double qty;
            double.TryParse(tbQty.Text.Trim(), out qty);
            // There is no break, so if two portfolios share a name, the last match sets the text.
            foreach (Portfolio p in PortfolioManagement.portfolios)
            {
                if (p.Name == cbPortfolio.Text.Trim())
                {
                    tbCommPaid.Text = ((price * qty * p.CommissionRate) / 100.0).ToString("F2");
                }
            }
        }

        /// <summary>
        /// Shared by the KeyDown and KeyPress pair on the price, quantity and commission boxes.
        /// KeyDown decides, and the KeyPress that follows suppresses the character.
        /// </summary>
        bool nonNumberEntered = false;
        // https://social.msdn.microsoft.com/Forums/vstudio/en-US/7b094e85-c5a9-4faa-9f26-8ecb42f11530/allow-only-numeric-character-in-a-textbox?forum=csharpgeneral
        private void textBoxOpeningBalance_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumberEntered = false;
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Back && e.KeyValue != (int)Keys.OemPeriod && e.KeyValue != (int)Keys.Decimal)
                    {
                        nonNumberEntered = true;
                    }
                }
            }
        }

        // https://social.msdn.microsoft.com/Forums/vstudio/en-US/7b094e85-c5a9-4faa-9f26-8ecb42f11530/allow-only-numeric-character-in-a-textbox?forum=csharpgeneral
        private void textBoxOpeningBalance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled stops the character from reaching the text box.
            if (nonNumberEntered == true)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wired to TextChanged on both tbPrice and tbQty.
        /// </summary>
        private void tbPrice_TextChanged(object sender, EventArgs e)
        {
            double price;
            double.TryParse(tbPrice.Text, out price);

            double qty;
            double.TryParse(tbQty.Text, out qty);

        }

        private void cbosymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the sell dropdown drives this. The price is fetched first, and if nothing is
            // held both price and quantity are cleared.
            if (cbTransType.SelectedIndex == 1)
            {
                try
                {

                    if (cbosymbol.SelectedItem.ToString() != "")
                    {
                        symtoken = AllSymList(cbosymbol.SelectedItem.ToString());
                    }

                    // The held quantity is read before the price download, and a zero result then
                    // clears both fields.
                    uint qty = getAvailbleQty(symtoken);
                    tbPrice.Text = DownloadClosePriceFromServer(symtoken, dateTimeTrans.Value.ToString("yyyyMMdd"));
                    if (qty > 0)
                        tbQty.Text = getAvailbleQty(symtoken).ToString();
                    else
                    {
                        tbPrice.Text = "";
                        tbQty.Text = "";
                        ShowMessage("NOSCRIP");
                        epSymbols.SetError(txtsymbol, Strings.Strings.Get("NOSCRIP"));
                    }
                }
                catch
                {
                    txtsymbol.Text = "";
                    tbPrice.Text = "";
                    tbQty.Text = "";
                    epSymbols.Clear();
                    ShowMessage("MSG_ENTERVALUE");
                }
            }
        }

        private void DateTimeTrans_ValueChanged(object sender, EventArgs e)
        {
            // Before any symbol is chosen, symtoken is 0.
            tbPrice.Text = DownloadClosePriceFromServer(symtoken, dateTimeTrans.Value.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Today is judged from the picker value, not from the date argument. For today the live
        /// price is read; for any other day a daily bar is requested with the same start and end
        /// date, so one row comes back. A null reply or one starting with "!No data" (any case)
        /// yields an empty price, which the Save check then rejects.
        /// </summary>
        private string DownloadClosePriceFromServer(int token, string date)
        {
            if(dateTimeTrans.Value.Date == DateTime.Now.Date)
            {
                return Data.Symbol.Value(token, "SYMBOL_TPRICE");        
            }
            // The reply is read as comma-separated text, with the close value at the position
            // picked below.
            string link = EndPointService.GetHandlerData(
                "https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&sd={2}&ed={3}&r=1", 
                new object[] { Core.LoginManager.DataserverIp, token, date, date }, false, 0, null);
            if (link == null || link.StartsWith("!No data", StringComparison.OrdinalIgnoreCase))
            {
                return "";
            }
            else
            {
                // Empty fields are dropped before indexing, which shifts the positions that
                // follow. Field 4 is the fifth value; for "x,10,12,9,11" it is "11".
                string[] arr = link.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                //Close Index
                return arr[4].Trim();
            }
        }

        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel labelPortfolio;
        private CLabel labelTransDate;
        private CLabel labelTransType;
        private CLabel labelPrice;
        private CLabel labelQty;
        private CLabel labelCommPaid;
        private CLabel labelNote;
        private Button buttonOk;
        private ComboBox cbPortfolio;
        private ComboBox cbTransType;
        private DateTimePicker dateTimeTrans;
        private TextBox tbPrice;
        private TextBox tbCommPaid;
        private TextBox tbNote;
        private Button buttonCancel;
        private TextBox tbQty;
        private TextBox txtsymbol;
        private CLabel labelSymbol;
        private Button btnsymbol;
        private ErrorProvider epSymbols;
        private ComboBox cbosymbol;

        /// <summary>
        /// Disposes the components container, which holds the error provider created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtsymbol and cbosymbol share cell (1,3). cbTransType_SelectedIndexChanged shows only
        /// one of them at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.labelPortfolio = new CLabel();
            this.labelTransDate = new CLabel();
            this.labelTransType = new CLabel();
            this.cbPortfolio = new ComboBox();
            this.cbTransType = new ComboBox();
            this.dateTimeTrans = new DateTimePicker();
            this.tbPrice = new TextBox();
            this.tbQty = new TextBox();
            this.tbCommPaid = new TextBox();
            this.labelSymbol = new CLabel();
            this.labelPrice = new CLabel();
            this.labelQty = new CLabel();
            this.labelNote = new CLabel();
            this.labelCommPaid = new CLabel();
            this.tbNote = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.txtsymbol = new TextBox();
            this.btnsymbol = new Button();
            this.cbosymbol = new ComboBox();
            this.epSymbols = new ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.epSymbols)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 109F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 157F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 43F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.labelPortfolio, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelTransDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelTransType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbPortfolio, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbTransType, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dateTimeTrans, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbPrice, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbQty, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbCommPaid, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelSymbol, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelPrice, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelQty, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelNote, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelCommPaid, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.tbNote, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtsymbol, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnsymbol, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbosymbol, 1, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new Size(401, 279);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelPortfolio
            // 
            this.labelPortfolio.Anchor = AnchorStyles.Left;
            this.labelPortfolio.AutoSize = true;
            this.labelPortfolio.ForeColor = Color.Black;
            this.labelPortfolio.Location = new Point(3, 8);
            this.labelPortfolio.Margin = new Padding(3);
            this.labelPortfolio.Name = "labelPortfolio";
            this.labelPortfolio.Size = new Size(46, 14);
            this.labelPortfolio.TabIndex = 0;
            this.labelPortfolio.Text = "Portfolio";
            // 
            // labelTransDate
            // 
            this.labelTransDate.Anchor = AnchorStyles.Left;
            this.labelTransDate.AutoSize = true;
            this.labelTransDate.ForeColor = Color.Black;
            this.labelTransDate.Location = new Point(3, 38);
            this.labelTransDate.Margin = new Padding(3);
            this.labelTransDate.Name = "labelTransDate";
            this.labelTransDate.Size = new Size(89, 14);
            this.labelTransDate.TabIndex = 1;
            this.labelTransDate.Text = "Transaction Date";
            // 
            // labelTransType
            // 
            this.labelTransType.Anchor = AnchorStyles.Left;
            this.labelTransType.AutoSize = true;
            this.labelTransType.ForeColor = Color.Black;
            this.labelTransType.Location = new Point(3, 68);
            this.labelTransType.Margin = new Padding(3);
            this.labelTransType.Name = "labelTransType";
            this.labelTransType.Size = new Size(90, 14);
            this.labelTransType.TabIndex = 2;
            this.labelTransType.Text = "Transaction Type";
            // 
            // cbPortfolio
            // 
            this.cbPortfolio.Anchor = AnchorStyles.Left;
            this.cbPortfolio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPortfolio.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbPortfolio.FormattingEnabled = true;
            this.cbPortfolio.Location = new Point(112, 4);
            this.cbPortfolio.Name = "cbPortfolio";
            this.cbPortfolio.Size = new Size(151, 22);
            this.cbPortfolio.TabIndex = 0;
            this.cbPortfolio.SelectedIndexChanged += new EventHandler(this.cbPortfolio_SelectedIndexChanged);
            // 
            // cbTransType
            // 
            this.cbTransType.Anchor = AnchorStyles.Left;
            this.cbTransType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTransType.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbTransType.FormattingEnabled = true;
            this.cbTransType.Location = new Point(112, 64);
            this.cbTransType.Name = "cbTransType";
            this.cbTransType.Size = new Size(151, 22);
            this.cbTransType.TabIndex = 2;
            this.cbTransType.SelectedIndexChanged += new EventHandler(this.cbTransType_SelectedIndexChanged);
            // 
            // dateTimeTrans
            // 
            this.dateTimeTrans.Anchor = AnchorStyles.Left;
            this.dateTimeTrans.CustomFormat = "dd MMM yyyy";
            this.dateTimeTrans.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dateTimeTrans.Format = DateTimePickerFormat.Custom;
            this.dateTimeTrans.Location = new Point(112, 35);
            this.dateTimeTrans.Name = "dateTimeTrans";
            this.dateTimeTrans.Size = new Size(151, 20);
            this.dateTimeTrans.TabIndex = 1;
            this.dateTimeTrans.ValueChanged += new EventHandler(this.DateTimeTrans_ValueChanged);
            // 
            // tbPrice
            // 
            this.tbPrice.Anchor = AnchorStyles.Left;
            this.tbPrice.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbPrice.Location = new Point(112, 125);
            this.tbPrice.Name = "tbPrice";
            this.tbPrice.Size = new Size(151, 20);
            this.tbPrice.TabIndex = 5;
            this.tbPrice.TextAlign = HorizontalAlignment.Right;
            this.tbPrice.TextChanged += new EventHandler(this.tbPrice_TextChanged);
            this.tbPrice.KeyDown += new KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.tbPrice.KeyPress += new KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            this.tbPrice.Leave += new EventHandler(this.tbPrice_Leave);
            // 
            // tbQty
            // 
            this.tbQty.Anchor = AnchorStyles.Left;
            this.tbQty.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbQty.Location = new Point(112, 155);
            this.tbQty.Name = "tbQty";
            this.tbQty.Size = new Size(151, 20);
            this.tbQty.TabIndex = 6;
            this.tbQty.TextAlign = HorizontalAlignment.Right;
            this.tbQty.TextChanged += new EventHandler(this.tbPrice_TextChanged);
            this.tbQty.KeyDown += new KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.tbQty.KeyPress += new KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            this.tbQty.Leave += new EventHandler(this.tbQty_Leave);
            // 
            // tbCommPaid
            // 
            this.tbCommPaid.Anchor = AnchorStyles.Left;
            this.tbCommPaid.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbCommPaid.Location = new Point(112, 185);
            this.tbCommPaid.Name = "tbCommPaid";
            this.tbCommPaid.Size = new Size(151, 20);
            this.tbCommPaid.TabIndex = 7;
            this.tbCommPaid.TextAlign = HorizontalAlignment.Right;
            this.tbCommPaid.KeyDown += new KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.tbCommPaid.KeyPress += new KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            // 
            // labelSymbol
            // 
            this.labelSymbol.Anchor = AnchorStyles.Left;
            this.labelSymbol.AutoSize = true;
            this.labelSymbol.ForeColor = Color.Black;
            this.labelSymbol.Location = new Point(3, 98);
            this.labelSymbol.Margin = new Padding(3);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new Size(42, 14);
            this.labelSymbol.TabIndex = 7;
            this.labelSymbol.Text = "Symbol";
            // 
            // labelPrice
            // 
            this.labelPrice.Anchor = AnchorStyles.Left;
            this.labelPrice.AutoSize = true;
            this.labelPrice.ForeColor = Color.Black;
            this.labelPrice.Location = new Point(3, 128);
            this.labelPrice.Margin = new Padding(3);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new Size(31, 14);
            this.labelPrice.TabIndex = 8;
            this.labelPrice.Text = "Price";
            // 
            // labelQty
            // 
            this.labelQty.Anchor = AnchorStyles.Left;
            this.labelQty.AutoSize = true;
            this.labelQty.ForeColor = Color.Black;
            this.labelQty.Location = new Point(3, 158);
            this.labelQty.Margin = new Padding(3);
            this.labelQty.Name = "labelQty";
            this.labelQty.Size = new Size(75, 14);
            this.labelQty.TabIndex = 9;
            this.labelQty.Text = "Quantity (Qty)";
            // 
            // labelNote
            // 
            this.labelNote.Anchor = AnchorStyles.Left;
            this.labelNote.AutoSize = true;
            this.labelNote.ForeColor = Color.Black;
            this.labelNote.Location = new Point(3, 224);
            this.labelNote.Margin = new Padding(3);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new Size(77, 14);
            this.labelNote.TabIndex = 10;
            this.labelNote.Text = "Note (50 char)";
            // 
            // labelCommPaid
            // 
            this.labelCommPaid.Anchor = AnchorStyles.Left;
            this.labelCommPaid.AutoSize = true;
            this.labelCommPaid.ForeColor = Color.Black;
            this.labelCommPaid.Location = new Point(3, 188);
            this.labelCommPaid.Margin = new Padding(3);
            this.labelCommPaid.Name = "labelCommPaid";
            this.labelCommPaid.Size = new Size(64, 14);
            this.labelCommPaid.TabIndex = 11;
            this.labelCommPaid.Text = "Commission";
            // 
            // tbNote
            // 
            this.tbNote.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.tbNote, 2);
            this.tbNote.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbNote.Location = new Point(112, 213);
            this.tbNote.MaxLength = 50;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.ScrollBars = ScrollBars.Vertical;
            this.tbNote.Size = new Size(194, 36);
            this.tbNote.TabIndex = 8;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new Point(191, 256);
            this.buttonOk.Margin = new Padding(0);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "Save";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new Point(267, 256);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // txtsymbol
            // 
            this.txtsymbol.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.txtsymbol, 2);
            this.txtsymbol.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtsymbol.Location = new Point(112, 95);
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new Size(194, 20);
            this.txtsymbol.TabIndex = 3;
            this.txtsymbol.Leave += new EventHandler(this.txtsymbol_Leave);
            // 
            // btnsymbol
            // 
            this.btnsymbol.Anchor = AnchorStyles.Left;
            this.btnsymbol.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnsymbol.Location = new Point(365, 94);
            this.btnsymbol.Name = "btnsymbol";
            this.btnsymbol.Size = new Size(24, 22);
            this.btnsymbol.TabIndex = 4;
            this.btnsymbol.Text = "...";
            this.btnsymbol.UseVisualStyleBackColor = true;
            this.btnsymbol.Click += new EventHandler(this.btnsymbol_Click);
            // 
            // cbosymbol
            // 
            this.cbosymbol.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.cbosymbol, 2);
            this.cbosymbol.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbosymbol.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbosymbol.Location = new Point(312, 94);
            this.cbosymbol.Name = "cbosymbol";
            this.cbosymbol.Size = new Size(47, 22);
            this.cbosymbol.TabIndex = 3;
            this.cbosymbol.Visible = false;
            this.cbosymbol.SelectedIndexChanged += new EventHandler(this.cbosymbol_SelectedIndexChanged);
            // 
            // epSymbols
            // 
            this.epSymbols.ContainerControl = this;
            // 
            // FrmTransaction
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(401, 279);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FrmTransaction";
            this.Load += new EventHandler(this.FrmTransaction_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.epSymbols)).EndInit();
            this.ResumeLayout(false);
        }
      
    }

}
