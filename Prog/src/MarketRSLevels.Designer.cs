namespace Prog
{
    public partial class MarketRSLevels
    {
        private System.ComponentModel.IContainer components = null;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboPeriod;
        private System.Windows.Forms.ComboBox cboSelectWl;
        private Core.CLabel lblChangeWl;
        private Core.CPanel panel1;
        private Core.CPanel pnlImage;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.cboSelectWl = new System.Windows.Forms.ComboBox();
            this.lblChangeWl = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.pnlImage = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            this.ToolBarContainer.Size = new System.Drawing.Size(496, 30);

            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(496, 324);

            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Controls.Add(this.cboType, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboPeriod, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboSelectWl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblChangeWl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlImage, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(492, 320);
            this.tableLayoutPanel1.TabIndex = 2;

            // 
            // cboType
            // 
            this.cboType.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboType.FormattingEnabled = true;
            this.cboType.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboType.ItemHeight = 14;
            this.cboType.Location = new System.Drawing.Point(305, 0);
            this.cboType.Margin = new System.Windows.Forms.Padding(0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(70, 22);
            this.cboType.TabIndex = 6;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);

            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboPeriod.Location = new System.Drawing.Point(380, 0);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(80, 22);
            this.cboPeriod.TabIndex = 5;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);

            // 
            // cboSelectWl
            // 
            this.cboSelectWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSelectWl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSelectWl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboSelectWl.FormattingEnabled = true;
            this.cboSelectWl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboSelectWl.Location = new System.Drawing.Point(118, 1);
            this.cboSelectWl.Margin = new System.Windows.Forms.Padding(0);
            this.cboSelectWl.Name = "cboSelectWl";
            this.cboSelectWl.Size = new System.Drawing.Size(100, 22);
            this.cboSelectWl.TabIndex = 1;
            this.cboSelectWl.SelectedIndexChanged += new System.EventHandler(this.cboSelectWl_SelectedIndexChanged);

            // 
            // lblChangeWl
            // 
            this.lblChangeWl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChangeWl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChangeWl.ForeColor = System.Drawing.Color.Black;
            this.lblChangeWl.Location = new System.Drawing.Point(0, 4);
            this.lblChangeWl.Margin = new System.Windows.Forms.Padding(0);
            this.lblChangeWl.Name = "lblChangeWl";
            this.lblChangeWl.Size = new System.Drawing.Size(111, 14);
            this.lblChangeWl.TabIndex = 0;
            this.lblChangeWl.Text = "Change Watch List";

            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 5);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 297);
            this.panel1.TabIndex = 3;

            // 
            // pnlImage
            // 
            this.pnlImage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(460, 0);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(32, 23);
            this.pnlImage.TabIndex = 4;

            // 
            // MarketRSLevels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MarketRSLevels";
            this.Size = new System.Drawing.Size(496, 354);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
