using Core;
namespace Controls
{
    partial class IndicatorsMAControl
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

        private void InitializeComponent()
        {
            this.cboexg = new System.Windows.Forms.ComboBox();
            this.cbIndex = new System.Windows.Forms.ComboBox();
            this.btngo = new System.Windows.Forms.Button();
            this.pnlhelp = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnldaycheck = new Core.CPanel();
            this.chkLive = new Core.CCheckBox();
            this.pnlCount = new System.Windows.Forms.Panel();
            this.totalRecordsLbl = new Core.CLabel();
            this.rowCountLbl = new Core.CLabel();
            this.cLabel1 = new Core.CLabel();
            this.btnMonthly = new Core.RoundedBtn();
            this.cLabel2 = new Core.CLabel();
            this.btnWeekly = new Core.RoundedBtn();
            this.btnDaily = new Core.RoundedBtn();
            this.panel1 = new CPanel();
            this.cLabel3 = new Core.CLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnldaycheck.SuspendLayout();
            this.pnlCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboexg
            // 
            this.cboexg.FormattingEnabled = true;
            this.cboexg.Location = new System.Drawing.Point(0, 18);
            this.cboexg.Name = "cboexg";
            this.cboexg.Size = new System.Drawing.Size(96, 21);
            this.cboexg.TabIndex = 0;
            // 
            // cbIndex
            // 
            this.cbIndex.DropDownWidth = 185;
            this.cbIndex.FormattingEnabled = true;
            this.cbIndex.IntegralHeight = false;
            this.cbIndex.ItemHeight = 13;
            this.cbIndex.Location = new System.Drawing.Point(102, 18);
            this.cbIndex.Name = "cbIndex";
            this.cbIndex.Size = new System.Drawing.Size(146, 21);
            this.cbIndex.TabIndex = 1;
            this.cbIndex.SelectedIndexChanged += new System.EventHandler(this.cbIndex_SelectedIndexChanged);
            // 
            // btngo
            // 
            this.btngo.Location = new System.Drawing.Point(254, 17);
            this.btngo.Name = "btngo";
            this.btngo.Size = new System.Drawing.Size(42, 23);
            this.btngo.TabIndex = 2;
            this.btngo.Text = "Go";
            this.btngo.UseVisualStyleBackColor = true;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlhelp.Location = new System.Drawing.Point(670, 13);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(25, 23);
            this.pnlhelp.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(708, 602);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.pnldaycheck);
            this.panel2.Controls.Add(this.pnlCount);
            this.panel2.Controls.Add(this.cLabel1);
            this.panel2.Controls.Add(this.cboexg);
            this.panel2.Controls.Add(this.pnlhelp);
            this.panel2.Controls.Add(this.btnMonthly);
            this.panel2.Controls.Add(this.cLabel2);
            this.panel2.Controls.Add(this.btnWeekly);
            this.panel2.Controls.Add(this.cbIndex);
            this.panel2.Controls.Add(this.btnDaily);
            this.panel2.Controls.Add(this.btngo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(5, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(698, 42);
            this.panel2.TabIndex = 11;
            // 
            // pnldaycheck
            // 
            this.pnldaycheck.BackColor = System.Drawing.Color.White;
            this.pnldaycheck.BorderColor = System.Drawing.Color.LightGray;
            this.pnldaycheck.BorderRadius = 0;
            ((System.Windows.Forms.Panel)this.pnldaycheck).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnldaycheck.BorderWidth = 90;
            this.pnldaycheck.Controls.Add(this.chkLive);
            this.pnldaycheck.Location = new System.Drawing.Point(509, 13);
            this.pnldaycheck.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pnldaycheck.Name = "pnldaycheck";
            this.pnldaycheck.Size = new System.Drawing.Size(85, 25);
            this.pnldaycheck.TabIndex = 13;
            // 
            // chkLive
            // 
            this.chkLive.BackColor = System.Drawing.SystemColors.Control;
            this.chkLive.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkLive.Location = new System.Drawing.Point(0, 2);
            this.chkLive.Margin = new System.Windows.Forms.Padding(0);
            this.chkLive.Name = "chkLive";
            this.chkLive.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkLive.Size = new System.Drawing.Size(85, 18);
            this.chkLive.TabIndex = 1;
            this.chkLive.Text = "With Live";
            this.chkLive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkLive.UseVisualStyleBackColor = false;
            this.chkLive.CheckedChanged += new System.EventHandler(this.ChkLive_CheckedChanged);
            // 
            // pnlCount
            // 
            this.pnlCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCount.Controls.Add(this.totalRecordsLbl);
            this.pnlCount.Controls.Add(this.rowCountLbl);
            this.pnlCount.Location = new System.Drawing.Point(601, 14);
            this.pnlCount.Name = "pnlCount";
            this.pnlCount.Size = new System.Drawing.Size(61, 21);
            this.pnlCount.TabIndex = 12;
            // 
            // totalRecordsLbl
            // 
            this.totalRecordsLbl.AutoSize = true;
            this.totalRecordsLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.totalRecordsLbl.Location = new System.Drawing.Point(1, 4);
            this.totalRecordsLbl.Name = "totalRecordsLbl";
            this.totalRecordsLbl.Size = new System.Drawing.Size(0, 13);
            this.totalRecordsLbl.TabIndex = 11;
            // 
            // rowCountLbl
            // 
            this.rowCountLbl.AutoSize = true;
            this.rowCountLbl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rowCountLbl.Location = new System.Drawing.Point(31, 3);
            this.rowCountLbl.Name = "rowCountLbl";
            this.rowCountLbl.Size = new System.Drawing.Size(13, 13);
            this.rowCountLbl.TabIndex = 10;
            this.rowCountLbl.Text = "0";
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel1.Location = new System.Drawing.Point(-3, 3);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(56, 13);
            this.cLabel1.TabIndex = 3;
            this.cLabel1.Text = "Exchange";
            // 
            // btnMonthly
            // 
            this.btnMonthly.BackColor = System.Drawing.Color.DimGray;
            this.btnMonthly.BorderColor = System.Drawing.Color.White;
            this.btnMonthly.BorderRadius = 4;
            this.btnMonthly.BorderWidth = 0;
            this.btnMonthly.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMonthly.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMonthly.ForeColor = System.Drawing.Color.Black;
            this.btnMonthly.Location = new System.Drawing.Point(441, 11);
            this.btnMonthly.Name = "btnMonthly";
            this.btnMonthly.Size = new System.Drawing.Size(65, 27);
            this.btnMonthly.TabIndex = 9;
            this.btnMonthly.Tag = "Monthly";
            this.btnMonthly.Text = "Monthly";
            this.btnMonthly.UseVisualStyleBackColor = true;
            // 
            // cLabel2
            // 
            this.cLabel2.AutoSize = true;
            this.cLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel2.Location = new System.Drawing.Point(101, 3);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(45, 13);
            this.cLabel2.TabIndex = 4;
            this.cLabel2.Text = "Groups";
            // 
            // btnWeekly
            // 
            this.btnWeekly.BackColor = System.Drawing.Color.DimGray;
            this.btnWeekly.BorderColor = System.Drawing.Color.White;
            this.btnWeekly.BorderRadius = 4;
            this.btnWeekly.BorderWidth = 0;
            this.btnWeekly.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWeekly.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekly.ForeColor = System.Drawing.Color.Black;
            this.btnWeekly.Location = new System.Drawing.Point(372, 11);
            this.btnWeekly.Name = "btnWeekly";
            this.btnWeekly.Size = new System.Drawing.Size(63, 27);
            this.btnWeekly.TabIndex = 8;
            this.btnWeekly.Tag = "Weekly";
            this.btnWeekly.Text = "Weekly";
            this.btnWeekly.UseVisualStyleBackColor = true;
            // 
            // btnDaily
            // 
            this.btnDaily.BackColor = System.Drawing.Color.DimGray;
            this.btnDaily.BorderColor = System.Drawing.Color.White;
            this.btnDaily.BorderRadius = 4;
            this.btnDaily.BorderWidth = 0;
            this.btnDaily.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDaily.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDaily.ForeColor = System.Drawing.Color.Black;
            this.btnDaily.Location = new System.Drawing.Point(303, 11);
            this.btnDaily.Name = "btnDaily";
            this.btnDaily.Size = new System.Drawing.Size(63, 27);
            this.btnDaily.TabIndex = 7;
            this.btnDaily.Tag = "Daily";
            this.btnDaily.Text = "Daily";
            this.btnDaily.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(698, 524);
            this.panel1.TabIndex = 5;
            // 
            // cLabel3
            // 
            this.cLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel3.AutoSize = true;
            this.cLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel3.Location = new System.Drawing.Point(5, 583);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(197, 13);
            this.cLabel3.TabIndex = 12;
            this.cLabel3.Text = "* With live is computed every 10 mins";
            // 
            // IndicatorsMAControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "IndicatorsMAControl";
            this.Size = new System.Drawing.Size(708, 602);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnldaycheck.ResumeLayout(false);
            this.pnlCount.ResumeLayout(false);
            this.pnlCount.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboexg;
        private System.Windows.Forms.ComboBox cbIndex;
        private System.Windows.Forms.Button btngo;
        private Core.CLabel cLabel1;
        private Core.CLabel cLabel2;
        private CPanel panel1;
        private System.Windows.Forms.Panel pnlhelp;
        private Core.RoundedBtn btnDaily;
        private Core.RoundedBtn btnWeekly;
        private Core.RoundedBtn btnMonthly;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlCount;
        private Core.CLabel totalRecordsLbl;
        private Core.CLabel rowCountLbl;
        private Core.CCheckBox chkLive;
        private Core.CPanel pnldaycheck;
        private Core.CLabel cLabel3;
    }
}
