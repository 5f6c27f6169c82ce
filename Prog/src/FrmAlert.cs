/*
 * Lets the user create or edit an alert on a symbol, an exchange index or a custom index, and
 * shows that instrument's live figures while the form is open. The constructors, SetText and the
 * three choose buttons set token, indName and the two mode flags, and FrmAlert_Load,
 * loadAlertTypeCombo, WriteLabelValues and buttonSave_Click all branch on that shared state. A
 * one-second timer calls WriteLabelValues, and any market change stops it until a later step
 * restarts it. Save validates the input, removes an edited alert, builds a new Alert from combo
 * positions and radio buttons, adds it to AlertManager and closes. OnFormClosing then drops the
 * theme subscription and releases the on-demand token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;
using Data;
using Strings;
using Symbols;
using WL;
using Prog;
using Prog.Alertmanager;
using SDlg;

namespace Prog
{
    /// <summary>
    /// The mode is held in two flags. Both false means a symbol, isIndices means an exchange index,
    /// and isCustomIndices means a custom index. The type list, the figure lookup and the save
    /// branch each read these flags, so every path that changes the chosen instrument must set them
    /// before it calls loadAlertTypeCombo.
    /// </summary>
    public class FrmAlert : WSForm
    {
        /// <summary>
        /// Windows message sent when a key is released.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        /// <summary>
        /// One tooltip serves all three choose buttons. Each hover handler sets the text for its
        /// own button again.
        /// </summary>
        ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Set only through the object initializer in ShowFrm(a, isEdit), so it is false while
        /// either constructor runs and true by the time FrmAlert_Load runs on Show.
        /// </summary>
        bool IsEdit = false;
        /// <summary>
        /// Set by SetText for a named index, by FrmAlert_Load for a short positive token and by
        /// btnChooseIndices. btnChooseSymbol and the symbol path of FrmAlert_Load clear it.
        /// </summary>
        bool isIndices = false;
        bool isCustomIndices = false;
        /// <summary>
        /// A blank Alert for a new entry, or the caller's alert when editing. Save removes the
        /// edited instance from AlertManager.Alerts and then points this field at the newly built
        /// alert.
        /// </summary>
        public Prog.Alertmanager.Alert localAlert;
        /// <summary>
        /// A token with more than three digits is a symbol, a positive token of up to three digits
        /// is an index position, and -1 is a custom index. Zero, as in a new blank form, matches
        /// none of the FrmAlert_Load branches.
        /// </summary>
        public int token;
        /// <summary>
        /// Name of the chosen index or custom index. When it is non-empty, it wins over the token
        /// in FrmAlert_Load and WriteLabelValues.
        /// </summary>
        public string indName;
        /// <summary>
        /// btnChooseSymbol sets it to the symbol token, btnChooseIndices to the index position and
        /// btnCustomIndex to -1. OnFormClosing releases it only when it is positive.
        /// </summary>
        private int _oldToken;

        public FrmAlert()
        {
            // The designer controls must exist before InitText fills their texts and combos.
            InitializeComponent();
            InitText();
            // The custom index button appears only when FeatureMaster accepts the "CUSTOMINDEX"
            // feature.
            btnCustomIndex.Visible = FeatureMaster.AcceptedSilent("CUSTOMINDEX");
            localAlert = new Prog.Alertmanager.Alert();
            // This raises cboMarkets_SelectedIndexChanged, which zeroes the figures, stops the
            // timer and puts the select prompt into the symbol box. If the first market is not
            // active, the subscription notice appears while the form is still being built.
            cboMarkets.SelectedIndex = 0;
            // With token still 0, loadAlertTypeCombo built the three-entry index list, so position
            // 0 is target price. A later symbol choice reloads the four-entry list.
            cboType.SelectedIndex = 0;
            cboCriteria.SelectedIndex = 0;
            // These fixed English texts replace the localized ones that InitText just wrote.
            groupBoxChooseSymbol.Text = "Choose Symbol / Index";
            labelSymbols.Text = "Symbol / Index";
        }

        public FrmAlert(Prog.Alertmanager.Alert alrt)
        {
            // InitText clears and refills every combo and resets the selections, so the stored
            // values below are applied only after it.
            InitializeComponent();
            InitText();
            btnCustomIndex.Visible = FeatureMaster.AcceptedSilent("CUSTOMINDEX");
            localAlert = alrt;
            // Setting the market raises cboMarkets_SelectedIndexChanged, which clears the figures
            // and overwrites the symbol text. The symbol or index name must therefore be written
            // after this line.
            cboMarkets.SelectedIndex = localAlert.MarketID;
            // Both values are read only after the market is set, and loadAlertTypeCombo below uses
            // token to choose between the four-entry and three-entry type lists.
            token = localAlert.Token;
            indName = localAlert.IndicesName;
            // IsEdit is still false here, so this call resets the type to position 0. The branches
            // below then apply the stored type.
            loadAlertTypeCombo();
            if (token == -1)
            {
                txtChooseSymbol.Text = indName;
                // Index and custom-index alerts use a three-entry type list without target volume,
                // so stored types from 2 up move down one slot. A stored type 3 selects combo
                // entry 2.
                if ((int)localAlert.Type >= 2)
                    cboType.SelectedIndex = (int)localAlert.Type - 1;
                else
                    cboType.SelectedIndex = (int)localAlert.Type;
            }
            else if (token.ToString().Length > 3)
            {
                // Symbols use the four-entry list, whose positions equal the AlertType values, so
                // no shift is needed.
                txtChooseSymbol.Text = Symbols.Symbols.Name(token);
                cboType.SelectedIndex = (int)localAlert.Type;
            }
            else
            {
                // An index position is shown by its name from the index table, and it uses the
                // same one-slot shift as a custom index.
                txtChooseSymbol.Text = Data.Index.Value(token, "INDEX_NAME");
                if ((int)localAlert.Type >= 2)
                    cboType.SelectedIndex = (int)localAlert.Type - 1;
                else
                    cboType.SelectedIndex = (int)localAlert.Type;
            }
            // The stored criterion is used directly as a position, which relies on the InitText
            // order matching AlertCriteria.
            cboCriteria.SelectedIndex = (int)localAlert.Criteria;
            // The stored value is shown with the default double formatting. Save later parses this
            // text back.
            txtBoxAlertValue.Text = localAlert.Value.ToString();
            // Refreshes the figures at once instead of waiting up to a second for the first timer
            // tick.
            WriteLabelValues();

            // The checks run in rising order and each later match overrides the earlier one, so
            // the furthest expiry wins. An expiry 3 days ahead gives week, 20 days gives month,
            // and more than 5 years gives never. An expiry within a day keeps the designer default
            // of end of day.
            if (localAlert.Expiry > DateTime.Now.AddDays(1))
                rBtnWeek.Checked = true;
            if (localAlert.Expiry > DateTime.Now.AddDays(6))
                rBtnMonth.Checked = true;
            if (localAlert.Expiry > DateTime.Now.AddYears(5))
                rBtnNever.Checked = true;
            // The market change above stopped the timer, so it is started again here.
            updateDataTimer.Enabled = true;
        }

        /// <summary>
        /// Reads the launch arguments into token or indName and then rebuilds the texts and combos
        /// so that the type list fits the new token.
        /// </summary>
        protected override void SetText()
        {
            // Args is either a bare token or an array of token and index name. A non-positive
            // token means the second element is an index name. The token is then set to 1 so the
            // load handler takes the index path (one digit) and uses indName for the caption and
            // prices.
            if (Args is object[])
            {
                object[] os;
                if ((os = (object[])Args) != null && os.Length > 1)
                {
                    // The first element must be a boxed int, or this cast throws.
                    token = (int)os[0];
                    if (token > 0)
                    {
                        // A positive token is subscribed on demand. It is not copied into
                        // _oldToken, so OnFormClosing does not release this subscription.
                        DataParseSnap.AddOnDemandFnOTokens(new List<int> { token });
                    }
                    else
                    {
                        indName = os[1].ToString();
                        isIndices = true;
                        token = 1;
                        // The blank alert carries the name, although Save later builds a fresh
                        // alert with the name taken from the text box.
                        localAlert.IndicesName = indName;
                    }
                }
            }
            else
            {
                object o = Args;
                if (o != null)
                {
                    // Any non-null Args that is not an object[] must be a boxed int, or this cast
                    // throws.
                    token = (int)o;
                    DataParseSnap.AddOnDemandFnOTokens(new List<int> { token });
                }
            }
            // The rebuild runs after token and isIndices are set, so loadAlertTypeCombo picks the
            // matching list. It also resets every selection to the first entry.
            InitText();
        }

        /// <summary>
        /// Rebuilds all localized captions and the market, type and criteria lists, and sets the
        /// order pop-up controls and the theme. Both constructors and SetText call it, so each call
        /// discards the current selections.
        /// </summary>
        private void InitText()
        {
            // The caption is always the new-alert text here. ShowFrm for an edit and FrmAlert_Load
            // overwrite it later.
            Text = Strings.Strings.Get("NEWALERT");
            // Designer fields are null until InitializeComponent has run, so in that case only the
            // caption is set.
            if (labelExchange == null)
                return;
            labelExchange.Text = Strings.Strings.Get("EXCHANGE");
            labelSymbols.Text = Strings.Strings.Get("CHOOSESYMBOLALERT");
            groupBoxChooseSymbol.Text = Strings.Strings.Get("CHOOSESYMBOLALERT");
            labelLastTradedPrice.Text = Strings.Strings.Get("SYM_TRADEPRICE");
            labelVolume.Text = Strings.Strings.Get("SYMBOL_TOTVOL");
            labelChgPC.Text = Strings.Strings.Get("SYMBOL_CHANGEPC");
            groupBoxConditions.Text = Strings.Strings.Get("ALERTCONDITION");
            labelType.Text = Strings.Strings.Get("ALERTTYPE");
            labelCriteria.Text = Strings.Strings.Get("CRITERIA");
            labelValue.Text = Strings.Strings.Get("ALERTVAL");
            groupBoxExpiry.Text = Strings.Strings.Get("ALERTEXPIRY");
            rBtnDay.Text = Strings.Strings.Get("ENDOFDAY");
            rBtnMonth.Text = Strings.Strings.Get("ENDOFMONTH");
            rBtnWeek.Text = Strings.Strings.Get("ENDOFWEEK");
            // This caption is a fixed English word and is not looked up in Strings.
            rBtnNever.Text = "Never";
            // Refilling the list leaves it without the earlier selection. The callers set the
            // market again afterwards.
            cboMarkets.Items.Clear();
            // btnChooseIndices selects entry IndexMarketID - 1, which relies on this list
            // following the market IDs in order.
            for (int i = 0; i < UC.GetBrokerMktCount(); ++i)
                cboMarkets.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            // Save compares against this same prompt string to detect that nothing has been
            // chosen.
            txtChooseSymbol.Text = Strings.Strings.Get("CHOOSESYMBOLALERT");
            // The type list depends on the token and mode flags as they are at this moment.
            loadAlertTypeCombo();
            // Save casts the position of the selected entry to AlertCriteria, and the edit
            // constructor sets the position from it, so this order must match that enum.
            cboCriteria.Items.Clear();
            cboCriteria.Items.Add(Strings.Strings.Get("GREATERTHAN"));
            cboCriteria.Items.Add(Strings.Strings.Get("GREATERTHANEQUAL"));
            cboCriteria.Items.Add(Strings.Strings.Get("EQUALTO"));
            cboCriteria.Items.Add(Strings.Strings.Get("LESSERTHAN"));
            cboCriteria.Items.Add(Strings.Strings.Get("LESSTHANEQUAL"));
            cboCriteria.SelectedIndex = 0;
            buttonSave.Text = Strings.Strings.Get("SAVE");
            buttonCancel.Text = Strings.Strings.Get("CANCEL");
            // The details panel takes its direction from its parent instead of the designer's
            // fixed No.
            tableLayoutPanelDetails.RightToLeft = RightToLeft.Inherit;

            // The Buy and Sell choices start disabled. Without a valid OMS login the check box is
            // disabled as well, and no alert gets a pop-up side.
            if (Core.LoginManager.IsOMSValid)
            {
                checkOrderType.Checked = false;
                if (!checkOrderType.Checked)
                {
                    checkOrderType.Checked = false;
                    buyOrder.Enabled = false;
                    sellOrder.Enabled = false;
                }
                else
                {
                    checkOrderType.Checked = true;
                    buyOrder.Enabled = true;
                    sellOrder.Enabled = true;
                }
            }
            else
            {
                checkOrderType.Enabled = false;
                buyOrder.Enabled = false;
                sellOrder.Enabled = false;
            }

            // Applies the current theme colors at once instead of waiting for the next theme
            // event.
            ThemeChanged(null);
            // This subscription is removed again in OnFormClosing.
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Changes colors when the theme change event is fired.
        /// </summary>
        /// <param name="obj"></param>
        private void ThemeChanged(object obj)
        {
            // The three small choose buttons keep black text under every theme.
            btnChooseSymbol.ForeColor =
                btnChooseIndices.ForeColor = btnCustomIndex.ForeColor = Color.Black;
            // Only the message and symbol group boxes take the theme color. The other panels keep
            // their designer colors.
            groupBoxCusMsg.BackColor = groupBoxChooseSymbol.BackColor = Core.Table.Themes.Color1;
        }

        /// <summary>
        /// Symbols get four types, including target volume. Index positions, indices and custom
        /// indices get three. Save casts the position to AlertType, and the index path shifts
        /// positions 1 and 2 first.
        /// </summary>
        private void loadAlertTypeCombo()
        {
            // Clearing also removes the blank item that Save may have appended for an index alert.
            cboType.Items.Clear();
            if (!isIndices && !isCustomIndices)
            {
                // A token with more than three digits is a symbol, as in FrmAlert_Load.
                if (token.ToString().Length > 3)
                {
                    cboType.Items.Add(Strings.Strings.Get("TARGETPRICE"));
                    cboType.Items.Add(Strings.Strings.Get("TARGETVOL"));
                    cboType.Items.Add(Strings.Strings.Get("PRICEGAINPERCLASTCLOSE"));
                    cboType.Items.Add(Strings.Strings.Get("PRICELOSSPERCLASTCLOSE"));
                }
                else
                {
                    // Short positive tokens and token 0 fall here and get the three index entries.
                    ForIndicesCombo();
                }
            }

            else
            {
                // Either mode flag forces the index list, whatever the token's length.
                ForIndicesCombo();
            }
            // When editing, the type set from the stored alert is kept.
            if (!IsEdit)
                cboType.SelectedIndex = 0;
        }

        /// <summary>
        /// The symbol order without target volume, so position 1 is gain and position 2 is loss.
        /// Save and the edit constructor shift these by one to reach the AlertType values.
        /// </summary>
        private void ForIndicesCombo()
        {
            cboType.Items.Add(Strings.Strings.Get("TARGETPRICE"));
            cboType.Items.Add(Strings.Strings.Get("PRICEGAINPERCLASTCLOSE"));
            cboType.Items.Add(Strings.Strings.Get("PRICELOSSPERCLASTCLOSE"));
        }

        /// <summary>
        /// Opens a blank alert with zeroed figures until a symbol or index is chosen.
        /// </summary>
        public static void ShowFrm()
        {
            // The parameterless constructor has already selected the first market, which cleared
            // the figures. These lines set the price and change to two-decimal zeros.
            FrmAlert alert = new FrmAlert();
            alert.labelLastTradedPriceValue.Text = "0.00";
            alert.labelVolumeValue.Text = "0";
            alert.labelChgPCValue.Text = "0.00";
            // The form is shown modeless. Its Load finds token 0, so it only counts the feature
            // use.
            alert.Show();
        }

        public  static void ShowFrm(Prog.Alertmanager.Alert a, bool isEdit)
        {
            // The object initializer runs after the constructor, so IsEdit is still false while
            // the constructor runs. Edits fix the market, symbol and type; only the criteria,
            // value, expiry, message and order pop-up can change.
            FrmAlert alert = new FrmAlert(a)
            {
                IsEdit = isEdit,
                Text = Strings.Strings.Get("EDITALERT"),
                cboMarkets = { Enabled = false },
                txtChooseSymbol = { Enabled = false },
                btnChooseSymbol = { Enabled = false },
                btnChooseIndices = { Enabled = false },
                btnCustomIndex = { Enabled = false },
                cboType = { Enabled = false },
                updateDataTimer = { Enabled = true }
            };

            // Runs again now that IsEdit is set, so the figures are current when the form appears.
            alert.WriteLabelValues();
            // These run after the constructor, so they overwrite the unchecked order pop-up and
            // the placeholder message that InitText and the designer left.
            alert.GetOrderPopUpValue();
            alert.GetMsgboxValue();
            // Load now runs with IsEdit true, so the caption says edit and the stored type stays
            // selected.
            alert.Show();
        }

        /// <summary>
        /// Turns the token set by SetText or the edit constructor into a caption, a market
        /// selection, a symbol text and a type list. The figures are then refreshed and the timer
        /// restarted.
        /// </summary>
        private void FrmAlert_Load(object sender, EventArgs e)
        {
            // A positive token is a symbol (more than three digits) or an index position. A token
            // of -1 marks a custom index, which is identified by name.
            if (token > 0)
            {
                // The blank or edited alert gets the token. Save builds a fresh alert from the
                // token field in any case.
                localAlert.Token = token;
                if (token.ToString().Length > 3)
                {
                    if (!IsEdit)
                    {
                        // The caption reads the alert text, a dash, then market and symbol joined
                        // by a dot.
                        Text = Strings.Strings.Get("NEWALERT") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
                    }
                    else
                    {
                        Text = Strings.Strings.Get("EDITALERT") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
                    }
                    // Setting the market raises the change handler, which clears the text and
                    // stops the timer. The next lines restore both.
                    cboMarkets.SelectedItem = Symbols.Symbols.MarketName(token);
                    txtChooseSymbol.Text = Symbols.Symbols.Name(token);
                    updateDataTimer.Enabled = true;
                    WriteLabelValues();
                    // Clears a flag that SetText may have left, so the figures and the save branch
                    // treat this as a symbol.
                    isIndices = false;
                }


                else
                {
                    // The order pop-up is offered only for symbols.
                    checkOrderType.Enabled = false;
                    isIndices = true;
                    // A name passed in through Args or the stored alert takes precedence over
                    // looking up the position.
                    string iName = string.IsNullOrEmpty(indName) ? Data.Index.Value(token,"INDEX_NAME") : indName;
                    string mktName = !string.IsNullOrEmpty(indName) ? GetindicesMarketName(indName) : GetindicesMarketName(token);
                    if (!IsEdit)
                        Text = Strings.Strings.Get("NEWALERT") + " - " + mktName + "." + iName;
                    else
                        Text = Strings.Strings.Get("EDITALERT") + " - " + mktName + "." + iName;
                    // The market is matched by display name, and GetindicesMarketName returns only
                    // NSE, BSE or MCX.
                    cboMarkets.SelectedItem = mktName;
                    txtChooseSymbol.Text = iName;
                    updateDataTimer.Enabled = true;
                    // Reloading clears the items, which would drop the stored type of an edited
                    // alert.
                    if (!IsEdit)
                        loadAlertTypeCombo();
                    // With isIndices now true, WriteLabelValues reads index figures by indName, or
                    // by the text when no name is stored.
                    WriteLabelValues();
                }
            }
           
            else if(token == -1)
            {
                // Custom indices get no order pop-up either.
                checkOrderType.Enabled = false;
                isCustomIndices = true;
                if (!IsEdit)
                    Text = Strings.Strings.Get("NEWALERT") + " - " + indName;
                else
                    Text = Strings.Strings.Get("EDITALERT") + " - " + indName;
                // A custom index belongs to no market. Position -1 makes the market change handler
                // return early.
                cboMarkets.SelectedIndex = -1;
                txtChooseSymbol.Text = indName;
                updateDataTimer.Enabled = true;
                if (!IsEdit)
                    loadAlertTypeCombo();
                // Reads the value and change from the custom index dictionary under indName.
                WriteLabelValues();
            }

            // Counted on every open, whether the alert is new or edited.
            Logs.WriteFeatureCount("SETALERT");
        }

        /// <summary>
        /// Market IDs 1 to 3 map to fixed names. Any other ID gives an empty string, which matches
        /// no combo item.
        /// </summary>
        private string GetindicesMarketName(int t)
        {
            // The position is turned into an index name first, because IndexMarketID looks up
            // markets by name.
            int mktId = Symbols.SIMap.IndexMarketID(Data.Index.Value(t, "INDEX_NAME"));
            string mktName = "";
            if (mktId == 1)
                mktName = "NSE";
            if (mktId == 2)
                mktName = "BSE";
            if (mktId == 3)
                mktName = "MCX";
            return mktName;
        }

        /// <summary>
        /// Same mapping, looked up by index name.
        /// </summary>
        private string GetindicesMarketName(string indName)
        {
            // The market ID comes straight from the name, with no position lookup.
            int mktId = Symbols.SIMap.IndexMarketID(indName);
            string mktName = "";
            if (mktId == 1)
                mktName = "NSE";
            if (mktId == 2)
                mktName = "BSE";
            if (mktId == 3)
                mktName = "MCX";
            return mktName;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, leaving the form open. Then it
        /// replaces an edited alert with a new one built from the form, in one of two branches: a
        /// symbol branch, or a branch shared by indices and custom indices.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The prompt text counts as no selection.
                if (txtChooseSymbol.Text.Trim() == Strings.Strings.Get("CHOOSESYMBOLALERT") || txtChooseSymbol.Text.Trim() == "")
                {
                    // Arabic builds get a right-to-left, right-aligned error box. The same pattern
                    // repeats for the other refusals below.
                    if (Strings.Strings.IsArabic)
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERSYMBOL"), Strings.Strings.Get("APPTITLE"),
                                      MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                      MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                    else
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERSYMBOL"), Strings.Strings.Get("APPTITLE"));
                    // The form stays open so the user can pick an instrument.
                    return;
                }

                // Zero is caught only in these two exact spellings. This test runs before the
                // empty check, so empty text falls through to the next test.
                if (txtBoxAlertValue.Text.Trim() == "0.00" || txtBoxAlertValue.Text.Trim() == "0")
                {
                    if (Strings.Strings.IsArabic)
                        MessageBox.Show(Strings.Strings.Get("MSG_ZEROVAL"), Strings.Strings.Get("APPTITLE"),
                                      MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                      MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                    else
                        MessageBox.Show(Strings.Strings.Get("MSG_ZEROVAL"), Strings.Strings.Get("APPTITLE"));
                    return;
                }
                else if (txtBoxAlertValue.Text.Trim().Length == 0 && cboType.SelectedIndex != 4)
                {
                    if (Strings.Strings.IsArabic)
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                      MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                      MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                    else
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                    return;
                }
                else if (txtPerMsg.Text.Trim().Length == 0 && cboType.SelectedIndex != 4)
                {
                    // After the user clicks into the message box, the placeholder is cleared.
                    // Leaving it empty is then refused here. This refusal uses the plain message
                    // box even in Arabic.
                    MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                    return;
                }

                #region When Token >0 and not Indices
                // Symbol branch. Indices and custom indices go to the else branch below.
                if (!isIndices && !isCustomIndices)
                {
                        try
                        {
                            // Trimmed text is checked here, while the constructor calls below
                            // parse the untrimmed text.
                            string val = txtBoxAlertValue.Text.Trim();
                            // Position 1 is target volume in the symbol list. The value is
                            // compared as a number with the current total volume, and a value
                            // below it is refused.
                            if (cboType.SelectedIndex == 1)
                            {
                                // The current total volume is text from the symbol data and is
                                // parsed too. Text that is not a number makes either parse throw
                                // into the catch below. With a total volume of 50000, a target of
                                // 40000 is refused and 60000 passes.
                                if (Double.Parse(val) < Double.Parse(Data.Symbol.Value(token, "SYMBOL_TOTVOL")))
                                {
                                    if (Strings.Strings.IsArabic)
                                        MessageBox.Show(Strings.Strings.Get("MSG_VOLUMEVALUE"), Strings.Strings.Get("APPTITLE"),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                            MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                                    else
                                    {
                                        MessageBox.Show(Strings.Strings.Get("MSG_VOLUMEVALUE"),
                                                        Strings.Strings.Get("APPTITLE"));
                                        // Only the non-Arabic path moves focus back to the value
                                        // box.
                                        txtBoxAlertValue.Focus();
                                    }
                                    return;
                                }
                            }
                            else
                            {
                                if (cboType.SelectedIndex != 4)
                                {
                                    // The parse only rejects text that is not a number; its result
                                    // is discarded and a failure lands in the catch below.
                                    double conv_value = Double.Parse(val);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any parse failure in the block above lands here, shows the
                            // enter-value message and keeps the form open.
                            if (Strings.Strings.IsArabic)
                                MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                              MessageBoxButtons.OK, MessageBoxIcon.Error,
                                              MessageBoxDefaultButton.Button1,
                                              MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                            else
                                MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                              MessageBoxButtons.OK, MessageBoxIcon.Error);

                            // The parse failure is logged as well as shown.
                            Logs.Write(ex);
                            return;
                        }

                        // Symbols need a selected market. Custom indices skip the matching check
                        // further down because they have no market.
                        if (cboMarkets.SelectedIndex == -1 || txtChooseSymbol.Text == "" || cboType.SelectedIndex == -1 || cboCriteria.SelectedIndex == -1)
                        {
                            if (Strings.Strings.IsArabic)
                                MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                              MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                            else
                                MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                            return;
                        }
                   

                    // The alert being edited is removed before its replacement is built.
                    if (IsEdit)
                        AlertManager.Alerts.Remove(localAlert);

                    // The personal message that is stored, with the placeholder mapped to empty.
                    string pmsg = "";
                    // The placeholder is stored as an empty message.
                    if (txtPerMsg.Text != "[Insert your text here (Max 100 Charcters)]")
                        pmsg = txtPerMsg.Text;
                    else pmsg = "";

                    // Stays empty when OMS is not valid, so the first alert built below is the one
                    // saved.
                    string orderPopUp = "";
                    // Expiry follows the checked radio button. When day, week and month are all
                    // unchecked, it is Never.
                    if (rBtnDay.Checked)
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.EndOfDay, pmsg);
                    else if (rBtnWeek.Checked)
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.EndOfWeek, pmsg);
                    else if (rBtnMonth.Checked)
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.EndOfMonth, pmsg);
                    else
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.Never, pmsg);

                    // With OMS valid, the alert is rebuilt with the pop-up side: "BUY" or "SELL"
                    // when the box is checked, "NA" when it is not. Without OMS the alert carries
                    // no pop-up value.
                    if (Core.LoginManager.IsOMSValid)
                    {
                        
                        // If the box is checked but neither radio is, the value stays empty. The
                        // designer checks Buy by default.
                        if (checkOrderType.Checked)
                        {
                            if (buyOrder.Checked)
                                orderPopUp = "BUY";
                            else if (sellOrder.Checked)
                                orderPopUp = "SELL";
                        }
                        else
                        {
                            orderPopUp = "NA";
                        }
                        AlertManager.Alerts.Remove(localAlert);
                        if (rBtnDay.Checked)
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.EndOfDay, pmsg, orderPopUp, "");
                        else if (rBtnWeek.Checked)
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.EndOfWeek, pmsg, orderPopUp, "");
                        else if (rBtnMonth.Checked)
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.EndOfMonth, pmsg, orderPopUp, "");
                        else
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.Never, pmsg, orderPopUp, "");

                    }

                    // The new alert goes into AlertManager. For an edit, the old instance was
                    // removed above.
                    AlertManager.AddAlerts(localAlert);
                }
                #endregion

                #region When Indices are Selected
                else
                {
                    // The text shown is the index or custom index name, and it is stored on the
                    // alert.
                    string name = txtChooseSymbol.Text;
                    // Custom indices carry token -1 and are identified by name; other indices are
                    // identified by their position.
                    token = isCustomIndices ? -1 : Index.IndexPosition(name);

                    try
                    {
                        // Same numeric check as in the symbol branch. The index list has no target
                        // volume, so there is no volume comparison here.
                        string val = txtBoxAlertValue.Text.Trim();
                        if (cboType.SelectedIndex != 3)
                        {
                            double conv_value = Double.Parse(val);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Strings.Strings.IsArabic)
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                          MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                        else
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // The failure is logged, and the form stays open for correction.
                        Logs.Write(ex);
                        return;
                    }

                    // Custom indices leave the market unselected, so the completeness check is
                    // skipped for them.
                    if (!isCustomIndices)
                    {
                        // Same completeness check as the symbol branch, applied only to exchange
                        // indices.
                        if (cboMarkets.SelectedIndex == -1 || txtChooseSymbol.Text == "" || cboType.SelectedIndex == -1 || cboCriteria.SelectedIndex == -1)
                        {
                            if (Strings.Strings.IsArabic)
                                MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"),
                                              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                              MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                            else
                                MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                            return;
                        }
                    }

                    // Editing an index alert removes the old instance before the new one is built.
                    if (IsEdit)
                        AlertManager.Alerts.Remove(localAlert);
                    // The placeholder is again stored as an empty message.
                    string pmsg = "";
                    if (txtPerMsg.Text != "[Insert your text here (Max 100 Charcters)]")
                        pmsg = txtPerMsg.Text;
                    else pmsg = "";

                    string orderPopUp = "";


                    // if indices cboType.SelectedIndex Should be increase one and Change percent option should be removed
                    if (cboType.SelectedIndex == 1 || cboType.SelectedIndex == 2)
                    {
                        // Entry 2 is the last of the three index entries, so a blank item is
                        // appended to make position 3 selectable. Gain percent at 1 becomes type 2
                        // and loss percent at 2 becomes type 3, which lines up with the symbol
                        // list order that AlertType is cast from.
                        if (cboType.SelectedIndex == 2)
                            cboType.Items.Add("");
                        // Changing the position raises cboType_SelectedIndexChanged. Gain and loss
                        // already had the criterion forced to the first entry, so the criterion
                        // does not change. For example, loss at position 2 gets a blank item,
                        // moves to 3 and is saved as AlertType 3.
                        cboType.SelectedIndex = cboType.SelectedIndex + 1;
                    }

                    // The index name is stored with the alert so that an edit can show it and load
                    // prices by name.
                    if (rBtnDay.Checked)
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.EndOfDay, pmsg, "", name);
                    else if (rBtnWeek.Checked)
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.EndOfWeek, pmsg, "", name);
                    else if (rBtnMonth.Checked)
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.EndOfMonth, pmsg, "", name);
                    else
                        localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                   (AlertCriteria)cboCriteria.SelectedIndex,
                                                                   Double.Parse(txtBoxAlertValue.Text),
                                                                   AlertExpiry.Never, pmsg, "", name);

                    // The same pop-up choice as the symbol branch, but each rebuilt alert also
                    // carries the index name.
                    if (Core.LoginManager.IsOMSValid)
                    {
                        if (checkOrderType.Checked)
                        {
                            if (buyOrder.Checked)
                                orderPopUp = "BUY";
                            else if (sellOrder.Checked)
                                orderPopUp = "SELL";
                        }
                        else
                        {
                            orderPopUp = "NA";
                        }

                        AlertManager.Alerts.Remove(localAlert);

                        if (rBtnDay.Checked)
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.EndOfDay, pmsg, orderPopUp, name);
                        else if (rBtnWeek.Checked)
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.EndOfWeek, pmsg, orderPopUp, name);
                        else if (rBtnMonth.Checked)
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.EndOfMonth, pmsg, orderPopUp, name);
                        else
                            localAlert = new Prog.Alertmanager.Alert(token, (AlertType)cboType.SelectedIndex,
                                                                       (AlertCriteria)cboCriteria.SelectedIndex,
                                                                       Double.Parse(txtBoxAlertValue.Text),
                                                                       AlertExpiry.Never, pmsg, orderPopUp, name);
                    }
                    // The index alert is stored with its token, or -1 for a custom index, and its
                    // name.
                    AlertManager.AddAlerts(localAlert);
                }
                #endregion
            }
            catch (Exception ex) { Logs.Write(ex); }
            // This line is reached after a save or after any caught exception. The validation
            // returns above keep the form open so the user can correct the input.
            Close();
        }

        /// <summary>
        /// The designer also makes this the form's CancelButton, and Escape is handled in
        /// ProcessKeyPreview.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Pasted text does not raise KeyPress, which is one reason Save still parses the value.
        /// </summary>
        private void txtBoxAlertValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace and a single '.' get through; a minus sign and every other
            // character are swallowed. Typing "12.5.3" leaves "12.53".
            switch ((int)e.KeyChar)
            {
                case 46: //Separator 
                    // A second separator is refused only when the text already holds one.
                    if (txtBoxAlertValue.Text.Contains("."))
                        e.Handled = true;
                    break;
                // Backspace and the ten digit codes pass through unchanged.
                case 8: //Backspace key 
                case 48: //0-9 Numbers 
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    break;

                default:
                    // Marking the key handled keeps the character out of the text box.
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs whenever the type position changes, including when the code sets it in
        /// constructors, loadAlertTypeCombo and Save.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only target price (position 0) lets the user pick a criterion. Other types force the
            // first criterion and lock the box.
            switch (cboType.SelectedIndex)
            {
                case 0:
                    cboCriteria.Enabled = true;
                    break;
                case 4:
                    cboCriteria.Enabled = true;
                    break;
                case 5:
                    cboCriteria.Enabled = true;
                    break;
                default:
                    cboCriteria.SelectedIndex = 0;
                    cboCriteria.Enabled = false;
                    break;
            }
            // These four controls are made visible on every type change, whichever branch ran.
            labelCriteria.Visible = true;
            cboCriteria.Visible = true;
            labelValue.Visible = true;
            txtBoxAlertValue.Visible = true;

        }

        /// <summary>
        /// Picks a symbol through the symbol dialog, switches the form to symbol mode, moves the
        /// on-demand subscription to the new token and reloads the type list.
        /// </summary>
        private void btnChooseSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns the market list back on after a custom index choice disabled it.
                cboMarkets.Enabled = true;
                SymbolsSelectionDialog ssd = SymbolsSelectionDialog.Instance(true);
                // A cancelled dialog leaves the mode, token and figures as they were.
                if (ssd.ShowDialog() != DialogResult.OK)
                    return;
                isIndices = false;
                isCustomIndices = false;

                // The previous on-demand token is released before the new one is subscribed.
                // _oldToken keeps the last token so OnFormClosing can release it.
                token = ssd.Token;
                if (_oldToken > 0) { BList.RemoveTradeFnOToken(new List<int> { _oldToken }); }
                DataParseSnap.AddOnDemandFnOTokens(new List<int> { token });
                _oldToken = token;
                string scName = Symbols.Symbols.Name(token);
                this.Text = Strings.Strings.Get("NEWALERT") + "-" + scName;
                // Setting the market raises the change handler, which clears the figures and stops
                // the timer. For active markets the block below refills them.
                cboMarkets.SelectedItem = Symbols.Symbols.MarketName(token);
                // The market just selected decides whether live figures are shown. An inactive
                // market keeps zeros and the timer stays off.
                if (UC.IsActiveMarket(UC.GetMarketID(cboMarkets.SelectedItem.ToString())))
                {
                    txtChooseSymbol.Text = scName;
                    labelLastTradedPriceValue.Text = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                    labelVolumeValue.Text = Data.Symbol.Value(token, "SYMBOL_TOTVOL");
                    labelChgPCValue.Text = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
                    updateDataTimer.Enabled = true;
                }
                else
                {
                    ClearText();
                }
                // isIndices was reset above, so a symbol token gets the four-entry list that
                // includes target volume.
                loadAlertTypeCombo();
                // Symbols may carry an order pop-up, so the box is enabled again after an index or
                // custom index choice disabled it.
                checkOrderType.Enabled = true;
            }
            catch (Exception ex) { Logs.Write(ex); }
        }

        /// <summary>
        /// Sees key messages before the focused control does, so Escape closes the form from any
        /// field.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape closes the form on key release; 27 is the Escape virtual-key code.
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == 27)
                    this.Close();

            // Every message, including Escape, still goes on to the base handling.
            return base.ProcessKeyPreview(ref m);
        }

        private void updateDataTimer_Tick(object sender, EventArgs e)
        {
            // The designer interval is 1000 ms, so figures refresh once a second while the timer
            // is enabled.
            WriteLabelValues();
        }

        /// <summary>
        /// Fills the price, volume and change labels from symbol data, index data or the custom
        /// index dictionary, according to the mode flags, token and names. The timer, the
        /// constructors and Load all call it.
        /// </summary>
        private void WriteLabelValues()
        {
            // Symbol figures are read while the text still matches the token's symbol name;
            // otherwise the text is looked up as an index name.
            string symbolOrIndexName = txtChooseSymbol.Text;
            if (!isIndices && !isCustomIndices)
            {
                // A symbol is recognised when the text still shows that token's name. Any other
                // text, such as a market prompt, is treated as an index name.
                if (symbolOrIndexName == Symbols.Symbols.Name(token))
                {
                    labelLastTradedPriceValue.Text = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                    labelVolumeValue.Text = Data.Symbol.Value(token, "SYMBOL_TOTVOL");
                    labelChgPCValue.Text = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
                }
                else
                {
                    labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(symbolOrIndexName), "INDEX_CURRENTVALUE");
                    labelVolumeValue.Text = Data.Index.Value(Data.Index.IndexPosition(symbolOrIndexName), "SYMBOL_TOTVOL");
                    labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(symbolOrIndexName), "INDEX_CHANGE_PERCENT");
                }
            }
            else
            {
                if ( isCustomIndices)
                {
                    // Custom indices have no volume, so that label keeps its last text. A name
                    // missing from the dictionary leaves all labels unchanged.
                    CustomIndexData data = new CustomIndexData();
                    if (CustomIndexManager.CustomIndexDataDict.TryGetValue(indName, out data))
                    {
                        labelLastTradedPriceValue.Text = data.IndexValue.ToString("N2");
                        labelChgPCValue.Text = data.ChangePer.ToString("N2");
                    }
                }
                else
                { 
                    // Without a stored index name, the same symbol-or-index choice as above
                    // applies.
                    if (indName == "" || indName == null)
                    {
                        // Index mode without a stored name uses the same text-based choice as
                        // symbol mode.
                        if (symbolOrIndexName == Symbols.Symbols.Name(token))
                        {
                            labelLastTradedPriceValue.Text = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                            labelVolumeValue.Text = Data.Symbol.Value(token, "SYMBOL_TOTVOL");
                            labelChgPCValue.Text = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
                        }
                        else
                        {
                            labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(symbolOrIndexName), "INDEX_CURRENTVALUE");
                            labelVolumeValue.Text = Data.Index.Value(Data.Index.IndexPosition(symbolOrIndexName), "SYMBOL_TOTVOL");
                            labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(symbolOrIndexName), "INDEX_CHANGE_PERCENT");
                        }      
                    }
                    else
                    {
                        // A stored name is used even when the text box shows something else.
                        labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "INDEX_CURRENTVALUE");
                        labelVolumeValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "SYMBOL_TOTVOL");
                        labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "INDEX_CHANGE_PERCENT");
                    }
                }   
            }
        }

        /// <summary>
        /// Sets the order pop-up controls from a stored alert. It is called only when editing.
        /// </summary>
        private void GetOrderPopUpValue()
        {
            if (Core.LoginManager.IsOMSValid)
            {
                // For BUY, the Buy radio is already checked by the designer default; only SELL
                // needs to set its own radio.
                if (localAlert.OrderPopUp.Contains("BUY"))
                {
                    // Shows a stored BUY pop-up as a checked box with both sides enabled.
                    checkOrderType.Enabled = true;
                    checkOrderType.Checked = true;
                    buyOrder.Enabled = true;
                    sellOrder.Enabled = true;
                }
                else if (localAlert.OrderPopUp.Contains("SELL"))
                {
                    checkOrderType.Enabled = true;
                    checkOrderType.Checked = true;
                    buyOrder.Enabled = true;
                    sellOrder.Enabled = true;
                    // Checking Sell clears the Buy radio, which shares its panel.
                    sellOrder.Checked = true;
                }
            }
        }

        /// <summary>
        /// Shows the stored personal message, or the placeholder when none was stored.
        /// </summary>
        private void GetMsgboxValue()
        {
            // An empty stored message shows the placeholder again, and Save turns it back into an
            // empty message.
            txtPerMsg.Text = localAlert.PersonalizeMsg == "" ? "[Insert your text here (Max 100 Charcters)]" : localAlert.PersonalizeMsg;
        }

        /// <summary>
        /// Reacts to every market change, whether the user or the code made it.
        /// </summary>
        private void cboMarkets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This happens when the selection is set to -1 for a custom index.
            if (cboMarkets.SelectedItem == null)
                return;
            string mktName = cboMarkets.SelectedItem?.ToString();
            if (!UC.IsActiveMarket(UC.GetMarketID(mktName)))
            {
                // The notice does not block the change. The market stays selected with zeroed
                // figures.
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktName + " " + Strings.Strings.Get("XCH"));
            }
            // Any market change, including one made by code, clears the figures, stops the timer
            // and replaces the symbol text with a prompt.
            ClearText();
            // The prompt replaces any symbol name, so callers that set a market for a known
            // instrument write the name back afterwards.
            txtChooseSymbol.Text = Strings.Strings.Get("SELECTSYMBOL");
        }

        /// <summary>
        /// Zeroes the three figures and stops the timer. The market change handler, btnChooseSymbol
        /// and btnChooseIndices call it.
        /// </summary>
        private void ClearText()
        {
            // Unlike ShowFrm, the change is reset to "0" rather than "0.00".
            labelLastTradedPriceValue.Text = "0.00";
            labelVolumeValue.Text = "0";
            labelChgPCValue.Text = "0";
            // Stopping the timer keeps the next tick from overwriting the zeros.
            updateDataTimer.Enabled = false;

        }

        /// <summary>
        /// The placeholder is cleared on the first click and is not put back if the box is left
        /// empty. Save then refuses the empty message.
        /// </summary>
        private void txtPerMsg_Click(object sender, EventArgs e)
        {
            if (txtPerMsg.Text == "[Insert your text here (Max 100 Charcters)]")
                txtPerMsg.Text = string.Empty;
        }

        /// <summary>
        /// Returns true without looking at args.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Runs the base closing first, then removes the theme handler and releases the last
        /// positive on-demand token.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Undoes the theme subscription and releases the on-demand token from the last symbol
            // choice.
            base.OnFormClosing(e);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            // An index position stored by btnChooseIndices is positive too, so it is passed to the
            // same release. A custom index (-1) is skipped.
            if (_oldToken > 0) { BList.RemoveTradeFnOToken(new List<int> { _oldToken }); }
        }

        /// <summary>
        /// Buy and Sell can only be picked while the pop-up box is checked. Save ignores their
        /// state when it is not.
        /// </summary>
        private void checkOrderType_CheckedChanged(object sender, EventArgs e)
        {
            if (checkOrderType.Checked)
            {
                buyOrder.Enabled = true;
                sellOrder.Enabled = true;
            }
            else
            {
                buyOrder.Enabled = false;
                sellOrder.Enabled = false;
            }
        }

        /// <summary>
        /// The tooltip texts are fixed English strings, not taken from Strings.
        /// </summary>
        private void btnChooseSymbol_MouseHover(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnChooseSymbol, "Select Symbol");
        }

        private void btnChooseIndices_MouseHover(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnChooseIndices, "Select Index");
        }

        private void btnCustomIndex_MouseHover(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnCustomIndex, "Select Custom Index");
        }

        /// <summary>
        /// Switches to custom index mode after the custom index dialog returns a name. The market
        /// list is locked, and the figures come from CustomIndexManager's dictionary.
        /// </summary>
        private void btnCustomIndex_Click(object sender, EventArgs e)
        {
            try
            {
                string selectedName = SelectIndicesDialog.ShowCustomIndex();
                // A null or empty name means the dialog was cancelled, and nothing changes.
                if (string.IsNullOrEmpty(selectedName)) { return; }
                isCustomIndices = true;
                indName = selectedName;
                // A custom index has no feed token to release on close.
                _oldToken = -1;
                Text = Strings.Strings.Get("NEWALERT") + "-" + indName;
                // Position -1 makes the market change handler return early, so the text and labels
                // set here remain.
                cboMarkets.SelectedIndex = -1;
                // Stays disabled until the symbol or index button turns it back on.
                cboMarkets.Enabled = false;
                txtChooseSymbol.Text = indName;
                // Checked first so that a name not yet in the dictionary leaves the labels
                // unchanged instead of throwing.
                if(CustomIndexManager.CustomIndexDataDict.ContainsKey(indName))
                {
                    labelLastTradedPriceValue.Text = CustomIndexManager.CustomIndexDataDict[indName].IndexValue.ToString("N2");
                    labelChgPCValue.Text = CustomIndexManager.CustomIndexDataDict[indName].ChangePer.ToString("N2");
                }
                // The timer keeps the value and change current from the dictionary through
                // WriteLabelValues.
                updateDataTimer.Enabled = true;
                // isCustomIndices is set, so the three-entry list is loaded.
                loadAlertTypeCombo();
                checkOrderType.Enabled = false;
            }
            catch (Exception ex) { Logs.Write(ex); }
        }

        /// <summary>
        /// Switches to exchange index mode after the index dialog returns a name. The market
        /// follows the index, and live figures appear when that market is active.
        /// </summary>
        private void btnChooseIndices_Click(object sender, EventArgs e)
        {
            try
            {
                cboMarkets.Enabled = true;
                string selectedName = SelectIndicesDialog.Show();
                if (string.IsNullOrEmpty(selectedName)) { return; }
                isIndices = true;
                isCustomIndices = false;
                indName = selectedName;
                // The index position is stored as the last token, so OnFormClosing passes it to
                // the release call.
                _oldToken = Index.IndexPosition(indName);
                Text = Strings.Strings.Get("NEWALERT") + "-" + indName;
                // Market IDs start at 1 and combo positions at 0, so ID 2 selects the second
                // entry.
                cboMarkets.SelectedIndex = SIMap.IndexMarketID(indName)-1;
                // The figures appear only for an active market. Otherwise ClearText leaves zeros
                // and the timer stays off.
                if (UC.IsActiveMarket(UC.GetMarketID(cboMarkets.SelectedItem.ToString())))
                {
                    txtChooseSymbol.Text = indName;
                    // Volume is not set here. WriteLabelValues fills it on the next tick from the
                    // index data.
                    labelLastTradedPriceValue.Text = Data.Index.Value(Index.IndexPosition(indName), "INDEX_CURRENTVALUE");
                    labelChgPCValue.Text = Data.Index.Value(Index.IndexPosition(indName), "INDEX_CHANGE_PERCENT");
                    updateDataTimer.Enabled = true;
                }
                else
                {
                    ClearText();
                }
                loadAlertTypeCombo();
                // The order pop-up is offered only for symbols.
                checkOrderType.Enabled = false;
            }
            catch (Exception ex) { Logs.Write(ex); }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drop-down list whose positions follow the broker's market order, as InitText fills it.
        /// </summary>
        private System.Windows.Forms.ComboBox cboMarkets;
        private Core.CLabel labelExchange;
        private Core.CLabel labelSymbols;
        private Core.CLabel labelLastTradedPrice;
        private Core.CLabel labelVolume;
        private Core.CLabel labelChgPC;
        private Core.CLabel labelChgPCValue;
        private Core.CLabel labelVolumeValue;
        private Core.CLabel labelLastTradedPriceValue;
        private Core.CTableLayoutPanel tableLayoutPanelDetails;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CTableLayoutPanel tableLayoutPanel3;
        private Core.CLabel labelType;
        private Core.CLabel labelCriteria;
        private Core.CLabel labelValue;
        /// <summary>
        /// Drop-down list whose positions are cast to AlertType on save.
        /// </summary>
        private System.Windows.Forms.ComboBox cboType;
        /// <summary>
        /// Drop-down list whose positions are cast to AlertCriteria on save.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCriteria;
        private Core.CGroupBox groupBoxExpiry;
        private Core.CRadioButton rBtnMonth;
        private Core.CRadioButton rBtnWeek;
        private Core.CRadioButton rBtnDay;
        /// <summary>
        /// Checked by the edit constructor for expiries more than five years ahead, and mapped to
        /// AlertExpiry.Never on save.
        /// </summary>
        private Core.CRadioButton rBtnNever;
        private Core.CGroupBox groupBoxConditions;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private Core.CTableLayoutPanel tableLayoutPanel4;
        private Core.CGroupBox groupBoxChooseSymbol;
        /// <summary>
        /// Digits and one '.' only, through txtBoxAlertValue_KeyPress.
        /// </summary>
        private System.Windows.Forms.TextBox txtBoxAlertValue;
        private System.Windows.Forms.Button btnChooseSymbol;
        private System.Windows.Forms.TextBox txtChooseSymbol;
        /// <summary>
        /// Enabled by the designer with a 1000 ms interval. ClearText stops it, and the instrument
        /// choices restart it.
        /// </summary>
        private System.Windows.Forms.Timer updateDataTimer;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CGroupBox groupBoxCusMsg;
        private Core.CTableLayoutPanel tableLayoutPanel5;
        /// <summary>
        /// Limited to 100 characters. Its designer text must stay identical to the placeholder
        /// literal used in Save, GetMsgboxValue and txtPerMsg_Click.
        /// </summary>
        private System.Windows.Forms.TextBox txtPerMsg;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        /// <summary>
        /// Enabled only for symbols and with a valid OMS login. It gates the Buy and Sell radios.
        /// </summary>
        private Core.CCheckBox checkOrderType;
        /// <summary>
        /// Checked by default, so a checked pop-up box with no further choice saves BUY.
        /// </summary>
        private Core.CRadioButton buyOrder;
        private Core.CRadioButton sellOrder;
        private System.Windows.Forms.Button btnChooseIndices;
        private System.Windows.Forms.Button btnCustomIndex;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the timer and the layout panels created with it, so
            // they are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboMarkets = new System.Windows.Forms.ComboBox();
            this.labelExchange = new Core.CLabel(true);
            this.labelSymbols = new Core.CLabel(true);
            this.labelLastTradedPrice = new Core.CLabel(true);
            this.labelVolume = new Core.CLabel(true);
            this.labelChgPC = new Core.CLabel(true);
            this.labelChgPCValue = new Core.CLabel(true);
            this.labelVolumeValue = new Core.CLabel(true);
            this.labelLastTradedPriceValue = new Core.CLabel(true);
            this.tableLayoutPanelDetails = new Core.CTableLayoutPanel(this.components);
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.btnCustomIndex = new System.Windows.Forms.Button();
            this.btnChooseSymbol = new System.Windows.Forms.Button();
            this.txtChooseSymbol = new System.Windows.Forms.TextBox();
            this.btnChooseIndices = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.labelType = new Core.CLabel(true);
            this.cboType = new System.Windows.Forms.ComboBox();
            this.labelCriteria = new Core.CLabel(true);
            this.labelValue = new Core.CLabel(true);
            this.txtBoxAlertValue = new System.Windows.Forms.TextBox();
            this.cboCriteria = new System.Windows.Forms.ComboBox();
            this.groupBoxExpiry = new Core.CGroupBox();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel(this.components);
            this.rBtnNever = new Core.CRadioButton();
            this.rBtnDay = new Core.CRadioButton();
            this.rBtnWeek = new Core.CRadioButton();
            this.rBtnMonth = new Core.CRadioButton();
            this.groupBoxConditions = new Core.CGroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBoxChooseSymbol = new Core.CGroupBox();
            this.updateDataTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.groupBoxCusMsg = new Core.CGroupBox();
            this.tableLayoutPanel5 = new Core.CTableLayoutPanel(this.components);
            this.txtPerMsg = new System.Windows.Forms.TextBox();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.buyOrder = new Core.CRadioButton();
            this.sellOrder = new Core.CRadioButton();
            this.checkOrderType = new Core.CCheckBox();
            this.tableLayoutPanelDetails.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxExpiry.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxConditions.SuspendLayout();
            this.groupBoxChooseSymbol.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxCusMsg.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboMarkets
            // 
            this.cboMarkets.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.cboMarkets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarkets.FormattingEnabled = true;
            this.cboMarkets.Location = new System.Drawing.Point(92, 1);
            this.cboMarkets.Margin = new System.Windows.Forms.Padding(0);
            this.cboMarkets.Name = "cboMarkets";
            this.cboMarkets.Size = new System.Drawing.Size(70, 22);
            this.cboMarkets.TabIndex = 0;
            this.cboMarkets.SelectedIndexChanged += new System.EventHandler(this.cboMarkets_SelectedIndexChanged);
            // 
            // labelExchange
            // 
            this.labelExchange.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.labelExchange.AutoSize = true;
            this.labelExchange.BackColor = System.Drawing.SystemColors.Control;
            this.labelExchange.Location = new System.Drawing.Point(7, 5);
            this.labelExchange.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelExchange.Name = "labelExchange";
            this.labelExchange.Size = new System.Drawing.Size(28, 14);
            this.labelExchange.TabIndex = 2;
            this.labelExchange.Text = "XCH";
            // 
            // labelSymbols
            // 
            this.labelSymbols.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.labelSymbols.AutoSize = true;
            this.labelSymbols.BackColor = System.Drawing.SystemColors.Control;
            this.labelSymbols.Location = new System.Drawing.Point(7, 30);
            this.labelSymbols.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelSymbols.Name = "labelSymbols";
            this.labelSymbols.Size = new System.Drawing.Size(80, 14);
            this.labelSymbols.TabIndex = 3;
            this.labelSymbols.Text = "Symbol // Index";
            // 
            // labelLastTradedPrice
            // 
            this.labelLastTradedPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.labelLastTradedPrice.AutoSize = true;
            this.labelLastTradedPrice.BackColor = System.Drawing.SystemColors.Control;
            this.labelLastTradedPrice.Location = new System.Drawing.Point(1, 4);
            this.labelLastTradedPrice.Margin = new System.Windows.Forms.Padding(0);
            this.labelLastTradedPrice.Name = "labelLastTradedPrice";
            this.labelLastTradedPrice.Size = new System.Drawing.Size(62, 14);
            this.labelLastTradedPrice.TabIndex = 4;
            this.labelLastTradedPrice.Text = "Trade Price";
            this.labelLastTradedPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVolume
            // 
            this.labelVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.labelVolume.AutoSize = true;
            this.labelVolume.BackColor = System.Drawing.SystemColors.Control;
            this.labelVolume.Location = new System.Drawing.Point(1, 25);
            this.labelVolume.Margin = new System.Windows.Forms.Padding(0);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(50, 14);
            this.labelVolume.TabIndex = 5;
            this.labelVolume.Text = "T.Volume";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelChgPC
            // 
            this.labelChgPC.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.labelChgPC.AutoSize = true;
            this.labelChgPC.BackColor = System.Drawing.SystemColors.Control;
            this.labelChgPC.Location = new System.Drawing.Point(1, 47);
            this.labelChgPC.Margin = new System.Windows.Forms.Padding(0);
            this.labelChgPC.Name = "labelChgPC";
            this.labelChgPC.Size = new System.Drawing.Size(36, 14);
            this.labelChgPC.TabIndex = 6;
            this.labelChgPC.Text = "Chg%";
            this.labelChgPC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelChgPCValue
            // 
            this.labelChgPCValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.labelChgPCValue.AutoSize = true;
            this.labelChgPCValue.ForeColor = System.Drawing.Color.Black;
            this.labelChgPCValue.Location = new System.Drawing.Point(172, 47);
            this.labelChgPCValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelChgPCValue.Name = "labelChgPCValue";
            this.labelChgPCValue.Size = new System.Drawing.Size(0, 14);
            this.labelChgPCValue.TabIndex = 9;
            this.labelChgPCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelVolumeValue
            // 
            this.labelVolumeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.labelVolumeValue.AutoSize = true;
            this.labelVolumeValue.ForeColor = System.Drawing.Color.Black;
            this.labelVolumeValue.Location = new System.Drawing.Point(172, 25);
            this.labelVolumeValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelVolumeValue.Name = "labelVolumeValue";
            this.labelVolumeValue.Size = new System.Drawing.Size(0, 14);
            this.labelVolumeValue.TabIndex = 8;
            this.labelVolumeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLastTradedPriceValue
            // 
            this.labelLastTradedPriceValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.labelLastTradedPriceValue.AutoSize = true;
            this.labelLastTradedPriceValue.ForeColor = System.Drawing.Color.Black;
            this.labelLastTradedPriceValue.Location = new System.Drawing.Point(172, 4);
            this.labelLastTradedPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelLastTradedPriceValue.Name = "labelLastTradedPriceValue";
            this.labelLastTradedPriceValue.Size = new System.Drawing.Size(0, 14);
            this.labelLastTradedPriceValue.TabIndex = 7;
            this.labelLastTradedPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelDetails
            // 
            this.tableLayoutPanelDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanelDetails.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelDetails.ColumnCount = 2;
            this.tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetails.Controls.Add(this.labelLastTradedPrice, 0, 0);
            this.tableLayoutPanelDetails.Controls.Add(this.labelChgPCValue, 1, 2);
            this.tableLayoutPanelDetails.Controls.Add(this.labelLastTradedPriceValue, 1, 0);
            this.tableLayoutPanelDetails.Controls.Add(this.labelChgPC, 0, 2);
            this.tableLayoutPanelDetails.Controls.Add(this.labelVolumeValue, 1, 1);
            this.tableLayoutPanelDetails.Controls.Add(this.labelVolume, 0, 1);
            this.tableLayoutPanelDetails.Location = new System.Drawing.Point(313, 0);
            this.tableLayoutPanelDetails.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tableLayoutPanelDetails.Name = "tableLayoutPanelDetails";
            this.tableLayoutPanelDetails.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tableLayoutPanelDetails.RowCount = 3;
            this.tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelDetails.Size = new System.Drawing.Size(173, 66);
            this.tableLayoutPanelDetails.TabIndex = 10;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelDetails);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 13);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(488, 67);
            this.flowLayoutPanel1.TabIndex = 11;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Controls.Add(this.btnCustomIndex, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelSymbols, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboMarkets, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelExchange, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnChooseSymbol, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtChooseSymbol, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnChooseIndices, 3, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(311, 50);
            this.tableLayoutPanel2.TabIndex = 12;
            // 
            // btnCustomIndex
            // 
            this.btnCustomIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnCustomIndex.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnCustomIndex.Location = new System.Drawing.Point(282, 1);
            this.btnCustomIndex.Margin = new System.Windows.Forms.Padding(0);
            this.btnCustomIndex.Name = "btnCustomIndex";
            this.btnCustomIndex.Size = new System.Drawing.Size(28, 22);
            this.btnCustomIndex.TabIndex = 7;
            this.btnCustomIndex.Text = "C";
            this.btnCustomIndex.UseVisualStyleBackColor = true;
            this.btnCustomIndex.Click += new System.EventHandler(this.btnCustomIndex_Click);
            this.btnCustomIndex.MouseHover += new System.EventHandler(this.btnCustomIndex_MouseHover);
            // 
            // btnChooseSymbol
            // 
            this.btnChooseSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnChooseSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChooseSymbol.Location = new System.Drawing.Point(254, 26);
            this.btnChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseSymbol.Name = "btnChooseSymbol";
            this.btnChooseSymbol.Size = new System.Drawing.Size(28, 22);
            this.btnChooseSymbol.TabIndex = 4;
            this.btnChooseSymbol.Text = "S";
            this.btnChooseSymbol.UseVisualStyleBackColor = true;
            this.btnChooseSymbol.Click += new System.EventHandler(this.btnChooseSymbol_Click);
            this.btnChooseSymbol.MouseHover += new System.EventHandler(this.btnChooseSymbol_MouseHover);
            // 
            // txtChooseSymbol
            // 
            this.txtChooseSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.txtChooseSymbol.Location = new System.Drawing.Point(92, 27);
            this.txtChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.txtChooseSymbol.Name = "txtChooseSymbol";
            this.txtChooseSymbol.Size = new System.Drawing.Size(162, 20);
            this.txtChooseSymbol.TabIndex = 5;
            // 
            // btnChooseIndices
            // 
            this.btnChooseIndices.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnChooseIndices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChooseIndices.Location = new System.Drawing.Point(282, 26);
            this.btnChooseIndices.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseIndices.Name = "btnChooseIndices";
            this.btnChooseIndices.Size = new System.Drawing.Size(28, 22);
            this.btnChooseIndices.TabIndex = 6;
            this.btnChooseIndices.Text = "I";
            this.btnChooseIndices.UseVisualStyleBackColor = true;
            this.btnChooseIndices.Click += new System.EventHandler(this.btnChooseIndices_Click);
            this.btnChooseIndices.MouseHover += new System.EventHandler(this.btnChooseIndices_MouseHover);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 201F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tableLayoutPanel3.Controls.Add(this.labelType, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cboType, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelCriteria, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelValue, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtBoxAlertValue, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.cboCriteria, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(488, 43);
            this.tableLayoutPanel3.TabIndex = 12;
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelType.AutoSize = true;
            this.labelType.BackColor = System.Drawing.SystemColors.Control;
            this.labelType.Location = new System.Drawing.Point(7, 4);
            this.labelType.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(56, 14);
            this.labelType.TabIndex = 15;
            this.labelType.Text = "Alert Type";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(7, 19);
            this.cboType.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(177, 22);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // labelCriteria
            // 
            this.labelCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCriteria.AutoSize = true;
            this.labelCriteria.BackColor = System.Drawing.SystemColors.Control;
            this.labelCriteria.Location = new System.Drawing.Point(201, 4);
            this.labelCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.labelCriteria.Name = "labelCriteria";
            this.labelCriteria.Size = new System.Drawing.Size(41, 14);
            this.labelCriteria.TabIndex = 16;
            this.labelCriteria.Text = "Criteria";
            this.labelCriteria.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelValue
            // 
            this.labelValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelValue.AutoSize = true;
            this.labelValue.BackColor = System.Drawing.SystemColors.Control;
            this.labelValue.Location = new System.Drawing.Point(354, 4);
            this.labelValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(59, 14);
            this.labelValue.TabIndex = 17;
            this.labelValue.Text = "Alert value";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtBoxAlertValue
            // 
            this.txtBoxAlertValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.txtBoxAlertValue.Location = new System.Drawing.Point(354, 20);
            this.txtBoxAlertValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxAlertValue.Name = "txtBoxAlertValue";
            this.txtBoxAlertValue.Size = new System.Drawing.Size(105, 20);
            this.txtBoxAlertValue.TabIndex = 18;
            this.txtBoxAlertValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBoxAlertValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxAlertValue_KeyPress);
            // 
            // cboCriteria
            // 
            this.cboCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.cboCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCriteria.FormattingEnabled = true;
            this.cboCriteria.Location = new System.Drawing.Point(201, 19);
            this.cboCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.cboCriteria.Name = "cboCriteria";
            this.cboCriteria.Size = new System.Drawing.Size(136, 22);
            this.cboCriteria.TabIndex = 1;
            // 
            // groupBoxExpiry
            // 
            this.groupBoxExpiry.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxExpiry.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxExpiry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExpiry.Location = new System.Drawing.Point(0, 142);
            this.groupBoxExpiry.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxExpiry.Name = "groupBoxExpiry";
            this.groupBoxExpiry.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.groupBoxExpiry.Size = new System.Drawing.Size(349, 36);
            this.groupBoxExpiry.TabIndex = 2;
            this.groupBoxExpiry.TabStop = false;
            this.groupBoxExpiry.Text = "Alert Expiry";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.rBtnNever, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.rBtnDay, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.rBtnWeek, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.rBtnMonth, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(346, 21);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // rBtnNever
            // 
            this.rBtnNever.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rBtnNever.AutoSize = true;
            this.rBtnNever.BackColor = System.Drawing.SystemColors.Control;
            this.rBtnNever.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rBtnNever.Location = new System.Drawing.Point(265, 1);
            this.rBtnNever.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnNever.Name = "rBtnNever";
            this.rBtnNever.Size = new System.Drawing.Size(54, 18);
            this.rBtnNever.TabIndex = 3;
            this.rBtnNever.Text = "Never";
            this.rBtnNever.UseVisualStyleBackColor = false;
            // 
            // rBtnDay
            // 
            this.rBtnDay.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rBtnDay.AutoSize = true;
            this.rBtnDay.BackColor = System.Drawing.SystemColors.Control;
            this.rBtnDay.Checked = true;
            this.rBtnDay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rBtnDay.Location = new System.Drawing.Point(3, 1);
            this.rBtnDay.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnDay.Name = "rBtnDay";
            this.rBtnDay.Size = new System.Drawing.Size(78, 18);
            this.rBtnDay.TabIndex = 0;
            this.rBtnDay.TabStop = true;
            this.rBtnDay.Text = "End of Day";
            this.rBtnDay.UseVisualStyleBackColor = false;
            // 
            // rBtnWeek
            // 
            this.rBtnWeek.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rBtnWeek.AutoSize = true;
            this.rBtnWeek.BackColor = System.Drawing.SystemColors.Control;
            this.rBtnWeek.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rBtnWeek.Location = new System.Drawing.Point(85, 1);
            this.rBtnWeek.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnWeek.Name = "rBtnWeek";
            this.rBtnWeek.Size = new System.Drawing.Size(86, 18);
            this.rBtnWeek.TabIndex = 1;
            this.rBtnWeek.Text = "End of Week";
            this.rBtnWeek.UseVisualStyleBackColor = false;
            // 
            // rBtnMonth
            // 
            this.rBtnMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rBtnMonth.AutoSize = true;
            this.rBtnMonth.BackColor = System.Drawing.SystemColors.Control;
            this.rBtnMonth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rBtnMonth.Location = new System.Drawing.Point(174, 1);
            this.rBtnMonth.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnMonth.Name = "rBtnMonth";
            this.rBtnMonth.Size = new System.Drawing.Size(88, 18);
            this.rBtnMonth.TabIndex = 2;
            this.rBtnMonth.Text = "End of Month";
            this.rBtnMonth.UseVisualStyleBackColor = false;
            // 
            // groupBoxConditions
            // 
            this.groupBoxConditions.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxConditions, 3);
            this.groupBoxConditions.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConditions.Location = new System.Drawing.Point(0, 80);
            this.groupBoxConditions.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxConditions.Size = new System.Drawing.Size(488, 62);
            this.groupBoxConditions.TabIndex = 1;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Text = "Conditions";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(66, 59);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.buttonCancel.Size = new System.Drawing.Size(67, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(0, 59);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(66, 25);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBoxChooseSymbol
            // 
            this.groupBoxChooseSymbol.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxChooseSymbol, 3);
            this.groupBoxChooseSymbol.Controls.Add(this.flowLayoutPanel1);
            this.groupBoxChooseSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChooseSymbol.Location = new System.Drawing.Point(0, 0);
            this.groupBoxChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxChooseSymbol.Name = "groupBoxChooseSymbol";
            this.groupBoxChooseSymbol.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxChooseSymbol.Size = new System.Drawing.Size(488, 80);
            this.groupBoxChooseSymbol.TabIndex = 0;
            this.groupBoxChooseSymbol.TabStop = false;
            this.groupBoxChooseSymbol.Text = "Choose Symbol // Index";
            // 
            // updateDataTimer
            // 
            this.updateDataTimer.Enabled = true;
            this.updateDataTimer.Interval = 1000;
            this.updateDataTimer.Tick += new System.EventHandler(this.updateDataTimer_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxCusMsg, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxExpiry, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxConditions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxChooseSymbol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cTableLayoutPanel1, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(488, 232);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // groupBoxCusMsg
            // 
            this.groupBoxCusMsg.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxCusMsg.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxCusMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCusMsg.Location = new System.Drawing.Point(0, 178);
            this.groupBoxCusMsg.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxCusMsg.Name = "groupBoxCusMsg";
            this.groupBoxCusMsg.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxCusMsg.Size = new System.Drawing.Size(349, 54);
            this.groupBoxCusMsg.TabIndex = 3;
            this.groupBoxCusMsg.TabStop = false;
            this.groupBoxCusMsg.Text = "Personalize Message";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Controls.Add(this.txtPerMsg, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(349, 41);
            this.tableLayoutPanel5.TabIndex = 3;
            // 
            // txtPerMsg
            // 
            this.txtPerMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPerMsg.ForeColor = System.Drawing.Color.DarkGray;
            this.txtPerMsg.Location = new System.Drawing.Point(3, 3);
            this.txtPerMsg.MaxLength = 100;
            this.txtPerMsg.Multiline = true;
            this.txtPerMsg.Name = "txtPerMsg";
            this.txtPerMsg.Size = new System.Drawing.Size(343, 35);
            this.txtPerMsg.TabIndex = 0;
            this.txtPerMsg.Text = "[Insert your text here (Max 100 Charcters)]";
            this.txtPerMsg.Click += new System.EventHandler(this.txtPerMsg_Click);
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.cTableLayoutPanel1, 2);
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.Controls.Add(this.buttonSave, 0, 2);
            this.cTableLayoutPanel1.Controls.Add(this.buttonCancel, 1, 2);
            this.cTableLayoutPanel1.Controls.Add(this.buyOrder, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.sellOrder, 1, 1);
            this.cTableLayoutPanel1.Controls.Add(this.checkOrderType, 0, 0);
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(352, 145);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.SetRowSpan(this.cTableLayoutPanel1, 2);
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.10526F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.89474F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(133, 84);
            this.cTableLayoutPanel1.TabIndex = 4;
            // 
            // buyOrder
            // 
            this.buyOrder.AutoSize = true;
            this.buyOrder.BackColor = System.Drawing.SystemColors.Control;
            this.buyOrder.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buyOrder.Checked = true;
            this.buyOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buyOrder.Location = new System.Drawing.Point(3, 27);
            this.buyOrder.Name = "buyOrder";
            this.buyOrder.Size = new System.Drawing.Size(44, 18);
            this.buyOrder.TabIndex = 3;
            this.buyOrder.TabStop = true;
            this.buyOrder.Text = "Buy";
            this.buyOrder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buyOrder.UseVisualStyleBackColor = false;
            // 
            // sellOrder
            // 
            this.sellOrder.AutoSize = true;
            this.sellOrder.BackColor = System.Drawing.SystemColors.Control;
            this.sellOrder.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sellOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.sellOrder.Location = new System.Drawing.Point(69, 27);
            this.sellOrder.Name = "sellOrder";
            this.sellOrder.Size = new System.Drawing.Size(42, 18);
            this.sellOrder.TabIndex = 4;
            this.sellOrder.TabStop = true;
            this.sellOrder.Text = "Sell";
            this.sellOrder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sellOrder.UseVisualStyleBackColor = false;
            // 
            // checkOrderType
            // 
            this.checkOrderType.AutoSize = true;
            this.checkOrderType.BackColor = System.Drawing.SystemColors.Control;
            this.checkOrderType.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cTableLayoutPanel1.SetColumnSpan(this.checkOrderType, 2);
            this.checkOrderType.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkOrderType.Location = new System.Drawing.Point(3, 3);
            this.checkOrderType.Name = "checkOrderType";
            this.checkOrderType.Size = new System.Drawing.Size(92, 18);
            this.checkOrderType.TabIndex = 2;
            this.checkOrderType.Text = "Order Pop-Up";
            this.checkOrderType.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkOrderType.UseVisualStyleBackColor = false;
            this.checkOrderType.CheckedChanged += new System.EventHandler(this.checkOrderType_CheckedChanged);
            // 
            // FrmAlert
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(488, 232);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlert";
            this.Load += new System.EventHandler(this.FrmAlert_Load);
            this.tableLayoutPanelDetails.ResumeLayout(false);
            this.tableLayoutPanelDetails.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxExpiry.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxConditions.ResumeLayout(false);
            this.groupBoxChooseSymbol.ResumeLayout(false);
            this.groupBoxChooseSymbol.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxCusMsg.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
