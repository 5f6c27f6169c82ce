namespace Prog
{
    public partial class DerivativeScannerUC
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

        #region Designer code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cPanel2 = new Core.CPanel();
            this.cPanel11 = new Core.CPanel();
            this.chkLowStart = new Core.CCheckBox();
            this.cPanel10 = new Core.CPanel();
            this.chkLow = new Core.CCheckBox();
            this.cPanel9 = new Core.CPanel();
            this.chkOpt = new Core.CCheckBox();
            this.cPanel8 = new Core.CPanel();
            this.chkFut = new Core.CCheckBox();
            this.cPanel4 = new Core.CPanel();
            this.chkHighStart = new Core.CCheckBox();
            this.pnldaycheck = new Core.CPanel();
            this.chkHigh = new Core.CCheckBox();
            this.cLabel1 = new Core.CLabel();
            this.cPanel1 = new Core.CPanel();
            this.separatorLine1 = new System.Windows.Forms.Panel();
            this.btnreset = new System.Windows.Forms.Button();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.btnhide = new System.Windows.Forms.Button();
            this.cboindices = new System.Windows.Forms.ComboBox();
            this.lblsymsource = new Core.CLabel();
            this.cboMarket = new System.Windows.Forms.ComboBox();
            this.btnAToWatchList = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel11.SuspendLayout();
            this.cPanel10.SuspendLayout();
            this.cPanel9.SuspendLayout();
            this.cPanel8.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.pnldaycheck.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(660, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.BorderWidth = 0;
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(660, 365);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(656, 162);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderRadius = 0;
            this.cPanel2.BorderWidth = 0;
            this.tableLayoutPanel1.SetColumnSpan(this.cPanel2, 9);
            this.cPanel2.Controls.Add(this.cPanel11);
            this.cPanel2.Controls.Add(this.cPanel10);
            this.cPanel2.Controls.Add(this.cPanel9);
            this.cPanel2.Controls.Add(this.cPanel8);
            this.cPanel2.Controls.Add(this.cPanel4);
            this.cPanel2.Controls.Add(this.pnldaycheck);
            this.cPanel2.Controls.Add(this.cLabel1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(3, 63);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(650, 96);
            this.cPanel2.TabIndex = 30;
            // 
            // cPanel11
            // 
            this.cPanel11.BackColor = System.Drawing.Color.White;
            this.cPanel11.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel11.BorderRadius = 0;
            this.cPanel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel11.BorderWidth = 90;
            this.cPanel11.Controls.Add(this.chkLowStart);
            this.cPanel11.Location = new System.Drawing.Point(126, 62);
            this.cPanel11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel11.Name = "cPanel11";
            this.cPanel11.Size = new System.Drawing.Size(136, 25);
            this.cPanel11.TabIndex = 27;
            // 
            // chkLowStart
            // 
            this.chkLowStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLowStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkLowStart.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLowStart.ForeColor = System.Drawing.Color.Black;
            this.chkLowStart.Location = new System.Drawing.Point(2, 2);
            this.chkLowStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkLowStart.Name = "chkLowStart";
            this.chkLowStart.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkLowStart.Size = new System.Drawing.Size(118, 18);
            this.chkLowStart.TabIndex = 5;
            this.chkLowStart.Text = "Low From Start";
            this.chkLowStart.UseVisualStyleBackColor = false;
            this.chkLowStart.CheckedChanged += new System.EventHandler(this.chkLowStart_CheckedChanged);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.White;
            this.cPanel10.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel10.BorderRadius = 0;
            this.cPanel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel10.BorderWidth = 90;
            this.cPanel10.Controls.Add(this.chkLow);
            this.cPanel10.Location = new System.Drawing.Point(11, 61);
            this.cPanel10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel10.Name = "cPanel10";
            this.cPanel10.Size = new System.Drawing.Size(109, 25);
            this.cPanel10.TabIndex = 26;
            // 
            // chkLow
            // 
            this.chkLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkLow.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLow.ForeColor = System.Drawing.Color.Black;
            this.chkLow.Location = new System.Drawing.Point(2, 2);
            this.chkLow.Margin = new System.Windows.Forms.Padding(0);
            this.chkLow.Name = "chkLow";
            this.chkLow.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkLow.Size = new System.Drawing.Size(76, 18);
            this.chkLow.TabIndex = 3;
            this.chkLow.Text = "Day Low";
            this.chkLow.UseVisualStyleBackColor = false;
            this.chkLow.CheckedChanged += new System.EventHandler(this.chkLow_CheckedChanged);
            // 
            // cPanel9
            // 
            this.cPanel9.BackColor = System.Drawing.Color.White;
            this.cPanel9.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel9.BorderRadius = 0;
            this.cPanel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel9.BorderWidth = 90;
            this.cPanel9.Controls.Add(this.chkOpt);
            this.cPanel9.Location = new System.Drawing.Point(421, 28);
            this.cPanel9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel9.Name = "cPanel9";
            this.cPanel9.Size = new System.Drawing.Size(95, 25);
            this.cPanel9.TabIndex = 24;
            this.cPanel9.Visible = false;
            // 
            // chkOpt
            // 
            this.chkOpt.AutoSize = true;
            this.chkOpt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkOpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkOpt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOpt.ForeColor = System.Drawing.Color.Black;
            this.chkOpt.Location = new System.Drawing.Point(0, 0);
            this.chkOpt.Margin = new System.Windows.Forms.Padding(0);
            this.chkOpt.Name = "chkOpt";
            this.chkOpt.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkOpt.Size = new System.Drawing.Size(93, 23);
            this.chkOpt.TabIndex = 1;
            this.chkOpt.Text = "Options";
            this.chkOpt.UseVisualStyleBackColor = false;
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.White;
            this.cPanel8.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel8.BorderRadius = 0;
            this.cPanel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel8.BorderWidth = 90;
            this.cPanel8.Controls.Add(this.chkFut);
            this.cPanel8.Location = new System.Drawing.Point(522, 27);
            this.cPanel8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel8.Name = "cPanel8";
            this.cPanel8.Size = new System.Drawing.Size(74, 25);
            this.cPanel8.TabIndex = 23;
            this.cPanel8.Visible = false;
            // 
            // chkFut
            // 
            this.chkFut.AutoSize = true;
            this.chkFut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkFut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkFut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFut.ForeColor = System.Drawing.Color.Black;
            this.chkFut.Location = new System.Drawing.Point(0, 0);
            this.chkFut.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.chkFut.Name = "chkFut";
            this.chkFut.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkFut.Size = new System.Drawing.Size(72, 23);
            this.chkFut.TabIndex = 0;
            this.chkFut.Text = "Futures";
            this.chkFut.UseVisualStyleBackColor = false;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.White;
            this.cPanel4.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel4.BorderRadius = 0;
            this.cPanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel4.BorderWidth = 90;
            this.cPanel4.Controls.Add(this.chkHighStart);
            this.cPanel4.Location = new System.Drawing.Point(126, 28);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(136, 25);
            this.cPanel4.TabIndex = 3;
            // 
            // chkHighStart
            // 
            this.chkHighStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHighStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkHighStart.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHighStart.ForeColor = System.Drawing.Color.Black;
            this.chkHighStart.Location = new System.Drawing.Point(2, 2);
            this.chkHighStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkHighStart.Name = "chkHighStart";
            this.chkHighStart.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkHighStart.Size = new System.Drawing.Size(118, 18);
            this.chkHighStart.TabIndex = 4;
            this.chkHighStart.Text = "High From Start";
            this.chkHighStart.UseVisualStyleBackColor = false;
            this.chkHighStart.CheckedChanged += new System.EventHandler(this.chkHighStart_CheckedChanged);
            // 
            // pnldaycheck
            // 
            this.pnldaycheck.BackColor = System.Drawing.Color.White;
            this.pnldaycheck.BorderColor = System.Drawing.Color.Gainsboro;
            this.pnldaycheck.BorderRadius = 0;
            this.pnldaycheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnldaycheck.BorderWidth = 90;
            this.pnldaycheck.Controls.Add(this.chkHigh);
            this.pnldaycheck.Location = new System.Drawing.Point(12, 27);
            this.pnldaycheck.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pnldaycheck.Name = "pnldaycheck";
            this.pnldaycheck.Size = new System.Drawing.Size(108, 25);
            this.pnldaycheck.TabIndex = 2;
            // 
            // chkHigh
            // 
            this.chkHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHigh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkHigh.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHigh.ForeColor = System.Drawing.Color.Black;
            this.chkHigh.Location = new System.Drawing.Point(2, 2);
            this.chkHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chkHigh.Name = "chkHigh";
            this.chkHigh.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkHigh.Size = new System.Drawing.Size(80, 18);
            this.chkHigh.TabIndex = 2;
            this.chkHigh.Text = "Day High";
            this.chkHigh.UseVisualStyleBackColor = false;
            this.chkHigh.CheckedChanged += new System.EventHandler(this.chkHigh_CheckedChanged);
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(8, 8);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(117, 13);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "Show symbols  when";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.White;
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 0;
            this.tableLayoutPanel1.SetColumnSpan(this.cPanel1, 7);
            this.cPanel1.Controls.Add(this.separatorLine1);
            this.cPanel1.Controls.Add(this.btnreset);
            this.cPanel1.Controls.Add(this.cboPeriod);
            this.cPanel1.Controls.Add(this.btnhide);
            this.cPanel1.Controls.Add(this.cboindices);
            this.cPanel1.Controls.Add(this.lblsymsource);
            this.cPanel1.Controls.Add(this.cboMarket);
            this.cPanel1.Controls.Add(this.btnAToWatchList);
            this.cPanel1.Controls.Add(this.btnApply);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(3, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(650, 54);
            this.cPanel1.TabIndex = 13;
            // 
            // separatorLine1
            // 
            this.separatorLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.separatorLine1.Location = new System.Drawing.Point(-22, 51);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new System.Drawing.Size(712, 1);
            this.separatorLine1.TabIndex = 10;
            // 
            // btnreset
            // 
            this.btnreset.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnreset.BackColor = System.Drawing.Color.White;
            this.btnreset.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnreset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnreset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnreset.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnreset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnreset.Location = new System.Drawing.Point(396, 22);
            this.btnreset.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnreset.Name = "btnreset";
            this.btnreset.Size = new System.Drawing.Size(60, 23);
            this.btnreset.TabIndex = 9;
            this.btnreset.Text = "RESET";
            this.btnreset.UseVisualStyleBackColor = false;
            this.btnreset.Click += new System.EventHandler(this.btnreset_Click);
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(242, 22);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(57, 22);
            this.cboPeriod.TabIndex = 7;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // btnhide
            // 
            this.btnhide.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnhide.BackColor = System.Drawing.Color.White;
            this.btnhide.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnhide.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnhide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnhide.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnhide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnhide.Location = new System.Drawing.Point(324, 22);
            this.btnhide.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnhide.Name = "btnhide";
            this.btnhide.Size = new System.Drawing.Size(70, 23);
            this.btnhide.TabIndex = 8;
            this.btnhide.Text = "HIDE";
            this.btnhide.UseVisualStyleBackColor = false;
            this.btnhide.Click += new System.EventHandler(this.btnhide_Click);
            // 
            // cboindices
            // 
            this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboindices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindices.DropDownWidth = 140;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.Location = new System.Drawing.Point(99, 22);
            this.cboindices.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(141, 22);
            this.cboindices.TabIndex = 6;
            this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // lblsymsource
            // 
            this.lblsymsource.AutoSize = true;
            this.lblsymsource.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsymsource.ForeColor = System.Drawing.Color.Black;
            this.lblsymsource.Location = new System.Drawing.Point(8, 4);
            this.lblsymsource.Name = "lblsymsource";
            this.lblsymsource.Size = new System.Drawing.Size(84, 13);
            this.lblsymsource.TabIndex = 2;
            this.lblsymsource.Text = "Symbol Source";
            // 
            // cboMarket
            // 
            this.cboMarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMarket.FormattingEnabled = true;
            this.cboMarket.Location = new System.Drawing.Point(11, 22);
            this.cboMarket.Margin = new System.Windows.Forms.Padding(0);
            this.cboMarket.Name = "cboMarket";
            this.cboMarket.Size = new System.Drawing.Size(84, 22);
            this.cboMarket.TabIndex = 5;
            this.cboMarket.SelectedIndexChanged += new System.EventHandler(this.cboMarket_SelectedIndexChanged);
            // 
            // btnAToWatchList
            // 
            this.btnAToWatchList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAToWatchList.BackColor = System.Drawing.Color.White;
            this.btnAToWatchList.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnAToWatchList.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAToWatchList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAToWatchList.Location = new System.Drawing.Point(458, 22);
            this.btnAToWatchList.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAToWatchList.Name = "btnAToWatchList";
            this.btnAToWatchList.Size = new System.Drawing.Size(79, 23);
            this.btnAToWatchList.TabIndex = 0;
            this.btnAToWatchList.Text = "ADD TO WL";
            this.btnAToWatchList.UseVisualStyleBackColor = false;
            this.btnAToWatchList.Click += new System.EventHandler(this.btnAddToWatchlist_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApply.Location = new System.Drawing.Point(539, 22);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(109, 23);
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "APPLY CRITERIA";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderRadius = 0;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.BorderWidth = 1;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 164);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(656, 199);
            this.panel1.TabIndex = 2;
            // 
            // DerivativeScannerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DerivativeScannerUC";
            this.Size = new System.Drawing.Size(660, 389);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cPanel11.ResumeLayout(false);
            this.cPanel10.ResumeLayout(false);
            this.cPanel9.ResumeLayout(false);
            this.cPanel9.PerformLayout();
            this.cPanel8.ResumeLayout(false);
            this.cPanel8.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.pnldaycheck.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnreset;
        Core.CTableLayoutPanel tableLayoutPanel1;
        Core.CLabel cLabel1;
        Core.CCheckBox chkFut;
        Core.CCheckBox chkOpt;
        Core.CCheckBox chkHigh;
        Core.CCheckBox chkLow;
        Core.CPanel panel1;
        private System.Windows.Forms.Button btnhide;
        private System.Windows.Forms.ComboBox cboindices;
        private System.Windows.Forms.ComboBox cboMarket;
        Core.CLabel lblsymsource;
        Core.CCheckBox chkLowStart;
        private System.Windows.Forms.Button btnAToWatchList;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ComboBox cboPeriod;
        private Core.CPanel cPanel4;
        Core.CCheckBox chkHighStart;
        private Core.CPanel pnldaycheck;
        private Core.CPanel cPanel2;
        private Core.CPanel cPanel11;
        private Core.CPanel cPanel10;
        private Core.CPanel cPanel9;
        private Core.CPanel cPanel8;
        private Core.CPanel cPanel1;
        private System.Windows.Forms.Panel separatorLine1;
    }
}
