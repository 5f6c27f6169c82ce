namespace Prog
{
    partial class IndexIndicatorUC
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chartPie = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartPie2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartBar = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartLine = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cFlowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.lblUpdataTime = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cboIndices = new System.Windows.Forms.ComboBox();
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.pnlHelp = new Core.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.chartPie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPie2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLine)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.cFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartPie
            // 
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.Inclination = 45;
            chartArea1.Area3DStyle.Rotation = 45;
            chartArea1.Name = "ChartArea1";
            this.chartPie.ChartAreas.Add(chartArea1);
            this.chartPie.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            legend1.Title = "Market Breadth";
            legend1.TitleFont = new System.Drawing.Font("Segoe UI", 8F);
            this.chartPie.Legends.Add(legend1);
            this.chartPie.Location = new System.Drawing.Point(250, 38);
            this.chartPie.Margin = new System.Windows.Forms.Padding(0);
            this.chartPie.Name = "chartPie";
            this.chartPie.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.CustomProperties = "PieStartAngle=270";
            series1.Legend = "Legend1";
            series1.Name = "NearHighLow";
            this.chartPie.Series.Add(series1);
            this.chartPie.Size = new System.Drawing.Size(250, 189);
            this.chartPie.TabIndex = 0;
            // 
            // chartPie2
            // 
            this.chartPie2.Location = new System.Drawing.Point(0, 0);
            this.chartPie2.Name = "chartPie2";
            this.chartPie2.Size = new System.Drawing.Size(300, 300);
            this.chartPie2.TabIndex = 0;
            // 
            // chartBar
            // 
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 80F;
            chartArea2.InnerPlotPosition.Width = 95F;
            chartArea2.InnerPlotPosition.X = 5F;
            chartArea2.InnerPlotPosition.Y = 6F;
            chartArea2.Name = "ChartArea1";
            this.chartBar.ChartAreas.Add(chartArea2);
            this.chartBar.Dock = System.Windows.Forms.DockStyle.Fill;
            legend2.Name = "Legend1";
            legend2.TitleFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.chartBar.Legends.Add(legend2);
            this.chartBar.Location = new System.Drawing.Point(0, 227);
            this.chartBar.Margin = new System.Windows.Forms.Padding(0);
            this.chartBar.Name = "chartBar";
            this.chartBar.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            series2.ChartArea = "ChartArea1";
            series2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            series2.Legend = "Legend1";
            series2.Name = "NearHighCount";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "NearLowCount";
            this.chartBar.Series.Add(series2);
            this.chartBar.Series.Add(series3);
            this.chartBar.Size = new System.Drawing.Size(250, 189);
            this.chartBar.TabIndex = 1;
            // 
            // chartLine
            // 
            chartArea3.AxisX.IsLabelAutoFit = false;
            chartArea3.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea3.AxisX2.IsLabelAutoFit = false;
            chartArea3.AxisX2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea3.AxisY.IsLabelAutoFit = false;
            chartArea3.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea3.AxisY2.IsLabelAutoFit = false;
            chartArea3.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea3.InnerPlotPosition.Auto = false;
            chartArea3.InnerPlotPosition.Height = 80F;
            chartArea3.InnerPlotPosition.Width = 95F;
            chartArea3.InnerPlotPosition.X = 5F;
            chartArea3.InnerPlotPosition.Y = 6F;
            chartArea3.Name = "ChartArea1";
            this.chartLine.ChartAreas.Add(chartArea3);
            this.chartLine.Dock = System.Windows.Forms.DockStyle.Fill;
            legend3.Name = "Legend1";
            this.chartLine.Legends.Add(legend3);
            this.chartLine.Location = new System.Drawing.Point(250, 227);
            this.chartLine.Margin = new System.Windows.Forms.Padding(0);
            this.chartLine.Name = "chartLine";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Legend = "Legend1";
            series4.Name = "lineHigh";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Legend = "Legend1";
            series5.Name = "lineAvg";
            this.chartLine.Series.Add(series4);
            this.chartLine.Series.Add(series5);
            this.chartLine.Size = new System.Drawing.Size(250, 189);
            this.chartLine.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cTableLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chartPie, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chartBar, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chartLine, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 416);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.SetColumnSpan(this.cTableLayoutPanel1, 2);
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.cTableLayoutPanel1.Controls.Add(this.cFlowLayoutPanel1, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.btnRefresh, 5, 0);
            this.cTableLayoutPanel1.Controls.Add(this.cboIndices, 4, 0);
            this.cTableLayoutPanel1.Controls.Add(this.cboXch, 3, 0);
            this.cTableLayoutPanel1.Controls.Add(this.pnlHelp, 6, 0);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 1;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(497, 38);
            this.cTableLayoutPanel1.TabIndex = 3;
            // 
            // cFlowLayoutPanel1
            // 
            this.cFlowLayoutPanel1.Controls.Add(this.lblUpdataTime);
            this.cFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.cFlowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cFlowLayoutPanel1.Name = "cFlowLayoutPanel1";
            this.cFlowLayoutPanel1.Size = new System.Drawing.Size(200, 38);
            this.cFlowLayoutPanel1.TabIndex = 0;
            // 
            // lblUpdataTime
            // 
            this.lblUpdataTime.AutoSize = true;
            this.lblUpdataTime.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblUpdataTime.Location = new System.Drawing.Point(3, 23);
            this.lblUpdataTime.Margin = new System.Windows.Forms.Padding(3, 0, 3, 12);
            this.lblUpdataTime.Name = "lblUpdataTime";
            this.lblUpdataTime.Size = new System.Drawing.Size(100, 13);
            this.lblUpdataTime.TabIndex = 5;
            this.lblUpdataTime.Text = "Last updated Time";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(400, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(64, 32);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "OK";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cboIndices
            // 
            this.cboIndices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIndices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboIndices.FormattingEnabled = true;
            this.cboIndices.Location = new System.Drawing.Point(270, 4);
            this.cboIndices.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.cboIndices.Name = "cboIndices";
            this.cboIndices.Size = new System.Drawing.Size(121, 22);
            this.cboIndices.TabIndex = 1;
            // 
            // cboXch
            // 
            this.cboXch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(202, 8);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(60, 22);
            this.cboXch.TabIndex = 2;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // pnlHelp
            // 
            this.pnlHelp.BorderColor = System.Drawing.Color.Transparent;
            this.pnlHelp.BorderRadius = 0;
            this.pnlHelp.BorderWidth = 1;
            this.pnlHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHelp.Location = new System.Drawing.Point(467, 3);
            this.pnlHelp.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlHelp.Name = "pnlHelp";
            this.pnlHelp.Size = new System.Drawing.Size(30, 35);
            this.pnlHelp.TabIndex = 3;
            // 
            // IndexIndicatorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IndexIndicatorUC";
            this.Size = new System.Drawing.Size(500, 416);
            ((System.ComponentModel.ISupportInitialize)(this.chartPie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPie2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLine)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cFlowLayoutPanel1.ResumeLayout(false);
            this.cFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chartPie;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPie2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartBar;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartLine;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ComboBox cboIndices;
        private System.Windows.Forms.ComboBox cboXch;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private Core.CPanel pnlHelp;
        private Core.CFlowLayoutPanel cFlowLayoutPanel1;
        private System.Windows.Forms.Label lblUpdataTime;
    }
}
