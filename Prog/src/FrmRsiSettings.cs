/*
 * Collects the settings for an RSI alert: a period, oversold and overbought levels, an optional
 * message and an order-popup flag. It validates them and hands an IndicatorAlertItems to
 * IndicatorsAlertManager, either as a new alert or as a replacement for an existing one. The
 * constructors fill the fields, SetText can take the token from Args, and OnLoad shows the symbol.
 * btnOk_Click then reads _token, _name and IsEdit to build and save the alert. A theme handler is
 * subscribed in each constructor and removed when the window handle is destroyed.
 */
using System;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;
using static Symbols.Symbols;

namespace Prog
{
    /// <summary>
    /// Dialog for creating or editing an RSI alert for one symbol; the parameterless constructor
    /// starts with 14/30/70 and takes the symbol from Args, while the other loads an existing
    /// alert.
    /// </summary>
    public  class FrmRsiSettings : WSForm
    {
        /// <summary>
        /// Symbol token, taken from the edited alert or from Args. OnLoad uses it for the symbol
        /// label, and btnOk_Click uses it for both the alert's token and its name.
        /// </summary>
        private int _token;
        /// <summary>
        /// Chooses UpdateAlerts over AddAlerts in btnOk_Click. The alert constructor sets it to
        /// true, and ShowFrm can overwrite it afterwards.
        /// </summary>
        private bool IsEdit;
        /// <summary>
        /// Name of the alert as it was when the form opened. Only the alert constructor sets it, so
        /// it stays null for a form built without an alert.
        /// </summary>
        private string _name;
        /// <summary>
        /// Holds the form most recently opened by ShowFrm; each call replaces the reference.
        /// </summary>
        private static FrmRsiSettings frmRsiSettings;
        private System.ComponentModel.IContainer components;
        private Core.CLabel lblPeriods;
        private System.Windows.Forms.TextBox txtPeriods;
        private Core.CLabel label1;
        private Core.CLabel label2;
        private System.Windows.Forms.TextBox txtOverSold;
        private System.Windows.Forms.Button btnOk;
        private Core.CLabel label3;
        private System.Windows.Forms.TextBox txtMsg;
        private Core.CLabel label5;
        private Core.CLabel lblSymbol;
        private Core.CCheckBox chkOrderPopup;
        private System.Windows.Forms.TextBox txtOverBought;
        private Core.CLabel cLabel1;

