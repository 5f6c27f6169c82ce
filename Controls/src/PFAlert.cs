/*
 * Builds and edits price alerts for either one symbol in a portfolio or a whole portfolio, writing
 * them through PFAlertManagement. Each constructor runs initText first, which fills the portfolio,
 * symbol, type and criteria lists; the edit and token constructors then load their values on top
 * of those lists. Portfolio choice drives the symbol list through AutoFillSymbols, and symbol
 * choice sets the shared token field through the map it builds. Saving checks the inputs against
 * PortfolioManagement.ConsHoldings, replaces the alert, persists all alerts and closes the host
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppLogs;
using Core;
using Symbols;
using Strings;
using WL;

namespace Controls
{
    public partial class PFAlert : System.Windows.Forms.UserControl
    {
        #region Fields
        /// <summary>
        /// The alert shown by the control; saving replaces it with a newly built Alert, and a
        /// failed save puts the previous one back when editing.
        /// </summary>
        public Alert localAlert;
        /// <summary>
        /// When true, saving first removes localAlert from PFAlertManagement.Alerts so the edited
        /// alert is replaced rather than added twice.
        /// </summary>
        public bool IsEdit = false;
        /// <summary>
        /// Token of the chosen symbol; set by symbol selection, the choose-symbol dialog and the
        /// constructors, and passed to the new Alert on save.
        /// </summary>
        public int token;
        /// <summary>
        /// Maps each ticker in the selected portfolio to its token; when two holdings share a
        /// ticker, the first token found is kept.
        /// </summary>
        private Dictionary<string, int> _allsymlist;
        #endregion

        #region Constructor
        public PFAlert()
        {
            InitializeComponent();
            initText();
            // A fresh Alert is used only as the rollback target; save builds its own Alert from
            // the controls.
            localAlert = new Alert();
            if (cboPortfolio != null && cboPortfolio.Items.Count > 0)
            {
                cboPortfolio.SelectedIndex = 0;
            }
            if (cboType != null && cboType.Items.Count > 0)
            {
                cboType.SelectedIndex = 0;
            }
            if (cboCriteria != null && cboCriteria.Items.Count > 0)
            {
                cboCriteria.SelectedIndex = 0;
            }
        }

        public PFAlert(Alert alrt)
        {
            InitializeComponent();
            initText();
            // Checking the portfolio option runs its CheckedChanged handler, which unchecks the
            // symbol option and clears the symbol selection; the other option is then disabled so
            // an existing alert cannot switch kind.
            localAlert = alrt;
            token = localAlert.Token;
            if (alrt.IsPortfolioAlert)
            {
                radiobtnPortfolio.Checked = true;
                radiobtnSymbol.Enabled = false;
                txtAlertname.Text = alrt.PortfolioAlertName;
            }
            if (radiobtnSymbol.Checked == true)
            {
                radiobtnPortfolio.Enabled = false;
            }
            cboPortfolio.SelectedItem = alrt.PortfolioName;
            token = localAlert.Token;
            cboSymbol.Text = PortfolioManagement.FrameScripToken(token);
            cboSymbol.Text = Symbols.Symbols.Name(token);
            // Only the last assignment decides the selection: if the ticker is in the list for the
            // selected portfolio, selecting it also sets token through
            // cboSymbol_SelectedIndexChanged.
            cboSymbol.SelectedItem = Symbols.Symbols.Ticker(token);
            token = localAlert.Token;
            // These casts depend on initText adding one combo entry per enum value, in value
            // order.
            cboType.SelectedIndex = (int)localAlert.Type;
            cboCriteria.SelectedIndex = (int)localAlert.Criteria;
            txtBoxAlertValue.Text = localAlert.Value.ToString();
        }

        /// <summary>
        /// Chains to the default constructor, so the lists are filled before the symbol is
        /// preselected by ticker.
        /// </summary>
        public PFAlert(int tkn)
            : this()
        {
            localAlert.Token = tkn;
            cboSymbol.SelectedItem = Symbols.Symbols.Ticker(tkn);
            token = tkn;
        }

        public static void ShowFrm()
        {
            // Opens the form without waiting for it to close.
            FrmPFAlert newpfFrm = new FrmPFAlert();
            newpfFrm.Show();
        }
        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region private method
        private void initText()
        {
            _allsymlist = new Dictionary<string, int>();
            this.Text = Strings.Strings.Get("NEWALERT");
            if (lblPortfolio == null) return;
            lblPortfolio.Text = Strings.Strings.Get("PORTFOLIO");
            lblSymbol.Text = Strings.Strings.Get("SYMBOL");
            groupBoxChooseSymbol.Text = Strings.Strings.Get("CHOOSESYMBOL");
            groupBoxConditions.Text = Strings.Strings.Get("ALERTCONDITION");
            lblType.Text = Strings.Strings.Get("ALERTTYPE");
            lblCriteria.Text = Strings.Strings.Get("CRITERIA");
            lblValue.Text = Strings.Strings.Get("ALERTVAL");
            // Setting the symbol option here runs its handler before any symbols are loaded, so
            // symbol mode is the starting state.
            radiobtnPortfolio.Checked = false;
            radiobtnSymbol.Checked = true;
            cboPortfolio.Items.Clear();
            for (int i = 0; i < PortfolioManagement.portfolios.Count; i++)
            {
                cboPortfolio.Items.Add(PortfolioManagement.portfolios[i].Name);
            }
            if (cboPortfolio.SelectedIndex < 0 && cboPortfolio.Items.Count > 0)
            {
                // Selecting the first portfolio raises SelectedIndexChanged, which already calls
                // AutoFillSymbols; the explicit call below repeats it.
                cboPortfolio.SelectedIndex = 0;
            }
            AutoFillSymbols();
            cboSymbol.Text = Symbols.Symbols.Name(token);
            cboType.Items.Clear();
            for (int i = 0; i < Enum.GetNames(typeof(AlertType)).Length; i++)
            {
                // Parsing the number string gives the enum value, so combo entry i holds the
                // localized name of value i.
                string alertType = Enum.Parse(typeof(AlertType), i.ToString()).ToString();
                cboType.Items.Add(Strings.Strings.Get(alertType));
            }
            cboType.SelectedIndex = 0;
            cboCriteria.Items.Clear();
            for (int j = 0; j < Enum.GetNames(typeof(AlertCriteria)).Length; j++)
            {
                string criteria = Enum.Parse(typeof(AlertCriteria), j.ToString()).ToString();
                cboCriteria.Items.Add(Strings.Strings.Get(criteria));
            }
            cboCriteria.SelectedIndex = 0;
            btnSave.Text = Strings.Strings.Get("SAVE");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
        }

        /// <summary>
        /// Collects the distinct tickers of holdings whose portfolio name matches the selected
        /// portfolio, then reloads the symbol combo from them. The map is stored before items are
        /// added, so selecting the first item lets cboSymbol_SelectedIndexChanged find its token.
        /// </summary>
        private void AutoFillSymbols()
        {
            Dictionary<string, int> symlist = new Dictionary<string, int>();
            for (int k = 0; k < PortfolioManagement.ConsHoldings.Count; k++)
            {
                if (PortfolioManagement.ConsHoldings[k].Portfolio != null)
                {
                    if (PortfolioManagement.ConsHoldings[k].Portfolio.Name == cboPortfolio.SelectedItem.ToString()) //chng for getting scrip list of selected pf
                    {
                        int tkn = PortfolioManagement.ConsHoldings[k].Token;
                        string tkr = Symbols.Symbols.Ticker(tkn);
                        if (!symlist.ContainsKey(tkr))
                        {
                            symlist.Add(tkr, tkn);
                        }
                    }
                }
            }
            _allsymlist = symlist;
            if (_allsymlist == null) return;
            cboSymbol.Items.Clear();
            foreach (string sym in _allsymlist.Keys)
            {
                cboSymbol.Items.Add(sym);
            }
            if (cboSymbol.Items.Count > 0)
            {
                cboSymbol.SelectedIndex = 0;
            }
            cboSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }
        #endregion
        #region Events
        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection cleared to -1 leaves token unchanged.
            if (cboSymbol.SelectedItem != null && _allsymlist.ContainsKey(cboSymbol.SelectedItem.ToString()))
            {
                token = (_allsymlist[cboSymbol.SelectedItem.ToString()]);
            }
        }

        /// <summary>
        /// Validates in order: a symbol in symbol mode, an alert name in portfolio mode, then a
        /// matching holding. Symbol mode needs a holding in the chosen portfolio with the current
        /// token; portfolio mode needs any holding in that portfolio. The parsed value must be
        /// above zero, and portfolio, type and criteria must be selected.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            Alert oldAlert = localAlert;
            try
            {
                if (radiobtnSymbol.Checked)
                {
                    if (cboSymbol.SelectedItem == null || String.IsNullOrWhiteSpace(cboSymbol.SelectedItem.ToString()))
                    {
                        ConfirmBox.Show(Strings.Strings.Get("MSG_ENTERSYMBOL"));
                        return;
                    }
                }
                if (radiobtnPortfolio.Checked)
                {
                    if (String.IsNullOrEmpty(txtAlertname.Text))
                    {
                        ConfirmBox.Show("Portfolio alert name should not be empty..");
                        return;
                    }
                }
                bool bflag = false;
                foreach (ConsolidatedHoldings ch in PortfolioManagement.ConsHoldings)
                {
                    if (radiobtnSymbol.Checked)
                    {
                        if (ch.Portfolio != null && cboPortfolio.SelectedItem.ToString() == ch.Portfolio.Name && ch.Token == token)
                        {
                            bflag = true;
                            break;
                        }
                    }
                    else if (radiobtnPortfolio.Checked)
                    {
                        if (ch.Portfolio != null && cboPortfolio.SelectedItem.ToString() == ch.Portfolio.Name)
                        {
                            bflag = true;
                            break;
                        }
                    }

                }
                if (!bflag)
                {
                    ConfirmBox.Show(Strings.Strings.Get("NOSCRIP"), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    return;
                }
                double newValue;
                // A failed parse leaves 0, so text like "abc" is rejected by the check below,
                // while "12.5" passes as 12.5.
                double.TryParse(txtBoxAlertValue.Text.Trim(), out newValue);
                if (newValue <= 0 || cboPortfolio.SelectedIndex == -1 || cboType.SelectedIndex == -1 || cboCriteria.SelectedIndex == -1)
                {
                    ConfirmBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"));
                    return;
                }
                if (IsEdit)
                {
                    PFAlertManagement.Alerts.Remove(localAlert);
                }
                // The alert is rebuilt from the controls; the portfolio alert name is passed in
                // both modes.
                localAlert = new Alert(token, cboPortfolio.SelectedItem.ToString(),
                (AlertType)cboType.SelectedIndex,
                (AlertCriteria)cboCriteria.SelectedIndex,
                double.Parse(txtBoxAlertValue.Text),
                isportfolioAlert: radiobtnPortfolio.Checked, PortfolioAlertName: txtAlertname.Text);
                PFAlertManagement.addAlerts(localAlert);
                PFAlertManagement.SaveAlerts();
            }
            catch (Exception ex)
            {
                // Failures are logged and shown, the previous alert is kept, and the form stays open.
                Logs.Write(ex);
                // Removes whichever alert localAlert refers to at the failure point; when editing,
                // the previous alert is then added back.
                PFAlertManagement.Alerts.Remove(localAlert);
                if (IsEdit)
                {
                    localAlert = oldAlert;
                    PFAlertManagement.addAlerts(localAlert);
                }
                ConfirmBox.Show(ex.Message, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            ((System.Windows.Forms.Form)this.Parent).Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Form)this.Parent).Close();
        }

        /// <summary>
        /// Accepts digits, backspace (char 8) and one decimal point; with "12.5" already entered, a
        /// second '.' is rejected, as is any other key.
        /// </summary>
        private void txtBoxAlertValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case (char)8:
                    break;
                case '.':
                    if (txtBoxAlertValue.Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Every type change shows the criteria and value inputs and enables criteria, whatever
        /// type was chosen.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboCriteria.Enabled = true;
            lblCriteria.Visible = true;
            cboCriteria.Visible = true;
            lblValue.Visible = true;
            txtBoxAlertValue.Visible = true;
        }

        private void btnChooseSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog supplies the token directly; the caption and symbol text are
                // refreshed from it.
                var dlg = SDlg.SymbolsSelectionDialog.Instance(true);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    token = dlg.Token;
                    this.Text = Strings.Strings.Get("NEWALERT") + "-" + Symbols.Symbols.Name(token);
                    // The framed symbol text is shown only when the symbol's market is active;
                    // otherwise the symbol text is blanked, while token keeps the chosen value.
                    if (UC.IsActiveMarket(UC.GetMarketID(Symbols.Symbols.MarketName(token))))
                    {
                        cboSymbol.Text = PortfolioManagement.FrameScripToken(token);
                    }
                    else
                    {
                        cboSymbol.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog are only logged; token and caption keep whatever was set
                // before the failure.
                Logs.Write(ex);
            }
        }


        #endregion

        private void cboPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the symbol list for the new portfolio, which also resets token to the first
            // listed symbol when there is one.
            AutoFillSymbols();
        }

        /// <summary>
        /// The two options sit in different containers, and WinForms groups radio buttons by
        /// parent, so each handler unchecks the other option itself.
        /// </summary>
        private void radiobtnPortfolio_CheckedChanged(object sender, EventArgs e)
        {
            if (radiobtnPortfolio.Checked)
            {
                lblPortfolio.Enabled = true;
                cboPortfolio.Enabled = true;
                lblSymbol.Enabled = false;
                cboSymbol.Enabled = false;
                // Clearing the selection does not reset token, which keeps the last chosen symbol.
                cboSymbol.SelectedIndex = -1;
                Lblalertname.Enabled = true;
                txtAlertname.Enabled = true;
                btnChooseSymbol.Enabled = false;
                radiobtnSymbol.Checked = false;
            }
        }

        private void radiobtnSymbol_CheckedChanged(object sender, EventArgs e)
        {
            if (radiobtnSymbol.Checked)
            {
                lblPortfolio.Enabled = false;
                // The portfolio combo stays enabled in symbol mode because the symbol list is
                // built from the selected portfolio.
                cboPortfolio.Enabled = true;
                lblSymbol.Enabled = true;
                cboSymbol.Enabled = true;
                if (cboSymbol.Items.Count > 0)
                {
                    cboSymbol.SelectedIndex = 0;
                }
                btnChooseSymbol.Enabled = true;
                Lblalertname.Enabled = false;
                txtAlertname.Enabled = false;
                radiobtnPortfolio.Checked = false;
            }
        }
    }
}
