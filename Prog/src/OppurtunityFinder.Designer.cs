using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using System.Data.SqlClient;
using System.Threading;

namespace Prog
{
    public partial class OppurtunityFinder : Core.WndFrame
    {
        /// <summary>
        /// Builds the layout; every criteria combo and range box starts disabled, pnlSaveSearch
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlTop = new Core.CTableLayoutPanel(this.components);
            this.lblCriteriaHeader = new Core.CLabel(true);
            this.cPanel2 = new Core.CPanel();
            this.btnAnd2 = new System.Windows.Forms.Button();
            this.btnOr2 = new System.Windows.Forms.Button();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.pnlCriteria1Header = new Core.CPanel();
            this.chkR1 = new Core.CCheckBox();
            this.cLabel1 = new Core.CLabel(true);
            this.pnlCriteria1 = new Core.CPanel();
            this.lblCriteria1 = new Core.CLabel(true);
            this.cboR1 = new System.Windows.Forms.ComboBox();
            this.lblFrom1 = new Core.CLabel(true);
            this.txtFrom1 = new Core.FloatValues();
            this.lblTo1 = new Core.CLabel(true);
            this.txtTo1 = new Core.FloatValues();
            this.cTableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.pnlCriteria2Header = new Core.CPanel();
            this.chkR2 = new Core.CCheckBox();
            this.lblCriteria2 = new Core.CLabel(true);
            this.pnlCriteria2 = new Core.CPanel();
            this.cLabel2 = new Core.CLabel(true);
            this.cboR2 = new System.Windows.Forms.ComboBox();
            this.lblFrom2 = new Core.CLabel(true);
            this.txtFrom2 = new Core.FloatValues();
            this.lblTo2 = new Core.CLabel(true);
            this.txtTo2 = new Core.FloatValues();
            this.cTableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.pnlCriteria3Header = new Core.CPanel();
            this.chkR3 = new Core.CCheckBox();
            this.lblCriteria3 = new Core.CLabel(true);
            this.pnlCriteria3 = new Core.CPanel();
            this.cLabel3 = new Core.CLabel(true);
            this.cboR3 = new System.Windows.Forms.ComboBox();
            this.lblFrom3 = new Core.CLabel(true);
            this.txtFrom3 = new Core.FloatValues();
            this.lblTo3 = new Core.CLabel(true);
            this.txtTo3 = new Core.FloatValues();
            this.cPanel1 = new Core.CPanel();
            this.btnAnd1 = new System.Windows.Forms.Button();
            this.btnOr1 = new System.Windows.Forms.Button();
            this.pnlSaveSearch = new Core.CPanel();
            this.label1 = new Core.CLabel(true);
            this.txttemp = new System.Windows.Forms.TextBox();
            this.btncreate = new System.Windows.Forms.Button();
            this.label2 = new Core.CLabel(true);
            this.cbotemp = new System.Windows.Forms.ComboBox();
            this.btnsave = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.cboidxperf = new System.Windows.Forms.ComboBox();
            this.cPanel3 = new Core.CPanel();
            this.lblstaticvalue = new Core.CLabel(true);
            this.cPanel6 = new Core.CPanel();
            this.lblRemainingTime = new Core.CLabel(true);
            this.lblfetchRecords = new Core.CLabel(true);
            this.cPanel5 = new Core.CPanel();
            this.pnlSeparator = new Core.CPanel();
            this.lblexecutedtext = new Core.CLabel(true);
            this.pnlImage = new Core.CPanel();
            this.cLabel4 = new Core.CLabel(true);
            this.pnlhelp = new Core.CPanel();
            this.pnldesc = new Core.CPanel();
            this.btnScan = new System.Windows.Forms.Button();
            this.pnlasc = new Core.CPanel();
            this.cboOrderByValue = new System.Windows.Forms.ComboBox();
            this.lblExchange = new Core.CLabel(true);
            this.btnReset = new System.Windows.Forms.Button();
            this.lblOrderBy = new Core.CLabel(true);
            this.cboSectors = new System.Windows.Forms.ComboBox();
            this.lblWatchlist = new Core.CLabel(true);
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.cPanel4 = new Core.CPanel();
            this.lblfindername = new Core.CLabel(true);
            this.lblShowingResultsFor = new Core.CLabel(true);
            this.pnlsave = new Core.CPanel();
            this.pnlVerticalSeparator = new Core.CPanel();
            this.lblTime = new System.Windows.Forms.Label();
            this.tlBottom = new Core.CTableLayoutPanel(this.components);
            this.lblCloseD = new Core.CLabel(true);
            this.lblClose = new Core.CLabel(true);
            this.lblHighD = new Core.CLabel(true);
            this.lblHigh = new Core.CLabel(true);
            this.lblOpenD = new Core.CLabel(true);
            this.lblOpen = new Core.CLabel(true);
            this.lblSymbolD = new Core.CLabel(true);
            this.lblSymbol = new Core.CLabel(true);
            this.lblLow = new Core.CLabel(true);
            this.lblLowD = new Core.CLabel(true);
            this.checkBox1 = new Core.CCheckBox();
            this.btnAddtoWatchList = new System.Windows.Forms.Button();
            this.pnlTable = new Core.CPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSuggestions = new System.Windows.Forms.TabPage();
            this.pnlSavedSearches = new Core.CFlowLayoutPanel(this.components);
            this.tabResults = new System.Windows.Forms.TabPage();
            this.TableContainer.SuspendLayout();
            this.tlTop.SuspendLayout();
           
            this.cPanel2.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.pnlCriteria1Header.SuspendLayout();
            this.pnlCriteria1.SuspendLayout();
            this.cTableLayoutPanel2.SuspendLayout();
            this.pnlCriteria2Header.SuspendLayout();
            this.pnlCriteria2.SuspendLayout();
            this.cTableLayoutPanel3.SuspendLayout();
            this.pnlCriteria3Header.SuspendLayout();
            this.pnlCriteria3.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.pnlSaveSearch.SuspendLayout();
            this.cPanel3.SuspendLayout();
           
            this.cPanel4.SuspendLayout();
            this.tlBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSuggestions.SuspendLayout();
            this.tabResults.SuspendLayout();
            this.SuspendLayout();
            //
            // ToolBarContainer
            //
            this.ToolBarContainer.Size = new System.Drawing.Size(937, 30);
            //
            // TableContainer
            //
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(937, 631);

