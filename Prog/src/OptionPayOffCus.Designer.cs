namespace Prog
{
    partial class OptionPayOffCus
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBearish = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panel2 = new Core.CPanel();
            this.btnOptionChain = new System.Windows.Forms.Button();
            this.lblUnderlyingPrice = new Core.CLabel();
            this.cToolStripPanel1 = new Core.CToolStripPanel();
            this.cToolStrip1 = new Core.CToolStrip();
            this.lblStrategy = new Core.CLabel();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.cboStrategyType = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.cboStrategySubType = new System.Windows.Forms.ComboBox();
            this.panel3 = new Core.CPanel();
            this.btnEditRow = new System.Windows.Forms.Button();
            this.cboBuySell = new System.Windows.Forms.ComboBox();
            this.label9 = new Core.CLabel();
            this.btnCompute = new System.Windows.Forms.Button();
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.label7 = new Core.CLabel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label8 = new Core.CLabel();
            this.label3 = new Core.CLabel();
            this.txtLotQty = new Core.InputQuantity();
            this.cboSymbol = new Core.SearchableComboBox();
            this.label4 = new Core.CLabel();
            this.cboExpiry = new System.Windows.Forms.ComboBox();
            this.cboStrike = new System.Windows.Forms.ComboBox();
            this.label6 = new Core.CLabel();
            this.label5 = new Core.CLabel();
            this.cboOptionType = new System.Windows.Forms.ComboBox();
            this.pnlTable = new Core.CPanel();
            this.lblTotPL = new Core.CLabel();
            this.contextMenuStrip1.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel2.SuspendLayout();
            this.cToolStripPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Arial", 9F);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripBearish,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 136);
            this.contextMenuStrip1.Text = "Select Strategy";
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "Custom";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem2.Text = "Bullish";
            this.toolStripMenuItem2.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMenuItem2_DropDownItemClicked);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem4.Text = "Buy Call";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem7.Text = "Sell Put";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem8.Text = "Bull Call Spread";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItem9.Text = "Bull Put Spread";
            // 
            // toolStripBearish
            // 
            this.toolStripBearish.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12,
            this.toolStripMenuItem13});
            this.toolStripBearish.Name = "toolStripBearish";
            this.toolStripBearish.Size = new System.Drawing.Size(180, 22);
            this.toolStripBearish.Text = "Bearish";
            this.toolStripBearish.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMenuItem2_DropDownItemClicked);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem10.Text = "Buy Put";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem11.Text = "Sell Call";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem12.Text = "Bear Put Spread";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem13.Text = "Bear Call Spread";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16});
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem5.Text = "Neutral";
            this.toolStripMenuItem5.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMenuItem2_DropDownItemClicked);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem14.Text = "Sell Straddle";
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem15.Text = "Sell Strangle";
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem16.Text = "Long Butterfly";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem17,
            this.toolStripMenuItem18,
            this.toolStripMenuItem19});
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem6.Text = "Volatile";
            this.toolStripMenuItem6.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMenuItem2_DropDownItemClicked);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem17.Text = "Buy Straddle";
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem18.Text = "Buy Strangle";
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(149, 22);
            this.toolStripMenuItem19.Text = "Short Butterfly";
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Controls.Add(this.chart1, 0, 4);
            this.cTableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.pnlTable, 0, 2);
            this.cTableLayoutPanel1.Controls.Add(this.lblTotPL, 0, 3);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.cTableLayoutPanel1.RowCount = 5;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(846, 530);
            this.cTableLayoutPanel1.TabIndex = 0;
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Empty;
            this.chart1.BorderlineColor = System.Drawing.Color.DarkGray;
            this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.Crossing = 0D;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.Title = "Spot At Maturity";
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY.Crossing = 0D;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8F);
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.Title = "Gain / Loss";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 85F;
            chartArea1.InnerPlotPosition.Width = 90F;
            chartArea1.InnerPlotPosition.X = 9F;
            chartArea1.InnerPlotPosition.Y = 3F;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 86F;
            chartArea1.Position.Width = 99F;
            chartArea1.Position.Y = 10F;
            chartArea1.ShadowColor = System.Drawing.Color.Transparent;
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            legend1.TitleAlignment = System.Drawing.StringAlignment.Near;
            legend1.TitleFont = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(3, 292);
            this.chart1.Margin = new System.Windows.Forms.Padding(0);
            this.chart1.Name = "chart1";
            series1.BackImageTransparentColor = System.Drawing.Color.LightGray;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            series1.CustomProperties = "PointWidth=0.5, LabelStyle=Top";
            series1.Font = new System.Drawing.Font("Arial", 8F);
            series1.IsVisibleInLegend = false;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.YValuesPerPoint = 2;
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(840, 235);
            this.chart1.TabIndex = 2;
            this.chart1.Text = "chart1";
            title1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title1.DockingOffset = -2;
            title1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            title1.Name = "Title1";
            title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            title2.IsDockedInsideChartArea = false;
            title2.Name = "Title2";
            title2.Position.Auto = false;
            title2.Position.Height = 6.309523F;
            title2.Position.Width = 94F;
            title2.Position.X = 3F;
            title2.Position.Y = 6F;
            this.chart1.Titles.Add(title1);
            this.chart1.Titles.Add(title2);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOptionChain);
            this.panel2.Controls.Add(this.lblUnderlyingPrice);
            this.panel2.Controls.Add(this.cToolStripPanel1);
            this.panel2.Controls.Add(this.lblStrategy);
            this.panel2.Controls.Add(this.btnLoad);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.cboStrategyType);
            this.panel2.Controls.Add(this.btnClear);
            this.panel2.Controls.Add(this.cboStrategySubType);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(840, 44);
            this.panel2.TabIndex = 8;
            // 
            // btnOptionChain
            // 
            this.btnOptionChain.Location = new System.Drawing.Point(469, 10);
            this.btnOptionChain.Name = "btnOptionChain";
            this.btnOptionChain.Size = new System.Drawing.Size(90, 25);
            this.btnOptionChain.TabIndex = 7;
            this.btnOptionChain.Text = "Option Chain";
            this.btnOptionChain.UseVisualStyleBackColor = true;
            this.btnOptionChain.Click += new System.EventHandler(this.btnOptionChain_Click);
            // 
            // lblUnderlyingPrice
            // 
            this.lblUnderlyingPrice.AutoSize = true;
            this.lblUnderlyingPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnderlyingPrice.Location = new System.Drawing.Point(310, 16);
            this.lblUnderlyingPrice.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblUnderlyingPrice.Name = "lblUnderlyingPrice";
            this.lblUnderlyingPrice.Size = new System.Drawing.Size(124, 14);
            this.lblUnderlyingPrice.TabIndex = 6;
            this.lblUnderlyingPrice.Text = "Underlying Price: 0.00";
            // 
            // cToolStripPanel1
            // 
            this.cToolStripPanel1.Controls.Add(this.cToolStrip1);
            this.cToolStripPanel1.Location = new System.Drawing.Point(70, 10);
            this.cToolStripPanel1.Name = "cToolStripPanel1";
            this.cToolStripPanel1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.cToolStripPanel1.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cToolStripPanel1.Size = new System.Drawing.Size(211, 25);
            // 
            // cToolStrip1
            // 
            this.cToolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.cToolStrip1.Font = new System.Drawing.Font("Arial", 9F);
            this.cToolStrip1.ForeColor = System.Drawing.Color.Black;
            this.cToolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.cToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.cToolStrip1.Location = new System.Drawing.Point(3, 0);
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.Size = new System.Drawing.Size(1, 25);
            this.cToolStrip1.TabIndex = 0;
            // 
            // lblStrategy
            // 
            this.lblStrategy.AutoSize = true;
            this.lblStrategy.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStrategy.Location = new System.Drawing.Point(18, 14);
            this.lblStrategy.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblStrategy.Name = "lblStrategy";
            this.lblStrategy.Size = new System.Drawing.Size(57, 15);
            this.lblStrategy.TabIndex = 5;
            this.lblStrategy.Text = "Strategy: ";
            // 
            // btnLoad
            // 
            this.btnLoad.AutoSize = true;
            this.btnLoad.Location = new System.Drawing.Point(655, 10);
            this.btnLoad.Margin = new System.Windows.Forms.Padding(0);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(90, 25);
            this.btnLoad.TabIndex = 4;
            this.btnLoad.Text = "Load Strategy";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.Location = new System.Drawing.Point(562, 10);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save Strategy";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cboStrategyType
            // 
            this.cboStrategyType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboStrategyType.FormattingEnabled = true;
            this.cboStrategyType.Location = new System.Drawing.Point(281, 12);
            this.cboStrategyType.Margin = new System.Windows.Forms.Padding(0);
            this.cboStrategyType.Name = "cboStrategyType";
            this.cboStrategyType.Size = new System.Drawing.Size(20, 22);
            this.cboStrategyType.TabIndex = 0;
            this.cboStrategyType.Visible = false;
            this.cboStrategyType.SelectedIndexChanged += new System.EventHandler(this.cboStrategyType_SelectedIndexChanged);
            // 
            // btnClear
            // 
            this.btnClear.AutoSize = true;
            this.btnClear.Location = new System.Drawing.Point(748, 10);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 25);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "Clear All";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // cboStrategySubType
            // 
            this.cboStrategySubType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboStrategySubType.FormattingEnabled = true;
            this.cboStrategySubType.Location = new System.Drawing.Point(303, 12);
            this.cboStrategySubType.Margin = new System.Windows.Forms.Padding(0);
            this.cboStrategySubType.Name = "cboStrategySubType";
            this.cboStrategySubType.Size = new System.Drawing.Size(20, 22);
            this.cboStrategySubType.TabIndex = 2;
            this.cboStrategySubType.Visible = false;
            this.cboStrategySubType.SelectedIndexChanged += new System.EventHandler(this.cboStrategySubType_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnEditRow);
            this.panel3.Controls.Add(this.cboBuySell);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.btnCompute);
            this.panel3.Controls.Add(this.cboXch);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.btnAdd);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txtLotQty);
            this.panel3.Controls.Add(this.cboSymbol);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.cboExpiry);
            this.panel3.Controls.Add(this.cboStrike);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.cboOptionType);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 47);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(840, 55);
            this.panel3.TabIndex = 9;
            // 
            // btnEditRow
            // 
            this.btnEditRow.Location = new System.Drawing.Point(647, 22);
            this.btnEditRow.Name = "btnEditRow";
            this.btnEditRow.Size = new System.Drawing.Size(75, 25);
            this.btnEditRow.TabIndex = 5;
            this.btnEditRow.Text = "Edit Row";
            this.btnEditRow.UseVisualStyleBackColor = true;
            this.btnEditRow.Click += new System.EventHandler(this.btnEditRow_Click);
            // 
            // cboBuySell
            // 
            this.cboBuySell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuySell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboBuySell.FormattingEnabled = true;
            this.cboBuySell.Location = new System.Drawing.Point(446, 22);
            this.cboBuySell.Name = "cboBuySell";
            this.cboBuySell.Size = new System.Drawing.Size(55, 22);
            this.cboBuySell.TabIndex = 13;
            this.cboBuySell.SelectedIndexChanged += new System.EventHandler(this.cboBuySell_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(443, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 14);
            this.label9.TabIndex = 12;
            this.label9.Text = "Buy/Sell:";
            // 
            // btnCompute
            // 
            this.btnCompute.Location = new System.Drawing.Point(728, 22);
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.Size = new System.Drawing.Size(95, 25);
            this.btnCompute.TabIndex = 5;
            this.btnCompute.Text = "Compute Payoff";
            this.btnCompute.UseVisualStyleBackColor = true;
            this.btnCompute.Click += new System.EventHandler(this.btnCompute_Click);
            // 
            // cboXch
            // 
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(18, 22);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(52, 22);
            this.cboXch.TabIndex = 9;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(506, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "Lot Qty:";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(566, 22);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 25);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 14);
            this.label8.TabIndex = 8;
            this.label8.Text = "Exchange";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(80, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "Symbol:";
            // 
            // txtLotQty
            // 
            this.txtLotQty.Location = new System.Drawing.Point(509, 24);
            this.txtLotQty.MaxLength = 4;
            this.txtLotQty.Name = "txtLotQty";
            this.txtLotQty.Size = new System.Drawing.Size(51, 20);
            this.txtLotQty.TabIndex = 6;
            this.txtLotQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboSymbol
            // 
            this.cboSymbol.Location = new System.Drawing.Point(80, 22);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(103, 22);
            this.cboSymbol.TabIndex = 0;
            this.cboSymbol.TextChanged += new System.EventHandler(this.cboSymbol_TextChanged);
            this.cboSymbol.LostFocus += new System.EventHandler(this.cboSymbol_LostFocus);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(189, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 14);
            this.label4.TabIndex = 8;
            this.label4.Text = "Expiry Date:";
            // 
            // cboExpiry
            // 
            this.cboExpiry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpiry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboExpiry.FormattingEnabled = true;
            this.cboExpiry.Location = new System.Drawing.Point(189, 22);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(105, 22);
            this.cboExpiry.TabIndex = 1;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            // 
            // cboStrike
            // 
            this.cboStrike.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStrike.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboStrike.FormattingEnabled = true;
            this.cboStrike.Location = new System.Drawing.Point(353, 22);
            this.cboStrike.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(86, 22);
            this.cboStrike.TabIndex = 3;
            this.cboStrike.SelectedIndexChanged += new System.EventHandler(this.cboStrike_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(353, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "Strike:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(300, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 14);
            this.label5.TabIndex = 9;
            this.label5.Text = "Op Type:";
            // 
            // cboOptionType
            // 
            this.cboOptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptionType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboOptionType.FormattingEnabled = true;
            this.cboOptionType.Location = new System.Drawing.Point(300, 22);
            this.cboOptionType.Name = "cboOptionType";
            this.cboOptionType.Size = new System.Drawing.Size(47, 22);
            this.cboOptionType.TabIndex = 2;
            this.cboOptionType.SelectedIndexChanged += new System.EventHandler(this.cboOptionType_SelectedIndexChanged);
            // 
            // pnlTable
            // 
            this.pnlTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTable.Location = new System.Drawing.Point(7, 102);
            this.pnlTable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(832, 160);
            this.pnlTable.TabIndex = 10;
            // 
            // lblTotPL
            // 
            this.lblTotPL.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTotPL.AutoSize = true;
            this.lblTotPL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotPL.Location = new System.Drawing.Point(717, 270);
            this.lblTotPL.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.lblTotPL.Name = "lblTotPL";
            this.lblTotPL.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblTotPL.Size = new System.Drawing.Size(121, 14);
            this.lblTotPL.TabIndex = 11;
            this.lblTotPL.Text = "Net Profit/Loss: 0.00";
            // 
            // OptionPayOffCus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cTableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionPayOffCus";
            this.Size = new System.Drawing.Size(846, 530);
            this.contextMenuStrip1.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.cToolStripPanel1.ResumeLayout(false);
            this.cToolStripPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.ComboBox cboStrategySubType;
        private System.Windows.Forms.ComboBox cboStrategyType;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cboStrike;
        private System.Windows.Forms.ComboBox cboOptionType;
        private System.Windows.Forms.ComboBox cboExpiry;
        private Core.SearchableComboBox cboSymbol;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnCompute;
        private Core.InputQuantity txtLotQty;
        private Core.CLabel label7;
        private Core.CLabel label6;
        private Core.CLabel label5;
        private Core.CLabel label4;
        private Core.CLabel label3;
        private Core.CPanel panel2;
        private Core.CPanel panel3;
        private System.Windows.Forms.ComboBox cboXch;
        private Core.CLabel label8;
        private Core.CPanel pnlTable;
        private System.Windows.Forms.ComboBox cboBuySell;
        private Core.CLabel label9;
        private System.Windows.Forms.Button btnEditRow;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripBearish;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private Core.CLabel lblStrategy;
        private Core.CToolStripPanel cToolStripPanel1;
        private Core.CToolStrip cToolStrip1;
        private System.Windows.Forms.Button btnOptionChain;
        private Core.CLabel lblUnderlyingPrice;
        private Core.CLabel lblTotPL;
    }
}
