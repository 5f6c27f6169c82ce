using System;
using System.Windows.Forms;
using Core;
using System.Drawing;

namespace Prog
{
    public partial class FrmTrendScanner : WndFrame
    {
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabCtrlTS = new TabControl();
            tbBullish = new TabPage();
            pnlBullResult = new Core.CPanel();
            tblLayPnlBullCond = new Core.CTableLayoutPanel(components);
            cPanel17 = new Core.CPanel();
            chkBullMA = new Core.FilterCardPanel();
            cLabel6 = new Core.CLabel();
            label3 = new Core.CLabel();
            cboBullDays = new System.Windows.Forms.ComboBox();
            label4 = new Core.CLabel();
            txtBullPrice = new Core.InputPrice();
            chkLtpAopavg = new Core.FilterCardPanel();
            cLabel5 = new Core.CLabel();
            chkPDayFPHigh = new Core.FilterCardPanel();
            cLabel3 = new Core.CLabel();
            label2 = new Core.CLabel();
            txtRCAbovePDayClose = new Core.InputPrice();
            chkRCPDHigh = new Core.FilterCardPanel();
            cLabel2 = new Core.CLabel();
            chkResLevel = new Core.FilterCardPanel();
            cLabel8 = new Core.CLabel();
            cboResPrd = new System.Windows.Forms.ComboBox();
            cboResLevel = new System.Windows.Forms.ComboBox();
            chkOpenHigh = new Core.FilterCardPanel();
            txtOGUP = new InputPrice();
            cLabel1 = new Core.CLabel();
            cLabel9 = new Core.CLabel();
            cLabel4 = new Core.CLabel();
            separatorLine2 = new System.Windows.Forms.Panel();
            tbBearish = new System.Windows.Forms.TabPage();
            pnlBearResult = new Core.CPanel();
            tblLayPnlBearCond = new Core.CTableLayoutPanel(components);
            cPanel2 = new Core.CPanel();
            chkBearMA = new Core.FilterCardPanel();
            cLabel7 = new Core.CLabel();
            txtBearPrice = new Core.InputPrice();
            cboBeardays = new System.Windows.Forms.ComboBox();
            cLabel10 = new Core.CLabel();
            cLabel11 = new Core.CLabel();
            chkLtpBopavg = new Core.FilterCardPanel();
            cLabel12 = new Core.CLabel();
            chkPDayFPLow = new Core.FilterCardPanel();
            cLabel13 = new Core.CLabel();
            txtRCBelowPDClose = new Core.InputPrice();
            cLabel14 = new Core.CLabel();
            label6 = new Core.CLabel();
            chkRCPDLow = new Core.FilterCardPanel();
            cLabel15 = new Core.CLabel();
            chkSupLevel = new Core.FilterCardPanel();
            cLabel16 = new Core.CLabel();
            cboSupPrd = new System.Windows.Forms.ComboBox();
            cboSuplevel = new System.Windows.Forms.ComboBox();
            chkOpenLow = new Core.FilterCardPanel();
            cLabel17 = new Core.CLabel();
            txtOGDown = new InputPrice();
            cLabel18 = new Core.CLabel();
            cLabel19 = new Core.CLabel();
            panel2 = new System.Windows.Forms.Panel();
            tbOthers = new System.Windows.Forms.TabPage();
            pnlOthersRes = new Core.CPanel();
            tblLayPnlOTcond = new Core.CTableLayoutPanel(components);
            cPanel3 = new Core.CPanel();
            chkLowper = new Core.FilterCardPanel();
            cLabel28 = new Core.CLabel();
            txtOILow = new System.Windows.Forms.TextBox();
            label14 = new Core.CLabel();
            chkGreaterper = new Core.FilterCardPanel();
            cLabel30 = new Core.CLabel();
            label13 = new Core.CLabel();
            txtOIHigh = new System.Windows.Forms.TextBox();
            cLabel31 = new Core.CLabel();
            panel3 = new System.Windows.Forms.Panel();
            tbAll = new TabPage();
            pnlAllresult = new Core.CPanel();
            cboIndices = new System.Windows.Forms.ComboBox();
            cboXch = new System.Windows.Forms.ComboBox();
            epBullish = new System.Windows.Forms.ErrorProvider(components);
            epBearish = new System.Windows.Forms.ErrorProvider(components);
            tblLayPnlMain = new Core.CTableLayoutPanel(components);
            tableLayoutPanel2 = new Core.CTableLayoutPanel(components);
            cPanel1 = new Core.CPanel();
            btnSymList = new System.Windows.Forms.Button();
            separatorLine1 = new System.Windows.Forms.Panel();
            btnreset = new System.Windows.Forms.Button();
            pnlhelp = new Core.CPanel();
            btnhide = new System.Windows.Forms.Button();
            lblsymsource = new Core.CLabel();
            btnAddtoWatchlist = new System.Windows.Forms.Button();
            btnApply = new System.Windows.Forms.Button();
            panel1 = new Core.CPanel();
            tableLayoutPanel1 = new Core.CTableLayoutPanel(components);
            checkBox1 = new CCheckBox();
            flowLayoutPanel4 = new CFlowLayoutPanel(components);
            checkBox2 = new Core.CCheckBox();
            inputPrice1 = new Core.InputPrice();
            label9 = new Core.CLabel();
            flowLayoutPanel5 = new CFlowLayoutPanel(components);
            checkBox3 = new Core.CCheckBox();
            inputPrice2 = new Core.InputPrice();
            label10 = new Core.CLabel();
            flowLayoutPanel6 = new CFlowLayoutPanel(components);
            checkBox4 = new Core.CCheckBox();
            inputPrice3 = new Core.InputPrice();
            label11 = new Core.CLabel();
            comboBox1 = new System.Windows.Forms.ComboBox();
            label12 = new Core.CLabel();
            checkBox5 = new Core.CCheckBox();
            TableContainer.SuspendLayout();
            tabCtrlTS.SuspendLayout();
            tbBullish.SuspendLayout();
            tblLayPnlBullCond.SuspendLayout();
            cPanel17.SuspendLayout();
            chkBullMA.SuspendLayout();
            chkLtpAopavg.SuspendLayout();
            chkPDayFPHigh.SuspendLayout();
            chkRCPDHigh.SuspendLayout();
            chkResLevel.SuspendLayout();
            chkOpenHigh.SuspendLayout();
            tbBearish.SuspendLayout();
            tblLayPnlBearCond.SuspendLayout();
            cPanel2.SuspendLayout();
            chkBearMA.SuspendLayout();
            chkLtpBopavg.SuspendLayout();
            chkPDayFPLow.SuspendLayout();
            chkRCPDLow.SuspendLayout();
            chkSupLevel.SuspendLayout();
            chkOpenLow.SuspendLayout();
            tbOthers.SuspendLayout();
            tblLayPnlOTcond.SuspendLayout();
            cPanel3.SuspendLayout();
            chkLowper.SuspendLayout();
            chkGreaterper.SuspendLayout();
            tbAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epBullish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epBearish)).BeginInit();
            this.tblLayPnlMain.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(754, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.tblLayPnlMain);
            this.TableContainer.Controls.Add(this.tableLayoutPanel2);
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Size = new System.Drawing.Size(754, 487);
            // 
            // tabCtrlTS
            // 
            this.tabCtrlTS.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabCtrlTS.Controls.Add(this.tbBullish);
            this.tabCtrlTS.Controls.Add(this.tbBearish);
            this.tabCtrlTS.Controls.Add(this.tbOthers);
            this.tabCtrlTS.Controls.Add(this.tbAll);
            this.tabCtrlTS.Dock = DockStyle.Fill;
            this.tabCtrlTS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.tabCtrlTS.ItemSize = new System.Drawing.Size(58, 19);
            this.tabCtrlTS.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.Margin = new System.Windows.Forms.Padding(0);
            this.tabCtrlTS.Name = "tabCtrlTS";
            this.tabCtrlTS.Padding = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.SelectedIndex = 0;
            this.tabCtrlTS.Size = new System.Drawing.Size(750, 416);
            this.tabCtrlTS.TabIndex = 0;
            this.tabCtrlTS.SelectedIndexChanged += new System.EventHandler(this.tabCtrlTS_SelectedIndexChanged);
            // 
            // tbBullish
            // 
            this.tbBullish.Controls.Add(this.pnlBullResult);
            this.tbBullish.Controls.Add(this.tblLayPnlBullCond);
            this.tbBullish.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.tbBullish.Location = new System.Drawing.Point(4, 4);
            this.tbBullish.Margin = new System.Windows.Forms.Padding(0);
            this.tbBullish.Name = "tbBullish";
            this.tbBullish.Size = new System.Drawing.Size(742, 389);
            this.tbBullish.TabIndex = 0;
            this.tbBullish.Text = "Bullish";
            // 
            // pnlBullResult
            // 
            this.pnlBullResult.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlBullResult.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBullResult.BorderRadius = 0;
            this.pnlBullResult.BorderWidth = 1;
            this.pnlBullResult.Dock = DockStyle.Fill;
            this.pnlBullResult.Location = new System.Drawing.Point(0, 154);
            this.pnlBullResult.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBullResult.Name = "pnlBullResult";
            this.pnlBullResult.Size = new System.Drawing.Size(742, 235);
            this.pnlBullResult.TabIndex = 3;
            // 
            // tblLayPnlBullCond
            // 
            this.tblLayPnlBullCond.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlBullCond.ColumnCount = 3;
            this.tblLayPnlBullCond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tblLayPnlBullCond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.tblLayPnlBullCond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 355F));
            this.tblLayPnlBullCond.Controls.Add(this.cPanel17, 0, 0);
            this.tblLayPnlBullCond.Dock = DockStyle.Top;
            this.tblLayPnlBullCond.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlBullCond.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlBullCond.Name = "tblLayPnlBullCond";
            this.tblLayPnlBullCond.RowCount = 1;
            this.tblLayPnlBullCond.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlBullCond.Size = new System.Drawing.Size(742, 154);
            this.tblLayPnlBullCond.TabIndex = 4;
            // 
            // cPanel17
            // 
            this.cPanel17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cPanel17.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel17.BorderRadius = 0;
            this.cPanel17.BorderWidth = 0;
            this.tblLayPnlBullCond.SetColumnSpan(this.cPanel17, 3);
            this.cPanel17.Controls.Add(this.chkBullMA);
            this.cPanel17.Controls.Add(this.chkLtpAopavg);
            this.cPanel17.Controls.Add(this.chkPDayFPHigh);
            this.cPanel17.Controls.Add(this.chkRCPDHigh);
            this.cPanel17.Controls.Add(this.chkResLevel);
            this.cPanel17.Controls.Add(this.chkOpenHigh);
            this.cPanel17.Controls.Add(this.cLabel4);
            this.cPanel17.Controls.Add(this.separatorLine2);
            this.cPanel17.Dock = DockStyle.Fill;
            this.cPanel17.Location = new System.Drawing.Point(0, 0);
            this.cPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel17.Name = "cPanel17";
            this.cPanel17.Size = new System.Drawing.Size(742, 154);
            this.cPanel17.TabIndex = 29;
            // 
            // chkBullMA
            // 
            this.chkBullMA.BackColor = System.Drawing.Color.White;
            this.chkBullMA.BorderColor = System.Drawing.Color.Transparent;
            this.chkBullMA.BorderRadius = 0;
            this.chkBullMA.BorderWidth = 1;
            this.chkBullMA.Controls.Add(this.cLabel6);
            this.chkBullMA.Controls.Add(this.label3);
            this.chkBullMA.Controls.Add(this.cboBullDays);
            this.chkBullMA.Controls.Add(this.label4);
            this.chkBullMA.Controls.Add(this.txtBullPrice);
            this.chkBullMA.CornerRadius = 10;
            this.chkBullMA.Cursor = Cursors.Hand;
            this.chkBullMA.Location = new System.Drawing.Point(11, 108);
            this.chkBullMA.Name = "chkBullMA";
            this.chkBullMA.Selected = false;
            this.chkBullMA.Size = new System.Drawing.Size(260, 35);
            this.chkBullMA.TabIndex = 39;
            this.chkBullMA.Click += new System.EventHandler(this.chkBullMA_CheckedChanged);
            // 
            // cLabel6
            // 
            this.cLabel6.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel6, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel6, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel6.Location = new System.Drawing.Point(3, 9);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(50, 16);
            this.cLabel6.TabIndex = 36;
            this.cLabel6.Text = "Crossing";
            this.cLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(187, 11);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "DMA";
            // 
            // cboBullDays
            // 
            this.cboBullDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboBullDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBullDays.FormattingEnabled = true;
            this.cboBullDays.Location = new System.Drawing.Point(137, 7);
            this.cboBullDays.Margin = new System.Windows.Forms.Padding(0);
            this.cboBullDays.Name = "cboBullDays";
            this.cboBullDays.Size = new System.Drawing.Size(44, 22);
            this.cboBullDays.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(87, 10);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "% above";
            // 
            // txtBullPrice
            // 
            this.txtBullPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtBullPrice.Location = new System.Drawing.Point(56, 7);
            this.txtBullPrice.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtBullPrice.MaxLength = 10;
            this.txtBullPrice.Name = "txtBullPrice";
            this.txtBullPrice.Size = new System.Drawing.Size(28, 20);
            this.txtBullPrice.TabIndex = 5;
            this.txtBullPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBullPrice.KeyPress += new KeyPressEventHandler(this.txtBullPrice_KeyPress);
            // 
            // chkLtpAopavg
            // 
            this.chkLtpAopavg.BackColor = System.Drawing.Color.White;
            this.chkLtpAopavg.BorderColor = System.Drawing.Color.Transparent;
            this.chkLtpAopavg.BorderRadius = 0;
            this.chkLtpAopavg.BorderWidth = 1;
            this.chkLtpAopavg.Controls.Add(this.cLabel5);
            this.chkLtpAopavg.CornerRadius = 10;
            this.chkLtpAopavg.Cursor = Cursors.Hand;
            this.chkLtpAopavg.Location = new System.Drawing.Point(277, 108);
            this.chkLtpAopavg.Name = "chkLtpAopavg";
            this.chkLtpAopavg.Selected = false;
            this.chkLtpAopavg.Size = new System.Drawing.Size(226, 35);
            this.chkLtpAopavg.TabIndex = 38;
            this.chkLtpAopavg.Click += new System.EventHandler(this.chkLtpAopavg_Click);
            // 
            // cLabel5
            // 
            this.cLabel5.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel5, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel5, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel5.Location = new System.Drawing.Point(8, 9);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(200, 16);
            this.cLabel5.TabIndex = 36;
            this.cLabel5.Text = "Crossing above open and Avg. price";
            this.cLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkPDayFPHigh
            // 
            this.chkPDayFPHigh.BackColor = System.Drawing.Color.White;
            this.chkPDayFPHigh.BorderColor = System.Drawing.Color.Transparent;
            this.chkPDayFPHigh.BorderRadius = 0;
            this.chkPDayFPHigh.BorderWidth = 1;
            this.chkPDayFPHigh.Controls.Add(this.cLabel3);
            this.chkPDayFPHigh.Controls.Add(this.label2);
            this.chkPDayFPHigh.Controls.Add(this.txtRCAbovePDayClose);
            this.chkPDayFPHigh.CornerRadius = 10;
            this.chkPDayFPHigh.Cursor = Cursors.Hand;
            this.chkPDayFPHigh.Location = new System.Drawing.Point(11, 67);
            this.chkPDayFPHigh.Name = "chkPDayFPHigh";
            this.chkPDayFPHigh.Selected = false;
            this.chkPDayFPHigh.Size = new System.Drawing.Size(226, 35);
            this.chkPDayFPHigh.TabIndex = 37;
            this.chkPDayFPHigh.Click += new System.EventHandler(this.chkPDayFPHigh_CheckedChanged);
            // 
            // cLabel3
            // 
            this.cLabel3.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel3, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel3, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel3.Location = new System.Drawing.Point(3, 8);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(50, 16);
            this.cLabel3.TabIndex = 36;
            this.cLabel3.Text = "Crossing";
            this.cLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(87, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "% above p.day’s close";
            // 
            // txtRCAbovePDayClose
            // 
            this.txtRCAbovePDayClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRCAbovePDayClose.Location = new System.Drawing.Point(56, 7);
            this.txtRCAbovePDayClose.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtRCAbovePDayClose.MaxLength = 10;
            this.txtRCAbovePDayClose.Name = "txtRCAbovePDayClose";
            this.txtRCAbovePDayClose.Size = new System.Drawing.Size(28, 20);
            this.txtRCAbovePDayClose.TabIndex = 0;
            this.txtRCAbovePDayClose.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRCAbovePDayClose.KeyPress += new KeyPressEventHandler(this.txtRCAbovePDayClose_KeyPress);
            // 
            // chkRCPDHigh
            // 
            this.chkRCPDHigh.BackColor = System.Drawing.Color.White;
            this.chkRCPDHigh.BorderColor = System.Drawing.Color.Transparent;
            this.chkRCPDHigh.BorderRadius = 0;
            this.chkRCPDHigh.BorderWidth = 1;
            this.chkRCPDHigh.Controls.Add(this.cLabel2);
            this.chkRCPDHigh.CornerRadius = 10;
            this.chkRCPDHigh.Cursor = Cursors.Hand;
            this.chkRCPDHigh.Location = new System.Drawing.Point(243, 67);
            this.chkRCPDHigh.Name = "chkRCPDHigh";
            this.chkRCPDHigh.Selected = false;
            this.chkRCPDHigh.Size = new System.Drawing.Size(192, 35);
            this.chkRCPDHigh.TabIndex = 36;
            this.chkRCPDHigh.Click += new System.EventHandler(this.chkRCPDHigh_Click);
            // 
            // cLabel2
            // 
            this.cLabel2.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel2, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel2.Location = new System.Drawing.Point(8, 8);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(160, 16);
            this.cLabel2.TabIndex = 36;
            this.cLabel2.Text = "Crossing above p.day’s high";
            this.cLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkResLevel
            // 
            this.chkResLevel.BackColor = System.Drawing.Color.White;
            this.chkResLevel.BorderColor = System.Drawing.Color.Transparent;
            this.chkResLevel.BorderRadius = 0;
            this.chkResLevel.BorderWidth = 1;
            this.chkResLevel.Controls.Add(this.cLabel8);
            this.chkResLevel.Controls.Add(this.cboResPrd);
            this.chkResLevel.Controls.Add(this.cboResLevel);
            this.chkResLevel.CornerRadius = 10;
            this.chkResLevel.Cursor = Cursors.Hand;
            this.chkResLevel.Location = new System.Drawing.Point(182, 26);
            this.chkResLevel.Name = "chkResLevel";
            this.chkResLevel.Selected = false;
            this.chkResLevel.Size = new System.Drawing.Size(304, 35);
            this.chkResLevel.TabIndex = 4;
            this.chkResLevel.Click += new System.EventHandler(this.chkResLevel_CheckedChanged);
            // 
            // cLabel8
            // 
            this.cLabel8.ForeColor = System.Drawing.Color.Black;
            this.cLabel8.Location = new System.Drawing.Point(8, 9);
            this.cLabel8.Name = "cLabel8";
            this.cLabel8.Size = new System.Drawing.Size(90, 16);
            this.cLabel8.TabIndex = 36;
            this.cLabel8.Text = "Breached Res";
            this.cLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboResPrd
            // 
            this.cboResPrd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboResPrd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResPrd.FormattingEnabled = true;
            this.cboResPrd.Location = new System.Drawing.Point(195, 7);
            this.cboResPrd.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cboResPrd.Name = "cboResPrd";
            this.cboResPrd.Size = new System.Drawing.Size(65, 22);
            this.cboResPrd.TabIndex = 6;
            this.cboResPrd.SelectedIndexChanged += new System.EventHandler(this.cboResPrd_SelectedIndexChanged);
            // 
            // cboResLevel
            // 
            this.cboResLevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboResLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResLevel.FormattingEnabled = true;
            this.cboResLevel.Location = new System.Drawing.Point(99, 7);
            this.cboResLevel.Margin = new System.Windows.Forms.Padding(0);
            this.cboResLevel.Name = "cboResLevel";
            this.cboResLevel.Size = new System.Drawing.Size(93, 22);
            this.cboResLevel.TabIndex = 5;
            this.cboResLevel.SelectedIndexChanged += new System.EventHandler(this.cboResLevel_SelectedIndexChanged);
            // 
            // chkOpenHigh
            // 
            this.chkOpenHigh.BackColor = System.Drawing.Color.White;
            this.chkOpenHigh.BorderColor = System.Drawing.Color.Transparent;
            this.chkOpenHigh.BorderRadius = 0;
            this.chkOpenHigh.BorderWidth = 1;
            this.chkOpenHigh.Controls.Add(this.txtOGUP);
            this.chkOpenHigh.Controls.Add(this.cLabel1);
            this.chkOpenHigh.Controls.Add(this.cLabel9);
            this.chkOpenHigh.CornerRadius = 10;
            this.chkOpenHigh.Cursor = Cursors.Hand;
            this.chkOpenHigh.Location = new System.Drawing.Point(11, 26);
            this.chkOpenHigh.Name = "chkOpenHigh";
            this.chkOpenHigh.Selected = false;
            this.chkOpenHigh.Size = new System.Drawing.Size(165, 35);
            this.chkOpenHigh.TabIndex = 3;
            this.chkOpenHigh.Click += new System.EventHandler(this.chkOpenHigh_Click);
            // 
            // txtOGUP
            // 
            this.txtOGUP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtOGUP.Location = new System.Drawing.Point(84, 7);
            this.txtOGUP.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtOGUP.MaxLength = 10;
            this.txtOGUP.Name = "txtOGUP";
            this.txtOGUP.Size = new System.Drawing.Size(28, 20);
            this.txtOGUP.TabIndex = 39;
            this.txtOGUP.Text = "0";
            this.txtOGUP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cLabel1
            // 
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(115, 10);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(16, 14);
            this.cLabel1.TabIndex = 38;
            this.cLabel1.Text = "%";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cLabel9
            // 
            this.cLabel9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel9.ForeColor = System.Drawing.Color.Black;
            this.cLabel9.Location = new System.Drawing.Point(3, 9);
            this.cLabel9.Name = "cLabel9";
            this.cLabel9.Size = new System.Drawing.Size(72, 16);
            this.cLabel9.TabIndex = 37;
            this.cLabel9.Text = "Open Gap Up";
            this.cLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cLabel4
            // 
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.cLabel4.ForeColor = System.Drawing.Color.Black;
            this.cLabel4.Location = new System.Drawing.Point(8, 7);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(115, 13);
            this.cLabel4.TabIndex = 2;
            this.cLabel4.Text = "Show Symbols when";
            // 
            // separatorLine2
            // 
            this.separatorLine2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.separatorLine2.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.separatorLine2.Location = new System.Drawing.Point(-29, -7);
            this.separatorLine2.Name = "separatorLine2";
            this.separatorLine2.Size = new System.Drawing.Size(798, 2);
            this.separatorLine2.TabIndex = 29;
            // 
            // tbBearish
            // 
            this.tbBearish.Controls.Add(this.pnlBearResult);
            this.tbBearish.Controls.Add(this.tblLayPnlBearCond);
            this.tbBearish.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.tbBearish.Location = new System.Drawing.Point(4, 4);
            this.tbBearish.Margin = new System.Windows.Forms.Padding(0);
            this.tbBearish.Name = "tbBearish";
            this.tbBearish.Size = new System.Drawing.Size(138, 24);
            this.tbBearish.TabIndex = 1;
            this.tbBearish.Text = "Bearish";
            // 
            // pnlBearResult
            // 
            this.pnlBearResult.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlBearResult.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBearResult.BorderRadius = 0;
            this.pnlBearResult.BorderWidth = 1;
            this.pnlBearResult.Dock = DockStyle.Fill;
            this.pnlBearResult.Location = new System.Drawing.Point(0, 154);
            this.pnlBearResult.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBearResult.Name = "pnlBearResult";
            this.pnlBearResult.Size = new System.Drawing.Size(138, 0);
            this.pnlBearResult.TabIndex = 2;
            // 
            // tblLayPnlBearCond
            // 
            this.tblLayPnlBearCond.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlBearCond.ColumnCount = 3;
            this.tblLayPnlBearCond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tblLayPnlBearCond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.tblLayPnlBearCond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 355F));
            this.tblLayPnlBearCond.Controls.Add(this.cPanel2, 0, 0);
            this.tblLayPnlBearCond.Dock = DockStyle.Top;
            this.tblLayPnlBearCond.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlBearCond.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlBearCond.Name = "tblLayPnlBearCond";
            this.tblLayPnlBearCond.RowCount = 1;
            this.tblLayPnlBearCond.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlBearCond.Size = new System.Drawing.Size(138, 154);
            this.tblLayPnlBearCond.TabIndex = 1;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderRadius = 0;
            this.cPanel2.BorderWidth = 0;
            this.tblLayPnlBearCond.SetColumnSpan(this.cPanel2, 3);
            this.cPanel2.Controls.Add(this.chkBearMA);
            this.cPanel2.Controls.Add(this.chkLtpBopavg);
            this.cPanel2.Controls.Add(this.chkPDayFPLow);
            this.cPanel2.Controls.Add(this.chkRCPDLow);
            this.cPanel2.Controls.Add(this.chkSupLevel);
            this.cPanel2.Controls.Add(this.chkOpenLow);
            this.cPanel2.Controls.Add(this.cLabel19);
            this.cPanel2.Controls.Add(this.panel2);
            this.cPanel2.Dock = DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(742, 154);
            this.cPanel2.TabIndex = 30;
            // 
            // chkBearMA
            // 
            this.chkBearMA.BackColor = System.Drawing.Color.White;
            this.chkBearMA.BorderColor = System.Drawing.Color.Transparent;
            this.chkBearMA.BorderRadius = 0;
            this.chkBearMA.BorderWidth = 1;
            this.chkBearMA.Controls.Add(this.cLabel7);
            this.chkBearMA.Controls.Add(this.txtBearPrice);
            this.chkBearMA.Controls.Add(this.cboBeardays);
            this.chkBearMA.Controls.Add(this.cLabel10);
            this.chkBearMA.Controls.Add(this.cLabel11);
            this.chkBearMA.CornerRadius = 10;
            this.chkBearMA.Cursor = Cursors.Hand;
            this.chkBearMA.Location = new System.Drawing.Point(11, 108);
            this.chkBearMA.Name = "chkBearMA";
            this.chkBearMA.Selected = false;
            this.chkBearMA.Size = new System.Drawing.Size(260, 35);
            this.chkBearMA.TabIndex = 39;
            this.chkBearMA.Click += new System.EventHandler(this.chkBearMA_CheckedChanged);
            // 
            // cLabel7
            // 
            this.cLabel7.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel7, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel7, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel7.Location = new System.Drawing.Point(8, 7);
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.Size = new System.Drawing.Size(50, 16);
            this.cLabel7.TabIndex = 36;
            this.cLabel7.Text = "Crossing";
            this.cLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBearPrice
            // 
            this.txtBearPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtBearPrice.Location = new System.Drawing.Point(58, 6);
            this.txtBearPrice.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtBearPrice.MaxLength = 10;
            this.txtBearPrice.Name = "txtBearPrice";
            this.txtBearPrice.Size = new System.Drawing.Size(28, 20);
            this.txtBearPrice.TabIndex = 5;
            this.txtBearPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboBeardays
            // 
            this.cboBeardays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboBeardays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBeardays.FormattingEnabled = true;
            this.cboBeardays.Location = new System.Drawing.Point(137, 6);
            this.cboBeardays.Margin = new System.Windows.Forms.Padding(0);
            this.cboBeardays.Name = "cboBeardays";
            this.cboBeardays.Size = new System.Drawing.Size(44, 22);
            this.cboBeardays.TabIndex = 6;
            // 
            // cLabel10
            // 
            this.cLabel10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel10.AutoSize = true;
            this.cLabel10.ForeColor = System.Drawing.Color.Black;
            this.cLabel10.Location = new System.Drawing.Point(185, 9);
            this.cLabel10.Margin = new System.Windows.Forms.Padding(0);
            this.cLabel10.Name = "cLabel10";
            this.cLabel10.Size = new System.Drawing.Size(30, 14);
            this.cLabel10.TabIndex = 7;
            this.cLabel10.Text = "DMA";
            // 
            // cLabel11
            // 
            this.cLabel11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel11.AutoSize = true;
            this.cLabel11.ForeColor = System.Drawing.Color.Black;
            this.cLabel11.Location = new System.Drawing.Point(87, 9);
            this.cLabel11.Margin = new System.Windows.Forms.Padding(0);
            this.cLabel11.Name = "cLabel11";
            this.cLabel11.Size = new System.Drawing.Size(50, 14);
            this.cLabel11.TabIndex = 8;
            this.cLabel11.Text = "% below";
            // 
            // chkLtpBopavg
            // 
            this.chkLtpBopavg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLtpBopavg.BackColor = System.Drawing.Color.White;
            this.chkLtpBopavg.BorderColor = System.Drawing.Color.Transparent;
            this.chkLtpBopavg.BorderRadius = 0;
            this.chkLtpBopavg.BorderWidth = 1;
            this.chkLtpBopavg.Controls.Add(this.cLabel12);
            this.chkLtpBopavg.CornerRadius = 10;
            this.chkLtpBopavg.Cursor = Cursors.Hand;
            this.chkLtpBopavg.Location = new System.Drawing.Point(277, 108);
            this.chkLtpBopavg.Name = "chkLtpBopavg";
            this.chkLtpBopavg.Selected = false;
            this.chkLtpBopavg.Size = new System.Drawing.Size(226, 35);
            this.chkLtpBopavg.TabIndex = 38;
            this.chkLtpBopavg.Click += new System.EventHandler(this.chkLtpBopavg_Click);
            // 
            // cLabel12
            // 
            this.cLabel12.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel12, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel12, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel12.Location = new System.Drawing.Point(8, 9);
            this.cLabel12.Name = "cLabel12";
            this.cLabel12.Size = new System.Drawing.Size(200, 16);
            this.cLabel12.TabIndex = 36;
            this.cLabel12.Text = "Crossing below open and Avg.price";
            this.cLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkPDayFPLow
            // 
            this.chkPDayFPLow.BackColor = System.Drawing.Color.White;
            this.chkPDayFPLow.BorderColor = System.Drawing.Color.Transparent;
            this.chkPDayFPLow.BorderRadius = 0;
            this.chkPDayFPLow.BorderWidth = 1;
            this.chkPDayFPLow.Controls.Add(this.cLabel13);
            this.chkPDayFPLow.Controls.Add(this.txtRCBelowPDClose);
            this.chkPDayFPLow.Controls.Add(this.cLabel14);
            this.chkPDayFPLow.Controls.Add(this.label6);
            this.chkPDayFPLow.CornerRadius = 10;
            this.chkPDayFPLow.Cursor = Cursors.Hand;
            this.chkPDayFPLow.Location = new System.Drawing.Point(11, 67);
            this.chkPDayFPLow.Name = "chkPDayFPLow";
            this.chkPDayFPLow.Selected = false;
            this.chkPDayFPLow.Size = new System.Drawing.Size(226, 35);
            this.chkPDayFPLow.TabIndex = 37;
            this.chkPDayFPLow.Click += new System.EventHandler(this.chkPDayFPLow_CheckedChanged);
            // 
            // cLabel13
            // 
            this.cLabel13.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel13, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel13, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel13.Location = new System.Drawing.Point(8, 8);
            this.cLabel13.Name = "cLabel13";
            this.cLabel13.Size = new System.Drawing.Size(50, 16);
            this.cLabel13.TabIndex = 36;
            this.cLabel13.Text = "Crossing";
            this.cLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtRCBelowPDClose
            // 
            this.txtRCBelowPDClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRCBelowPDClose.Location = new System.Drawing.Point(59, 6);
            this.txtRCBelowPDClose.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtRCBelowPDClose.MaxLength = 10;
            this.txtRCBelowPDClose.Name = "txtRCBelowPDClose";
            this.txtRCBelowPDClose.Size = new System.Drawing.Size(28, 20);
            this.txtRCBelowPDClose.TabIndex = 0;
            this.txtRCBelowPDClose.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cLabel14
            // 
            this.cLabel14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel14.AutoSize = true;
            this.cLabel14.ForeColor = System.Drawing.Color.Black;
            this.cLabel14.Location = new System.Drawing.Point(87, 10);
            this.cLabel14.Margin = new System.Windows.Forms.Padding(0);
            this.cLabel14.Name = "cLabel14";
            this.cLabel14.Size = new System.Drawing.Size(0, 14);
            this.cLabel14.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(89, 9);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 14);
            this.label6.TabIndex = 3;
            this.label6.Text = "% below p.day’s close";
            // 
            // chkRCPDLow
            // 
            this.chkRCPDLow.BackColor = System.Drawing.Color.White;
            this.chkRCPDLow.BorderColor = System.Drawing.Color.Transparent;
            this.chkRCPDLow.BorderRadius = 0;
            this.chkRCPDLow.BorderWidth = 1;
            this.chkRCPDLow.Controls.Add(this.cLabel15);
            this.chkRCPDLow.CornerRadius = 10;
            this.chkRCPDLow.Cursor = Cursors.Hand;
            this.chkRCPDLow.Location = new System.Drawing.Point(243, 67);
            this.chkRCPDLow.Name = "chkRCPDLow";
            this.chkRCPDLow.Selected = false;
            this.chkRCPDLow.Size = new System.Drawing.Size(192, 35);
            this.chkRCPDLow.TabIndex = 36;
            this.chkRCPDLow.Click += new System.EventHandler(this.chkRCPDLow_Click);
            // 
            // cLabel15
            // 
            this.cLabel15.ForeColor = System.Drawing.Color.Black;
            this.epBearish.SetIconAlignment(this.cLabel15, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.epBullish.SetIconAlignment(this.cLabel15, System.Windows.Forms.ErrorIconAlignment.BottomRight);
            this.cLabel15.Location = new System.Drawing.Point(8, 8);
            this.cLabel15.Name = "cLabel15";
            this.cLabel15.Size = new System.Drawing.Size(160, 16);
            this.cLabel15.TabIndex = 36;
            this.cLabel15.Text = "Crossing below p.day’s low";
            this.cLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkSupLevel
            // 
            this.chkSupLevel.BackColor = System.Drawing.Color.White;
            this.chkSupLevel.BorderColor = System.Drawing.Color.Transparent;
            this.chkSupLevel.BorderRadius = 0;
            this.chkSupLevel.BorderWidth = 1;
            this.chkSupLevel.Controls.Add(this.cLabel16);
            this.chkSupLevel.Controls.Add(this.cboSupPrd);
            this.chkSupLevel.Controls.Add(this.cboSuplevel);
            this.chkSupLevel.CornerRadius = 10;
            this.chkSupLevel.Cursor = Cursors.Hand;
            this.chkSupLevel.Location = new System.Drawing.Point(198, 26);
            this.chkSupLevel.Name = "chkSupLevel";
            this.chkSupLevel.Selected = false;
            this.chkSupLevel.Size = new System.Drawing.Size(304, 35);
            this.chkSupLevel.TabIndex = 4;
            this.chkSupLevel.Click += new System.EventHandler(this.chkSupLevel_CheckedChanged);
            // 
            // cLabel16
            // 
            this.cLabel16.ForeColor = System.Drawing.Color.Black;
            this.cLabel16.Location = new System.Drawing.Point(8, 9);
            this.cLabel16.Name = "cLabel16";
            this.cLabel16.Size = new System.Drawing.Size(82, 16);
            this.cLabel16.TabIndex = 36;
            this.cLabel16.Text = "Breached Sup ";
            this.cLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboSupPrd
            // 
            this.cboSupPrd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSupPrd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupPrd.FormattingEnabled = true;
            this.cboSupPrd.Location = new System.Drawing.Point(200, 7);
            this.cboSupPrd.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cboSupPrd.Name = "cboSupPrd";
            this.cboSupPrd.Size = new System.Drawing.Size(65, 22);
            this.cboSupPrd.TabIndex = 11;
            this.cboSupPrd.SelectedIndexChanged += new System.EventHandler(this.cboSupPrd_SelectedIndexChanged);
            // 
            // cboSuplevel
            // 
            this.cboSuplevel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSuplevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSuplevel.FormattingEnabled = true;
            this.cboSuplevel.Location = new System.Drawing.Point(98, 7);
            this.cboSuplevel.Margin = new System.Windows.Forms.Padding(0);
            this.cboSuplevel.Name = "cboSuplevel";
            this.cboSuplevel.Size = new System.Drawing.Size(99, 22);
            this.cboSuplevel.TabIndex = 10;
            this.cboSuplevel.SelectedIndexChanged += new System.EventHandler(this.cboSuplevel_SelectedIndexChanged);
            // 
            // chkOpenLow
            // 
            this.chkOpenLow.BackColor = System.Drawing.Color.White;
            this.chkOpenLow.BorderColor = System.Drawing.Color.Transparent;
            this.chkOpenLow.BorderRadius = 0;
            this.chkOpenLow.BorderWidth = 1;
            this.chkOpenLow.Controls.Add(this.cLabel17);
            this.chkOpenLow.Controls.Add(this.txtOGDown);
            this.chkOpenLow.Controls.Add(this.cLabel18);
            this.chkOpenLow.CornerRadius = 10;
            this.chkOpenLow.Cursor = Cursors.Hand;
            this.chkOpenLow.Location = new System.Drawing.Point(11, 26);
            this.chkOpenLow.Name = "chkOpenLow";
            this.chkOpenLow.Selected = false;
            this.chkOpenLow.Size = new System.Drawing.Size(181, 35);
            this.chkOpenLow.TabIndex = 3;
            this.chkOpenLow.Click += new System.EventHandler(this.chkOpenLow_CheckedChanged);
            // 
            // cLabel17
            // 
            this.cLabel17.ForeColor = System.Drawing.Color.Black;
            this.cLabel17.Location = new System.Drawing.Point(138, 10);
            this.cLabel17.Name = "cLabel17";
            this.cLabel17.Size = new System.Drawing.Size(16, 14);
            this.cLabel17.TabIndex = 38;
            this.cLabel17.Text = "%";
            this.cLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtOGDown
            // 
            this.txtOGDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtOGDown.Location = new System.Drawing.Point(107, 7);
            this.txtOGDown.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.txtOGDown.MaxLength = 10;
            this.txtOGDown.Name = "txtOGDown";
            this.txtOGDown.Size = new System.Drawing.Size(28, 20);
            this.txtOGDown.TabIndex = 1;
            this.txtOGDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cLabel18
            // 
            this.cLabel18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel18.ForeColor = System.Drawing.Color.Black;
            this.cLabel18.Location = new System.Drawing.Point(8, 9);
            this.cLabel18.Name = "cLabel18";
            this.cLabel18.Size = new System.Drawing.Size(96, 16);
            this.cLabel18.TabIndex = 37;
            this.cLabel18.Text = "Open Gap Down";
            this.cLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cLabel19
            // 
            this.cLabel19.AutoSize = true;
            this.cLabel19.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.cLabel19.ForeColor = System.Drawing.Color.Black;
            this.cLabel19.Location = new System.Drawing.Point(8, 7);
            this.cLabel19.Name = "cLabel19";
            this.cLabel19.Size = new System.Drawing.Size(115, 13);
            this.cLabel19.TabIndex = 2;
            this.cLabel19.Text = "Show Symbols when";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.panel2.Location = new System.Drawing.Point(-29, -7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(798, 2);
            this.panel2.TabIndex = 29;
            // 
            // tbOthers
            // 
            this.tbOthers.Controls.Add(this.pnlOthersRes);
            this.tbOthers.Controls.Add(this.tblLayPnlOTcond);
            this.tbOthers.Location = new System.Drawing.Point(4, 4);
            this.tbOthers.Margin = new System.Windows.Forms.Padding(0);
            this.tbOthers.Name = "tbOthers";
            this.tbOthers.Size = new System.Drawing.Size(742, 389);
            this.tbOthers.TabIndex = 2;
            this.tbOthers.Text = "Others";
            this.tbOthers.UseVisualStyleBackColor = true;
            // 
            // pnlOthersRes
            // 
            this.pnlOthersRes.BackColor = System.Drawing.SystemColors.Control;
            this.pnlOthersRes.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOthersRes.BorderRadius = 0;
            this.pnlOthersRes.BorderWidth = 1;
            this.pnlOthersRes.Dock = DockStyle.Fill;
            this.pnlOthersRes.Location = new System.Drawing.Point(0, 75);
            this.pnlOthersRes.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOthersRes.Name = "pnlOthersRes";
            this.pnlOthersRes.Size = new System.Drawing.Size(742, 314);
            this.pnlOthersRes.TabIndex = 4;
            // 
            // tblLayPnlOTcond
            // 
            this.tblLayPnlOTcond.BackColor = System.Drawing.SystemColors.Control;
            this.tblLayPnlOTcond.ColumnCount = 2;
            this.tblLayPnlOTcond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tblLayPnlOTcond.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlOTcond.Controls.Add(this.cPanel3, 0, 0);
            this.tblLayPnlOTcond.Dock = DockStyle.Top;
            this.tblLayPnlOTcond.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlOTcond.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlOTcond.Name = "tblLayPnlOTcond";
            this.tblLayPnlOTcond.RowCount = 1;
            this.tblLayPnlOTcond.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlOTcond.Size = new System.Drawing.Size(742, 75);
            this.tblLayPnlOTcond.TabIndex = 2;
            // 
            // cPanel3
            // 
            this.cPanel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cPanel3.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel3.BorderRadius = 0;
            this.cPanel3.BorderWidth = 0;
            this.tblLayPnlOTcond.SetColumnSpan(this.cPanel3, 3);
            this.cPanel3.Controls.Add(this.chkLowper);
            this.cPanel3.Controls.Add(this.chkGreaterper);
            this.cPanel3.Controls.Add(this.cLabel31);
            this.cPanel3.Controls.Add(this.panel3);
            this.cPanel3.Dock = DockStyle.Fill;
            this.cPanel3.Location = new System.Drawing.Point(0, 0);
            this.cPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel3.Name = "cPanel3";
            this.cPanel3.Size = new System.Drawing.Size(742, 75);
            this.cPanel3.TabIndex = 31;
            // 
            // chkLowper
            // 
            this.chkLowper.BackColor = System.Drawing.Color.White;
            this.chkLowper.BorderColor = System.Drawing.Color.Transparent;
            this.chkLowper.BorderRadius = 0;
            this.chkLowper.BorderWidth = 1;
            this.chkLowper.Controls.Add(this.cLabel28);
            this.chkLowper.Controls.Add(this.txtOILow);
            this.chkLowper.Controls.Add(this.label14);
            this.chkLowper.CornerRadius = 10;
            this.chkLowper.Cursor = Cursors.Hand;
            this.chkLowper.Location = new System.Drawing.Point(237, 26);
            this.chkLowper.Name = "chkLowper";
            this.chkLowper.Selected = false;
            this.chkLowper.Size = new System.Drawing.Size(215, 35);
            this.chkLowper.TabIndex = 4;
            this.chkLowper.Click += new System.EventHandler(this.chkLowper_CheckedChanged);
            // 
            // cLabel28
            // 
            this.cLabel28.ForeColor = System.Drawing.Color.Black;
            this.cLabel28.Location = new System.Drawing.Point(3, 10);
            this.cLabel28.Name = "cLabel28";
            this.cLabel28.Size = new System.Drawing.Size(77, 16);
            this.cLabel28.TabIndex = 36;
            this.cLabel28.Text = "Change in OI <";
            this.cLabel28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOILow
            // 
            this.txtOILow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtOILow.Location = new System.Drawing.Point(86, 8);
            this.txtOILow.Name = "txtOILow";
            this.txtOILow.Size = new System.Drawing.Size(28, 20);
            this.txtOILow.TabIndex = 3;
            this.txtOILow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOILow.KeyDown += new KeyEventHandler(this.txtOIHigh_KeyDown);
            this.txtOILow.KeyPress += new KeyPressEventHandler(this.txtOIHigh_KeyPress);
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(118, 11);
            this.label14.Margin = new System.Windows.Forms.Padding(0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 14);
            this.label14.TabIndex = 2;
            this.label14.Text = "%";
            // 
            // chkGreaterper
            // 
            this.chkGreaterper.BackColor = System.Drawing.Color.White;
            this.chkGreaterper.BorderColor = System.Drawing.Color.Transparent;
            this.chkGreaterper.BorderRadius = 0;
            this.chkGreaterper.BorderWidth = 1;
            this.chkGreaterper.Controls.Add(this.cLabel30);
            this.chkGreaterper.Controls.Add(this.label13);
            this.chkGreaterper.Controls.Add(this.txtOIHigh);
            this.chkGreaterper.CornerRadius = 10;
            this.chkGreaterper.Cursor = Cursors.Hand;
            this.chkGreaterper.Location = new System.Drawing.Point(11, 26);
            this.chkGreaterper.Name = "chkGreaterper";
            this.chkGreaterper.Selected = false;
            this.chkGreaterper.Size = new System.Drawing.Size(215, 35);
            this.chkGreaterper.TabIndex = 3;
            this.chkGreaterper.Click += new System.EventHandler(this.chkGreaterper_CheckedChanged);
            // 
            // cLabel30
            // 
            this.cLabel30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel30.ForeColor = System.Drawing.Color.Black;
            this.cLabel30.Location = new System.Drawing.Point(7, 9);
            this.cLabel30.Name = "cLabel30";
            this.cLabel30.Size = new System.Drawing.Size(85, 16);
            this.cLabel30.TabIndex = 37;
            this.cLabel30.Text = "Change in OI >=";
            this.cLabel30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(125, 10);
            this.label13.Margin = new System.Windows.Forms.Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 14);
            this.label13.TabIndex = 2;
            this.label13.Text = "%";
            // 
            // txtOIHigh
            // 
            this.txtOIHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtOIHigh.Location = new System.Drawing.Point(96, 9);
            this.txtOIHigh.Name = "txtOIHigh";
            this.txtOIHigh.Size = new System.Drawing.Size(28, 20);
            this.txtOIHigh.TabIndex = 3;
            this.txtOIHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOIHigh.KeyDown += new KeyEventHandler(this.txtOIHigh_KeyDown);
            this.txtOIHigh.KeyPress += new KeyPressEventHandler(this.txtOIHigh_KeyPress);
            // 
            // cLabel31
            // 
            this.cLabel31.AutoSize = true;
            this.cLabel31.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.cLabel31.ForeColor = System.Drawing.Color.Black;
            this.cLabel31.Location = new System.Drawing.Point(8, 8);
            this.cLabel31.Name = "cLabel31";
            this.cLabel31.Size = new System.Drawing.Size(115, 13);
            this.cLabel31.TabIndex = 2;
            this.cLabel31.Text = "Show Symbols when";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.panel3.Location = new System.Drawing.Point(-29, -7);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(798, 2);
            this.panel3.TabIndex = 29;
            // 
            // tbAll
            // 
            this.tbAll.Controls.Add(this.pnlAllresult);
            this.tbAll.Location = new System.Drawing.Point(4, 4);
            this.tbAll.Name = "tbAll";
            this.tbAll.Padding = new System.Windows.Forms.Padding(3);
            this.tbAll.Size = new System.Drawing.Size(138, 24);
            this.tbAll.TabIndex = 3;
            this.tbAll.Text = "All";
            this.tbAll.UseVisualStyleBackColor = true;
            // 
            // pnlAllresult
            // 
            this.pnlAllresult.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAllresult.BorderColor = System.Drawing.Color.Transparent;
            this.pnlAllresult.BorderRadius = 0;
            this.pnlAllresult.BorderWidth = 1;
            this.pnlAllresult.Dock = DockStyle.Fill;
            this.pnlAllresult.Location = new System.Drawing.Point(3, 3);
            this.pnlAllresult.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAllresult.Name = "pnlAllresult";
            this.pnlAllresult.Size = new System.Drawing.Size(132, 18);
            this.pnlAllresult.TabIndex = 0;
            // 
            // cboIndices
            // 
            this.cboIndices.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboIndices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIndices.DropDownWidth = 185;
            this.cboIndices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.cboIndices.FormattingEnabled = true;
            this.cboIndices.Location = new System.Drawing.Point(98, 28);
            this.cboIndices.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.cboIndices.Name = "cboIndices";
            this.cboIndices.Size = new System.Drawing.Size(111, 22);
            this.cboIndices.TabIndex = 6;
            this.cboIndices.SelectedIndexChanged += new System.EventHandler(this.cboIndices_SelectedIndexChanged);
            // 
            // cboXch
            // 
            this.cboXch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(11, 28);
            this.cboXch.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(81, 22);
            this.cboXch.TabIndex = 4;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // epBullish
            // 
            this.epBullish.ContainerControl = this;
            // 
            // epBearish
            // 
            this.epBearish.ContainerControl = this;
            // 
            // tblLayPnlMain
            // 
            this.tblLayPnlMain.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tblLayPnlMain.ColumnCount = 1;
            this.tblLayPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70.13333F));
            this.tblLayPnlMain.Controls.Add(this.tabCtrlTS, 0, 0);
            this.tblLayPnlMain.Dock = DockStyle.Fill;
            this.tblLayPnlMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.tblLayPnlMain.Location = new System.Drawing.Point(2, 69);
            this.tblLayPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlMain.Name = "tblLayPnlMain";
            this.tblLayPnlMain.RowCount = 1;
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.32433F));
            this.tblLayPnlMain.Size = new System.Drawing.Size(750, 416);
            this.tblLayPnlMain.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel2.ColumnCount = 8;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 113F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel2.Controls.Add(this.cPanel1, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Top;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(750, 67);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // cPanel1
            // 
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 0;
            this.tableLayoutPanel2.SetColumnSpan(this.cPanel1, 8);
            this.cPanel1.Controls.Add(this.btnSymList);
            this.cPanel1.Controls.Add(this.separatorLine1);
            this.cPanel1.Controls.Add(this.cboIndices);
            this.cPanel1.Controls.Add(this.cboXch);
            this.cPanel1.Controls.Add(this.btnreset);
            this.cPanel1.Controls.Add(this.pnlhelp);
            this.cPanel1.Controls.Add(this.btnhide);
            this.cPanel1.Controls.Add(this.lblsymsource);
            this.cPanel1.Controls.Add(this.btnAddtoWatchlist);
            this.cPanel1.Controls.Add(this.btnApply);
            this.cPanel1.Dock = DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(3, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(744, 61);
            this.cPanel1.TabIndex = 12;
            // 
            // btnSymList
            // 
            this.btnSymList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSymList.BackColor = System.Drawing.Color.White;
            this.btnSymList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnSymList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSymList.Location = new System.Drawing.Point(398, 28);
            this.btnSymList.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.btnSymList.Name = "btnSymList";
            this.btnSymList.Size = new System.Drawing.Size(55, 23);
            this.btnSymList.TabIndex = 11;
            this.btnSymList.Text = "S.LIST";
            this.btnSymList.UseVisualStyleBackColor = false;
            this.btnSymList.Click += new System.EventHandler(this.btnSymList_Click);
            // 
            // separatorLine1
            // 
            this.separatorLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.separatorLine1.BackColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.separatorLine1.Location = new System.Drawing.Point(-22, 62);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new System.Drawing.Size(806, 2);
            this.separatorLine1.TabIndex = 10;
            // 
            // btnreset
            // 
            this.btnreset.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnreset.BackColor = System.Drawing.Color.White;
            this.btnreset.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnreset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnreset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnreset.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnreset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnreset.Location = new System.Drawing.Point(537, 28);
            this.btnreset.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnreset.Name = "btnreset";
            this.btnreset.Size = new System.Drawing.Size(60, 23);
            this.btnreset.TabIndex = 9;
            this.btnreset.Text = "RESET";
            this.btnreset.UseVisualStyleBackColor = false;
            this.btnreset.Click += new System.EventHandler(this.btnreset_Click);
            // 
            // pnlhelp
            // 
            this.pnlhelp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlhelp.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlhelp.BorderColor = System.Drawing.Color.Transparent;
            this.pnlhelp.BorderRadius = 0;
            this.pnlhelp.BorderWidth = 1;
            this.pnlhelp.Location = new System.Drawing.Point(710, 28);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(31, 22);
            this.pnlhelp.TabIndex = 9;
            // 
            // btnhide
            // 
            this.btnhide.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnhide.BackColor = System.Drawing.Color.White;
            this.btnhide.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnhide.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnhide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnhide.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnhide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnhide.Location = new System.Drawing.Point(319, 28);
            this.btnhide.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnhide.Name = "btnhide";
            this.btnhide.Size = new System.Drawing.Size(77, 23);
            this.btnhide.TabIndex = 8;
            this.btnhide.Text = "HIDE";
            this.btnhide.UseVisualStyleBackColor = false;
            this.btnhide.Click += new System.EventHandler(this.btnhide_Click);
            // 
            // lblsymsource
            // 
            this.lblsymsource.AutoSize = true;
            this.lblsymsource.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.lblsymsource.ForeColor = System.Drawing.Color.Black;
            this.lblsymsource.Location = new System.Drawing.Point(8, 9);
            this.lblsymsource.Name = "lblsymsource";
            this.lblsymsource.Size = new System.Drawing.Size(84, 13);
            this.lblsymsource.TabIndex = 2;
            this.lblsymsource.Text = "Symbol Source";
            // 
            // btnAddtoWatchlist
            // 
            this.btnAddtoWatchlist.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAddtoWatchlist.BackColor = System.Drawing.Color.White;
            this.btnAddtoWatchlist.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnAddtoWatchlist.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnAddtoWatchlist.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnAddtoWatchlist.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnAddtoWatchlist.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddtoWatchlist.Location = new System.Drawing.Point(456, 28);
            this.btnAddtoWatchlist.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAddtoWatchlist.Name = "btnAddtoWatchlist";
            this.btnAddtoWatchlist.Size = new System.Drawing.Size(79, 23);
            this.btnAddtoWatchlist.TabIndex = 0;
            this.btnAddtoWatchlist.Text = "ADD TO WL";
            this.btnAddtoWatchlist.UseVisualStyleBackColor = false;
            this.btnAddtoWatchlist.Click += new System.EventHandler(this.btnAddtoWatchlist_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApply.Location = new System.Drawing.Point(600, 28);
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
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderRadius = 0;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.BorderWidth = 1;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 46);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(742, 272);
            this.panel1.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 190F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 290F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel5, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel6, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBox5, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(742, 46);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.checkBox1.Dock = DockStyle.Fill;
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.Location = new System.Drawing.Point(0, 23);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(190, 23);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Trading above prv. day’s high";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.flowLayoutPanel4.Controls.Add(this.checkBox2);
            this.flowLayoutPanel4.Controls.Add(this.inputPrice1);
            this.flowLayoutPanel4.Controls.Add(this.label9);
            this.flowLayoutPanel4.Dock = DockStyle.Fill;
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel4.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel4.Size = new System.Drawing.Size(190, 23);
            this.flowLayoutPanel4.TabIndex = 2;
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox2.AutoSize = true;
            this.checkBox2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.checkBox2.ForeColor = System.Drawing.Color.Black;
            this.checkBox2.Location = new System.Drawing.Point(97, 3);
            this.checkBox2.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(91, 18);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "Open Gap Up";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // inputPrice1
            // 
            this.inputPrice1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.inputPrice1.Location = new System.Drawing.Point(69, 3);
            this.inputPrice1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.inputPrice1.MaxLength = 10;
            this.inputPrice1.Name = "inputPrice1";
            this.inputPrice1.Size = new System.Drawing.Size(28, 20);
            this.inputPrice1.TabIndex = 1;
            this.inputPrice1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(52, 5);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 14);
            this.label9.TabIndex = 2;
            this.label9.Text = "%";
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.flowLayoutPanel5.Controls.Add(this.checkBox3);
            this.flowLayoutPanel5.Controls.Add(this.inputPrice2);
            this.flowLayoutPanel5.Controls.Add(this.label10);
            this.flowLayoutPanel5.Dock = DockStyle.Fill;
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel5.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel5.Location = new System.Drawing.Point(190, 0);
            this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel5.Size = new System.Drawing.Size(290, 23);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // checkBox3
            // 
            this.checkBox3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox3.AutoSize = true;
            this.checkBox3.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.checkBox3.ForeColor = System.Drawing.Color.Black;
            this.checkBox3.Location = new System.Drawing.Point(226, 3);
            this.checkBox3.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(62, 18);
            this.checkBox3.TabIndex = 1;
            this.checkBox3.Text = "Trading";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // inputPrice2
            // 
            this.inputPrice2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.inputPrice2.Location = new System.Drawing.Point(198, 3);
            this.inputPrice2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.inputPrice2.MaxLength = 10;
            this.inputPrice2.Name = "inputPrice2";
            this.inputPrice2.Size = new System.Drawing.Size(28, 20);
            this.inputPrice2.TabIndex = 0;
            this.inputPrice2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(69, 5);
            this.label10.Margin = new System.Windows.Forms.Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(129, 14);
            this.label10.TabIndex = 2;
            this.label10.Text = "% above prv. day’s close";
            // 
            // flowLayoutPanel6
            // 
            this.flowLayoutPanel6.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel6, 2);
            this.flowLayoutPanel6.Controls.Add(this.checkBox4);
            this.flowLayoutPanel6.Controls.Add(this.inputPrice3);
            this.flowLayoutPanel6.Controls.Add(this.label11);
            this.flowLayoutPanel6.Controls.Add(this.comboBox1);
            this.flowLayoutPanel6.Controls.Add(this.label12);
            this.flowLayoutPanel6.Dock = DockStyle.Fill;
            this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel6.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel6.Location = new System.Drawing.Point(190, 23);
            this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel6.Name = "flowLayoutPanel6";
            this.flowLayoutPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel6.Size = new System.Drawing.Size(552, 23);
            this.flowLayoutPanel6.TabIndex = 0;
            // 
            // checkBox4
            // 
            this.checkBox4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox4.AutoSize = true;
            this.checkBox4.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.checkBox4.ForeColor = System.Drawing.Color.Black;
            this.checkBox4.Location = new System.Drawing.Point(488, 3);
            this.checkBox4.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(62, 18);
            this.checkBox4.TabIndex = 4;
            this.checkBox4.Text = "Trading";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // inputPrice3
            // 
            this.inputPrice3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.inputPrice3.Location = new System.Drawing.Point(460, 3);
            this.inputPrice3.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.inputPrice3.MaxLength = 10;
            this.inputPrice3.Name = "inputPrice3";
            this.inputPrice3.Size = new System.Drawing.Size(28, 20);
            this.inputPrice3.TabIndex = 5;
            this.inputPrice3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(410, 5);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 14);
            this.label11.TabIndex = 8;
            this.label11.Text = "% above";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(366, 1);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(44, 22);
            this.comboBox1.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(336, 5);
            this.label12.Margin = new System.Windows.Forms.Padding(0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 14);
            this.label12.TabIndex = 7;
            this.label12.Text = "DMA";
            // 
            // checkBox5
            // 
            this.checkBox5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox5.AutoSize = true;
            this.checkBox5.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.checkBox5.ForeColor = System.Drawing.Color.Black;
            this.checkBox5.Location = new System.Drawing.Point(480, 3);
            this.checkBox5.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(120, 17);
            this.checkBox5.TabIndex = 3;
            this.checkBox5.Text = "Breached Res Lvl 2";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // FrmTrendScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmTrendScanner";
            this.Size = new System.Drawing.Size(754, 515);
            this.TableContainer.ResumeLayout(false);
            this.tabCtrlTS.ResumeLayout(false);
            this.tbBullish.ResumeLayout(false);
            this.tblLayPnlBullCond.ResumeLayout(false);
            this.cPanel17.ResumeLayout(false);
            this.cPanel17.PerformLayout();
            this.chkBullMA.ResumeLayout(false);
            this.chkBullMA.PerformLayout();
            this.chkLtpAopavg.ResumeLayout(false);
            this.chkPDayFPHigh.ResumeLayout(false);
            this.chkPDayFPHigh.PerformLayout();
            this.chkRCPDHigh.ResumeLayout(false);
            this.chkResLevel.ResumeLayout(false);
            this.chkOpenHigh.ResumeLayout(false);
            this.chkOpenHigh.PerformLayout();
            this.tbBearish.ResumeLayout(false);
            this.tblLayPnlBearCond.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.chkBearMA.ResumeLayout(false);
            this.chkBearMA.PerformLayout();
            this.chkLtpBopavg.ResumeLayout(false);
            this.chkPDayFPLow.ResumeLayout(false);
            this.chkPDayFPLow.PerformLayout();
            this.chkRCPDLow.ResumeLayout(false);
            this.chkSupLevel.ResumeLayout(false);
            this.chkOpenLow.ResumeLayout(false);
            this.chkOpenLow.PerformLayout();
            this.tbOthers.ResumeLayout(false);
            this.tblLayPnlOTcond.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel3.PerformLayout();
            this.chkLowper.ResumeLayout(false);
            this.chkLowper.PerformLayout();
            this.chkGreaterper.ResumeLayout(false);
            this.chkGreaterper.PerformLayout();
            this.tbAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epBullish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epBearish)).EndInit();
            this.tblLayPnlMain.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.flowLayoutPanel5.ResumeLayout(false);
            this.flowLayoutPanel5.PerformLayout();
            this.flowLayoutPanel6.ResumeLayout(false);
            this.flowLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
