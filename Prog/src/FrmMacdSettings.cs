/*
 * A Windows Forms dialog for creating or editing a MACD indicator alert on one instrument token.
 * The constructor either fills the text boxes with 26/13/9 defaults or copies them from an
 * existing IndicatorAlertItems. SetText can then supply the token through the base form's Args. On
 * Apply, btnOk_Click validates the three periods, builds a new alert item and passes it to
 * IndicatorsAlertManager, as an update keyed by the name captured at load time or as a new alert.
 * The ThemeChanged handler is registered with EventManager when the form is built and removed when
 * its handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog;
using Prog.Alertmanager;
using Symbols;
using System.Drawing.Text;

namespace Prog
{
    public class FrmMacdSettings : WSForm
    {
        #region private fields

        /// <summary>
        /// Instrument token the alert is for, set by the edit constructor or by SetText, and read
        /// in OnLoad for the symbol label and in btnOk_Click for the alert.
        /// </summary>
        private int _token;
        /// <summary>
        /// Chooses between UpdateAlerts and AddAlerts on Apply; the edit constructor sets it true
        /// and ShowFrm can override it.
        /// </summary>
        private bool IsEdit = false;
        /// <summary>
        /// Key of the alert being edited, built from the original token and periods so it still
        /// names the old alert after the user changes the periods.
        /// </summary>
        private string _name;
        /// <summary>
        /// Holds the latest form opened through ShowFrm.
        /// </summary>
        private static FrmMacdSettings FrmMacd;

        #endregion private fields

        public FrmMacdSettings()
        {
            InitializeComponent();
            txtLongCycle.Text = "26";
            txtShortCycle.Text = "13";
            txtSignalPeriods.Text = "9";
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// An empty stored message shows the placeholder instead, so btnOk_Click can turn it back
        /// into an empty string.
        /// </summary>
        public FrmMacdSettings(IndicatorAlertItems a)
        {
            InitializeComponent();
            _token = a.token;
            txtLongCycle.Text = a.MacdSettings.LongCycle.ToString();
            txtShortCycle.Text = a.MacdSettings.ShortCycle.ToString();
            txtSignalPeriods.Text = a.MacdSettings.SignalPeriod.ToString();
            txtMsg.Text = a.PersonalizedMsg == "" ? "[Insert your text here (Max 50 Charcters)]" : a.PersonalizedMsg;
            // Plain concatenation with no separator, in the same format btnOk_Click uses; token
            // 500 with 26/13/9 gives "50026139".
            _name = a.token.ToString() + a.MacdSettings.LongCycle.ToString() + a.MacdSettings.ShortCycle.ToString() + a.MacdSettings.SignalPeriod.ToString();
            chkOrderPopup.Checked = a.OrderPopup;
            IsEdit = true;
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Takes a state argument to match the EventManager callback and ignores it.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            BackColor = Core.Table.Themes.Color1;
        }

        /// <summary>
        /// The base form's Args, when set, is unboxed as an int token; any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        protected override void SetText()
        {
            var param = base.Args;
            if (param != null)
            {
                _token = (int)param;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Size = new Size(245, 385);
            // Series "XX" displays the instrument name; every other series displays the ticker.
            lblSymbol.Text = Symbols.Symbols.Series(_token) == "XX" ? Symbols.Symbols.Name(_token) : Symbols.Symbols.Ticker(_token);
        }

        /// <summary>
        /// Each period must parse to a positive integer; the first failure shows a message and
        /// leaves the form open with nothing saved.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            int longCycle;
            if (!int.TryParse(txtLongCycle.Text, out longCycle) || longCycle <= 0)
            {
                MessageBox.Show("Enter valid Long Cycle");
                return;
            }

            int shortCycle;
            if (!int.TryParse(txtShortCycle.Text, out shortCycle) || shortCycle <= 0)
            {
                MessageBox.Show("Enter valid Short Cycle");
                return;
            }

            int signalPeriods;
            if (!int.TryParse(txtSignalPeriods.Text, out signalPeriods) || signalPeriods <= 0)
            {
                MessageBox.Show("Enter valid Signal Periods");
                return;
            }

            // The untouched placeholder is stored as an empty message, so it never reaches the
            // alert.
            string msg = txtMsg.Text == "[Insert your text here (Max 50 Charcters)]" ? "" : txtMsg.Text;

            // The name is rebuilt from the new values; on edit it can differ from _name, which
            // still identifies the alert being replaced.
            IndicatorAlertItems alertItem = new IndicatorAlertItems
            {
                name = _token.ToString() + longCycle.ToString() + shortCycle.ToString() + signalPeriods.ToString(),
                token = _token,
                IndicatorType = IndicatorType.MACDALERT,
                PersonalizedMsg = msg,
                SetDate = DateTime.Now,
                Status = IndicatorAlertStatus.Active,
                OrderPopup = chkOrderPopup.Checked,
                MacdSettings = new MacdSettings
                {
                    LongCycle = longCycle,
                    ShortCycle = shortCycle,
                    SignalPeriod = signalPeriods,
                    MAType = "Exponential"
                }
            };

            if (IsEdit == true)
            {
                IndicatorsAlertManager.UpdateAlerts(_name, alertItem);
            }
            else
            {
                IndicatorsAlertManager.AddAlerts(alertItem);
            }

            // The form closes only after the alert has been handed to the manager.
            Close();
            return;

        }

        /// <summary>
        /// Always titles the window for editing, while isEdit replaces the true value the
        /// constructor set.
        /// </summary>
        public static void ShowFrm(IndicatorAlertItems a, bool isEdit)
        {
            FrmMacd = new FrmMacdSettings(a);
            FrmMacd.IsEdit = isEdit;
            FrmMacd.Text = "Edit - MACD Alert";
            FrmMacd.Show();
        }

        /// <summary>
        /// Clears the placeholder on the first click and switches from the designer's dim gray to
        /// black for real input; text the user has typed is left alone.
        /// </summary>
        private void txtMsg_Click(object sender, EventArgs e)
        {
            if (txtMsg.Text == "[Insert your text here (Max 50 Charcters)]")
            {
                txtMsg.Text = String.Empty;
                txtMsg.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Unregisters the theme callback so EventManager no longer calls into a form whose handle
        /// is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        #region Code provided by VS Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.lblLongCycle = new Core.CLabel();
            this.txtLongCycle = new System.Windows.Forms.TextBox();
            this.lblShortCycle = new Core.CLabel();
            this.label2 = new Core.CLabel();
            this.txtShortCycle = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.label3 = new Core.CLabel();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.label4 = new Core.CLabel();
            this.label5 = new Core.CLabel();
            this.lblSymbol = new Core.CLabel();
            this.chkOrderPopup = new Core.CCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblSignal = new Core.CLabel();
            this.txtSignalPeriods = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblLongCycle
            // 
            this.lblLongCycle.AutoSize = true;
            this.lblLongCycle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLongCycle.Location = new System.Drawing.Point(12, 50);
            this.lblLongCycle.Name = "lblLongCycle";
            this.lblLongCycle.Size = new System.Drawing.Size(60, 13);
            this.lblLongCycle.TabIndex = 0;
            this.lblLongCycle.Text = "Long Cycle";
            // 
            // txtLongCycle
            // 
            this.txtLongCycle.Location = new System.Drawing.Point(95, 49);
            this.txtLongCycle.Name = "txtLongCycle";
            this.txtLongCycle.Size = new System.Drawing.Size(67, 20);
            this.txtLongCycle.TabIndex = 1;
            // 
            // lblShortCycle
            // 
            this.lblShortCycle.AutoSize = true;
            this.lblShortCycle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblShortCycle.Location = new System.Drawing.Point(12, 80);
            this.lblShortCycle.Name = "lblShortCycle";
            this.lblShortCycle.Size = new System.Drawing.Size(61, 13);
            this.lblShortCycle.TabIndex = 2;
            this.lblShortCycle.Text = "Short Cycle";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(12, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "MA Type";
            // 
            // txtShortCycle
            // 
            this.txtShortCycle.Location = new System.Drawing.Point(95, 78);
            this.txtShortCycle.Name = "txtShortCycle";
            this.txtShortCycle.Size = new System.Drawing.Size(67, 20);
            this.txtShortCycle.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(85, 310);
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
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(12, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Personalized Message";
            // 
            // txtMsg
            // 
            this.txtMsg.ForeColor = System.Drawing.Color.DimGray;
            this.txtMsg.Location = new System.Drawing.Point(12, 255);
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
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(95, 140);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Exponential";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(12, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Symbol";
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSymbol.Location = new System.Drawing.Point(95, 20);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(42, 13);
            this.lblSymbol.TabIndex = 12;
            this.lblSymbol.Text = "XXXXX";
            // 
            // chkOrderPopup
            // 
            this.chkOrderPopup.AutoSize = true;
            this.chkOrderPopup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkOrderPopup.Location = new System.Drawing.Point(15, 200);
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
            this.label6.Location = new System.Drawing.Point(12, 170);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(136, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "* Evaluated on daily candle";
            // 
            // lblSignal
            // 
            this.lblSignal.AutoSize = true;
            this.lblSignal.Location = new System.Drawing.Point(12, 110);
            this.lblSignal.Name = "lblSignal";
            this.lblSignal.Size = new System.Drawing.Size(74, 13);
            this.lblSignal.TabIndex = 15;
            this.lblSignal.Text = "Signal Periods";
            // 
            // txtSignalPeriods
            // 
            this.txtSignalPeriods.Location = new System.Drawing.Point(95, 108);
            this.txtSignalPeriods.Name = "txtSignalPeriods";
            this.txtSignalPeriods.Size = new System.Drawing.Size(67, 20);
            this.txtSignalPeriods.TabIndex = 16;
            // 
            // FrmMacdSettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 351);
            this.Controls.Add(this.txtSignalPeriods);
            this.Controls.Add(this.lblSignal);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkOrderPopup);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtShortCycle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblShortCycle);
            this.Controls.Add(this.txtLongCycle);
            this.Controls.Add(this.lblLongCycle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMacdSettings";
            this.Text = "MACD Alert";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Core.CLabel lblLongCycle;
        private System.Windows.Forms.TextBox txtLongCycle;
        private Core.CLabel lblShortCycle;
        private Core.CLabel label2;
        private System.Windows.Forms.TextBox txtShortCycle;
        private System.Windows.Forms.Button btnOk;
        private Core.CLabel label3;
        private System.Windows.Forms.TextBox txtMsg;
        private Core.CLabel label4;
        private Core.CLabel label5;
        private Core.CLabel lblSymbol;
        private Core.CCheckBox chkOrderPopup;
        private System.Windows.Forms.Label label6;
        private Core.CLabel lblSignal;
        private System.Windows.Forms.TextBox txtSignalPeriods;

        #endregion Code provided by VS Designer
    }
}
