/*
 * Collects Bollinger Band alert settings for one symbol token and saves them as an
 * IndicatorAlertItems entry through IndicatorsAlertManager. The parameterless constructor starts a
 * new alert with period 5 and deviation 1.65, while the item constructor fills the fields from a
 * stored alert and remembers its original key in _name. SetText replaces the token from Args when
 * Args is given, and OnLoad shows the symbol's ticker or name. On Apply, btnOk_Click validates the
 * input, builds the item, then updates the entry under the original key or adds a new one before
 * closing. The background colour follows the "ThemeChanged" event from construction until the
 * handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;
using Symbols;

namespace Prog
{
    public class FrmBBSettings : WSForm
    {
        private int _token; // Token of the selected symbol
        /// <summary>
        /// Chooses between UpdateAlerts and AddAlerts in btnOk_Click. The item constructor sets it
        /// to true, and ShowFrm can overwrite it.
        /// </summary>
        private bool IsEdit = false;
        /// <summary>
        /// Key of the stored alert as it was loaded. It is used only in edit mode to find the entry
        /// to replace.
        /// </summary>
        private string _name;
        /// <summary>
        /// Holds the form most recently opened by ShowFrm.
        /// </summary>
        private static FrmBBSettings frmBBSettings;
        private IContainer components;
        private Core.CLabel lblPeriods;
        private TextBox txtPeriods;
        private Core.CLabel label1;
        private Core.CLabel label2;
        private TextBox txtStdDev;
        private Button btnOk;
        private Core.CLabel label3;
        private TextBox txtMsg;
        private Core.CLabel label4;
        private Core.CLabel label5;
        private Core.CLabel lblSymbol;
        private Core.CCheckBox chkOrderPopup;
        private Label label6;

        public FrmBBSettings()
        {
            InitializeComponent();
            // These defaults match the period and deviation fixed in FrmBBProgress.
            txtPeriods.Text = "5";
            txtStdDev.Text = "1.65";
            // Applies the current theme colour at once; the subscription below handles later
            // changes.
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }


        /// <summary>
        /// Opens in edit mode with the stored alert. _name rebuilds the stored key so UpdateAlerts
        /// can find the entry even if the user changes period or deviation.
        /// </summary>
        public FrmBBSettings(IndicatorAlertItems s)
        {
            InitializeComponent();
            // Comes from the stored item, but SetText still overwrites it when Args is set.
            _token = s.token;
            txtPeriods.Text = s.BollingerBandSettings.Periods.ToString();
            txtStdDev.Text = s.BollingerBandSettings.StdDev.ToString();
            // An empty stored message shows the placeholder again, so saving writes it back as
            // empty.
            txtMsg.Text = s.PersonalizedMsg == "" ? "[Insert your text here (Max 50 Charcters)]" : s.PersonalizedMsg;
            // The key is plain concatenation with no separator, for example token 12, period 5 and
            // deviation 1.65 give "1251.65".
            _name = s.token.ToString() + s.BollingerBandSettings.Periods.ToString() + s.BollingerBandSettings.StdDev.ToString();
            // The checkbox state is copied back into OrderPopup when Apply is pressed.
            chkOrderPopup.Checked = s.OrderPopup;
            IsEdit = true;
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        private void ThemeChanged(object obj)
        {
            BackColor = Core.Table.Themes.Color1;
        }

        /// <summary>
        /// Sets _token from Args when Args is given; otherwise a token set by the constructor
        /// stays.
        /// </summary>
        protected override void SetText()
        {
            object args = Args;
            if (args != null)
            {
                _token = (int)args;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Size = new Size(245, 355);
            // For series "XX" the full name is shown instead of the ticker.
            lblSymbol.Text = Symbols.Symbols.Series(_token) == "XX"
                ? Symbols.Symbols.Name(_token)
                : Symbols.Symbols.Ticker(_token);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Period must be a positive integer and deviation a positive decimal. Decimal parsing
            // follows the current culture.
            if (!int.TryParse(txtPeriods.Text, out int period) || period <= 0)
            {
                MessageBox.Show("Enter valid Periods");
                return;
            }

            if (!decimal.TryParse(txtStdDev.Text, out decimal stdDev) || stdDev <= 0)
            {
                MessageBox.Show("Enter valid Standard Deviation");
                return;
            }

            // The placeholder text is treated as no message, so it is never saved.
            var personalizeMsg = txtMsg.Text == "[Insert your text here (Max 50 Charcters)]" ? "" : txtMsg.Text;

            // Built only after both fields pass validation. MAType is always "Simple", matching
            // the fixed label on the form.
            IndicatorAlertItems indicatorAlertItems = new IndicatorAlertItems
            {
                name = _token.ToString() + period.ToString() + stdDev.ToString(),
                token = _token,
                IndicatorType = IndicatorType.BBAlert,
                PersonalizedMsg = personalizeMsg,
                SetDate = System.DateTime.Now,
                Status = IndicatorAlertStatus.Active,
                OrderPopup = chkOrderPopup.Checked,
                BollingerBandSettings = new BollingerBandSettings()
                {
                    Periods = period,
                    StdDev = stdDev,
                    MAType = "Simple"
                }
            };
            
            if (IsEdit)
            {
                // Looks up the entry by the key it had when the form opened, not by the new name.
                IndicatorsAlertManager.UpdateAlerts(_name, indicatorAlertItems);
            }
            else
            {
                // Reached for a new alert, or from ShowFrm when isEdit is false, even though the
                // form was filled from an existing item.
                IndicatorsAlertManager.AddAlerts(indicatorAlertItems);
            }
            
            Close();
        }
        /// <summary>
        /// The static field keeps only the latest instance, and the form is modeless. isEdit
        /// overrides the flag set by the constructor.
        /// </summary>
        public static void ShowFrm(IndicatorAlertItems s, bool isEdit)
        {
            // The object initializer runs after the constructor, so the isEdit argument replaces
            // the true set there, and Text replaces the designer title.
            frmBBSettings = new FrmBBSettings(s)
            {
                IsEdit = isEdit, 
                Text = "Edit - Bollinger Bands Alert"
                
            };
            // Show returns at once, unlike the ShowDialog call FrmBBProgress uses, so the caller
            // continues while the form is open.
            frmBBSettings.Show();
        }

        private void txtMsg_Click(object sender, EventArgs e)
        {
            // Clears only the exact placeholder, so text the user typed is kept on later clicks.
            if (txtMsg.Text == "[Insert your text here (Max 50 Charcters)]")
            {
                // Removing the placeholder lets btnOk_Click save the text the user types.
                txtMsg.Text = string.Empty; // Remove placeholder text
                txtMsg.ForeColor = Color.Black; // Change color to black
            }
        }
        /// <summary>
        /// Removes the theme subscription added in both constructors.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes before the base call so the theme event no longer reaches this form.
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPeriods = new Core.CLabel();
            this.txtPeriods = new System.Windows.Forms.TextBox();
            this.label1 = new Core.CLabel();
            this.label2 = new Core.CLabel();
            this.txtStdDev = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.label3 = new Core.CLabel();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.label4 = new Core.CLabel();
            this.label5 = new Core.CLabel();
            this.lblSymbol = new Core.CLabel();
            this.chkOrderPopup = new CCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPeriods
            // 
            this.lblPeriods.AutoSize = true;
            this.lblPeriods.Location = new System.Drawing.Point(12, 50);
            this.lblPeriods.Name = "lblPeriods";
            this.lblPeriods.Size = new System.Drawing.Size(42, 13);
            this.lblPeriods.TabIndex = 0;
            this.lblPeriods.Text = "Periods";
            // 
            // txtPeriods
            // 
            this.txtPeriods.Location = new System.Drawing.Point(95, 49);
            this.txtPeriods.Name = "txtPeriods";
            this.txtPeriods.Size = new System.Drawing.Size(67, 20);
            this.txtPeriods.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Standard Dev";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "MA Type";
            // 
            // txtStdDev
            // 
            this.txtStdDev.Location = new System.Drawing.Point(95, 78);
            this.txtStdDev.Name = "txtStdDev";
            this.txtStdDev.Size = new System.Drawing.Size(67, 20);
            this.txtStdDev.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(85, 280);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(70, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Apply";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 200);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Personalized Message";
            // 
            // txtMsg
            // 
            this.txtMsg.ForeColor = System.Drawing.Color.DimGray;
            this.txtMsg.Location = new System.Drawing.Point(12, 225);
            this.txtMsg.MaxLength = 50;
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(205, 43);
            this.txtMsg.TabIndex = 9;
            this.txtMsg.Text = "[Insert your text here (Max 50 Charcters)]";
            this.txtMsg.Click += new System.EventHandler(this.txtMsg_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(95, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Simple";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Symbol";
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Location = new System.Drawing.Point(95, 20);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(42, 13);
            this.lblSymbol.TabIndex = 12;
            this.lblSymbol.Text = "XXXXX";
            // 
            // chkOrderPopup
            // 
            this.chkOrderPopup.AutoSize = true;
            this.chkOrderPopup.Location = new System.Drawing.Point(15, 170);
            this.chkOrderPopup.Name = "chkOrderPopup";
            this.chkOrderPopup.Size = new System.Drawing.Size(86, 17);
            this.chkOrderPopup.TabIndex = 13;
            this.chkOrderPopup.Text = "Order Popup";
            this.chkOrderPopup.UseVisualStyleBackColor = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(12, 140);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "* Evaluated on daily candle";
            // 
            // FrmBBSettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 316);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkOrderPopup);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtStdDev);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPeriods);
            this.Controls.Add(this.lblPeriods);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBBSettings";
            this.Text = "Bollinger Bands Alert";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