        public FrmRsiSettings()
        {
            InitializeComponent();
            txtPeriods.Text = "14";
            txtOverSold.Text = "30";
            txtOverBought.Text = "70";
            // Applies the current theme colour at once; the subscription on the next line keeps it
            // in step with later changes.
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        public FrmRsiSettings(IndicatorAlertItems a)
        {
            InitializeComponent();
            _token = a.token;
            txtPeriods.Text = a.RsiSettings.Periods.ToString();
            txtOverSold.Text = a.RsiSettings.OverSold.ToString();
            txtOverBought.Text = a.RsiSettings.OverBought.ToString();
            // An empty stored message shows the placeholder, which btnOk_Click turns back into an
            // empty string, so an empty message round-trips as empty.
            txtMsg.Text = a.PersonalizedMsg == "" ? "[Insert your text here (Max 50 Charcters)]" : a.PersonalizedMsg;
            // Rebuilt the same way btnOk_Click builds item.name, so UpdateAlerts can find the
            // alert as it was before the edit even if the values change.
            _name = a.token + a.RsiSettings.Periods.ToString() + a.RsiSettings.OverSold.ToString() + a.RsiSettings.OverBought.ToString();
            chkOrderPopup.Checked = a.OrderPopup;
            // Marks the form as editing, so Apply replaces the alert named by _name instead of
            // adding a new one.
            IsEdit = true;
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        private void ThemeChanged(object obj)
        {
            BackColor = Core.Table.Themes.Color1;
        }

        /// <summary>
        /// Args, when set, is cast straight to int as the symbol token; a non-int value throws
        /// here.
        /// </summary>
        protected override void SetText()
        {
            var obj = Args;
            if (obj != null)
            {
                _token = (int)obj;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sets the outer window size on every load, after the base form has run its own load
            // handling.
            Size = new System.Drawing.Size(245, 355);
            // Symbols in series "XX" show their name, all others their ticker.
            lblSymbol.Text = (Series(_token) == "XX" ? Symbols.Symbols.Name(_token) : Symbols.Symbols.Ticker(_token));
        }

        /// <summary>
        /// Clearing only when the text equals the placeholder keeps a message the user typed; the
        /// placeholder is drawn in DimGray, typed text in black.
        /// </summary>
        private void txtMsg_Click(object sender, EventArgs e)
        {
            if (txtMsg.Text == "[Insert your text here (Max 50 Charcters)]")
            {
                txtMsg.Text = string.Empty;
                txtMsg.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Periods must parse as a whole number above zero. For example, "14" passes, while
            // "0", "-3" or "14.5" show a message and return, leaving the dialog open.
            if (!int.TryParse(txtPeriods.Text, out var periods) || periods <= 0)
            {
                MessageBox.Show("Please enter a valid number of periods (greater than 0).");
                return;
            }

            // Bounds are (0, 100]; zero is rejected, so a level of exactly 0 cannot be set.
            if (!decimal.TryParse(txtOverSold.Text, out var overSold) || overSold <= 0 || overSold > 100)
            {
                MessageBox.Show("Please enter a valid Oversold value (greater than 0 and less than or equal to 100).");
                return;
            }

            // Same range as oversold. The defaults 30 and 70 pass both checks and the ordering
            // check below.
            if (!decimal.TryParse(txtOverBought.Text, out var overBought) || overBought <= 0 || overBought > 100)
            {
                MessageBox.Show("Please enter a valid Overbought value (greater than 0 and less than or equal to 100).");
                return;
            }

            // Equal levels pass this check; only overbought below oversold is refused.
            if (overBought < overSold)
            {
                MessageBox.Show("Overbought value should be greater than or equal to the Oversold value.");
                return;
            }

            // The placeholder is never saved as a message; if the user never clicked the box, the
            // stored message is empty.
            var personalizedMessge = txtMsg.Text == "[Insert your text here (Max 50 Charcters)]" ? "" : txtMsg.Text;

            // The name joins token, periods and both levels with no separator, so different
            // settings can give the same name, e.g. token 1 with period 23 and token 12 with
            // period 3.
            var item = new IndicatorAlertItems
            {
                name = _token + periods.ToString() + overSold.ToString() + overBought.ToString(),
                token = _token,
                IndicatorType = IndicatorType.RSIAlert,
                PersonalizedMsg = personalizedMessge,
                SetDate = DateTime.Now,
                Status = IndicatorAlertStatus.Active,
                OrderPopup = chkOrderPopup.Checked,
                RsiSettings = new RsiSettings
                {
                    Periods = periods,
                    OverSold = overSold,
                    OverBought = overBought
                }
            };

            // An edit passes the name captured at construction, so the old entry can be found even
            // when the period or levels were changed.
            if (IsEdit)
            {
                IndicatorsAlertManager.UpdateAlerts(_name, item);
            }
            else
            {
                IndicatorsAlertManager.AddAlerts(item);
            }

            // The form closes only after a save; every failed check returns earlier and keeps the
            // user's input on screen.
            Close();
        }

        /// <summary>
        /// Opening through here always titles the window as an edit, whatever isEdit is.
        /// </summary>
        public static void ShowFrm(IndicatorAlertItems a, bool isEdit)
        {
            // The object initializer runs after the constructor, so isEdit replaces the true set
            // there; passing false makes Apply add a new alert.
            frmRsiSettings = new FrmRsiSettings(a)
            {
                IsEdit = isEdit,
                Text = "Edit - Relative Strength Index Alert"
            };
            // Show is modeless and returns at once; the alert is saved later, when the user
            // presses Apply.
            frmRsiSettings.Show();
        }

        /// <summary>
        /// Unsubscribes so the theme event does not keep calling into a closed form.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Releases the components container only when disposing, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. AcceptButton makes Enter run btnOk_Click, MaxLength caps the message
        /// at 50 characters, and the message box starts with the placeholder in DimGray.
        /// </summary>
        private void InitializeComponent()
        {
            lblPeriods = new Core.CLabel();
            txtPeriods = new System.Windows.Forms.TextBox();
            label1 = new Core.CLabel();
            label2 = new Core.CLabel();
            txtOverSold = new System.Windows.Forms.TextBox();
            btnOk = new System.Windows.Forms.Button();
            label3 = new Core.CLabel();
            txtMsg = new System.Windows.Forms.TextBox();
            label5 = new Core.CLabel();
            lblSymbol = new Core.CLabel();
            chkOrderPopup = new Core.CCheckBox();
            txtOverBought = new System.Windows.Forms.TextBox();
            cLabel1 = new Core.CLabel();
            SuspendLayout();
            lblPeriods.AutoSize = true;
            lblPeriods.Location = new System.Drawing.Point(12, 50);
            lblPeriods.Name = "lblPeriods";
            lblPeriods.Size = new System.Drawing.Size(42, 13);
            lblPeriods.TabIndex = 0;
            lblPeriods.Text = "Periods";
            txtPeriods.Location = new System.Drawing.Point(95, 49);
            txtPeriods.Name = "txtPeriods";
            txtPeriods.Size = new System.Drawing.Size(67, 20);
            txtPeriods.TabIndex = 1;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 80);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(49, 13);
            label1.TabIndex = 2;
            label1.Text = "Oversold";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 110);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(63, 13);
            label2.TabIndex = 3;
            label2.Text = "Overbought";
            txtOverSold.Location = new System.Drawing.Point(95, 78);
            txtOverSold.Name = "txtOverSold";
            txtOverSold.Size = new System.Drawing.Size(67, 20);
            txtOverSold.TabIndex = 4;
            btnOk.Location = new System.Drawing.Point(85, 280);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(70, 23);
            btnOk.TabIndex = 6;
            btnOk.Text = "Apply";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 200);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(113, 13);
            label3.TabIndex = 8;
            label3.Text = "Personalized Message";
            txtMsg.ForeColor = System.Drawing.Color.DimGray;
            txtMsg.Location = new System.Drawing.Point(12, 225);
            txtMsg.MaxLength = 50;
            txtMsg.Multiline = true;
            txtMsg.Name = "txtMsg";
            txtMsg.Size = new System.Drawing.Size(205, 43);
            txtMsg.TabIndex = 9;
            txtMsg.Text = "[Insert your text here (Max 50 Charcters)]";
            txtMsg.Click += new System.EventHandler(txtMsg_Click);
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(12, 20);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(41, 13);
            label5.TabIndex = 11;
            label5.Text = "Symbol";
            lblSymbol.AutoSize = true;
            lblSymbol.Location = new System.Drawing.Point(95, 20);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.Size = new System.Drawing.Size(42, 13);
            lblSymbol.TabIndex = 12;
            lblSymbol.Text = "XXXXX";
            chkOrderPopup.AutoSize = true;
            chkOrderPopup.Location = new System.Drawing.Point(15, 170);
            chkOrderPopup.Name = "chkOrderPopup";
            chkOrderPopup.Size = new System.Drawing.Size(86, 17);
            chkOrderPopup.TabIndex = 13;
            chkOrderPopup.Text = "Order Popup";
            chkOrderPopup.UseVisualStyleBackColor = false;
            txtOverBought.Location = new System.Drawing.Point(95, 108);
            txtOverBought.Name = "txtOverBought";
            txtOverBought.Size = new System.Drawing.Size(67, 20);
            txtOverBought.TabIndex = 14;
            cLabel1.AutoSize = true;
            cLabel1.ForeColor = System.Drawing.Color.Blue;
            cLabel1.Location = new System.Drawing.Point(12, 140);
            cLabel1.Name = "cLabel1";
            cLabel1.Size = new System.Drawing.Size(136, 13);
            cLabel1.TabIndex = 15;
            cLabel1.Text = "* Evaluated on daily candle";
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(229, 316);
            Controls.Add(cLabel1);
            Controls.Add(txtOverBought);
            Controls.Add(chkOrderPopup);
            Controls.Add(lblSymbol);
            Controls.Add(label5);
            Controls.Add(txtMsg);
            Controls.Add(label3);
            Controls.Add(btnOk);
            Controls.Add(txtOverSold);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(txtPeriods);
            Controls.Add(lblPeriods);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmRsiSettings";
            Text = "Relative Strength Index Alert";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
