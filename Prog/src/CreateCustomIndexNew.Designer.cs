namespace Prog
{
    partial class CreateCustomIndexNew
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

        private void InitializeComponent()
        {
            this.tblLayoutMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new Core.CPanel();
            this.cboBaseValue = new System.Windows.Forms.ComboBox();
            this.lblValue = new Core.CLabel();
            this.dtStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new Core.CLabel();
            this.txtAlertName = new System.Windows.Forms.TextBox();
            this.lblAlertName = new Core.CLabel();
            this.grpIndexList = new System.Windows.Forms.GroupBox();
            this.pnlTbl = new Core.CPanel();
            this.pnlSearch = new Core.CPanel();
            this.btnAddSymbol = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.lblIndex = new Core.CLabel();
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.lblExchange = new Core.CLabel();
            this.pnlBottom = new Core.CPanel();
            this.btnSaveIndex = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cboSymbolName = new System.Windows.Forms.ComboBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnReCompute = new System.Windows.Forms.Button();
            this.cPanel1 = new Core.CPanel();
            this.img = new System.Windows.Forms.StatusStrip();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPremiumSum = new Core.CLabel();
            this.lblTotMktCap = new Core.CLabel();
            this.tblLayoutMainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.grpIndexList.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutMainPanel
            // 
            this.tblLayoutMainPanel.ColumnCount = 1;
            this.tblLayoutMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutMainPanel.Controls.Add(this.pnlTbl, 0, 2);
            this.tblLayoutMainPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tblLayoutMainPanel.Controls.Add(this.grpIndexList, 0, 1);
            this.tblLayoutMainPanel.Controls.Add(this.cPanel1, 0, 3);
            this.tblLayoutMainPanel.Controls.Add(this.pnlBottom, 0, 4);
            this.tblLayoutMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutMainPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblLayoutMainPanel.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutMainPanel.Name = "tblLayoutMainPanel";
            this.tblLayoutMainPanel.RowCount = 5;
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblLayoutMainPanel.Size = new System.Drawing.Size(610, 480);
            this.tblLayoutMainPanel.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderColor = System.Drawing.Color.Empty;
            this.pnlTop.BorderWidth = 1;
            this.pnlTop.Controls.Add(this.cboBaseValue);
            this.pnlTop.Controls.Add(this.lblValue);
            this.pnlTop.Controls.Add(this.dtStartDate);
            this.pnlTop.Controls.Add(this.lblStartDate);
            this.pnlTop.Controls.Add(this.txtAlertName);
            this.pnlTop.Controls.Add(this.lblAlertName);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(20, 15, 20, 10);
            this.pnlTop.Size = new System.Drawing.Size(610, 60);
            this.pnlTop.TabIndex = 0;
            // 
            // cboBaseValue
            // 
            this.cboBaseValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaseValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboBaseValue.FormattingEnabled = true;
            this.cboBaseValue.Items.AddRange(new object[] {
            "10000",
            "1000",
            "100"});
            this.cboBaseValue.Location = new System.Drawing.Point(480, 30);
            this.cboBaseValue.Name = "cboBaseValue";
            this.cboBaseValue.Size = new System.Drawing.Size(100, 23);
            this.cboBaseValue.TabIndex = 5;
            this.cboBaseValue.SelectedIndexChanged += new System.EventHandler(this.cboBaseValue_SelectedIndexChanged);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblValue.Location = new System.Drawing.Point(480, 10);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(62, 15);
            this.lblValue.TabIndex = 4;
            this.lblValue.Text = "Base Value";
            // 
            // dtStartDate
            // 
            this.dtStartDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtStartDate.Location = new System.Drawing.Point(330, 30);
            this.dtStartDate.Name = "dtStartDate";
            this.dtStartDate.Size = new System.Drawing.Size(120, 23);
            this.dtStartDate.TabIndex = 3;
            this.dtStartDate.CloseUp += new System.EventHandler(this.dtStartDate_CloseUp);
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblStartDate.Location = new System.Drawing.Point(330, 10);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(58, 15);
            this.lblStartDate.TabIndex = 2;
            this.lblStartDate.Text = "Start Date";
            // 
            // txtAlertName
            // 
            this.txtAlertName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtAlertName.ForeColor = System.Drawing.Color.Gray;
            this.txtAlertName.Location = new System.Drawing.Point(20, 30);
            this.txtAlertName.Name = "txtAlertName";
            this.txtAlertName.Size = new System.Drawing.Size(280, 23);
            this.txtAlertName.TabIndex = 1;
            this.txtAlertName.Tag = "Enter New Index Name";
            this.txtAlertName.Text = "Enter New Index Name";
            // 
            // lblAlertName
            // 
            this.lblAlertName.AutoSize = true;
            this.lblAlertName.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlertName.Location = new System.Drawing.Point(20, 10);
            this.lblAlertName.Name = "lblAlertName";
            this.lblAlertName.Size = new System.Drawing.Size(70, 15);
            this.lblAlertName.TabIndex = 0;
            this.lblAlertName.Text = "Index Name";
            // 
            // grpIndexList
            // 
            this.grpIndexList.Controls.Add(this.pnlSearch);
            this.grpIndexList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpIndexList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpIndexList.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.grpIndexList.Location = new System.Drawing.Point(3, 60);
            this.grpIndexList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.grpIndexList.Name = "grpIndexList";
            this.grpIndexList.Padding = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.grpIndexList.Size = new System.Drawing.Size(604, 70);
            this.grpIndexList.TabIndex = 1;
            this.grpIndexList.TabStop = false;
            this.grpIndexList.Text = "Index List";
            this.grpIndexList.Paint += new System.Windows.Forms.PaintEventHandler(this.grpIndexList_Paint);
            // 
            // pnlTbl
            // 
            this.pnlTbl.BorderColor = System.Drawing.Color.Empty;
            this.pnlTbl.BorderWidth = 0;
            this.pnlTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTbl.Location = new System.Drawing.Point(4, 130);
            this.pnlTbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pnlTbl.Name = "pnlTbl";
            this.pnlTbl.Size = new System.Drawing.Size(602, 285);
            this.pnlTbl.TabIndex = 1;
            // 
            // pnlSearch
            // 
            this.pnlSearch.BorderColor = System.Drawing.Color.Empty;
            this.pnlSearch.BorderWidth = 0;
            this.pnlSearch.Controls.Add(this.btnAddSymbol);
            this.pnlSearch.Controls.Add(this.btnAdd);
            this.pnlSearch.Controls.Add(this.txtSymbol);
            this.pnlSearch.Controls.Add(this.lblIndex);
            this.pnlSearch.Controls.Add(this.cboXch);
            this.pnlSearch.Controls.Add(this.lblExchange);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSearch.Location = new System.Drawing.Point(1, 19);
            this.pnlSearch.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(602, 48);
            this.pnlSearch.TabIndex = 0;
            // 
            // btnAddSymbol
            // 
            this.btnAddSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.btnAddSymbol.FlatAppearance.BorderSize = 0;
            this.btnAddSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddSymbol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnAddSymbol.ForeColor = System.Drawing.Color.White;
            this.btnAddSymbol.Location = new System.Drawing.Point(380, 17);
            this.btnAddSymbol.Name = "btnAddSymbol";
            this.btnAddSymbol.Size = new System.Drawing.Size(150, 25);
            this.btnAddSymbol.TabIndex = 5;
            this.btnAddSymbol.Text = "ADVANCED SEARCH";
            this.btnAddSymbol.UseVisualStyleBackColor = false;
            this.btnAddSymbol.Click += new System.EventHandler(this.btnAddSymbol_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(305, 17);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 25);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "ADD";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtSymbol.ForeColor = System.Drawing.Color.Gray;
            this.txtSymbol.Location = new System.Drawing.Point(100, 18);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(190, 23);
            this.txtSymbol.TabIndex = 3;
            this.txtSymbol.Text = "SEARCH BY NAME";
            // 
            // lblIndex
            // 
            this.lblIndex.AutoSize = true;
            this.lblIndex.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndex.Location = new System.Drawing.Point(100, 0);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(47, 15);
            this.lblIndex.TabIndex = 2;
            // 
            // cboXch
            // 
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(15, 18);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(70, 23);
            this.cboXch.TabIndex = 1;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // lblExchange
            // 
            this.lblExchange.AutoSize = true;
            this.lblExchange.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExchange.Location = new System.Drawing.Point(12, 0);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(57, 15);
            this.lblExchange.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.Empty;
            this.pnlBottom.BorderWidth = 0;
            this.pnlBottom.Controls.Add(this.btnSaveIndex);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 440);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.pnlBottom.Size = new System.Drawing.Size(610, 40);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnSaveIndex
            // 
            this.btnSaveIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.btnSaveIndex.FlatAppearance.BorderSize = 0;
            this.btnSaveIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveIndex.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveIndex.ForeColor = System.Drawing.Color.White;
            this.btnSaveIndex.Location = new System.Drawing.Point(450, 5);
            this.btnSaveIndex.Name = "btnSaveIndex";
            this.btnSaveIndex.Size = new System.Drawing.Size(150, 25);
            this.btnSaveIndex.TabIndex = 1;
            this.btnSaveIndex.Text = "COMPUTE && SAVE";
            this.btnSaveIndex.UseVisualStyleBackColor = false;
            this.btnSaveIndex.Click += new System.EventHandler(this.btnSaveIndex_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(324, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cboSymbolName
            // 
            this.cboSymbolName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboSymbolName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSymbolName.FormattingEnabled = true;
            this.cboSymbolName.Location = new System.Drawing.Point(3, 3);
            this.cboSymbolName.Name = "cboSymbolName";
            this.cboSymbolName.Size = new System.Drawing.Size(10, 21);
            this.cboSymbolName.TabIndex = 4;
            this.cboSymbolName.Visible = false;
            this.cboSymbolName.SelectedIndexChanged += new System.EventHandler(this.cboSymbolName_SelectedIndexChanged);
            this.cboSymbolName.TextUpdate += new System.EventHandler(this.cboSymbolName_TextUpdate);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(207, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Visible = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnReCompute
            // 
            this.btnReCompute.Location = new System.Drawing.Point(287, 6);
            this.btnReCompute.Name = "btnReCompute";
            this.btnReCompute.Size = new System.Drawing.Size(75, 23);
            this.btnReCompute.TabIndex = 7;
            this.btnReCompute.Text = "Re-compute";
            this.btnReCompute.UseVisualStyleBackColor = true;
            this.btnReCompute.Visible = false;
            this.btnReCompute.Click += new System.EventHandler(this.btnReCompute_Click);
            // 
            // cPanel1
            // 
            this.cPanel1.Controls.Add(this.img);
            this.cPanel1.Controls.Add(this.flowLayoutPanel1);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 415);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(610, 25);
            this.cPanel1.TabIndex = 2;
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
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            this.lblPremiumSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.lblPremiumSum.AutoSize = true;
            this.lblPremiumSum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPremiumSum.Location = new System.Drawing.Point(202, 6);
            this.lblPremiumSum.Margin = new System.Windows.Forms.Padding(3, 6, 9, 3);
            this.lblPremiumSum.Name = "lblPremiumSum";
            this.lblPremiumSum.Size = new System.Drawing.Size(99, 14);
            this.lblPremiumSum.TabIndex = 2;
            this.lblPremiumSum.Text = "Total Symbols : 0";
            // 
            // lblTotMktCap
            // 
            this.lblTotMktCap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotMktCap.AutoSize = true;
            this.lblTotMktCap.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotMktCap.Location = new System.Drawing.Point(100, 6);
            this.lblTotMktCap.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.lblTotMktCap.Name = "lblTotMktCap";
            this.lblTotMktCap.Size = new System.Drawing.Size(96, 14);
            this.lblTotMktCap.TabIndex = 3;
            this.lblTotMktCap.Text = "Total Mkt Cap : 0";
            // 
            // CreateCustomIndexNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayoutMainPanel);
            this.Controls.Add(this.cboSymbolName);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnReCompute);
            this.Name = "CreateCustomIndexNew";
            this.Size = new System.Drawing.Size(610, 480);
            this.tblLayoutMainPanel.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.grpIndexList.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayoutMainPanel;
        private Core.CPanel pnlTop;
        private Core.CPanel pnlTbl;
        private System.Windows.Forms.ComboBox cboBaseValue;
        private Core.CLabel lblValue;
        private System.Windows.Forms.DateTimePicker dtStartDate;
        private Core.CLabel lblStartDate;
        private System.Windows.Forms.TextBox txtAlertName;
        private Core.CLabel lblAlertName;
        private System.Windows.Forms.GroupBox grpIndexList;
        private Core.CPanel pnlSearch;
        private System.Windows.Forms.Button btnAddSymbol;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtSymbol;
        private Core.CLabel lblIndex;
        private System.Windows.Forms.ComboBox cboXch;
        private Core.CLabel lblExchange;
        private Core.CPanel cPanel1;
        private System.Windows.Forms.StatusStrip img;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Core.CLabel lblPremiumSum;
        private Core.CLabel lblTotMktCap;
        private Core.CPanel pnlBottom;
        private System.Windows.Forms.Button btnSaveIndex;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cboSymbolName;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnReCompute;
    }
}
