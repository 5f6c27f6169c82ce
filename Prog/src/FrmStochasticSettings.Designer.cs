namespace Prog
{
    partial class FrmStochasticSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPeriods = new Core.CLabel();
            this.txtKPeriods = new System.Windows.Forms.TextBox();
            this.label1 = new Core.CLabel();
            this.label2 = new Core.CLabel();
            this.txtKSlowing = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.label3 = new Core.CLabel();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.label4 = new Core.CLabel();
            this.label5 = new Core.CLabel();
            this.lblSymbol = new Core.CLabel();
            this.chkOrderPopup = new Core.CCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cLabel1 = new Core.CLabel();
            this.txtDPeriods = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblPeriods
            // 
            this.lblPeriods.AutoSize = true;
            this.lblPeriods.Location = new System.Drawing.Point(12, 50);
            this.lblPeriods.Name = "lblPeriods";
            this.lblPeriods.Size = new System.Drawing.Size(60, 13);
            this.lblPeriods.TabIndex = 0;
            this.lblPeriods.Text = "%K Periods";
            // 
            // txtKPeriods
            // 
            this.txtKPeriods.Location = new System.Drawing.Point(95, 49);
            this.txtKPeriods.Name = "txtKPeriods";
            this.txtKPeriods.Size = new System.Drawing.Size(67, 20);
            this.txtKPeriods.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "%K Slowing";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "MA Type";
            // 
            // txtKSlowing
            // 
            this.txtKSlowing.Location = new System.Drawing.Point(95, 78);
            this.txtKSlowing.Name = "txtKSlowing";
            this.txtKSlowing.Size = new System.Drawing.Size(67, 20);
            this.txtKSlowing.TabIndex = 4;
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
            this.label4.Location = new System.Drawing.Point(95, 140);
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
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Location = new System.Drawing.Point(12, 110);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(61, 13);
            this.cLabel1.TabIndex = 15;
            this.cLabel1.Text = "%D Periods";
            // 
            // txtDPeriods
            // 
            this.txtDPeriods.Location = new System.Drawing.Point(95, 108);
            this.txtDPeriods.Name = "txtDPeriods";
            this.txtDPeriods.Size = new System.Drawing.Size(67, 20);
            this.txtDPeriods.TabIndex = 16;
            // 
            // FrmStochasticSettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(229, 351);
            this.Controls.Add(this.txtDPeriods);
            this.Controls.Add(this.cLabel1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkOrderPopup);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtKSlowing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtKPeriods);
            this.Controls.Add(this.lblPeriods);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStochasticSettings";
            this.Text = "Stochastic Oscillator Alert";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Core.CLabel lblPeriods;
        private System.Windows.Forms.TextBox txtKPeriods;
        private Core.CLabel label1;
        private Core.CLabel label2;
        private System.Windows.Forms.TextBox txtKSlowing;
        private System.Windows.Forms.Button btnOk;
        private Core.CLabel label3;
        private System.Windows.Forms.TextBox txtMsg;
        private Core.CLabel label4;
        private Core.CLabel label5;
        private Core.CLabel lblSymbol;
        private Core.CCheckBox chkOrderPopup;
        private System.Windows.Forms.Label label6;
        private Core.CLabel cLabel1;
        private System.Windows.Forms.TextBox txtDPeriods;
    }
}
