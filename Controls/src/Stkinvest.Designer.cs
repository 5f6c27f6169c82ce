using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Controls
{
    partial class Stkinvest
    {
        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel label1;
        private CLabel label2;
        private CLabel label3;
        private CLabel label4;
        private CLabel label5;
        private TextBox txtSymbol5;
        private TextBox txtSymbol4;
        private TextBox txtSymbol3;
        private TextBox txtSymbol2;
        private TextBox txtSymbol;
        private Button button3;
        private Button button2;
        private Button button1;
        private Button tbnSymSelection;
        private Button button4;
        private CPanel panel1;
        private CFlowLayoutPanel flowLayoutPanel1;
        private CLabel label6;
        private CLabel label7;
        private Button Btncal;
        private CLabel label8;
        private FloatValues Investamount;
        private TextBox txtSymbol6;
        private TextBox txtSymbol7;
        private TextBox txtSymbol8;
        private TextBox txtSymbol9;
        private TextBox txtSymbol10;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;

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
            this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.button3 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.tbnSymSelection = new Button();
            this.txtSymbol5 = new TextBox();
            this.txtSymbol4 = new TextBox();
            this.txtSymbol3 = new TextBox();
            this.txtSymbol2 = new TextBox();
            this.txtSymbol = new TextBox();
            this.label1 = new CLabel();
            this.label2 = new CLabel();
            this.label3 = new CLabel();
            this.label4 = new CLabel();
            this.label5 = new CLabel();
            this.button4 = new Button();
            this.panel1 = new CPanel();
            this.flowLayoutPanel1 = new CFlowLayoutPanel(this.components);
            this.label6 = new CLabel();
            this.Investamount = new FloatValues();
            this.label7 = new CLabel();
            this.label8 = new CLabel();
            this.txtSymbol6 = new TextBox();
            this.txtSymbol7 = new TextBox();
            this.txtSymbol8 = new TextBox();
            this.txtSymbol9 = new TextBox();
            this.txtSymbol10 = new TextBox();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button7 = new Button();
            this.button8 = new Button();
            this.button9 = new Button();
            this.Btncal = new Button();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new Size(651, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = SystemColors.Control;
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new Point(0, 28);
            this.TableContainer.Size = new Size(651, 419);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 221F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 214F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 123F));
            this.tableLayoutPanel1.Controls.Add(this.button3, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.button2, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.button1, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbnSymSelection, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol5, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.button4, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol6, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol7, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol8, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol9, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtSymbol10, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.button5, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.button6, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.button7, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.button8, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.button9, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.Btncal, 4, 6);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(647, 415);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Left;
            this.button3.Location = new Point(316, 137);
            this.button3.Margin = new Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new Size(25, 20);
            this.button3.TabIndex = 13;
            this.button3.Text = "...";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Left;
            this.button2.Location = new Point(316, 104);
            this.button2.Margin = new Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new Size(25, 20);
            this.button2.TabIndex = 12;
            this.button2.Text = "...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Left;
            this.button1.Location = new Point(316, 70);
            this.button1.Margin = new Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(25, 20);
            this.button1.TabIndex = 11;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbnSymSelection
            // 
            this.tbnSymSelection.Anchor = AnchorStyles.Left;
            this.tbnSymSelection.Location = new Point(316, 36);
            this.tbnSymSelection.Margin = new Padding(0);
            this.tbnSymSelection.Name = "tbnSymSelection";
            this.tbnSymSelection.Size = new Size(25, 20);
            this.tbnSymSelection.TabIndex = 10;
            this.tbnSymSelection.Text = "...";
            this.tbnSymSelection.UseVisualStyleBackColor = true;
            this.tbnSymSelection.Click += new System.EventHandler(this.tbnSymSelection_Click);
            // 
            // txtSymbol5
            // 
            this.txtSymbol5.Anchor = AnchorStyles.Left;
            this.txtSymbol5.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol5.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol5.Location = new Point(95, 171);
            this.txtSymbol5.Margin = new Padding(0);
            this.txtSymbol5.Name = "txtSymbol5";
            this.txtSymbol5.Size = new Size(206, 20);
            this.txtSymbol5.TabIndex = 9;
            // 
            // txtSymbol4
            // 
            this.txtSymbol4.Anchor = AnchorStyles.Left;
            this.txtSymbol4.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol4.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol4.Location = new Point(95, 137);
            this.txtSymbol4.Margin = new Padding(0);
            this.txtSymbol4.Name = "txtSymbol4";
            this.txtSymbol4.Size = new Size(206, 20);
            this.txtSymbol4.TabIndex = 8;
            // 
            // txtSymbol3
            // 
            this.txtSymbol3.AcceptsReturn = true;
            this.txtSymbol3.Anchor = AnchorStyles.Left;
            this.txtSymbol3.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol3.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol3.Location = new Point(95, 104);
            this.txtSymbol3.Margin = new Padding(0);
            this.txtSymbol3.Name = "txtSymbol3";
            this.txtSymbol3.Size = new Size(206, 20);
            this.txtSymbol3.TabIndex = 7;
            // 
            // txtSymbol2
            // 
            this.txtSymbol2.Anchor = AnchorStyles.Left;
            this.txtSymbol2.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol2.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol2.Location = new Point(95, 70);
            this.txtSymbol2.Margin = new Padding(0);
            this.txtSymbol2.Name = "txtSymbol2";
            this.txtSymbol2.Size = new Size(206, 20);
            this.txtSymbol2.TabIndex = 6;
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = AnchorStyles.Left;
            this.txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol.Location = new Point(95, 36);
            this.txtSymbol.Margin = new Padding(0);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new Size(206, 20);
            this.txtSymbol.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(3, 39);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select scrip";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(3, 73);
            this.label2.Name = "label2";
            this.label2.Size = new Size(72, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Select scrip";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(3, 107);
            this.label3.Name = "label3";
            this.label3.Size = new Size(72, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Select scrip";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(3, 140);
            this.label4.Name = "label4";
            this.label4.Size = new Size(72, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "Select scrip";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(3, 174);
            this.label5.Name = "label5";
            this.label5.Size = new Size(72, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "Select scrip";
            // 
            // button4
            // 
            this.button4.Anchor = AnchorStyles.Left;
            this.button4.Location = new Point(316, 171);
            this.button4.Margin = new Padding(0);
            this.button4.Name = "button4";
            this.button4.Size = new Size(25, 20);
            this.button4.TabIndex = 14;
            this.button4.Text = "...";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 7);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 246);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(720, 166);
            this.panel1.TabIndex = 15;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 5);
            this.flowLayoutPanel1.Controls.Add(this.label6);
            this.flowLayoutPanel1.Controls.Add(this.Investamount);
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Font = new Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(377, 24);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(3, 6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(128, 14);
            this.label6.TabIndex = 0;
            this.label6.Text = "If you had invested Rs";
            // 
            // Investamount
            // 
            this.Investamount.Location = new Point(137, 3);
            this.Investamount.MaxLength = 10;
            this.Investamount.Name = "Investamount";
            this.Investamount.Size = new Size(93, 20);
            this.Investamount.TabIndex = 3;
            this.Investamount.TextAlign = HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(236, 6);
            this.label7.Name = "label7";
            this.label7.Size = new Size(130, 14);
            this.label7.TabIndex = 2;
            this.label7.Text = "in the following scrips";
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label8, 3);
            this.label8.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(3, 214);
            this.label8.Name = "label8";
            this.label8.Size = new Size(250, 14);
            this.label8.TabIndex = 18;
            this.label8.Text = "The Invested amount would be  as follows...";
            // 
            // txtSymbol6
            // 
            this.txtSymbol6.Anchor = AnchorStyles.Left;
            this.txtSymbol6.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol6.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol6.Location = new Point(354, 36);
            this.txtSymbol6.Margin = new Padding(0);
            this.txtSymbol6.Name = "txtSymbol6";
            this.txtSymbol6.Size = new Size(204, 20);
            this.txtSymbol6.TabIndex = 24;
            // 
            // txtSymbol7
            // 
            this.txtSymbol7.Anchor = AnchorStyles.Left;
            this.txtSymbol7.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol7.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol7.Location = new Point(354, 70);
            this.txtSymbol7.Margin = new Padding(0);
            this.txtSymbol7.Name = "txtSymbol7";
            this.txtSymbol7.Size = new Size(204, 20);
            this.txtSymbol7.TabIndex = 25;
            // 
            // txtSymbol8
            // 
            this.txtSymbol8.Anchor = AnchorStyles.Left;
            this.txtSymbol8.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol8.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol8.Location = new Point(354, 104);
            this.txtSymbol8.Margin = new Padding(0);
            this.txtSymbol8.Name = "txtSymbol8";
            this.txtSymbol8.Size = new Size(204, 20);
            this.txtSymbol8.TabIndex = 26;
            // 
            // txtSymbol9
            // 
            this.txtSymbol9.Anchor = AnchorStyles.Left;
            this.txtSymbol9.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol9.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol9.Location = new Point(354, 137);
            this.txtSymbol9.Margin = new Padding(0);
            this.txtSymbol9.Name = "txtSymbol9";
            this.txtSymbol9.Size = new Size(204, 20);
            this.txtSymbol9.TabIndex = 27;
            // 
            // txtSymbol10
            // 
            this.txtSymbol10.Anchor = AnchorStyles.Left;
            this.txtSymbol10.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtSymbol10.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSymbol10.Location = new Point(354, 171);
            this.txtSymbol10.Margin = new Padding(0);
            this.txtSymbol10.Name = "txtSymbol10";
            this.txtSymbol10.Size = new Size(204, 20);
            this.txtSymbol10.TabIndex = 28;
            // 
            // button5
            // 
            this.button5.Anchor = AnchorStyles.Left;
            this.button5.Location = new Point(568, 36);
            this.button5.Margin = new Padding(0);
            this.button5.Name = "button5";
            this.button5.Size = new Size(25, 20);
            this.button5.TabIndex = 29;
            this.button5.Text = "...";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Anchor = AnchorStyles.Left;
            this.button6.Location = new Point(568, 70);
            this.button6.Margin = new Padding(0);
            this.button6.Name = "button6";
            this.button6.Size = new Size(25, 20);
            this.button6.TabIndex = 30;
            this.button6.Text = "...";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Anchor = AnchorStyles.Left;
            this.button7.Location = new Point(568, 104);
            this.button7.Margin = new Padding(0);
            this.button7.Name = "button7";
            this.button7.Size = new Size(25, 20);
            this.button7.TabIndex = 31;
            this.button7.Text = "...";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Anchor = AnchorStyles.Left;
            this.button8.Location = new Point(568, 137);
            this.button8.Margin = new Padding(0);
            this.button8.Name = "button8";
            this.button8.Size = new Size(25, 20);
            this.button8.TabIndex = 32;
            this.button8.Text = "...";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.Anchor = AnchorStyles.Left;
            this.button9.Location = new Point(568, 171);
            this.button9.Margin = new Padding(0);
            this.button9.Name = "button9";
            this.button9.Size = new Size(25, 20);
            this.button9.TabIndex = 33;
            this.button9.Text = "...";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // Btncal
            // 
            this.Btncal.Anchor = AnchorStyles.Left;
            this.Btncal.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Btncal.Location = new Point(354, 211);
            this.Btncal.Margin = new Padding(0);
            this.Btncal.Name = "Btncal";
            this.Btncal.Size = new Size(65, 20);
            this.Btncal.TabIndex = 17;
            this.Btncal.Text = "Calculate";
            this.Btncal.UseVisualStyleBackColor = true;
            this.Btncal.Click += new System.EventHandler(this.Btncal_Click);
            // 
            // Stkinvest
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "Stkinvest";
            this.Size = new Size(651, 447);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
