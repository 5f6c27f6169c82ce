/*
 * Shows a dialog that creates a portfolio or edits an existing one. The parameterless constructor
 * leaves the fields empty, while the Portfolio constructor fills them and locks the name and
 * balance boxes. KeyDown handlers set flags that the matching KeyPress handlers read to block
 * characters, and TextChanged handlers cap or clear values as they change. On Save the fields are
 * checked, and only if all checks pass are the values written into the public portfolio object and
 * DialogResult set to OK for the caller. Window position and state are restored from application
 * settings on load and written back on closing.
 */
using Core;
using Strings;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
    public class FrmPortfolio : WSForm
    {
        /// <summary>
        /// Set only by the Portfolio constructor. It chooses the title, skips the duplicate-name
        /// check on save and leaves TotalDeposit unchanged.
        /// </summary>
        bool IsEdit;
        /// <summary>
        /// Set in KeyDown and read in the following KeyPress to swallow the character. Each KeyDown
        /// handler clears its own flag first, so the flag lasts for one keystroke only.
        /// </summary>
        bool nonNumEnteredopbal = false;
        bool nonNumEntercommrate = false;
        /// <summary>
        /// The caller reads this object after the dialog returns OK. In edit mode it is the
        /// caller's own instance, which is changed in place.
        /// </summary>
        public Portfolio portfolio = new Portfolio();
        /// <summary>
        /// This is the Windows key-up message code, so Escape is handled when the key is released.
        /// </summary>
        const int WM_KEYUP = 257;
        public FrmPortfolio()
        {
            InitializeComponent();
            // Every listed control gets the table item font family at 9.25 points, replacing the
            // Arial and Tahoma 8.25 fonts set by the designer.
            this.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);
            this.lblPortfolioName.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);
            this.lblOpenBalance.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);
            this.lblCommRate.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);
            this.txtCommRate.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);
            this.txtName.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);
            this.txtOpeningBalance.Font = new System.Drawing.Font(Core.Table.TableDefaults.ItemsFont.Name, 9.25f, System.Drawing.FontStyle.Regular);

        }


        /// <summary>
        /// It is used for assigning the location,size and state for saved values
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so SetTexts runs before the saved window settings below are
            // applied.
            base.OnLoad(e);
            // All three branches restore the same location and size; only the window state
            // differs.
            if (Properties.Settings.Default.PortfolioMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.PortfolioWinLocation;
                Size = Properties.Settings.Default.PortfolioWinSize;
            }
            else
            if (Properties.Settings.Default.PortfolioMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.PortfolioWinLocation;
                Size = Properties.Settings.Default.PortfolioWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.PortfolioWinLocation;
                Size = Properties.Settings.Default.PortfolioWinSize;
            }

            // Whatever size was restored above is replaced here by 300 x 250.
            Size = new System.Drawing.Size(300, 250);

            // Only the saved top-left point is tested. If no screen contains it, the window is
            // moved to the top-left of the primary screen's working area.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Properties.Settings.Default.PortfolioWinLocation))
                    break;
                // This is reached only when the current screen does not contain the point, so
                // reaching the last screen means no screen matched.
                if (screen == Screen.AllScreens[Screen.AllScreens.Length - 1])
                {
                    Location = Screen.PrimaryScreen.WorkingArea.Location;
                    return;
                }
            }

        }

        /// <summary>
        ///  It is used for saving the state,locatation and size of window
        /// </summary>
        private void FrmPortfolio_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximised or minimised, RestoreBounds holds the normal-state rectangle, so the
            // next load does not restore a full-screen or minimised size as the normal one.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.PortfolioWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.PortfolioWinSize = RestoreBounds.Size;
                Properties.Settings.Default.PortfolioMaximised = true;
                Properties.Settings.Default.PortfolioMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.PortfolioWinLocation = Location;
                Properties.Settings.Default.PortfolioWinSize = Size;
                Properties.Settings.Default.PortfolioMaximised = false;
                Properties.Settings.Default.PortfolioMinimised = false;
            }
            else
            {
                Properties.Settings.Default.PortfolioWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.PortfolioWinSize = RestoreBounds.Size;
                Properties.Settings.Default.PortfolioMaximised = false;
                Properties.Settings.Default.PortfolioMinimised = true;
            }

            // Without Save the changed settings stay in memory only and are lost when the
            // application exits.
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// pressing Escspe key for closing the form
        /// </summary>
        /// <param name="m"></param>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // WParam holds the virtual key code of the released key.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            // The message is still passed to the base class whether or not the form was closed.
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Edit-mode constructor. Setting Text on the boxes below raises their TextChanged
        /// handlers, because InitializeComponent has already attached them.
        /// </summary>
        public FrmPortfolio(Portfolio p)
        {
            InitializeComponent();
            portfolio = p;
            IsEdit = true;
            txtName.Text = portfolio.Name;
            txtName.Enabled = false;
            // Shows the current cash: NetAmount plus total sells, minus total buys and commission
            // paid. For example, 10000 + 2000 − 5000 − 50 gives 6950, shown with N2 as 6,950.00. A
            // result above 100000000 is capped by txtOpeningBalance_TextChanged.
            txtOpeningBalance.Text = (p.NetAmount + PortfolioManagement.getTotalSellValue(p.Name) - PortfolioManagement.getTotalBuyValue(p.Name) - PortfolioManagement.getTotalCommPaid(p.Name)).ToString("N2");
            // A rate above 5, or one with more than two decimals, is rewritten at once by
            // txtCommRate_TextChanged.
            txtCommRate.Text = portfolio.CommissionRate.ToString();
            txtOpeningBalance.Enabled = false;
            chbDefault.CheckState = (p.IsDefault ? CheckState.Checked : CheckState.Unchecked);
        }

        private void FrmPortfolio_Load(object sender, EventArgs e)
        {
            SetTexts();
        }
        /// <summary>
        /// It is used for setting text of the controls
        /// </summary>
        protected void SetTexts()
        {
            if (IsEdit)
                Text = Strings.Strings.Get("EDITPORTFOLIO");
            else
                Text = Strings.Strings.Get("CREATEPORTFOLIO");

            // Guards against being called before the designer controls exist.
            if (lblPortfolioName == null)
                return;

            lblPortfolioName.Text = Strings.Strings.Get("PORTFOLIONAME");
            lblOpenBalance.Text = Strings.Strings.Get("CASHBALANCE");
            lblCommRate.Text = Strings.Strings.Get("COMMISSIONRATE");
            chbDefault.Text = Strings.Strings.Get("THDEFAULT");
            btnSave.Text = Strings.Strings.Get("SAVE");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
            // For Arabic both properties are set, so the layout is mirrored as well as the text
            // direction.
            RightToLeftLayout = Strings.Strings.IsArabic;
            RightToLeft = (Strings.Strings.IsArabic ? RightToLeft.Yes : RightToLeft.No);
        }
        /// <summary>
        /// It is for validating the values entered by user and save it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The length is checked before trimming, so surrounding whitespace counts toward the
            // two-character minimum.
            if ( txtName.Text.Length < 2)
            {
                ConfirmBox.Show("Portfolio name minimum 2 characters!");
                txtName.Focus();
                return;
               
            }
            // This reads the static flag on FrmPortfolioManager, not IsEdit. When that flag is
            // false the balance must parse to at least 1000; text that fails to parse gives 0 and
            // is rejected.
            if (FrmPortfolioManager.iseditportfolio == false )
            {
                decimal cashBalance;
                decimal.TryParse(txtOpeningBalance.Text, out cashBalance);
                if (cashBalance < 1000)
                {
                    ConfirmBox.Show("Cash balance should be minimum 1000");

                    txtName.Focus();
                    return;
                }
            }
            string name = txtName.Text.Trim();
            double openBal = 0;
            double commissionrate = 0;
            // A failed parse leaves 0, which the rate check below always rejects and the balance
            // check rejects whenever the manager flag is false.
            double.TryParse(txtOpeningBalance.Text.Trim(), out openBal);
            double.TryParse(txtCommRate.Text.Trim(), out commissionrate);
            if (name == "")
            {
                ShowMessage("ENTERPORTFOLIO");
                return;
            }
            else
            if (FrmPortfolioManager.iseditportfolio == false && openBal <= 0)
            {
                ShowMessage("MSG_ENTERVALUE");
                return;
            }
            else
            if (commissionrate <= 0 || commissionrate >10)
            {
                ShowMessage("ENTERCOMMRATE");
                return;
            }

            // Case-insensitive duplicate check, done only when creating a portfolio, since the
            // name box is disabled when editing.
            if (!IsEdit)
                foreach (var p in PortfolioManagement.portfolios)
                    if (p.Name.ToLower().Equals(name.ToLower()))
                    {
                        ShowMessage("MSG_PFNAMEEXISTS");
                        return;
                    }
            if (chbDefault.CheckState == CheckState.Checked)
            {
                // Clears the flag on every listed portfolio first, so this one ends up as the only
                // default among them.
                foreach (var po in PortfolioManagement.portfolios) { po.IsDefault = false; }
                portfolio.IsDefault = true;
            }
            else
            { portfolio.IsDefault = false; }
            portfolio.Name = name;
            // Only a new portfolio records the entered balance as its deposit; an edit keeps the
            // existing deposit.
            if (!IsEdit) { portfolio.TotalDeposit = openBal; }
            portfolio.CommissionRate = commissionrate;
            // Setting DialogResult closes the modal dialog, which also runs
            // FrmPortfolio_FormClosing and saves the window settings.
            DialogResult = DialogResult.OK;
        }

        private static void ShowMessage(string msg)
        {
            // msg is a string key, and the text shown is looked up from it.
            ConfirmBox.Show(Strings.Strings.Get(msg), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
        }

      
        private void textBoxOpeningBalance_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumEnteredopbal = false;
            CheckOnlyNumeric(e);

        }

        private void txtCommRate_KeyDown(object sender, KeyEventArgs e)
        {
            nonNumEntercommrate = false;
            CheckOnlyNumeric(e);
        }
        private void CheckOnlyNumeric(KeyEventArgs e)
        {
            // Any key other than a top-row or keypad digit, Backspace, the main period key (190)
            // or the keypad decimal key (110) sets both flags. For example, typing a minus sign is
            // blocked, so negative values cannot be typed.
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                if (e.KeyCode != Keys.Back && e.KeyValue != 190 && e.KeyValue != 110)
                {
                    nonNumEnteredopbal = true;
                    nonNumEntercommrate = true;
                }
            }
        }

        private void textBoxOpeningBalance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress follows the KeyDown of the same key, and Handled stops the character from
            // reaching the box.
            if (nonNumEnteredopbal)
            {
                e.Handled = true;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The designer sets MaxLength to 25 on this box, so the limit is also enforced there.
            if (txtName.Text.Length > 25)
            {
                ConfirmBox.Show("Portfolio name cannot exceed 25 characters!");
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits are accepted, so spaces and punctuation are rejected;
            // control characters such as Backspace still pass.
            if (!Char.IsLetterOrDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                // Character is not a letter, number, or control character
                e.Handled = true; // Prevent the character from being entered
            }
        }

        private void txtOpeningBalance_TextChanged(object sender, EventArgs e)
        {
            decimal initial = 0;
            // Attempt to convert the text in the textbox to decimal
            if (decimal.TryParse(txtOpeningBalance.Text, out initial))
            {
                // Check if the converted value exceeds 10 crores
                
                if (initial > 100000000)
                {
                    // Show a message to the user and cap the value
                    ConfirmBox.Show("Cash Balance cannot exceed 10 crores!");
                    // Setting Text raises this handler again; 100000000 parses and is not above
                    // the limit, so the nested call changes nothing.
                    txtOpeningBalance.Text = "100000000";
                    txtOpeningBalance.Focus(); // Set focus back to the textbox
                }
            }
            else
            {
                // Handle the case where the entered value is not a valid decimal
                if(!string.IsNullOrEmpty(txtOpeningBalance.Text))

                {
                    ConfirmBox.Show("Invalid input!");
                    // Clearing the box raises this handler again with empty text, which the empty
                    // check lets through without a message.
                    txtOpeningBalance.Text = "";
                }
                
            }
        }

        private void txtCommRate_TextChanged(object sender, EventArgs e)
        {
            decimal initial = 0;
            // Attempt to convert the text in the textbox to decimal
            if (decimal.TryParse(txtCommRate.Text, out initial))
            {
                // Counts the digits after the first period. For example, "2.341" splits into "2"
                // and "341", and since that is three digits the text becomes "2.34".
                var amounts = txtCommRate.Text.Split('.');
                if (amounts.Length > 1 && amounts[1].Length > 2)
                {
                    txtCommRate.Text = initial.ToString("F2");
                    // Rewriting Text moves the caret, so it is put back at the end for further
                    // typing.
                    txtCommRate.SelectionStart = txtCommRate.Text.Length;
                    ConfirmBox.Show("Commision rate Allows only two decimals");
                }
                // This uses the value parsed before any rounding above. For example, "7.5" becomes
                // "5".
                if (initial > 5)
                {
                    // Show a message to the user and cap the value
                    ConfirmBox.Show("Commision rate cannot exceed 5%");
                    txtCommRate.Text = "5";
                    txtCommRate.Focus(); // Set focus back to the textbox
                }
            }
            else
            {
                // Handle the case where the entered value is not a valid decimal
                if (!string.IsNullOrEmpty(txtCommRate.Text))
                {
                    ConfirmBox.Show("Invalid input!");
                    txtCommRate.Text = "";
                }

            }

        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
           

        }
        private void txtCommRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (nonNumEntercommrate)
            {
                // Blocks the character flagged by the preceding KeyDown.
                e.Handled = true;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CTableLayoutPanel tlpnlMain;
        private CLabel lblPortfolioName;
        private CLabel lblOpenBalance;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so clicking it closes the
        /// dialog without saving. btnSave is the AcceptButton, so Enter runs buttonSave_Click.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtOpeningBalance;
        private CCheckBox chbDefault;
        private CLabel lblCommRate;
        private System.Windows.Forms.TextBox txtCommRate;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls are disposed by the base
            // class through the Controls collection.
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
            this.tlpnlMain = new Core.CTableLayoutPanel(this.components);
            this.lblPortfolioName = new Core.CLabel();
            this.lblOpenBalance = new Core.CLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtOpeningBalance = new System.Windows.Forms.TextBox();
            this.lblCommRate = new Core.CLabel();
            this.txtCommRate = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chbDefault = new Core.CCheckBox();
            this.tlpnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpnlMain
            // 
            this.tlpnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tlpnlMain.ColumnCount = 3;
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.tlpnlMain.Controls.Add(this.lblPortfolioName, 0, 0);
            this.tlpnlMain.Controls.Add(this.lblOpenBalance, 0, 1);
            this.tlpnlMain.Controls.Add(this.txtName, 1, 0);
            this.tlpnlMain.Controls.Add(this.txtOpeningBalance, 1, 1);
            this.tlpnlMain.Controls.Add(this.lblCommRate, 0, 2);
            this.tlpnlMain.Controls.Add(this.txtCommRate, 1, 2);
            this.tlpnlMain.Controls.Add(this.btnSave, 1, 3);
            this.tlpnlMain.Controls.Add(this.btnCancel, 2, 3);
            this.tlpnlMain.Controls.Add(this.chbDefault, 0, 3);
            this.tlpnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpnlMain.Location = new System.Drawing.Point(0, 0);
            this.tlpnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpnlMain.Name = "tlpnlMain";
            this.tlpnlMain.RowCount = 4;
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpnlMain.Size = new System.Drawing.Size(279, 135);
            this.tlpnlMain.TabIndex = 0;
            // 
            // lblPortfolioName
            // 
            this.lblPortfolioName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPortfolioName.AutoSize = true;
            this.lblPortfolioName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortfolioName.ForeColor = System.Drawing.Color.Black;
            this.lblPortfolioName.Location = new System.Drawing.Point(0, 9);
            this.lblPortfolioName.Margin = new System.Windows.Forms.Padding(0);
            this.lblPortfolioName.Name = "lblPortfolioName";
            this.lblPortfolioName.Size = new System.Drawing.Size(76, 14);
            this.lblPortfolioName.TabIndex = 0;
            this.lblPortfolioName.Text = "Portfolio Name";
            // 
            // lblOpenBalance
            // 
            this.lblOpenBalance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOpenBalance.AutoSize = true;
            this.lblOpenBalance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenBalance.ForeColor = System.Drawing.Color.Black;
            this.lblOpenBalance.Location = new System.Drawing.Point(0, 42);
            this.lblOpenBalance.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpenBalance.Name = "lblOpenBalance";
            this.lblOpenBalance.Size = new System.Drawing.Size(74, 14);
            this.lblOpenBalance.TabIndex = 1;
            this.lblOpenBalance.Text = "Cash Balance";
            this.lblOpenBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpnlMain.SetColumnSpan(this.txtName, 2);
            this.txtName.Location = new System.Drawing.Point(117, 6);
            this.txtName.Margin = new System.Windows.Forms.Padding(0);
            this.txtName.MaxLength = 25;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(138, 21);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // txtOpeningBalance
            // 
            this.txtOpeningBalance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpnlMain.SetColumnSpan(this.txtOpeningBalance, 2);
            this.txtOpeningBalance.Location = new System.Drawing.Point(117, 39);
            this.txtOpeningBalance.Margin = new System.Windows.Forms.Padding(0);
            this.txtOpeningBalance.Name = "txtOpeningBalance";
            this.txtOpeningBalance.Size = new System.Drawing.Size(138, 21);
            this.txtOpeningBalance.TabIndex = 1;
            this.txtOpeningBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOpeningBalance.TextChanged += new System.EventHandler(this.txtOpeningBalance_TextChanged);
            this.txtOpeningBalance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOpeningBalance_KeyDown);
            this.txtOpeningBalance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxOpeningBalance_KeyPress);
            // 
            // lblCommRate
            // 
            this.lblCommRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCommRate.AutoSize = true;
            this.lblCommRate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommRate.ForeColor = System.Drawing.Color.Black;
            this.lblCommRate.Location = new System.Drawing.Point(0, 75);
            this.lblCommRate.Margin = new System.Windows.Forms.Padding(0);
            this.lblCommRate.Name = "lblCommRate";
            this.lblCommRate.Size = new System.Drawing.Size(107, 14);
            this.lblCommRate.TabIndex = 2;
            this.lblCommRate.Text = "Commission Rate(%)";
            // 
            // txtCommRate
            // 
            this.txtCommRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpnlMain.SetColumnSpan(this.txtCommRate, 2);
            this.txtCommRate.Location = new System.Drawing.Point(117, 72);
            this.txtCommRate.Margin = new System.Windows.Forms.Padding(0);
            this.txtCommRate.Name = "txtCommRate";
            this.txtCommRate.Size = new System.Drawing.Size(138, 21);
            this.txtCommRate.TabIndex = 2;
            this.txtCommRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCommRate.TextChanged += new System.EventHandler(this.txtCommRate_TextChanged);
            this.txtCommRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommRate_KeyDown);
            this.txtCommRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCommRate_KeyPress);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(118, 105);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(193, 105);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // chbDefault
            // 
            this.chbDefault.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chbDefault.AutoSize = true;
            this.chbDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chbDefault.ForeColor = System.Drawing.Color.Black;
            this.chbDefault.Location = new System.Drawing.Point(56, 108);
            this.chbDefault.Margin = new System.Windows.Forms.Padding(0);
            this.chbDefault.Name = "chbDefault";
            this.chbDefault.Size = new System.Drawing.Size(61, 17);
            this.chbDefault.TabIndex = 3;
            this.chbDefault.Text = "Default";
            this.chbDefault.UseVisualStyleBackColor = true;
            // 
            // FrmPortfolio
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(279, 135);
            this.Controls.Add(this.tlpnlMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPortfolio";
            this.Text = "Add/Edit Portfolio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPortfolio_FormClosing);
            this.Load += new System.EventHandler(this.FrmPortfolio_Load);
            this.tlpnlMain.ResumeLayout(false);
            this.tlpnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
