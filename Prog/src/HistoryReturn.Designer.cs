using Core;

namespace Prog
{
    partial class HistoryReturn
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.panel1 = new Core.CPanel();
            this.cspliconhisreturn = new Core.CSplitContainer();
            this.cPanel1 = new Core.CPanel();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblcharttype = new Core.CLabel();
            this.rdoLineChart = new Core.CRadioButton();
            this.rdoColChart = new Core.CRadioButton();
            this.TableContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cspliconhisreturn)).BeginInit();
            this.cspliconhisreturn.Panel2.SuspendLayout();
            this.cspliconhisreturn.SuspendLayout();
            this.cPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(678, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Size = new System.Drawing.Size(678, 323);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.Controls.Add(this.cspliconhisreturn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(674, 319);
            this.panel1.TabIndex = 0;
            // 
            // cspliconhisreturn
            // 
            this.cspliconhisreturn.AllowDrop = true;
            this.cspliconhisreturn.BackColor = System.Drawing.SystemColors.Control;
            this.cspliconhisreturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cspliconhisreturn.Location = new System.Drawing.Point(0, 0);
            this.cspliconhisreturn.Name = "cspliconhisreturn";
            this.cspliconhisreturn.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cspliconhisreturn.Panel2
            // 
            this.cspliconhisreturn.Panel2.Controls.Add(this.cPanel1);
            this.cspliconhisreturn.Size = new System.Drawing.Size(674, 319);
            this.cspliconhisreturn.SplitterDistance = 166;
            this.cspliconhisreturn.SplitterWidth = 5;
            this.cspliconhisreturn.TabIndex = 0;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.cPanel1.Controls.Add(this.chart1);
            this.cPanel1.Controls.Add(this.tableLayoutPanel1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(674, 148);
            this.cPanel1.TabIndex = 1;
            // 
            // chart1
            // 
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea2.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea2.AxisX.MajorTickMark.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.MinorTickMark.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisX.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisX2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartArea2.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea2.AxisY.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea2.BorderColor = System.Drawing.Color.DarkGray;
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 84.27526F;
            chartArea2.InnerPlotPosition.Width = 95F;
            chartArea2.InnerPlotPosition.X = 5F;
            chartArea2.InnerPlotPosition.Y = 5F;
            chartArea2.Name = "ChartArea1";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 100F;
            chartArea2.Position.Width = 98F;
            chartArea2.Position.X = 1F;
            this.chart1.ChartAreas.Add(chartArea2);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(0, 24);
            this.chart1.Margin = new System.Windows.Forms.Padding(0);
            this.chart1.Name = "chart1";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            series2.IsVisibleInLegend = false;
            series2.Name = "Series1";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            this.chart1.Series.Add(series2);
            this.chart1.Size = new System.Drawing.Size(674, 124);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.17192F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.03725F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.79083F));
            this.tableLayoutPanel1.Controls.Add(this.lblcharttype, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rdoLineChart, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.rdoColChart, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(674, 24);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lblcharttype
            // 
            this.lblcharttype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblcharttype.AutoSize = true;
            this.lblcharttype.Location = new System.Drawing.Point(3, 0);
            this.lblcharttype.Name = "lblcharttype";
            this.lblcharttype.Size = new System.Drawing.Size(59, 24);
            this.lblcharttype.TabIndex = 0;
            this.lblcharttype.Text = "Chart Type :";
            this.lblcharttype.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // rdoLineChart
            // 
            this.rdoLineChart.AutoSize = true;
            this.rdoLineChart.Location = new System.Drawing.Point(158, 3);
            this.rdoLineChart.Name = "rdoLineChart";
            this.rdoLineChart.Size = new System.Drawing.Size(70, 17);
            this.rdoLineChart.TabIndex = 2;
            this.rdoLineChart.Text = "LineChart";
            this.rdoLineChart.UseVisualStyleBackColor = false;
            // 
            // rdoColChart
            // 
            this.rdoColChart.AutoSize = true;
            this.rdoColChart.Checked = true;
            this.rdoColChart.Location = new System.Drawing.Point(71, 3);
            this.rdoColChart.Name = "rdoColChart";
            this.rdoColChart.Size = new System.Drawing.Size(81, 17);
            this.rdoColChart.TabIndex = 1;
            this.rdoColChart.TabStop = true;
            this.rdoColChart.Text = "ColumnChart";
            this.rdoColChart.UseVisualStyleBackColor = true;
            this.rdoColChart.CheckedChanged += new System.EventHandler(this.rdoColChart_CheckedChanged);
            // 
            // HistoryReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HistoryReturn";
            this.Size = new System.Drawing.Size(678, 347);
            this.TableContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.cspliconhisreturn.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cspliconhisreturn)).EndInit();
            this.cspliconhisreturn.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CPanel panel1;
        private CSplitContainer cspliconhisreturn;
        private CPanel cPanel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblcharttype;
        private CRadioButton rdoLineChart;
        private CRadioButton rdoColChart;
    }
}
