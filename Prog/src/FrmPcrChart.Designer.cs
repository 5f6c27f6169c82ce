using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public partial class FrmPcrChart
    {
        private System.ComponentModel.IContainer components = null;

        private Panel pnlHeader;
        private Label lblSpot;
        private Label lblPcr;
        private ComboBox cmbExpiry;
        private Panel pnlLegend;
        private Label lblLegSpot;
        private Label lblLegPcr;
        private Label lblStatus;
        private PcrChartPanel chartPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pnlHeader = new Panel();
            lblSpot = new Label();
            lblPcr = new Label();
            cmbExpiry = new ComboBox();
            pnlLegend = new Panel();
            lblLegSpot = new Label();
            lblLegPcr = new Label();
            lblStatus = new Label();
            chartPanel = new PcrChartPanel();
            pnlHeader.SuspendLayout();
            pnlLegend.SuspendLayout();
            SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.White;
            pnlHeader.Controls.Add(lblSpot);
            pnlHeader.Controls.Add(lblPcr);
            pnlHeader.Controls.Add(cmbExpiry);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Padding = new Padding(14, 10, 14, 6);
            pnlHeader.Size = new Size(1000, 36);
            pnlHeader.TabIndex = 2;
            // 
            // lblSpot
            // 
            lblSpot.AutoSize = true;
            lblSpot.Font = new Font("Segoe UI", 10F);
            lblSpot.ForeColor = Color.FromArgb(60, 60, 60);
            lblSpot.Location = new Point(14, 8);
            lblSpot.Name = "lblSpot";
            lblSpot.Size = new Size(69, 23);
            lblSpot.TabIndex = 0;
            lblSpot.Text = "Spot  --";
            // 
            // lblPcr
            // 
            lblPcr.AutoSize = true;
            lblPcr.Font = new Font("Segoe UI", 10F);
            lblPcr.ForeColor = Color.FromArgb(60, 60, 60);
            lblPcr.Location = new Point(160, 8);
            lblPcr.Name = "lblPcr";
            lblPcr.Size = new Size(65, 23);
            lblPcr.TabIndex = 1;
            lblPcr.Text = "PCR  --";
            // 
            // cmbExpiry
            // 
            cmbExpiry.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmbExpiry.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbExpiry.Font = new Font("Segoe UI", 9F);
            cmbExpiry.Location = new Point(800, 0);
            cmbExpiry.Name = "cmbExpiry";
            cmbExpiry.Size = new Size(90, 28);
            cmbExpiry.TabIndex = 2;
            cmbExpiry.SelectedIndexChanged += cmbExpiry_SelectedIndexChanged;
            // 
            // pnlLegend
            // 
            pnlLegend.BackColor = Color.White;
            pnlLegend.Controls.Add(lblLegSpot);
            pnlLegend.Controls.Add(lblLegPcr);
            pnlLegend.Controls.Add(lblStatus);
            pnlLegend.Dock = DockStyle.Bottom;
            pnlLegend.Location = new Point(0, 552);
            pnlLegend.Name = "pnlLegend";
            pnlLegend.Size = new Size(1000, 28);
            pnlLegend.TabIndex = 1;
            // 
            // lblLegSpot
            // 
            lblLegSpot.AutoSize = true;
            lblLegSpot.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblLegSpot.ForeColor = Color.FromArgb(0, 168, 150);
            lblLegSpot.Location = new Point(90, 4);
            lblLegSpot.Name = "lblLegSpot";
            lblLegSpot.Size = new Size(109, 20);
            lblLegSpot.TabIndex = 0;
            lblLegSpot.Text = "⬛  Spot Price";
            // 
            // lblLegPcr
            // 
            lblLegPcr.AutoSize = true;
            lblLegPcr.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblLegPcr.ForeColor = Color.FromArgb(220, 100, 60);
            lblLegPcr.Location = new Point(14, 4);
            lblLegPcr.Name = "lblLegPcr";
            lblLegPcr.Size = new Size(67, 20);
            lblLegPcr.TabIndex = 1;
            lblLegPcr.Text = "⬛  PCR";
            // 
            // lblStatus
            // 
            lblStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 8F);
            lblStatus.ForeColor = Color.Gray;
            lblStatus.Location = new Point(732, 6);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(89, 19);
            lblStatus.TabIndex = 2;
            lblStatus.Text = "Connecting…";
            // 
            // chartPanel
            // 
            chartPanel.BackColor = Color.White;
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Location = new Point(0, 36);
            chartPanel.Name = "chartPanel";
            chartPanel.Size = new Size(1000, 516);
            chartPanel.TabIndex = 0;
            // 
            // FrmPcrChart
            // 
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1000, 580);
            Controls.Add(chartPanel);
            Controls.Add(pnlLegend);
            Controls.Add(pnlHeader);
            Font = new Font("Segoe UI", 9F);
            MinimumSize = new Size(800, 500);
            Name = "FrmPcrChart";
            Text = "NIFTY50 PCR Analysis";
            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlLegend.ResumeLayout(false);
            pnlLegend.PerformLayout();
            ResumeLayout(false);
        }
    }
}
