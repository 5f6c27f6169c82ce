namespace Prog
{
    using System;
    using System.Windows.Forms;
    partial class NewFlash
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblFII = new Core.CLabel();
            this.btnFII = new System.Windows.Forms.Button();
            this.lblGdd = new Core.CLabel();
            this.btnGDD = new System.Windows.Forms.Button();
            this.lblWorldMkt = new Core.CLabel();
            this.lblRBI = new Core.CLabel();
            this.btnWorldMkt = new System.Windows.Forms.Button();
            this.btnRBIRate = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFlash = new System.Windows.Forms.TabPage();
            this.tabPageBM = new System.Windows.Forms.TabPage();
            this.tabPageBBDeals = new System.Windows.Forms.TabPage();
            this.tabPageIPO = new System.Windows.Forms.TabPage();
            this.tabPageEODRep = new System.Windows.Forms.TabPage();
            this.pnlEOD = new Core.CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageFlash.SuspendLayout();
            this.tabPageEODRep.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(557, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Size = new System.Drawing.Size(557, 206);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.Controls.Add(this.lblFII, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnFII, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblGdd, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnGDD, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWorldMkt, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblRBI, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnWorldMkt, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnRBIRate, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(549, 179);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblFII
            // 
            this.lblFII.AutoSize = true;
            this.lblFII.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFII.ForeColor = System.Drawing.Color.Black;
            this.lblFII.Location = new System.Drawing.Point(0, 0);
            this.lblFII.Margin = new System.Windows.Forms.Padding(0);
            this.lblFII.Name = "lblFII";
            this.lblFII.Size = new System.Drawing.Size(146, 15);
            this.lblFII.TabIndex = 0;
            this.lblFII.Text = "Recent FII && DII Activities";
            // 
            // btnFII
            // 
            this.btnFII.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnFII.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFII.Location = new System.Drawing.Point(453, 14);
            this.btnFII.Margin = new System.Windows.Forms.Padding(0);
            this.btnFII.Name = "btnFII";
            this.btnFII.Size = new System.Drawing.Size(96, 25);
            this.btnFII.TabIndex = 2;
            this.btnFII.Text = "FII && DII";
            this.btnFII.UseVisualStyleBackColor = true;
            this.btnFII.Click += new System.EventHandler(this.btnFII_Click);
            // 
            // lblGdd
            // 
            this.lblGdd.AutoSize = true;
            this.lblGdd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGdd.ForeColor = System.Drawing.Color.Black;
            this.lblGdd.Location = new System.Drawing.Point(0, 53);
            this.lblGdd.Margin = new System.Windows.Forms.Padding(0);
            this.lblGdd.Name = "lblGdd";
            this.lblGdd.Size = new System.Drawing.Size(118, 15);
            this.lblGdd.TabIndex = 3;
            this.lblGdd.Text = "Gross Delivery Data";
            // 
            // btnGDD
            // 
            this.btnGDD.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnGDD.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGDD.Location = new System.Drawing.Point(453, 59);
            this.btnGDD.Margin = new System.Windows.Forms.Padding(0);
            this.btnGDD.Name = "btnGDD";
            this.btnGDD.Size = new System.Drawing.Size(96, 25);
            this.btnGDD.TabIndex = 5;
            this.btnGDD.Text = "Gross Dly Data";
            this.btnGDD.UseVisualStyleBackColor = true;
            this.btnGDD.Click += new System.EventHandler(this.btnGDD_Click);
            // 
            // lblWorldMkt
            // 
            this.lblWorldMkt.AutoSize = true;
            this.lblWorldMkt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorldMkt.ForeColor = System.Drawing.Color.Black;
            this.lblWorldMkt.Location = new System.Drawing.Point(0, 91);
            this.lblWorldMkt.Margin = new System.Windows.Forms.Padding(0);
            this.lblWorldMkt.Name = "lblWorldMkt";
            this.lblWorldMkt.Size = new System.Drawing.Size(91, 15);
            this.lblWorldMkt.TabIndex = 4;
            this.lblWorldMkt.Text = "World Markets";
            // 
            // lblRBI
            // 
            this.lblRBI.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRBI.AutoSize = true;
            this.lblRBI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRBI.ForeColor = System.Drawing.Color.Black;
            this.lblRBI.Location = new System.Drawing.Point(0, 160);
            this.lblRBI.Margin = new System.Windows.Forms.Padding(0);
            this.lblRBI.Name = "lblRBI";
            this.lblRBI.Size = new System.Drawing.Size(124, 15);
            this.lblRBI.TabIndex = 7;
            this.lblRBI.Text = "RBI Reference Rates";
            // 
            // btnWorldMkt
            // 
            this.btnWorldMkt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWorldMkt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWorldMkt.Location = new System.Drawing.Point(453, 104);
            this.btnWorldMkt.Margin = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.btnWorldMkt.Name = "btnWorldMkt";
            this.btnWorldMkt.Size = new System.Drawing.Size(96, 25);
            this.btnWorldMkt.TabIndex = 6;
            this.btnWorldMkt.Text = "World Markets";
            this.btnWorldMkt.UseVisualStyleBackColor = true;
            this.btnWorldMkt.Click += new System.EventHandler(this.btnWorldMkt_Click);
            // 
            // btnRBIRate
            // 
            this.btnRBIRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRBIRate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRBIRate.Location = new System.Drawing.Point(453, 152);
            this.btnRBIRate.Margin = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.btnRBIRate.Name = "btnRBIRate";
            this.btnRBIRate.Size = new System.Drawing.Size(96, 25);
            this.btnRBIRate.TabIndex = 8;
            this.btnRBIRate.Text = "Key Rates";
            this.btnRBIRate.UseVisualStyleBackColor = true;
            this.btnRBIRate.Click += new System.EventHandler(this.btnRBIRate_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPageFlash);
            this.tabControl1.Controls.Add(this.tabPageBM);
            this.tabControl1.Controls.Add(this.tabPageBBDeals);
            this.tabControl1.Controls.Add(this.tabPageIPO);
            this.tabControl1.Controls.Add(this.tabPageEODRep);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(557, 206);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageFlash
            // 
            this.tabPageFlash.Controls.Add(this.tableLayoutPanel1);
            this.tabPageFlash.Location = new System.Drawing.Point(4, 4);
            this.tabPageFlash.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageFlash.Name = "tabPageFlash";
            this.tabPageFlash.Size = new System.Drawing.Size(549, 179);
            this.tabPageFlash.TabIndex = 0;
            this.tabPageFlash.Text = "Flash Data";
            // 
            // tabPageBM
            // 
            this.tabPageBM.Location = new System.Drawing.Point(4, 4);
            this.tabPageBM.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBM.Name = "tabPageBM";
            this.tabPageBM.Size = new System.Drawing.Size(546, 179);
            this.tabPageBM.TabIndex = 1;
            this.tabPageBM.Text = "Board Meetings";
            this.tabPageBM.UseVisualStyleBackColor = true;
            // 
            // tabPageBBDeals
            // 
            this.tabPageBBDeals.Location = new System.Drawing.Point(4, 4);
            this.tabPageBBDeals.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBBDeals.Name = "tabPageBBDeals";
            this.tabPageBBDeals.Size = new System.Drawing.Size(546, 179);
            this.tabPageBBDeals.TabIndex = 2;
            this.tabPageBBDeals.Text = "Bulk/Block Deals";
            this.tabPageBBDeals.UseVisualStyleBackColor = true;
            // 
            // tabPageIPO
            // 
            this.tabPageIPO.Location = new System.Drawing.Point(4, 4);
            this.tabPageIPO.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageIPO.Name = "tabPageIPO";
            this.tabPageIPO.Size = new System.Drawing.Size(546, 179);
            this.tabPageIPO.TabIndex = 3;
            this.tabPageIPO.Text = "Recent IPO\'s";
            this.tabPageIPO.UseVisualStyleBackColor = true;
            // 
            // tabPageEODRep
            // 
            this.tabPageEODRep.Controls.Add(this.pnlEOD);
            this.tabPageEODRep.Location = new System.Drawing.Point(4, 4);
            this.tabPageEODRep.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEODRep.Name = "tabPageEODRep";
            this.tabPageEODRep.Size = new System.Drawing.Size(546, 179);
            this.tabPageEODRep.TabIndex = 4;
            this.tabPageEODRep.Text = "EOD Reports";
            this.tabPageEODRep.UseVisualStyleBackColor = true;
            // 
            // pnlEOD
            // 
            this.pnlEOD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlEOD.BorderColor = System.Drawing.Color.Transparent;
            this.pnlEOD.BorderWidth = 1;
            this.pnlEOD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEOD.Location = new System.Drawing.Point(0, 0);
            this.pnlEOD.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEOD.Name = "pnlEOD";
            this.pnlEOD.Size = new System.Drawing.Size(546, 179);
            this.pnlEOD.TabIndex = 0;
            // 
            // NewFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NewFlash";
            this.Size = new System.Drawing.Size(557, 230);
            this.Controls.SetChildIndex(this.ToolBarContainer, 0);
            this.Controls.SetChildIndex(this.TableContainer, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFlash.ResumeLayout(false);
            this.tabPageEODRep.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblFII;
        private System.Windows.Forms.Button btnFII;
        private Core.CLabel lblGdd;
        private Core.CLabel lblWorldMkt;
        private System.Windows.Forms.Button btnGDD;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageFlash;
        private System.Windows.Forms.TabPage tabPageBM;
        private System.Windows.Forms.TabPage tabPageBBDeals;
        private System.Windows.Forms.TabPage tabPageIPO;
        private System.Windows.Forms.TabPage tabPageEODRep;
        private Core.CPanel pnlEOD;
        private Core.CLabel lblRBI;
        private System.Windows.Forms.Button btnRBIRate;
        private System.Windows.Forms.Button btnWorldMkt;
    }
}