            this.tlTop.BackColor = System.Drawing.SystemColors.Control;
            this.tlTop.ColumnCount = 9;
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 216F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 208F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlTop.Controls.Add(this.lblCriteriaHeader, 0, 0);
            this.tlTop.Controls.Add(this.cPanel2, 3, 1);
            this.tlTop.Controls.Add(this.cTableLayoutPanel1, 0, 1);
            this.tlTop.Controls.Add(this.cTableLayoutPanel2, 2, 1);
            this.tlTop.Controls.Add(this.cTableLayoutPanel3, 4, 1);
            this.tlTop.Controls.Add(this.cPanel1, 1, 1);
            this.tlTop.Controls.Add(this.pnlSaveSearch, 2, 0);
            this.tlTop.Controls.Add(this.cboidxperf, 3, 0);
            this.tlTop.Controls.Add(this.cPanel3, 0, 3);
            this.tlTop.Controls.Add(this.cPanel4, 5, 0);
            this.tlTop.Controls.Add(this.pnlsave, 8, 0);
            this.tlTop.Controls.Add(this.pnlVerticalSeparator, 7, 0);
            this.tlTop.Controls.Add(this.lblTime, 1, 0);
            this.tlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTop.Location = new System.Drawing.Point(0, 0);
            this.tlTop.Margin = new System.Windows.Forms.Padding(0);
            this.tlTop.Name = "tlTop";
            this.tlTop.RowCount = 6;
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlTop.Size = new System.Drawing.Size(937, 255);
            this.tlTop.TabIndex = 86;
            this.tlTop.Paint += new System.Windows.Forms.PaintEventHandler(this.tlTop_Paint);
            //
            // lblCriteriaHeader
            //
            this.lblCriteriaHeader.AutoSize = true;
            this.lblCriteriaHeader.BackColor = System.Drawing.SystemColors.Control;
            this.lblCriteriaHeader.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCriteriaHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCriteriaHeader.Location = new System.Drawing.Point(3, 3);
            this.lblCriteriaHeader.Margin = new System.Windows.Forms.Padding(3);
            this.lblCriteriaHeader.Name = "lblCriteriaHeader";
            this.lblCriteriaHeader.Size = new System.Drawing.Size(98, 15);
            this.lblCriteriaHeader.TabIndex = 0;
            this.lblCriteriaHeader.Text = "Build your query";
            //
            // cPanel2
            //
            this.cPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderRadius = 0;
            this.cPanel2.BorderWidth = 1;
            this.cPanel2.Controls.Add(this.btnAnd2);
            this.cPanel2.Controls.Add(this.btnOr2);
            this.cPanel2.Location = new System.Drawing.Point(497, 61);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.cPanel2.Size = new System.Drawing.Size(64, 64);
            this.cPanel2.TabIndex = 13;
            this.cPanel2.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawLightBorder);
            //
            // btnAnd2
            //
            this.btnAnd2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(175)))), ((int)(((byte)(80)))));
            this.btnAnd2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnAnd2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnd2.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.btnAnd2.ForeColor = System.Drawing.Color.White;
            this.btnAnd2.Location = new System.Drawing.Point(9, 8);
            this.btnAnd2.Name = "btnAnd2";
            this.btnAnd2.Size = new System.Drawing.Size(40, 21);
            this.btnAnd2.TabIndex = 0;
            this.btnAnd2.Text = "AND";
            this.btnAnd2.UseVisualStyleBackColor = false;
            this.btnAnd2.Click += new System.EventHandler(this.btnAnd2_Click);
            //
            // btnOr2
            //
            this.btnOr2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnOr2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnOr2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOr2.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.btnOr2.ForeColor = System.Drawing.Color.Black;
            this.btnOr2.Location = new System.Drawing.Point(9, 33);
            this.btnOr2.Name = "btnOr2";
            this.btnOr2.Size = new System.Drawing.Size(40, 21);
            this.btnOr2.TabIndex = 1;
            this.btnOr2.Text = "OR";
            this.btnOr2.UseVisualStyleBackColor = false;
            this.btnOr2.Click += new System.EventHandler(this.btnOr2_Click);
            //
            // cTableLayoutPanel1
            //
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Controls.Add(this.pnlCriteria1Header, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.pnlCriteria1, 0, 1);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(3, 34);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 2;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(210, 91);
            this.cTableLayoutPanel1.TabIndex = 14;
            //
            // pnlCriteria1Header
            //
            this.pnlCriteria1Header.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria1Header.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCriteria1Header.BorderRadius = 0;
            this.pnlCriteria1Header.BorderWidth = 1;
            this.pnlCriteria1Header.Controls.Add(this.chkR1);
            this.pnlCriteria1Header.Controls.Add(this.cLabel1);
            this.pnlCriteria1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria1Header.Location = new System.Drawing.Point(0, 0);
            this.pnlCriteria1Header.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCriteria1Header.Name = "pnlCriteria1Header";
            this.pnlCriteria1Header.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.pnlCriteria1Header.Size = new System.Drawing.Size(210, 27);
            this.pnlCriteria1Header.TabIndex = 0;
            //
            // chkR1
            //
            this.chkR1.AutoSize = true;
            this.chkR1.BackColor = System.Drawing.Color.White;
            this.chkR1.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkR1.ForeColor = System.Drawing.Color.Black;
            this.chkR1.Location = new System.Drawing.Point(5, 3);
            this.chkR1.Margin = new System.Windows.Forms.Padding(0);
            this.chkR1.Name = "chkR1";
            this.chkR1.Size = new System.Drawing.Size(15, 21);
            this.chkR1.TabIndex = 0;
            this.chkR1.UseVisualStyleBackColor = false;
            this.chkR1.CheckedChanged += new System.EventHandler(this.chkR1_CheckedChanged);
            //
            // cLabel1
            //
            this.cLabel1.AutoSize = true;
            this.cLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel1.Location = new System.Drawing.Point(18, 6);
            this.cLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(53, 13);
            this.cLabel1.TabIndex = 1;
            this.cLabel1.Text = "Criteria 1";
            //
            // pnlCriteria1
            //
            this.pnlCriteria1.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria1.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCriteria1.BorderRadius = 0;
            this.pnlCriteria1.BorderWidth = 1;
            this.pnlCriteria1.Controls.Add(this.lblCriteria1);
            this.pnlCriteria1.Controls.Add(this.cboR1);
            this.pnlCriteria1.Controls.Add(this.lblFrom1);
            this.pnlCriteria1.Controls.Add(this.txtFrom1);
            this.pnlCriteria1.Controls.Add(this.lblTo1);
            this.pnlCriteria1.Controls.Add(this.txtTo1);
            this.pnlCriteria1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria1.ForeColor = System.Drawing.Color.LightGray;
            this.pnlCriteria1.Location = new System.Drawing.Point(0, 27);
            this.pnlCriteria1.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCriteria1.Name = "pnlCriteria1";
            this.pnlCriteria1.Padding = new System.Windows.Forms.Padding(5);
            this.pnlCriteria1.Size = new System.Drawing.Size(210, 64);
            this.pnlCriteria1.TabIndex = 1;
            this.pnlCriteria1.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawLightBorder);
            //
            // lblCriteria1
            //
            this.lblCriteria1.AutoSize = true;
            this.lblCriteria1.BackColor = System.Drawing.SystemColors.Control;
            this.lblCriteria1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblCriteria1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCriteria1.Location = new System.Drawing.Point(5, 13);
            this.lblCriteria1.Margin = new System.Windows.Forms.Padding(0);
            this.lblCriteria1.Name = "lblCriteria1";
            this.lblCriteria1.Size = new System.Drawing.Size(44, 13);
            this.lblCriteria1.TabIndex = 0;
            this.lblCriteria1.Text = "Criteria";
            //
            // cboR1
            //
            this.cboR1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboR1.DropDownWidth = 180;
            this.cboR1.Enabled = false;
            this.cboR1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cboR1.FormattingEnabled = true;
            this.cboR1.Location = new System.Drawing.Point(9, 27);
            this.cboR1.Name = "cboR1";
            this.cboR1.Size = new System.Drawing.Size(80, 21);
            this.cboR1.TabIndex = 1;
            this.cboR1.SelectedIndexChanged += new System.EventHandler(this.cboR1_SelectedIndexChanged);
            //
            // lblFrom1
            //
            this.lblFrom1.AutoSize = true;
            this.lblFrom1.BackColor = System.Drawing.SystemColors.Control;
            this.lblFrom1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblFrom1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFrom1.Location = new System.Drawing.Point(91, 13);
            this.lblFrom1.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrom1.Name = "lblFrom1";
            this.lblFrom1.Size = new System.Drawing.Size(33, 13);
            this.lblFrom1.TabIndex = 2;
            this.lblFrom1.Text = "From";
            //
            // txtFrom1
            //
            this.txtFrom1.Enabled = false;
            this.txtFrom1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtFrom1.Location = new System.Drawing.Point(94, 27);
            this.txtFrom1.MaxLength = 10;
            this.txtFrom1.Multiline = true;
            this.txtFrom1.Name = "txtFrom1";
            this.txtFrom1.Size = new System.Drawing.Size(50, 21);
            this.txtFrom1.TabIndex = 3;
            this.txtFrom1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrom1.TextChanged += new System.EventHandler(this.txtFrom1_TextChanged);
            //
            // lblTo1
            //
            this.lblTo1.AutoSize = true;
            this.lblTo1.BackColor = System.Drawing.SystemColors.Control;
            this.lblTo1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblTo1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTo1.Location = new System.Drawing.Point(147, 13);
            this.lblTo1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTo1.Name = "lblTo1";
            this.lblTo1.Size = new System.Drawing.Size(18, 13);
            this.lblTo1.TabIndex = 4;
            this.lblTo1.Text = "To";
            //
            // txtTo1
            //
            this.txtTo1.Enabled = false;
            this.txtTo1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtTo1.Location = new System.Drawing.Point(147, 27);
            this.txtTo1.MaxLength = 10;
            this.txtTo1.Multiline = true;
            this.txtTo1.Name = "txtTo1";
            this.txtTo1.Size = new System.Drawing.Size(50, 21);
            this.txtTo1.TabIndex = 5;
            this.txtTo1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTo1.TextChanged += new System.EventHandler(this.txtTo1_TextChanged);
            //
            // cTableLayoutPanel2
            //
            this.cTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel2.ColumnCount = 1;
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Controls.Add(this.pnlCriteria2Header, 0, 0);
            this.cTableLayoutPanel2.Controls.Add(this.pnlCriteria2, 0, 1);
            this.cTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel2.Location = new System.Drawing.Point(287, 34);
            this.cTableLayoutPanel2.Name = "cTableLayoutPanel2";
            this.cTableLayoutPanel2.RowCount = 2;
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Size = new System.Drawing.Size(204, 91);
            this.cTableLayoutPanel2.TabIndex = 15;
            //
            // pnlCriteria2Header
            //
            this.pnlCriteria2Header.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria2Header.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCriteria2Header.BorderRadius = 0;
            this.pnlCriteria2Header.BorderWidth = 1;
            this.pnlCriteria2Header.Controls.Add(this.chkR2);
            this.pnlCriteria2Header.Controls.Add(this.lblCriteria2);
            this.pnlCriteria2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria2Header.Location = new System.Drawing.Point(0, 0);
            this.pnlCriteria2Header.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCriteria2Header.Name = "pnlCriteria2Header";
            this.pnlCriteria2Header.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.pnlCriteria2Header.Size = new System.Drawing.Size(204, 28);
            this.pnlCriteria2Header.TabIndex = 0;
            //
            // chkR2
            //
            this.chkR2.AutoSize = true;
            this.chkR2.BackColor = System.Drawing.Color.White;
            this.chkR2.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkR2.ForeColor = System.Drawing.Color.Black;
            this.chkR2.Location = new System.Drawing.Point(5, 3);
            this.chkR2.Name = "chkR2";
            this.chkR2.Size = new System.Drawing.Size(15, 22);
            this.chkR2.TabIndex = 0;
            this.chkR2.UseVisualStyleBackColor = false;
            this.chkR2.CheckedChanged += new System.EventHandler(this.chkR2_CheckedChanged);
            //
            // lblCriteria2
            //
            this.lblCriteria2.AutoSize = true;
            this.lblCriteria2.BackColor = System.Drawing.SystemColors.Control;
            this.lblCriteria2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCriteria2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCriteria2.Location = new System.Drawing.Point(18, 6);
            this.lblCriteria2.Margin = new System.Windows.Forms.Padding(0);
            this.lblCriteria2.Name = "lblCriteria2";
            this.lblCriteria2.Size = new System.Drawing.Size(53, 13);
            this.lblCriteria2.TabIndex = 1;
            this.lblCriteria2.Text = "Criteria 2";
            //
            // pnlCriteria2
            //
            this.pnlCriteria2.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria2.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCriteria2.BorderRadius = 0;
            this.pnlCriteria2.BorderWidth = 1;
            this.pnlCriteria2.Controls.Add(this.cLabel2);
            this.pnlCriteria2.Controls.Add(this.cboR2);
            this.pnlCriteria2.Controls.Add(this.lblFrom2);
            this.pnlCriteria2.Controls.Add(this.txtFrom2);
            this.pnlCriteria2.Controls.Add(this.lblTo2);
            this.pnlCriteria2.Controls.Add(this.txtTo2);
            this.pnlCriteria2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria2.ForeColor = System.Drawing.Color.LightGray;
            this.pnlCriteria2.Location = new System.Drawing.Point(0, 28);
            this.pnlCriteria2.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCriteria2.Name = "pnlCriteria2";
            this.pnlCriteria2.Padding = new System.Windows.Forms.Padding(5);
            this.pnlCriteria2.Size = new System.Drawing.Size(204, 63);
            this.pnlCriteria2.TabIndex = 1;
            this.pnlCriteria2.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawLightBorder);
            //
            // cLabel2
            //
            this.cLabel2.AutoSize = true;
            this.cLabel2.BackColor = System.Drawing.SystemColors.Control;
            this.cLabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel2.Location = new System.Drawing.Point(4, 13);
            this.cLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(44, 13);
            this.cLabel2.TabIndex = 0;
            this.cLabel2.Text = "Criteria";
            //
            // cboR2
            //
            this.cboR2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboR2.DropDownWidth = 180;
            this.cboR2.Enabled = false;
            this.cboR2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cboR2.FormattingEnabled = true;
            this.cboR2.Location = new System.Drawing.Point(8, 27);
            this.cboR2.Name = "cboR2";
            this.cboR2.Size = new System.Drawing.Size(80, 21);
            this.cboR2.TabIndex = 1;
            this.cboR2.SelectedIndexChanged += new System.EventHandler(this.cboR2_SelectedIndexChanged);
            //
            // lblFrom2
            //
            this.lblFrom2.AutoSize = true;
            this.lblFrom2.BackColor = System.Drawing.SystemColors.Control;
            this.lblFrom2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblFrom2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFrom2.Location = new System.Drawing.Point(90, 13);
            this.lblFrom2.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrom2.Name = "lblFrom2";
            this.lblFrom2.Size = new System.Drawing.Size(33, 13);
            this.lblFrom2.TabIndex = 2;
            this.lblFrom2.Text = "From";
            //
            // txtFrom2
            //
            this.txtFrom2.Enabled = false;
            this.txtFrom2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtFrom2.Location = new System.Drawing.Point(93, 27);
            this.txtFrom2.MaxLength = 10;
            this.txtFrom2.Multiline = true;
            this.txtFrom2.Name = "txtFrom2";
            this.txtFrom2.Size = new System.Drawing.Size(50, 21);
            this.txtFrom2.TabIndex = 3;
            this.txtFrom2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrom2.TextChanged += new System.EventHandler(this.txtFrom2_TextChanged);
            //
            // lblTo2
            //
            this.lblTo2.AutoSize = true;
            this.lblTo2.BackColor = System.Drawing.SystemColors.Control;
            this.lblTo2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblTo2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTo2.Location = new System.Drawing.Point(152, 13);
            this.lblTo2.Margin = new System.Windows.Forms.Padding(0);
            this.lblTo2.Name = "lblTo2";
            this.lblTo2.Size = new System.Drawing.Size(18, 13);
            this.lblTo2.TabIndex = 4;
            this.lblTo2.Text = "To";
            //
            // txtTo2
            //
            this.txtTo2.Enabled = false;
            this.txtTo2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtTo2.Location = new System.Drawing.Point(146, 27);
            this.txtTo2.MaxLength = 10;
            this.txtTo2.Multiline = true;
            this.txtTo2.Name = "txtTo2";
            this.txtTo2.Size = new System.Drawing.Size(50, 21);
            this.txtTo2.TabIndex = 5;
            this.txtTo2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTo2.TextChanged += new System.EventHandler(this.txtTo2_TextChanged);
            //
            // cTableLayoutPanel3
            //
            this.cTableLayoutPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel3.ColumnCount = 1;
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel3.Controls.Add(this.pnlCriteria3Header, 0, 0);
            this.cTableLayoutPanel3.Controls.Add(this.pnlCriteria3, 0, 1);
            this.cTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel3.Location = new System.Drawing.Point(569, 34);
            this.cTableLayoutPanel3.Name = "cTableLayoutPanel3";
            this.cTableLayoutPanel3.RowCount = 2;
            this.cTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.cTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel3.Size = new System.Drawing.Size(202, 91);
            this.cTableLayoutPanel3.TabIndex = 16;
            //
            // pnlCriteria3Header
            //
            this.pnlCriteria3Header.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria3Header.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCriteria3Header.BorderRadius = 0;
            this.pnlCriteria3Header.BorderWidth = 1;
            this.pnlCriteria3Header.Controls.Add(this.chkR3);
            this.pnlCriteria3Header.Controls.Add(this.lblCriteria3);
            this.pnlCriteria3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria3Header.Location = new System.Drawing.Point(0, 0);
            this.pnlCriteria3Header.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCriteria3Header.Name = "pnlCriteria3Header";
            this.pnlCriteria3Header.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.pnlCriteria3Header.Size = new System.Drawing.Size(202, 28);
            this.pnlCriteria3Header.TabIndex = 0;
            //
            // chkR3
            //
            this.chkR3.AutoSize = true;
            this.chkR3.BackColor = System.Drawing.Color.White;
            this.chkR3.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkR3.ForeColor = System.Drawing.Color.Black;
            this.chkR3.Location = new System.Drawing.Point(5, 3);
            this.chkR3.Name = "chkR3";
            this.chkR3.Size = new System.Drawing.Size(15, 22);
            this.chkR3.TabIndex = 0;
            this.chkR3.UseVisualStyleBackColor = false;
            this.chkR3.CheckedChanged += new System.EventHandler(this.chkR3_CheckedChanged);
            //
            // lblCriteria3
            //
            this.lblCriteria3.AutoSize = true;
            this.lblCriteria3.BackColor = System.Drawing.SystemColors.Control;
            this.lblCriteria3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCriteria3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCriteria3.Location = new System.Drawing.Point(18, 6);
            this.lblCriteria3.Margin = new System.Windows.Forms.Padding(0);
            this.lblCriteria3.Name = "lblCriteria3";
            this.lblCriteria3.Size = new System.Drawing.Size(53, 13);
            this.lblCriteria3.TabIndex = 1;
            this.lblCriteria3.Text = "Criteria 3";
            //
            // pnlCriteria3
            //
            this.pnlCriteria3.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCriteria3.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCriteria3.BorderRadius = 0;
            this.pnlCriteria3.BorderWidth = 1;
            this.pnlCriteria3.Controls.Add(this.cLabel3);
            this.pnlCriteria3.Controls.Add(this.cboR3);
            this.pnlCriteria3.Controls.Add(this.lblFrom3);
            this.pnlCriteria3.Controls.Add(this.txtFrom3);
            this.pnlCriteria3.Controls.Add(this.lblTo3);
            this.pnlCriteria3.Controls.Add(this.txtTo3);
            this.pnlCriteria3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCriteria3.ForeColor = System.Drawing.Color.LightGray;
            this.pnlCriteria3.Location = new System.Drawing.Point(0, 28);
            this.pnlCriteria3.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCriteria3.Name = "pnlCriteria3";
            this.pnlCriteria3.Padding = new System.Windows.Forms.Padding(5);
            this.pnlCriteria3.Size = new System.Drawing.Size(202, 63);
            this.pnlCriteria3.TabIndex = 1;
            this.pnlCriteria3.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawLightBorder);
            //
            // cLabel3
            //
            this.cLabel3.AutoSize = true;
            this.cLabel3.BackColor = System.Drawing.SystemColors.Control;
            this.cLabel3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel3.Location = new System.Drawing.Point(4, 13);
            this.cLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(44, 13);
            this.cLabel3.TabIndex = 0;
            this.cLabel3.Text = "Criteria";
            //
            // cboR3
            //
            this.cboR3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboR3.DropDownWidth = 180;
            this.cboR3.Enabled = false;
            this.cboR3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.cboR3.FormattingEnabled = true;
            this.cboR3.Location = new System.Drawing.Point(8, 27);
            this.cboR3.Name = "cboR3";
            this.cboR3.Size = new System.Drawing.Size(80, 21);
            this.cboR3.TabIndex = 1;
            this.cboR3.SelectedIndexChanged += new System.EventHandler(this.cboR3_SelectedIndexChanged);
            //
            // lblFrom3
            //
            this.lblFrom3.AutoSize = true;
            this.lblFrom3.BackColor = System.Drawing.SystemColors.Control;
            this.lblFrom3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblFrom3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFrom3.Location = new System.Drawing.Point(90, 13);
            this.lblFrom3.Margin = new System.Windows.Forms.Padding(0);
            this.lblFrom3.Name = "lblFrom3";
            this.lblFrom3.Size = new System.Drawing.Size(33, 13);
            this.lblFrom3.TabIndex = 2;
            this.lblFrom3.Text = "From";
            //
            // txtFrom3
            //
            this.txtFrom3.Enabled = false;
            this.txtFrom3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtFrom3.Location = new System.Drawing.Point(93, 27);
            this.txtFrom3.MaxLength = 10;
            this.txtFrom3.Multiline = true;
            this.txtFrom3.Name = "txtFrom3";
            this.txtFrom3.Size = new System.Drawing.Size(50, 21);
            this.txtFrom3.TabIndex = 3;
            this.txtFrom3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtFrom3.TextChanged += new System.EventHandler(this.txtFrom3_TextChanged);
            //
            // lblTo3
            //
            this.lblTo3.AutoSize = true;
            this.lblTo3.BackColor = System.Drawing.SystemColors.Control;
            this.lblTo3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblTo3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTo3.Location = new System.Drawing.Point(143, 13);
            this.lblTo3.Margin = new System.Windows.Forms.Padding(0);
            this.lblTo3.Name = "lblTo3";
            this.lblTo3.Size = new System.Drawing.Size(18, 13);
            this.lblTo3.TabIndex = 4;
            this.lblTo3.Text = "To";
            //
            // txtTo3
            //
            this.txtTo3.Enabled = false;
            this.txtTo3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtTo3.Location = new System.Drawing.Point(146, 27);
            this.txtTo3.MaxLength = 10;
            this.txtTo3.Multiline = true;
            this.txtTo3.Name = "txtTo3";
            this.txtTo3.Size = new System.Drawing.Size(50, 21);
            this.txtTo3.TabIndex = 5;
            this.txtTo3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTo3.TextChanged += new System.EventHandler(this.txtTo3_TextChanged);
            //
            // cPanel1
            //
            this.cPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 1;
            this.cPanel1.Controls.Add(this.btnAnd1);
            this.cPanel1.Controls.Add(this.btnOr1);
            this.cPanel1.Location = new System.Drawing.Point(219, 61);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.cPanel1.Size = new System.Drawing.Size(62, 64);
            this.cPanel1.TabIndex = 12;
            this.cPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawLightBorder);
            //
            // btnAnd1
            //
            this.btnAnd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnd1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(175)))), ((int)(((byte)(80)))));
            this.btnAnd1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnAnd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnd1.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.btnAnd1.ForeColor = System.Drawing.Color.White;
            this.btnAnd1.Location = new System.Drawing.Point(8, 8);
            this.btnAnd1.Name = "btnAnd1";
            this.btnAnd1.Size = new System.Drawing.Size(40, 21);
            this.btnAnd1.TabIndex = 0;
            this.btnAnd1.Text = "AND";
            this.btnAnd1.UseVisualStyleBackColor = false;
            this.btnAnd1.Click += new System.EventHandler(this.btnAnd1_Click);
            //
            // btnOr1
            //
            this.btnOr1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.btnOr1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.btnOr1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOr1.Font = new System.Drawing.Font("Segoe UI", 7.25F, System.Drawing.FontStyle.Bold);
            this.btnOr1.ForeColor = System.Drawing.Color.Black;
            this.btnOr1.Location = new System.Drawing.Point(8, 34);
            this.btnOr1.Name = "btnOr1";
            this.btnOr1.Size = new System.Drawing.Size(40, 21);
            this.btnOr1.TabIndex = 1;
            this.btnOr1.Text = "OR";
            this.btnOr1.UseVisualStyleBackColor = false;
            this.btnOr1.Click += new System.EventHandler(this.btnOr1_Click);
            //
            // pnlSaveSearch
            //
            this.pnlSaveSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlSaveSearch.BorderColor = System.Drawing.Color.Transparent;
            this.pnlSaveSearch.BorderRadius = 0;
            this.pnlSaveSearch.BorderWidth = 1;
            this.pnlSaveSearch.Controls.Add(this.label1);
            this.pnlSaveSearch.Controls.Add(this.txttemp);
            this.pnlSaveSearch.Controls.Add(this.btncreate);
            this.pnlSaveSearch.Controls.Add(this.label2);
            this.pnlSaveSearch.Controls.Add(this.cbotemp);
            this.pnlSaveSearch.Controls.Add(this.btnsave);
            this.pnlSaveSearch.Controls.Add(this.btndel);
            this.pnlSaveSearch.Location = new System.Drawing.Point(287, 3);
            this.pnlSaveSearch.Name = "pnlSaveSearch";
            this.pnlSaveSearch.Size = new System.Drawing.Size(185, 22);
            this.pnlSaveSearch.TabIndex = 11;
            this.pnlSaveSearch.Visible = false;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Save Search as";
            //
            // txttemp
            //
            this.txttemp.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txttemp.Location = new System.Drawing.Point(94, 2);
            this.txttemp.MaxLength = 10;
            this.txttemp.Name = "txttemp";
            this.txttemp.Size = new System.Drawing.Size(75, 20);
            this.txttemp.TabIndex = 3;
            //
            // btncreate
            //
            this.btncreate.BackColor = System.Drawing.SystemColors.Control;
            this.btncreate.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btncreate.Location = new System.Drawing.Point(175, 0);
            this.btncreate.Name = "btncreate";
            this.btncreate.Size = new System.Drawing.Size(35, 23);
            this.btncreate.TabIndex = 4;
            this.btncreate.Text = "OK";
            this.btncreate.UseVisualStyleBackColor = false;
            this.btncreate.Click += new System.EventHandler(this.btncreate_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(220, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "Load Search";
            //
            // cbotemp
            //
            this.cbotemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbotemp.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cbotemp.FormattingEnabled = true;
            this.cbotemp.Location = new System.Drawing.Point(296, 1);
            this.cbotemp.Name = "cbotemp";
            this.cbotemp.Size = new System.Drawing.Size(75, 22);
            this.cbotemp.TabIndex = 6;
            this.cbotemp.SelectedIndexChanged += new System.EventHandler(this.cbotemp_SelectedIndexChanged);
            //
            // btnsave
            //
            this.btnsave.BackColor = System.Drawing.SystemColors.Control;
            this.btnsave.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnsave.Location = new System.Drawing.Point(377, 0);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(45, 23);
            this.btnsave.TabIndex = 7;
            this.btnsave.Text = "Save";
            this.btnsave.UseVisualStyleBackColor = false;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            //
            // btndel
            //
            this.btndel.BackColor = System.Drawing.SystemColors.Control;
            this.btndel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btndel.Location = new System.Drawing.Point(428, 0);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(50, 23);
            this.btndel.TabIndex = 8;
            this.btndel.Text = "Delete";
            this.btndel.UseVisualStyleBackColor = true;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            //
            // cboidxperf
            //
            this.cboidxperf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboidxperf.Enabled = false;
            this.cboidxperf.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboidxperf.FormattingEnabled = true;
            this.cboidxperf.Location = new System.Drawing.Point(497, 3);
            this.cboidxperf.Name = "cboidxperf";
            this.cboidxperf.Size = new System.Drawing.Size(48, 22);
            this.cboidxperf.TabIndex = 10;
            this.cboidxperf.Visible = false;
            this.cboidxperf.SelectedIndexChanged += new System.EventHandler(this.cboidxperf_SelectedIndexChanged);
            //
            // cPanel3
            //
            this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.cPanel3.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel3.BorderRadius = 0;
            this.cPanel3.BorderWidth = 1;
            this.tlTop.SetColumnSpan(this.cPanel3, 9);
            this.cPanel3.Controls.Add(this.lblstaticvalue);
            this.cPanel3.Controls.Add(this.cPanel6);
            this.cPanel3.Controls.Add(this.lblRemainingTime);
            this.cPanel3.Controls.Add(this.lblfetchRecords);
            this.cPanel3.Controls.Add(this.cPanel5);
            this.cPanel3.Controls.Add(this.pnlSeparator);
            this.cPanel3.Controls.Add(this.lblexecutedtext);
            this.cPanel3.Controls.Add(this.pnlImage);
            this.cPanel3.Controls.Add(this.cLabel4);
            this.cPanel3.Controls.Add(this.pnlhelp);
            this.cPanel3.Controls.Add(this.pnldesc);
            this.cPanel3.Controls.Add(this.btnScan);
            this.cPanel3.Controls.Add(this.pnlasc);
            this.cPanel3.Controls.Add(this.cboOrderByValue);
            this.cPanel3.Controls.Add(this.lblExchange);
            this.cPanel3.Controls.Add(this.btnReset);
            this.cPanel3.Controls.Add(this.lblOrderBy);
            this.cPanel3.Controls.Add(this.cboSectors);
            this.cPanel3.Controls.Add(this.lblWatchlist);
            this.cPanel3.Controls.Add(this.cboExchange);
            this.cPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel3.Location = new System.Drawing.Point(0, 141);
            this.cPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel3.Name = "cPanel3";
            this.tlTop.SetRowSpan(this.cPanel3, 5);
            this.cPanel3.Size = new System.Drawing.Size(937, 114);
            this.cPanel3.TabIndex = 17;
            //
            // lblstaticvalue
            //
            this.lblstaticvalue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblstaticvalue.AutoSize = true;
            this.lblstaticvalue.BackColor = System.Drawing.SystemColors.Control;
            this.lblstaticvalue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblstaticvalue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblstaticvalue.Location = new System.Drawing.Point(792, 70);
            this.lblstaticvalue.Name = "lblstaticvalue";
            this.lblstaticvalue.Size = new System.Drawing.Size(49, 13);
            this.lblstaticvalue.TabIndex = 96;
            this.lblstaticvalue.Text = " fetched";
            this.lblstaticvalue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cPanel6
            //
            this.cPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cPanel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.cPanel6.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel6.BorderRadius = 0;
            this.cPanel6.BorderWidth = 0;
            this.cPanel6.Location = new System.Drawing.Point(846, 73);
            this.cPanel6.Margin = new System.Windows.Forms.Padding(5, 3, 0, 3);
            this.cPanel6.Name = "cPanel6";
            this.cPanel6.Size = new System.Drawing.Size(1, 29);
            this.cPanel6.TabIndex = 95;
            //
            // lblRemainingTime
            //
            this.lblRemainingTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblRemainingTime.AutoSize = true;
            this.lblRemainingTime.ForeColor = System.Drawing.Color.Gray;
            this.lblRemainingTime.Location = new System.Drawing.Point(722, 86);
            this.lblRemainingTime.Name = "lblRemainingTime";
            this.lblRemainingTime.Size = new System.Drawing.Size(119, 14);
            this.lblRemainingTime.TabIndex = 94;
            this.lblRemainingTime.Text = "Refreshes in 13 sec(s)";
            this.lblRemainingTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblfetchRecords
            //
            this.lblfetchRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblfetchRecords.BackColor = System.Drawing.SystemColors.Control;
            this.lblfetchRecords.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfetchRecords.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblfetchRecords.Location = new System.Drawing.Point(715, 70);
            this.lblfetchRecords.Name = "lblfetchRecords";
            this.lblfetchRecords.Size = new System.Drawing.Size(85, 13);
            this.lblfetchRecords.TabIndex = 93;
            this.lblfetchRecords.Text = "Row (s)  ";
            this.lblfetchRecords.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cPanel5
            //
            this.cPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cPanel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.cPanel5.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel5.BorderRadius = 0;
            this.cPanel5.BorderWidth = 0;
            this.cPanel5.Location = new System.Drawing.Point(301, 16);
            this.cPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel5.Name = "cPanel5";
            this.cPanel5.Size = new System.Drawing.Size(1, 35);
            this.cPanel5.TabIndex = 92;
            //
            // pnlSeparator
            //
            this.pnlSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.pnlSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.pnlSeparator.BorderRadius = 0;
            this.pnlSeparator.BorderWidth = 0;
            this.pnlSeparator.Location = new System.Drawing.Point(7, 61);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(923, 1);
            this.pnlSeparator.TabIndex = 14;
            //
            // lblexecutedtext
            //
            this.lblexecutedtext.AutoSize = true;
            this.lblexecutedtext.BackColor = System.Drawing.SystemColors.Control;
            this.lblexecutedtext.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblexecutedtext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblexecutedtext.Location = new System.Drawing.Point(6, 87);
            this.lblexecutedtext.Name = "lblexecutedtext";
            this.lblexecutedtext.Size = new System.Drawing.Size(39, 13);
            this.lblexecutedtext.TabIndex = 2;
            this.lblexecutedtext.Text = "stocks";
            //
            // pnlImage
            //
            this.pnlImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlImage.BorderColor = System.Drawing.Color.Transparent;
            this.pnlImage.BorderRadius = 0;
            this.pnlImage.BorderWidth = 1;
            this.pnlImage.Location = new System.Drawing.Point(885, 75);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(23, 23);
            this.pnlImage.TabIndex = 12;
            //
            // cLabel4
            //
            this.cLabel4.AutoSize = true;
            this.cLabel4.BackColor = System.Drawing.SystemColors.Control;
            this.cLabel4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cLabel4.Location = new System.Drawing.Point(6, 70);
            this.cLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(119, 13);
            this.cLabel4.TabIndex = 1;
            this.cLabel4.Text = "Query being Executed";
            //
            // pnlhelp
            //
            this.pnlhelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlhelp.BorderColor = System.Drawing.Color.Empty;
            this.pnlhelp.BorderRadius = 0;
            this.pnlhelp.BorderWidth = 1;
            this.pnlhelp.Location = new System.Drawing.Point(855, 75);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(23, 23);
            this.pnlhelp.TabIndex = 9;
            //
            // pnldesc
            //
            this.pnldesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.pnldesc.BorderColor = System.Drawing.Color.Transparent;
            this.pnldesc.BorderRadius = 0;
            this.pnldesc.BorderWidth = 0;
            this.pnldesc.Location = new System.Drawing.Point(422, 26);
            this.pnldesc.Name = "pnldesc";
            this.pnldesc.Size = new System.Drawing.Size(23, 21);
            this.pnldesc.TabIndex = 10;
            //
            // btnScan
            //
            this.btnScan.BackColor = System.Drawing.SystemColors.Control;
            this.btnScan.Location = new System.Drawing.Point(778, 27);
            this.btnScan.Margin = new System.Windows.Forms.Padding(0);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(103, 25);
            this.btnScan.TabIndex = 0;
            this.btnScan.Text = "FETCH RECORDS";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            //
            // pnlasc
            //
            this.pnlasc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.pnlasc.BorderColor = System.Drawing.Color.Transparent;
            this.pnlasc.BorderRadius = 0;
            this.pnlasc.BorderWidth = 1;
            this.pnlasc.Location = new System.Drawing.Point(456, 26);
            this.pnlasc.Name = "pnlasc";
            this.pnlasc.Size = new System.Drawing.Size(23, 21);
            this.pnlasc.TabIndex = 10;
            //
            // cboOrderByValue
            //
            this.cboOrderByValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderByValue.DropDownWidth = 140;
            this.cboOrderByValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOrderByValue.FormattingEnabled = true;
            this.cboOrderByValue.Location = new System.Drawing.Point(308, 27);
            this.cboOrderByValue.Name = "cboOrderByValue";
            this.cboOrderByValue.Size = new System.Drawing.Size(100, 21);
            this.cboOrderByValue.TabIndex = 0;
            this.cboOrderByValue.SelectedIndexChanged += new System.EventHandler(this.cboOrderByValue_SelectedIndexChanged);
            //
            // lblExchange
            //
            this.lblExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExchange.AutoSize = true;
            this.lblExchange.BackColor = System.Drawing.SystemColors.Control;
            this.lblExchange.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExchange.Location = new System.Drawing.Point(6, 12);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(56, 13);
            this.lblExchange.TabIndex = 4;
            this.lblExchange.Text = "Exchange";
            //
            // btnReset
            //
            this.btnReset.BackColor = System.Drawing.SystemColors.Control;
            this.btnReset.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnReset.Location = new System.Drawing.Point(717, 27);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(55, 25);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "RESET";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            //
            // lblOrderBy
            //
            this.lblOrderBy.AutoSize = true;
            this.lblOrderBy.BackColor = System.Drawing.SystemColors.Control;
            this.lblOrderBy.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderBy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrderBy.Location = new System.Drawing.Point(305, 12);
            this.lblOrderBy.Name = "lblOrderBy";
            this.lblOrderBy.Size = new System.Drawing.Size(52, 13);
            this.lblOrderBy.TabIndex = 8;
            this.lblOrderBy.Text = "Order By";
            //
            // cboSectors
            //
            this.cboSectors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSectors.DropDownWidth = 200;
            this.cboSectors.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSectors.FormattingEnabled = true;
            this.cboSectors.Location = new System.Drawing.Point(115, 27);
            this.cboSectors.Name = "cboSectors";
            this.cboSectors.Size = new System.Drawing.Size(181, 21);
            this.cboSectors.TabIndex = 7;
            this.cboSectors.SelectedIndexChanged += new System.EventHandler(this.cboSectors_SelectedIndexChanged);
            //
            // lblWatchlist
            //
            this.lblWatchlist.AutoSize = true;
            this.lblWatchlist.BackColor = System.Drawing.SystemColors.Control;
            this.lblWatchlist.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWatchlist.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblWatchlist.Location = new System.Drawing.Point(118, 12);
            this.lblWatchlist.Name = "lblWatchlist";
            this.lblWatchlist.Size = new System.Drawing.Size(55, 13);
            this.lblWatchlist.TabIndex = 6;
            this.lblWatchlist.Text = "Watchlist";
            //
            // cboExchange
            //
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(7, 27);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(100, 21);
            this.cboExchange.TabIndex = 5;
            this.cboExchange.SelectedIndexChanged += new System.EventHandler(this.cboExchange_SelectedIndexChanged);
            //
            // cPanel4
            //
            this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cPanel4.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel4.BorderRadius = 0;
            this.cPanel4.BorderWidth = 1;
            this.tlTop.SetColumnSpan(this.cPanel4, 2);
            this.cPanel4.Controls.Add(this.lblfindername);
            this.cPanel4.Controls.Add(this.lblShowingResultsFor);
            this.cPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel4.Location = new System.Drawing.Point(774, 0);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(122, 31);
            this.cPanel4.TabIndex = 90;
            //
            // lblfindername
            //
            this.lblfindername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblfindername.BackColor = System.Drawing.SystemColors.Control;
            this.lblfindername.Font = new System.Drawing.Font("Segoe UI Semilight", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfindername.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblfindername.Location = new System.Drawing.Point(-24, 14);
            this.lblfindername.Name = "lblfindername";
            this.lblfindername.Size = new System.Drawing.Size(143, 14);
            this.lblfindername.TabIndex = 12;
            this.lblfindername.Text = "test";
            this.lblfindername.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lblShowingResultsFor
            //
            this.lblShowingResultsFor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblShowingResultsFor.BackColor = System.Drawing.SystemColors.Control;
            this.lblShowingResultsFor.Font = new System.Drawing.Font("Segoe UI Semibold", 7F, System.Drawing.FontStyle.Bold);
            this.lblShowingResultsFor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblShowingResultsFor.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblShowingResultsFor.Location = new System.Drawing.Point(-23, 1);
            this.lblShowingResultsFor.Margin = new System.Windows.Forms.Padding(3);
            this.lblShowingResultsFor.Name = "lblShowingResultsFor";
            this.lblShowingResultsFor.Padding = new System.Windows.Forms.Padding(1);
            this.lblShowingResultsFor.Size = new System.Drawing.Size(142, 16);
            this.lblShowingResultsFor.TabIndex = 11;
            this.lblShowingResultsFor.Tag = "";
            this.lblShowingResultsFor.Text = "Showing results for";
            this.lblShowingResultsFor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // pnlsave
            //
            this.pnlsave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlsave.BorderColor = System.Drawing.Color.Blue;
            this.pnlsave.BorderRadius = 0;
            this.pnlsave.BorderWidth = 0;
            this.pnlsave.Location = new System.Drawing.Point(907, 3);
            this.pnlsave.Name = "pnlsave";
            this.tlTop.SetRowSpan(this.pnlsave, 2);
            this.pnlsave.Size = new System.Drawing.Size(27, 22);
            this.pnlsave.TabIndex = 10;
            //
            // pnlVerticalSeparator
            //
            this.pnlVerticalSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlVerticalSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.pnlVerticalSeparator.BorderColor = System.Drawing.Color.Transparent;
            this.pnlVerticalSeparator.BorderRadius = 0;
            this.pnlVerticalSeparator.BorderWidth = 0;
            this.pnlVerticalSeparator.Location = new System.Drawing.Point(901, 3);
            this.pnlVerticalSeparator.Margin = new System.Windows.Forms.Padding(5, 3, 0, 3);
            this.pnlVerticalSeparator.Name = "pnlVerticalSeparator";
            this.pnlVerticalSeparator.Size = new System.Drawing.Size(1, 25);
            this.pnlVerticalSeparator.TabIndex = 91;
            //
            // lblTime
            //
            this.lblTime.AutoSize = true;
            this.lblTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTime.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.Blue;
            this.lblTime.Location = new System.Drawing.Point(216, 0);
            this.lblTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(48, 17);
            this.lblTime.TabIndex = 89;
            this.lblTime.Text = "ghvhjjh";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTime.Visible = false;
            //
            // tlBottom
            //
            this.tlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tlBottom.ColumnCount = 12;
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 189F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tlBottom.Controls.Add(this.lblCloseD, 10, 0);
            this.tlBottom.Controls.Add(this.lblClose, 9, 0);
            this.tlBottom.Controls.Add(this.lblHighD, 6, 0);
            this.tlBottom.Controls.Add(this.lblHigh, 5, 0);
            this.tlBottom.Controls.Add(this.lblOpenD, 4, 0);
            this.tlBottom.Controls.Add(this.lblOpen, 3, 0);
            this.tlBottom.Controls.Add(this.lblSymbolD, 2, 0);
            this.tlBottom.Controls.Add(this.lblSymbol, 1, 0);
            this.tlBottom.Controls.Add(this.lblLow, 7, 0);
            this.tlBottom.Controls.Add(this.lblLowD, 8, 0);
            this.tlBottom.Controls.Add(this.checkBox1, 0, 0);
            this.tlBottom.Controls.Add(this.btnAddtoWatchList, 11, 0);
            this.tlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBottom.Location = new System.Drawing.Point(0, 602);
            this.tlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tlBottom.Name = "tlBottom";
            this.tlBottom.RowCount = 1;
            this.tlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlBottom.Size = new System.Drawing.Size(937, 29);
            this.tlBottom.TabIndex = 87;
            //
            // lblCloseD
            //
            this.lblCloseD.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCloseD.AutoSize = true;
            this.lblCloseD.BackColor = System.Drawing.SystemColors.Control;
            this.lblCloseD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCloseD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCloseD.Location = new System.Drawing.Point(638, 7);
            this.lblCloseD.Margin = new System.Windows.Forms.Padding(0);
            this.lblCloseD.Name = "lblCloseD";
            this.lblCloseD.Size = new System.Drawing.Size(19, 14);
            this.lblCloseD.TabIndex = 10;
            this.lblCloseD.Text = "---";
            //
            // lblClose
            //
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblClose.AutoSize = true;
            this.lblClose.BackColor = System.Drawing.SystemColors.Control;
            this.lblClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblClose.Location = new System.Drawing.Point(603, 7);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(34, 14);
            this.lblClose.TabIndex = 9;
            this.lblClose.Text = "Close";
            //
            // lblHighD
            //
            this.lblHighD.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHighD.AutoSize = true;
            this.lblHighD.BackColor = System.Drawing.SystemColors.Control;
            this.lblHighD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHighD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHighD.Location = new System.Drawing.Point(428, 7);
            this.lblHighD.Margin = new System.Windows.Forms.Padding(0);
            this.lblHighD.Name = "lblHighD";
            this.lblHighD.Size = new System.Drawing.Size(19, 14);
            this.lblHighD.TabIndex = 6;
            this.lblHighD.Text = "---";
            //
            // lblHigh
            //
            this.lblHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHigh.AutoSize = true;
            this.lblHigh.BackColor = System.Drawing.SystemColors.Control;
            this.lblHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHigh.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHigh.Location = new System.Drawing.Point(393, 7);
            this.lblHigh.Margin = new System.Windows.Forms.Padding(0);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(28, 14);
            this.lblHigh.TabIndex = 5;
            this.lblHigh.Text = "High";
            //
            // lblOpenD
            //
            this.lblOpenD.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOpenD.AutoSize = true;
            this.lblOpenD.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpenD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOpenD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOpenD.Location = new System.Drawing.Point(323, 7);
            this.lblOpenD.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpenD.Name = "lblOpenD";
            this.lblOpenD.Size = new System.Drawing.Size(19, 14);
            this.lblOpenD.TabIndex = 4;
            this.lblOpenD.Text = "---";
            //
            // lblOpen
            //
            this.lblOpen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOpen.AutoSize = true;
            this.lblOpen.BackColor = System.Drawing.SystemColors.Control;
            this.lblOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOpen.Location = new System.Drawing.Point(288, 7);
            this.lblOpen.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(33, 14);
            this.lblOpen.TabIndex = 3;
            this.lblOpen.Text = "Open";
            //
            // lblSymbolD
            //
            this.lblSymbolD.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbolD.AutoSize = true;
            this.lblSymbolD.BackColor = System.Drawing.SystemColors.Control;
            this.lblSymbolD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSymbolD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSymbolD.Location = new System.Drawing.Point(99, 7);
            this.lblSymbolD.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbolD.Name = "lblSymbolD";
            this.lblSymbolD.Size = new System.Drawing.Size(19, 14);
            this.lblSymbolD.TabIndex = 2;
            this.lblSymbolD.Text = "---";
            //
            // lblSymbol
            //
            this.lblSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.BackColor = System.Drawing.SystemColors.Control;
            this.lblSymbol.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSymbol.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSymbol.Location = new System.Drawing.Point(55, 7);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSymbol.Size = new System.Drawing.Size(42, 14);
            this.lblSymbol.TabIndex = 1;
            this.lblSymbol.Text = "Symbol";
            //
            // lblLow
            //
            this.lblLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLow.AutoSize = true;
            this.lblLow.BackColor = System.Drawing.SystemColors.Control;
            this.lblLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLow.Location = new System.Drawing.Point(498, 7);
            this.lblLow.Margin = new System.Windows.Forms.Padding(0);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(29, 14);
            this.lblLow.TabIndex = 7;
            this.lblLow.Text = "Low";
            //
            // lblLowD
            //
            this.lblLowD.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLowD.AutoSize = true;
            this.lblLowD.BackColor = System.Drawing.SystemColors.Control;
            this.lblLowD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLowD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLowD.Location = new System.Drawing.Point(533, 7);
            this.lblLowD.Margin = new System.Windows.Forms.Padding(0);
            this.lblLowD.Name = "lblLowD";
            this.lblLowD.Size = new System.Drawing.Size(19, 14);
            this.lblLowD.TabIndex = 8;
            this.lblLowD.Text = "---";
            //
            // checkBox1
            //
            this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.SystemColors.Control;
            this.checkBox1.Enabled = false;
            this.checkBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBox1.Location = new System.Drawing.Point(3, 5);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(47, 18);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Hide";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            //
            // btnAddtoWatchList
            //
            this.btnAddtoWatchList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddtoWatchList.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddtoWatchList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddtoWatchList.Location = new System.Drawing.Point(836, 3);
            this.btnAddtoWatchList.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.btnAddtoWatchList.Name = "btnAddtoWatchList";
            this.btnAddtoWatchList.Size = new System.Drawing.Size(100, 23);
            this.btnAddtoWatchList.TabIndex = 11;
            this.btnAddtoWatchList.Text = "Add to WatchList";
            this.btnAddtoWatchList.UseVisualStyleBackColor = true;
            this.btnAddtoWatchList.Click += new System.EventHandler(this.btnAddtoWatchList_Click);
            //
            // pnlTable
            //
            this.pnlTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlTable.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTable.BorderRadius = 0;
            this.pnlTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTable.BorderWidth = 1;
            this.pnlTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTable.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTable.Location = new System.Drawing.Point(3, 3);
            this.pnlTable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(136, 0);
            this.pnlTable.TabIndex = 90;
            //
            // timer1
            //
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tlTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tlBottom, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 255F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(937, 631);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabSuggestions);
            this.tabControl1.Controls.Add(this.tabResults);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.ItemSize = new System.Drawing.Size(72, 22);
            this.tabControl1.Location = new System.Drawing.Point(0, 263);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(937, 339);
            this.tabControl1.TabIndex = 90;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            //
            // tabSuggestions
            //
            this.tabSuggestions.AutoScroll = true;
            this.tabSuggestions.BackColor = System.Drawing.SystemColors.Control;
            this.tabSuggestions.Controls.Add(this.pnlSavedSearches);
            this.tabSuggestions.Location = new System.Drawing.Point(4, 26);
            this.tabSuggestions.Name = "tabSuggestions";
            this.tabSuggestions.Padding = new System.Windows.Forms.Padding(3);
            this.tabSuggestions.Size = new System.Drawing.Size(929, 309);
            this.tabSuggestions.TabIndex = 0;
            this.tabSuggestions.Text = "Suggestions";
            //
            // pnlSavedSearches
            //
            this.pnlSavedSearches.AutoScroll = true;
            this.pnlSavedSearches.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSavedSearches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSavedSearches.Font = new System.Drawing.Font("Arial", 8.25F);
            this.pnlSavedSearches.Location = new System.Drawing.Point(3, 3);
            this.pnlSavedSearches.Name = "pnlSavedSearches";
            this.pnlSavedSearches.Padding = new System.Windows.Forms.Padding(10);
            this.pnlSavedSearches.Size = new System.Drawing.Size(923, 303);
            this.pnlSavedSearches.TabIndex = 0;
            //
            // tabResults
            //
            this.tabResults.BackColor = System.Drawing.SystemColors.Control;
            this.tabResults.Controls.Add(this.pnlTable);
            this.tabResults.Location = new System.Drawing.Point(4, 26);
            this.tabResults.Name = "tabResults";
            this.tabResults.Padding = new System.Windows.Forms.Padding(3);
            this.tabResults.Size = new System.Drawing.Size(142, 0);
            this.tabResults.TabIndex = 1;
            this.tabResults.Text = "Results";
            //
            // OppurtunityFinder
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OppurtunityFinder";
            this.Size = new System.Drawing.Size(937, 661);
            this.TableContainer.ResumeLayout(false);
            this.tlTop.ResumeLayout(false);
            this.tlTop.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.pnlCriteria1Header.ResumeLayout(false);
            this.pnlCriteria1Header.PerformLayout();
            this.pnlCriteria1.ResumeLayout(false);
            this.pnlCriteria1.PerformLayout();
            this.cTableLayoutPanel2.ResumeLayout(false);
            this.pnlCriteria2Header.ResumeLayout(false);
            this.pnlCriteria2Header.PerformLayout();
            this.pnlCriteria2.ResumeLayout(false);
            this.pnlCriteria2.PerformLayout();
            this.cTableLayoutPanel3.ResumeLayout(false);
            this.pnlCriteria3Header.ResumeLayout(false);
            this.pnlCriteria3Header.PerformLayout();
            this.pnlCriteria3.ResumeLayout(false);
            this.pnlCriteria3.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.pnlSaveSearch.ResumeLayout(false);
            this.pnlSaveSearch.PerformLayout();
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
       
            this.cPanel4.ResumeLayout(false);
            this.tlBottom.ResumeLayout(false);
            this.tlBottom.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabSuggestions.ResumeLayout(false);
            this.tabResults.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
