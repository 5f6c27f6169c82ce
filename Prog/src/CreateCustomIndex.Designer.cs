using System.ComponentModel;
using System.Windows.Forms;
using Controls;
using Core;

namespace Prog
{
    partial class CreateCustomIndex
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
            this.tblLayoutMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new Core.CPanel();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.btnAddSymbol = new System.Windows.Forms.Button();
            this.btnReCompute = new System.Windows.Forms.Button();
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.cboSymbolName = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.pnlBottom = new Core.CPanel();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.cboBaseValue = new System.Windows.Forms.ComboBox();
            this.lblAlertName = new Core.CLabel();
            this.txtAlertName = new System.Windows.Forms.TextBox();
            this.lblValue = new Core.CLabel();
            this.btnSaveIndex = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlTbl = new Core.CPanel();
            this.cPanel1 = new Core.CPanel();
            this.img = new System.Windows.Forms.StatusStrip();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPremiumSum = new Core.CLabel();
            this.lblTotMktCap = new Core.CLabel();
            this.tblLayoutMainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutMainPanel
            // 
            this.tblLayoutMainPanel.ColumnCount = 1;
            this.tblLayoutMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutMainPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tblLayoutMainPanel.Controls.Add(this.pnlBottom, 0, 3);
            this.tblLayoutMainPanel.Controls.Add(this.pnlTbl, 0, 1);
            this.tblLayoutMainPanel.Controls.Add(this.cPanel1, 0, 2);
            this.tblLayoutMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutMainPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblLayoutMainPanel.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutMainPanel.Name = "tblLayoutMainPanel";
            this.tblLayoutMainPanel.RowCount = 4;
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutMainPanel.Size = new System.Drawing.Size(610, 330);
            this.tblLayoutMainPanel.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.txtSymbol);
            this.pnlTop.Controls.Add(this.btnAddSymbol);
            this.pnlTop.Controls.Add(this.btnReCompute);
            this.pnlTop.Controls.Add(this.cboXch);
            this.pnlTop.Controls.Add(this.cboSymbolName);
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTop.Size = new System.Drawing.Size(610, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Location = new System.Drawing.Point(69, 4);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(133, 20);
            this.txtSymbol.TabIndex = 9;
            // 
            // btnAddSymbol
            // 
            this.btnAddSymbol.Location = new System.Drawing.Point(287, 3);
            this.btnAddSymbol.Name = "btnAddSymbol";
            this.btnAddSymbol.Size = new System.Drawing.Size(100, 23);
            this.btnAddSymbol.TabIndex = 8;
            this.btnAddSymbol.Text = "Advance Search";
            this.btnAddSymbol.UseVisualStyleBackColor = true;
            this.btnAddSymbol.Click += new System.EventHandler(this.btnAddSymbol_Click);
            // 
            // btnReCompute
            // 
            this.btnReCompute.Location = new System.Drawing.Point(427, 4);
            this.btnReCompute.Name = "btnReCompute";
            this.btnReCompute.Size = new System.Drawing.Size(75, 23);
            this.btnReCompute.TabIndex = 7;
            this.btnReCompute.Text = "Re-compute";
            this.btnReCompute.UseVisualStyleBackColor = true;
            this.btnReCompute.Click += new System.EventHandler(this.btnReCompute_Click);
            // 
            // cboXch
            // 
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(3, 3);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(60, 22);
            this.cboXch.TabIndex = 6;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // cboSymbolName
            // 
            this.cboSymbolName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboSymbolName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSymbolName.FormattingEnabled = true;
            this.cboSymbolName.Location = new System.Drawing.Point(393, 6);
            this.cboSymbolName.Name = "cboSymbolName";
            this.cboSymbolName.Size = new System.Drawing.Size(10, 22);
            this.cboSymbolName.TabIndex = 4;
            this.cboSymbolName.Visible = false;
            this.cboSymbolName.SelectedIndexChanged += new System.EventHandler(this.cboSymbolName_SelectedIndexChanged);
            this.cboSymbolName.TextUpdate += new System.EventHandler(this.cboSymbolName_TextUpdate);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(206, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(511, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.dtStartDate);
            this.pnlBottom.Controls.Add(this.cboBaseValue);
            this.pnlBottom.Controls.Add(this.lblAlertName);
            this.pnlBottom.Controls.Add(this.txtAlertName);
            this.pnlBottom.Controls.Add(this.lblValue);
            this.pnlBottom.Controls.Add(this.btnSaveIndex);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 300);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.Size = new System.Drawing.Size(610, 30);
            this.pnlBottom.TabIndex = 1;
            // 
            // dtStartDate
            // 
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtStartDate.Location = new System.Drawing.Point(160, 5);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(80, 20);
            this.dtStartDate.TabIndex = 7;
            this.dtStartDate.CloseUp += new System.EventHandler(this.dtStartDate_CloseUp);
            // 
            // cboBaseValue
            // 
            this.cboBaseValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaseValue.FormattingEnabled = true;
            this.cboBaseValue.Items.AddRange(new object[] {
            "100",
            "1000",
            "10000"});
            this.cboBaseValue.Location = new System.Drawing.Point(310, 5);
            this.cboBaseValue.Name = "cboBaseValue";
            this.cboBaseValue.Size = new System.Drawing.Size(90, 22);
            this.cboBaseValue.TabIndex = 6;
            this.cboBaseValue.SelectedIndexChanged += new System.EventHandler(this.cboBaseValue_SelectedIndexChanged);
            // 
            // lblAlertName
            // 
            this.lblAlertName.AutoSize = true;
            this.lblAlertName.Location = new System.Drawing.Point(3, 10);
            this.lblAlertName.Name = "lblAlertName";
            this.lblAlertName.Size = new System.Drawing.Size(34, 14);
            this.lblAlertName.TabIndex = 5;
            this.lblAlertName.Text = "Name";
            // 
            // txtAlertName
            // 
            this.txtAlertName.Location = new System.Drawing.Point(37, 6);
            this.txtAlertName.Name = "txtAlertName";
            this.txtAlertName.Size = new System.Drawing.Size(120, 20);
            this.txtAlertName.TabIndex = 4;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(250, 10);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(62, 14);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "Base Value";
            // 
            // btnSaveIndex
            // 
            this.btnSaveIndex.Location = new System.Drawing.Point(445, 3);
            this.btnSaveIndex.Name = "btnSaveIndex";
            this.btnSaveIndex.Size = new System.Drawing.Size(75, 23);
            this.btnSaveIndex.TabIndex = 1;
            this.btnSaveIndex.Text = "Save Index";
            this.btnSaveIndex.UseVisualStyleBackColor = true;
            this.btnSaveIndex.Click += new System.EventHandler(this.btnSaveIndex_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(526, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlTbl
            // 
            this.pnlTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTbl.Location = new System.Drawing.Point(0, 30);
            this.pnlTbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTbl.Name = "pnlTbl";
            this.pnlTbl.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTbl.Size = new System.Drawing.Size(610, 240);
            this.pnlTbl.TabIndex = 3;
            // 
            // cPanel1
            // 
            this.cPanel1.Controls.Add(this.img);
            this.cPanel1.Controls.Add(this.flowLayoutPanel1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 270);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(610, 30);
            this.cPanel1.TabIndex = 4;
            // 
            // img
            // 
            this.img.Dock = System.Windows.Forms.DockStyle.None;
            this.img.Location = new System.Drawing.Point(0, 2);
            this.img.Name = "img";
            this.img.Size = new System.Drawing.Size(202, 22);
            this.img.SizingGrip = false;
            this.img.TabIndex = 5;
            this.img.Text = "statusStrip1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel1.Controls.Add(this.lblPremiumSum);
            this.flowLayoutPanel1.Controls.Add(this.lblTotMktCap);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(300, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(310, 27);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // lblPremiumSum
            // 
            this.lblPremiumSum.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPremiumSum.AutoSize = true;
            this.lblPremiumSum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPremiumSum.Location = new System.Drawing.Point(208, 6);
            this.lblPremiumSum.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblPremiumSum.Name = "lblPremiumSum";
            this.lblPremiumSum.Size = new System.Drawing.Size(99, 14);
            this.lblPremiumSum.TabIndex = 2;
            this.lblPremiumSum.Text = "Total Symbols : 0";
            // 
            // lblTotMktCap
            // 
            this.lblTotMktCap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTotMktCap.AutoSize = true;
            this.lblTotMktCap.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotMktCap.Location = new System.Drawing.Point(106, 6);
            this.lblTotMktCap.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblTotMktCap.Name = "lblTotMktCap";
            this.lblTotMktCap.Size = new System.Drawing.Size(96, 14);
            this.lblTotMktCap.TabIndex = 3;
            this.lblTotMktCap.Text = "Total Mkt Cap : 0";
            // 
            // CreateCustomIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayoutMainPanel);
            this.Name = "CreateCustomIndex";
            this.Size = new System.Drawing.Size(610, 330);
            this.tblLayoutMainPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel tblLayoutMainPanel;
        private Core.CPanel pnlTop;
        private Button btnAdd;
        private Button btnRemove;
        private ComboBox cboSymbolName;
        private Core.CPanel pnlBottom;
        private Button btnCancel;
        private Button btnSaveIndex;
        private CLabel lblAlertName;
        private TextBox txtAlertName;
        private CLabel lblValue;
        private CLabel lblPremiumSum;
        private ComboBox cboXch;
        private Core.CPanel pnlTbl;
        private CLabel lblTotMktCap;
        private ComboBox cboBaseValue;
        private DateTimePicker dtStartDate;
        private Button btnReCompute;
        private Core.CPanel cPanel1;
        private StatusStrip img;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnAddSymbol;
        private TextBox txtSymbol;
    }
}
