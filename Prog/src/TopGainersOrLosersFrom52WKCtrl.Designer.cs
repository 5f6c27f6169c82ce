using System.ComponentModel;
using System.Windows.Forms;

namespace Prog
{
    partial class TopGainersOrLosersFrom52WKCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTbl = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cbMarket = new System.Windows.Forms.ComboBox();
            this.cbIndex = new System.Windows.Forms.ComboBox();
            this.applyBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gainersBtn = new Core.RoundedBtn();
            this.losersBtn = new Core.RoundedBtn();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTbl
            // 
            this.pnlTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTbl.Location = new System.Drawing.Point(3, 43);
            this.pnlTbl.Name = "pnlTbl";
            this.pnlTbl.Size = new System.Drawing.Size(802, 407);
            this.pnlTbl.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlTbl, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(808, 453);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 174F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.cbMarket, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbIndex, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.applyBtn, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(802, 34);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // cbMarket
            // 
            this.cbMarket.FormattingEnabled = true;
            this.cbMarket.ItemHeight = 13;
            this.cbMarket.Location = new System.Drawing.Point(3, 5);
            this.cbMarket.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbMarket.Name = "cbMarket";
            this.cbMarket.Size = new System.Drawing.Size(114, 21);
            this.cbMarket.TabIndex = 0;
            this.cbMarket.SelectedIndexChanged += new System.EventHandler(this.cbMarket_SelectedIndexChanged);
            // 
            // cbIndex
            // 
            this.cbIndex.FormattingEnabled = true;
            this.cbIndex.ItemHeight = 13;
            this.cbIndex.Location = new System.Drawing.Point(123, 5);
            this.cbIndex.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.cbIndex.Name = "cbIndex";
            this.cbIndex.Size = new System.Drawing.Size(168, 21);
            this.cbIndex.TabIndex = 1;
            this.cbIndex.SelectedIndexChanged += new System.EventHandler(this.cbIndex_SelectedIndexChanged);
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(297, 5);
            this.applyBtn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(75, 23);
            this.applyBtn.TabIndex = 2;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = false;
            this.applyBtn.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gainersBtn);
            this.panel1.Controls.Add(this.losersBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(470, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(329, 28);
            this.panel1.TabIndex = 7;
            // 
            // gainersBtn
            // 
            this.gainersBtn.BackColor = System.Drawing.Color.LightGray;
            this.gainersBtn.BorderColor = System.Drawing.Color.White;
            this.gainersBtn.BorderRadius = 6;
            this.gainersBtn.BorderWidth = 0;
            this.gainersBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gainersBtn.Dock = System.Windows.Forms.DockStyle.Left;
            this.gainersBtn.FlatAppearance.BorderSize = 0;
            this.gainersBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gainersBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gainersBtn.ForeColor = System.Drawing.Color.Black;
            this.gainersBtn.Location = new System.Drawing.Point(0, 0);
            this.gainersBtn.Name = "gainersBtn";
            this.gainersBtn.Size = new System.Drawing.Size(166, 28);
            this.gainersBtn.TabIndex = 7;
            this.gainersBtn.Text = "Top gainers from 52 WKL";
            this.gainersBtn.UseVisualStyleBackColor = false;
            this.gainersBtn.Click += new System.EventHandler(this.gainersBtn_Click);
            // 
            // losersBtn
            // 
            this.losersBtn.BackColor = System.Drawing.Color.LightGray;
            this.losersBtn.BorderColor = System.Drawing.Color.Empty;
            this.losersBtn.BorderRadius = 4;
            this.losersBtn.BorderWidth = 0;
            this.losersBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.losersBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.losersBtn.FlatAppearance.BorderSize = 0;
            this.losersBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.losersBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.losersBtn.ForeColor = System.Drawing.Color.Black;
            this.losersBtn.Location = new System.Drawing.Point(176, 0);
            this.losersBtn.Name = "losersBtn";
            this.losersBtn.Size = new System.Drawing.Size(153, 28);
            this.losersBtn.TabIndex = 6;
            this.losersBtn.Text = "Top losers from 52 WKH";
            this.losersBtn.UseVisualStyleBackColor = false;
            this.losersBtn.Click += new System.EventHandler(this.losersBtn_Click);
            // 
            // TopGainersOrLosersFrom52WKCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TopGainersOrLosersFrom52WKCtrl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(814, 459);
            this.Load += new System.EventHandler(this.Form_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
        private Panel pnlTbl;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private ComboBox cbMarket;
        private ComboBox cbIndex;
        private Button applyBtn;
        private Panel panel1;
        private Core.RoundedBtn gainersBtn;
        private Core.RoundedBtn losersBtn;
    }
}
