using Core;
namespace Controls
{
    partial class FrmSetLinkToXLMechanism
    {
        private System.ComponentModel.IContainer components;
        private Core.CRadioButton rdoDDE;
        private Core.CRadioButton rdoRTD;
        private Core.CInfoIconButton btnDdeInfo;
        private Core.CInfoIconButton btnRtdInfo;
        private Core.CLabel lblHeading;
        private System.Windows.Forms.ToolTip toolTip;
        private CPanel pnlSep;
        private CPanel pnlFooter;
        private CPanel pnlFooterBorder;
        private Core.CButton btnSave;
        private Core.CButton btnCancel;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetLinkToXLMechanism));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnDdeInfo = new Core.CInfoIconButton();
            this.btnRtdInfo = new Core.CInfoIconButton();
            this.lblHeading = new Core.CLabel();
            this.rdoDDE = new Core.CRadioButton();
            this.rdoRTD = new Core.CRadioButton();
            this.btnSave = new Core.CButton();
            this.btnCancel = new Core.CButton();
            this.pnlSep = new CPanel();
            this.pnlFooter = new CPanel();
            this.pnlFooterBorder = new CPanel();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 8000;
            this.toolTip.InitialDelay = 300;
            this.toolTip.ReshowDelay = 200;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Information";
            // 
            // btnDdeInfo
            // 
            this.btnDdeInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDdeInfo.Location = new System.Drawing.Point(278, 63);
            this.btnDdeInfo.Name = "btnDdeInfo";
            this.btnDdeInfo.Size = new System.Drawing.Size(18, 18);
            this.btnDdeInfo.TabIndex = 3;
            this.btnDdeInfo.TabStop = false;
            this.toolTip.SetToolTip(this.btnDdeInfo, "DDE – Dynamic Data Exchange\n✔ Supports Excel versions 2007 to 2010\n⚠ Requires Excel to be opened in Administrator mode\n✗ Does not support Excel version 2016 and above\n⚠ Support is for limited period only");
            // 
            // btnRtdInfo
            // 
            this.btnRtdInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRtdInfo.Location = new System.Drawing.Point(278, 97);
            this.btnRtdInfo.Name = "btnRtdInfo";
            this.btnRtdInfo.Size = new System.Drawing.Size(18, 18);
            this.btnRtdInfo.TabIndex = 5;
            this.btnRtdInfo.TabStop = false;
            this.toolTip.SetToolTip(this.btnRtdInfo, "RTD – Real-Time Data\n✔ Recommended by Microsoft\n✗ Does not support Excel versions 2010 and prior");
            // 
            // lblHeading
            // 
            this.lblHeading.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblHeading.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.lblHeading.Location = new System.Drawing.Point(14, 14);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(342, 32);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "Select the preferred mechanism for linking live data to Excel:";
            // 
            // rdoDDE
            // 
            this.rdoDDE.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoDDE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoDDE.Location = new System.Drawing.Point(20, 62);
            this.rdoDDE.Name = "rdoDDE";
            this.rdoDDE.Size = new System.Drawing.Size(255, 22);
            this.rdoDDE.TabIndex = 2;
            this.rdoDDE.Text = "DDE  (Dynamic Data Exchange)";
            // 
            // rdoRTD
            // 
            this.rdoRTD.Checked = true;
            this.rdoRTD.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.rdoRTD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoRTD.Location = new System.Drawing.Point(20, 96);
            this.rdoRTD.Name = "rdoRTD";
            this.rdoRTD.Size = new System.Drawing.Size(255, 22);
            this.rdoRTD.TabIndex = 4;
            this.rdoRTD.TabStop = true;
            this.rdoRTD.Text = "RTD  (Real-Time Data)  ✔ Recommended";
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(196, 9);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(282, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // pnlSep
            // 
            this.pnlSep.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.pnlSep.Location = new System.Drawing.Point(0, 50);
            this.pnlSep.Name = "pnlSep";
            this.pnlSep.Size = new System.Drawing.Size(370, 1);
            this.pnlSep.TabIndex = 1;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(0, 130);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(370, 45);
            this.pnlFooter.TabIndex = 7;
            // 
            // pnlFooterBorder
            // 
            this.pnlFooterBorder.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFooterBorder.Location = new System.Drawing.Point(0, 129);
            this.pnlFooterBorder.Name = "pnlFooterBorder";
            this.pnlFooterBorder.Size = new System.Drawing.Size(370, 1);
            this.pnlFooterBorder.TabIndex = 6;
            // 
            // FrmSetLinkToXLMechanism
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 175);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.pnlSep);
            this.Controls.Add(this.rdoDDE);
            this.Controls.Add(this.btnDdeInfo);
            this.Controls.Add(this.rdoRTD);
            this.Controls.Add(this.btnRtdInfo);
            this.Controls.Add(this.pnlFooterBorder);
            this.Controls.Add(this.pnlFooter);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetLinkToXLMechanism";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Link To Excel Mechanism";
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
