namespace Prog
{
    partial class MktTopStocks
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboOptions;
        private Core.CSplitContainer sptMain;
        private Core.CPanel pnlLeft;
        private Core.CLabel lblLeft;
        private Core.CPanel pnlRight;
        private Core.CLabel lblRight;
        private Core.CPanel pnlMain;
        private Core.CTableLayoutPanel tlTop;
        private System.Windows.Forms.ComboBox cboIndex;
        private Core.CLabel lblIn;
        private System.Windows.Forms.ComboBox cbomarkets;
        private Core.CCheckBox ChkFut;
        private System.Windows.Forms.Panel pnlhelp;
        private System.Windows.Forms.Button btnAddtoWatchlist;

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
            this.components = new System.ComponentModel.Container();
            this.cboOptions = new System.Windows.Forms.ComboBox();
            this.pnlMain = new Core.CPanel();
            this.sptMain = new Core.CSplitContainer();
            this.pnlLeft = new Core.CPanel();
            this.lblLeft = new Core.CLabel();
            this.pnlRight = new Core.CPanel();
            this.lblRight = new Core.CLabel();
            this.tlTop = new Core.CTableLayoutPanel(this.components);
            this.btnAddtoWatchlist = new System.Windows.Forms.Button();
            this.lblIn = new Core.CLabel();
            this.cbomarkets = new System.Windows.Forms.ComboBox();
            this.cboIndex = new System.Windows.Forms.ComboBox();
            this.pnlhelp = new System.Windows.Forms.Panel();
            this.ChkFut = new Core.CCheckBox();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            this.tlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboOptions
            // 
            this.cboOptions.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOptions.FormattingEnabled = true;
            this.cboOptions.Location = new System.Drawing.Point(95, 1);
            this.cboOptions.Margin = new System.Windows.Forms.Padding(0);
            this.cboOptions.Name = "cboOptions";
            this.cboOptions.Size = new System.Drawing.Size(219, 22);
            this.cboOptions.TabIndex = 2;
            this.cboOptions.SelectedIndexChanged += new System.EventHandler(this.cboOptions_SelectedIndexChanged);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.sptMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(727, 268);
            this.pnlMain.TabIndex = 9;
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Margin = new System.Windows.Forms.Padding(0);
            this.sptMain.Name = "sptMain";
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.pnlLeft);
            this.sptMain.Panel1.Controls.Add(this.lblLeft);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.pnlRight);
            this.sptMain.Panel2.Controls.Add(this.lblRight);
            this.sptMain.Size = new System.Drawing.Size(725, 266);
            this.sptMain.SplitterDistance = 359;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 9;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 14);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(359, 252);
            this.pnlLeft.TabIndex = 5;
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLeft.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeft.ForeColor = System.Drawing.Color.Black;
            this.lblLeft.Location = new System.Drawing.Point(0, 0);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(25, 14);
            this.lblLeft.TabIndex = 4;
            this.lblLeft.Text = "left";
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(0, 14);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(361, 252);
            this.pnlRight.TabIndex = 6;
            // 
            // lblRight
            // 
            this.lblRight.AutoSize = true;
            this.lblRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRight.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRight.ForeColor = System.Drawing.Color.Black;
            this.lblRight.Location = new System.Drawing.Point(0, 0);
            this.lblRight.Margin = new System.Windows.Forms.Padding(0);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(33, 14);
            this.lblRight.TabIndex = 5;
            this.lblRight.Text = "right";
            // 
            // tlTop
            // 
            this.tlTop.ColumnCount = 8;
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 219F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlTop.Controls.Add(this.btnAddtoWatchlist, 6, 0);
            this.tlTop.Controls.Add(this.lblIn, 2, 0);
            this.tlTop.Controls.Add(this.cbomarkets, 0, 0);
            this.tlTop.Controls.Add(this.cboIndex, 3, 0);
            this.tlTop.Controls.Add(this.cboOptions, 1, 0);
            this.tlTop.Controls.Add(this.pnlhelp, 7, 0);
            this.tlTop.Controls.Add(this.ChkFut, 5, 0);
            this.tlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlTop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlTop.Location = new System.Drawing.Point(0, 0);
            this.tlTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlTop.Name = "tlTop";
            this.tlTop.RowCount = 1;
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlTop.Size = new System.Drawing.Size(727, 24);
            this.tlTop.TabIndex = 8;
            // 
            // btnAddtoWatchlist
            // 
            this.btnAddtoWatchlist.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddtoWatchlist.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddtoWatchlist.Location = new System.Drawing.Point(582, 2);
            this.btnAddtoWatchlist.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddtoWatchlist.Name = "btnAddtoWatchlist";
            this.btnAddtoWatchlist.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnAddtoWatchlist.Size = new System.Drawing.Size(107, 20);
            this.btnAddtoWatchlist.TabIndex = 9;
            this.btnAddtoWatchlist.Text = "Add to Watchlist";
            this.btnAddtoWatchlist.UseVisualStyleBackColor = true;
            this.btnAddtoWatchlist.Click += new System.EventHandler(this.btnAddtoWatchlist_Click);
            // 
            // lblIn
            // 
            this.lblIn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblIn.AutoSize = true;
            this.lblIn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIn.ForeColor = System.Drawing.Color.Black;
            this.lblIn.Location = new System.Drawing.Point(320, 5);
            this.lblIn.Margin = new System.Windows.Forms.Padding(0);
            this.lblIn.Name = "lblIn";
            this.lblIn.Size = new System.Drawing.Size(17, 14);
            this.lblIn.TabIndex = 4;
            this.lblIn.Text = "In";
            // 
            // cbomarkets
            // 
            this.cbomarkets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbomarkets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbomarkets.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbomarkets.FormattingEnabled = true;
            this.cbomarkets.Location = new System.Drawing.Point(0, 1);
            this.cbomarkets.Margin = new System.Windows.Forms.Padding(0);
            this.cbomarkets.Name = "cbomarkets";
            this.cbomarkets.Size = new System.Drawing.Size(95, 22);
            this.cbomarkets.TabIndex = 5;
            this.cbomarkets.SelectedIndexChanged += new System.EventHandler(this.cbomarkets_SelectedIndexChanged);
            // 
            // cboIndex
            // 
            this.cboIndex.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboIndex.DropDownHeight = 230;
            this.cboIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIndex.DropDownWidth = 180;
            this.cboIndex.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboIndex.FormattingEnabled = true;
            this.cboIndex.IntegralHeight = false;
            this.cboIndex.Location = new System.Drawing.Point(344, 1);
            this.cboIndex.Margin = new System.Windows.Forms.Padding(0);
            this.cboIndex.Name = "cboIndex";
            this.cboIndex.Size = new System.Drawing.Size(106, 22);
            this.cboIndex.TabIndex = 3;
            this.cboIndex.SelectedIndexChanged += new System.EventHandler(this.cboIndex_SelectedIndexChanged);
            // 
            // pnlhelp
            // 
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(694, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(30, 18);
            this.pnlhelp.TabIndex = 8;
            // 
            // ChkFut
            // 
            this.ChkFut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ChkFut.AutoSize = true;
            this.ChkFut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkFut.ForeColor = System.Drawing.Color.Black;
            this.ChkFut.Location = new System.Drawing.Point(463, 3);
            this.ChkFut.Margin = new System.Windows.Forms.Padding(0);
            this.ChkFut.Name = "ChkFut";
            this.ChkFut.Size = new System.Drawing.Size(100, 18);
            this.ChkFut.TabIndex = 7;
            this.ChkFut.Text = "Near Futures ";
            this.ChkFut.UseVisualStyleBackColor = true;
            this.ChkFut.CheckedChanged += new System.EventHandler(this.ChkFut_CheckedChanged);
            // 
            // MktTopStocks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.tlTop);
            this.Name = "MktTopStocks";
            this.Size = new System.Drawing.Size(727, 292);
            this.pnlMain.ResumeLayout(false);
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel1.PerformLayout();
            this.sptMain.Panel2.ResumeLayout(false);
            this.sptMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            this.tlTop.ResumeLayout(false);
            this.tlTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
