using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Res;

namespace Prog
{
    public class RiskDisclosure : Form
    {
        readonly Timer timer;
        private bool istimertop;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tblControls;
        private Label lblMDSS;
        private Panel panel1;
        private Label lblRiskText;
        private Button btnAgree;
        private Label lblRiskDis4;
        private Label lblRiskDis3;
        private Label lblRiskDis2;

        public RiskDisclosure()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            timer = new Timer { Interval = 180000 }; // 3 minutes
            timer.Tick += Timer_Tick;
            Shown += (sender, e) => timer.Start();
            Icon = Core.Res.Images.AppIcon;
            lblRiskText.Text = LoginManager.RiskDisclosure1;
            lblRiskDis2.Text = LoginManager.RiskDisclosure2;
            lblRiskDis3.Text = LoginManager.RiskDisclosure3;
            lblRiskDis4.Text = LoginManager.RiskDisclosure4;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (istimertop)
            {
                timer.Stop();
                return;
            }
            Close();
            Environment.Exit(0);
        }

        private void lblClickHereLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Core.Res.Strings.Get("DISCLOSUREURL"));
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            FormClosing -= new FormClosingEventHandler(RiskDisclosure_FormClosing);
            DialogResult = DialogResult.OK;
            istimertop = true;
            timer.Stop();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Environment.Exit(0);
        }

        private void RiskDisclosure_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Environment.Exit(0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tblControls = new TableLayoutPanel();
            this.lblMDSS = new Label();
            this.panel1 = new Panel();
            this.lblRiskDis4 = new Label();
            this.lblRiskDis3 = new Label();
            this.lblRiskDis2 = new Label();
            this.lblRiskText = new Label();
            this.btnAgree = new Button();
            this.tblControls.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblControls
            // 
            this.tblControls.BackColor = Color.White;
            this.tblControls.ColumnCount = 2;
            this.tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblControls.Controls.Add(this.lblMDSS, 0, 0);
            this.tblControls.Controls.Add(this.panel1, 0, 1);
            this.tblControls.Controls.Add(this.btnAgree, 0, 2);
            this.tblControls.Dock = DockStyle.Fill;
            this.tblControls.Location = new Point(5, 5);
            this.tblControls.Name = "tblControls";
            this.tblControls.RowCount = 3;
            this.tblControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            this.tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 74F));
            this.tblControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblControls.Size = new Size(592, 280);
            this.tblControls.TabIndex = 0;
            // 
            // lblMDSS
            // 
            this.lblMDSS.BackColor = Color.Transparent;
            this.tblControls.SetColumnSpan(this.lblMDSS, 2);
            this.lblMDSS.Font = new Font("Arial", 11F, FontStyle.Bold);
            this.lblMDSS.ForeColor = Color.Black;
            this.lblMDSS.Location = new Point(3, 0);
            this.lblMDSS.Name = "lblMDSS";
            this.lblMDSS.Size = new Size(586, 42);
            this.lblMDSS.TabIndex = 4;
            this.lblMDSS.Text = "RISK DISCLOSURES ON DERIVATIVES BY SEBI";
            this.lblMDSS.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.tblControls.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.lblRiskDis4);
            this.panel1.Controls.Add(this.lblRiskDis3);
            this.panel1.Controls.Add(this.lblRiskDis2);
            this.panel1.Controls.Add(this.lblRiskText);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(586, 155);
            this.panel1.TabIndex = 5;
            // 
            // lblRiskDis4
            // 
            this.lblRiskDis4.Font = new Font("Arial", 9.5F);
            this.lblRiskDis4.Location = new Point(17, 117);
            this.lblRiskDis4.Name = "lblRiskDis4";
            this.lblRiskDis4.Size = new Size(566, 38);
            this.lblRiskDis4.TabIndex = 3;
            this.lblRiskDis4.Text = "●  Those making net trading profits, incurred between 15% to 50% of such profits as transaction cost.";
            // 
            // lblRiskDis3
            // 
            this.lblRiskDis3.Font = new Font("Arial", 9.5F);
            this.lblRiskDis3.Location = new Point(14, 72);
            this.lblRiskDis3.Name = "lblRiskDis3";
            this.lblRiskDis3.Size = new Size(569, 36);
            this.lblRiskDis3.TabIndex = 2;
            this.lblRiskDis3.Text = "●  Over and above the net trading losses incurred, loss makers expended an additional 28% of net trading losses as transaction costs.";
            // 
            // lblRiskDis2
            // 
            this.lblRiskDis2.Font = new Font("Arial", 9.5F);
            this.lblRiskDis2.Location = new Point(14, 44);
            this.lblRiskDis2.Name = "lblRiskDis2";
            this.lblRiskDis2.Size = new Size(569, 18);
            this.lblRiskDis2.TabIndex = 1;
            this.lblRiskDis2.Text = "●  On an average, loss makers registered net trading loss close to ₹50,000.";
            // 
            // lblRiskText
            // 
            this.lblRiskText.Font = new Font("Arial", 9.5F);
            this.lblRiskText.Location = new Point(14, 17);
            this.lblRiskText.Name = "lblRiskText";
            this.lblRiskText.Size = new Size(569, 18);
            this.lblRiskText.TabIndex = 0;
            this.lblRiskText.Text = "●  9 out of 10 individual traders in equity Futures and Options Segment, incurred net losses.";
            // 
            // btnAgree
            // 
            this.btnAgree.Anchor = AnchorStyles.None;
            this.tblControls.SetColumnSpan(this.btnAgree, 2);
            this.btnAgree.Font = new Font("Arial", 9.5F);
            this.btnAgree.Location = new Point(227, 228);
            this.btnAgree.Margin = new Padding(3, 3, 10, 3);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new Size(130, 30);
            this.btnAgree.TabIndex = 6;
            this.btnAgree.Text = "Agree and Continue";
            this.btnAgree.UseVisualStyleBackColor = true;
            this.btnAgree.Click += new EventHandler(this.btnAgree_Click);
            // 
            // RiskDisclosure
            // 
            this.AcceptButton = this.btnAgree;
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(602, 290);
            this.Controls.Add(this.tblControls);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "RiskDisclosure";
            this.Padding = new Padding(5);
            this.Text = "Loading....";
            this.FormClosing += new FormClosingEventHandler(this.RiskDisclosure_FormClosing);
            this.tblControls.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
