namespace Prog
{
    partial class FrmCustomIndexChart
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.textAnnotation1 = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.panel1 = new Core.CPanel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lblseltype = new Core.CLabel();
            this.rdoColChart = new Core.CRadioButton();
            this.rdoLineChart = new Core.CRadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblseltype, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rdoColChart, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.rdoLineChart, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(677, 294);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.chart1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(677, 294);
            this.panel1.TabIndex = 2;
            // 
            // chart1
            // 
            this.textAnnotation1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.textAnnotation1.Name = "TextAnnotation1";
            this.textAnnotation1.Text = "Growth since inspection: 00.00%";
            this.textAnnotation1.X = 10;
            this.textAnnotation1.Y = 3;
            this.textAnnotation1.AnchorX = 10;
            this.textAnnotation1.AnchorY = 3;
            this.textAnnotation1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            this.textAnnotation1.AnchorAlignment = System.Drawing.ContentAlignment.TopLeft;

            this.chart1.Annotations.Add(this.textAnnotation1);
            this.chart1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.chart1.BorderlineColor = System.Drawing.Color.DarkGray;
            this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisX.LabelAutoFitMinFontSize = 8;
            chartArea1.AxisX.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY.MaximumAutoSize = 25F;
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea1.Name = "ChartAreaEodDaily";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 100F;
            chartArea1.Position.Width = 99F;
            chartArea1.ShadowColor = System.Drawing.Color.Transparent;
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.Cursor = System.Windows.Forms.Cursors.Default;

            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Margin = new System.Windows.Forms.Padding(0);
            this.chart1.Name = "chart1";
            series1.BackImageTransparentColor = System.Drawing.Color.LightGray;
            series1.ChartArea = "ChartAreaEodDaily";
            series1.Color = System.Drawing.Color.RoyalBlue;
            series1.CustomProperties = "PointWidth=0.5";
            series1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series1.IsVisibleInLegend = false;
            series1.Name = "Daily History MCap";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(677, 294);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Chart1_MouseClick);
            this.chart1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Chart1_MouseDoubleClick);

            // 
            // lblseltype
            // 
            this.lblseltype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblseltype.AutoSize = true;
            this.lblseltype.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblseltype.ForeColor = System.Drawing.Color.Black;
            this.lblseltype.Location = new System.Drawing.Point(0, 0);
            this.lblseltype.Margin = new System.Windows.Forms.Padding(0);
            this.lblseltype.Name = "lblseltype";
            this.lblseltype.Size = new System.Drawing.Size(72, 1);
            this.lblseltype.TabIndex = 3;
            this.lblseltype.Text = "Chart Type :";
            // 
            // rdoColChart
            // 
            this.rdoColChart.AutoSize = true;
            this.rdoColChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rdoColChart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoColChart.ForeColor = System.Drawing.Color.Black;
            this.rdoColChart.Location = new System.Drawing.Point(78, 0);
            this.rdoColChart.Margin = new System.Windows.Forms.Padding(0);
            this.rdoColChart.Name = "rdoColChart";
            this.rdoColChart.Size = new System.Drawing.Size(82, 1);
            this.rdoColChart.TabIndex = 4;
            this.rdoColChart.TabStop = true;
            this.rdoColChart.Text = "Column Chart";
            this.rdoColChart.UseVisualStyleBackColor = true;
            this.rdoColChart.CheckedChanged += new System.EventHandler(this.rdoColChart_CheckedChanged);
            // 
            // rdoLineChart
            // 
            this.rdoLineChart.AutoSize = true;
            this.rdoLineChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rdoLineChart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoLineChart.ForeColor = System.Drawing.Color.Black;
            this.rdoLineChart.Location = new System.Drawing.Point(160, 0);
            this.rdoLineChart.Margin = new System.Windows.Forms.Padding(0);
            this.rdoLineChart.Name = "rdoLineChart";
            this.rdoLineChart.Size = new System.Drawing.Size(74, 1);
            this.rdoLineChart.TabIndex = 5;
            this.rdoLineChart.TabStop = true;
            this.rdoLineChart.Text = "Line Chart";
            this.rdoLineChart.UseVisualStyleBackColor = true;
            // 
            // FrmCustomIndexChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 294);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrmCustomIndexChart";
            this.Text = "FrmCustomIndexChart";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Core.CLabel lblseltype;
        private Core.CRadioButton rdoColChart;
        private Core.CRadioButton rdoLineChart;
        private System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotation1;

    }
}
