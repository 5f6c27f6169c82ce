namespace Controls
{
    partial class PFAlert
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
            this.updateDataTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxChooseSymbol = new Core.CGroupBox();
            this.tbllaypnlChooseSymbol = new Core.CTableLayoutPanel(this.components);
            this.lblPortfolio = new Core.CLabel();
            this.lblSymbol = new Core.CLabel();
            this.btnChooseSymbol = new System.Windows.Forms.Button();
            this.radiobtnSymbol = new Core.CRadioButton();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cboPortfolio = new System.Windows.Forms.ComboBox();
            this.txtAlertname = new System.Windows.Forms.TextBox();
            this.cTableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.Lblalertname = new Core.CLabel();
            this.radiobtnPortfolio = new Core.CRadioButton();
            this.cboSymbol = new System.Windows.Forms.ComboBox();
            this.groupBoxExpiry = new Core.CGroupBox();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel(this.components);
            this.radiobtnDay = new Core.CRadioButton();
            this.radiobtnWeek = new Core.CRadioButton();
            this.radiobtnMonth = new Core.CRadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBoxConditions = new Core.CGroupBox();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.lblType = new Core.CLabel();
            this.lblCriteria = new Core.CLabel();
            this.lblValue = new Core.CLabel();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboCriteria = new System.Windows.Forms.ComboBox();
            this.txtBoxAlertValue = new Core.InputPrice();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxChooseSymbol.SuspendLayout();
            this.tbllaypnlChooseSymbol.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.cTableLayoutPanel2.SuspendLayout();
            this.groupBoxExpiry.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxConditions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // updateDataTimer
            // 
            this.updateDataTimer.Enabled = true;
            this.updateDataTimer.Interval = 1000;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxChooseSymbol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxExpiry, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxConditions, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(478, 245);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(399, 216);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxChooseSymbol
            // 
            this.groupBoxChooseSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxChooseSymbol, 3);
            this.groupBoxChooseSymbol.Controls.Add(this.tbllaypnlChooseSymbol);
            this.groupBoxChooseSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChooseSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxChooseSymbol.ForeColor = System.Drawing.Color.Black;
            this.groupBoxChooseSymbol.Location = new System.Drawing.Point(5, 5);
            this.groupBoxChooseSymbol.Name = "groupBoxChooseSymbol";
            this.groupBoxChooseSymbol.Padding = new System.Windows.Forms.Padding(1);
            this.groupBoxChooseSymbol.Size = new System.Drawing.Size(468, 73);
            this.groupBoxChooseSymbol.TabIndex = 13;
            this.groupBoxChooseSymbol.TabStop = false;
            this.groupBoxChooseSymbol.Text = "Choose Symbol";
            // 
            // tbllaypnlChooseSymbol
            // 
            this.tbllaypnlChooseSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tbllaypnlChooseSymbol.ColumnCount = 5;
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 221F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tbllaypnlChooseSymbol.Controls.Add(this.lblPortfolio, 0, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.lblSymbol, 2, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.btnChooseSymbol, 4, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.radiobtnSymbol, 2, 0);
            this.tbllaypnlChooseSymbol.Controls.Add(this.cTableLayoutPanel1, 1, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.cTableLayoutPanel2, 0, 0);
            this.tbllaypnlChooseSymbol.Controls.Add(this.cboSymbol, 3, 1);
            this.tbllaypnlChooseSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllaypnlChooseSymbol.Location = new System.Drawing.Point(1, 14);
            this.tbllaypnlChooseSymbol.Margin = new System.Windows.Forms.Padding(2);
            this.tbllaypnlChooseSymbol.Name = "tbllaypnlChooseSymbol";
            this.tbllaypnlChooseSymbol.Padding = new System.Windows.Forms.Padding(2);
            this.tbllaypnlChooseSymbol.RowCount = 2;
            this.tbllaypnlChooseSymbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tbllaypnlChooseSymbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllaypnlChooseSymbol.Size = new System.Drawing.Size(466, 58);
            this.tbllaypnlChooseSymbol.TabIndex = 12;
            // 
            // lblPortfolio
            // 
            this.lblPortfolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblPortfolio.AutoSize = true;
            this.lblPortfolio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortfolio.ForeColor = System.Drawing.Color.Black;
            this.lblPortfolio.Location = new System.Drawing.Point(2, 34);
            this.lblPortfolio.Margin = new System.Windows.Forms.Padding(0);
            this.lblPortfolio.Name = "lblPortfolio";
            this.lblPortfolio.Size = new System.Drawing.Size(46, 14);
            this.lblPortfolio.TabIndex = 2;
            this.lblPortfolio.Text = "Portfolio";
            this.lblPortfolio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSymbol
            // 
            this.lblSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.ForeColor = System.Drawing.Color.Black;
            this.lblSymbol.Location = new System.Drawing.Point(269, 34);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(42, 14);
            this.lblSymbol.TabIndex = 3;
            this.lblSymbol.Text = "Symbol";
            this.lblSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnChooseSymbol
            // 
            this.btnChooseSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnChooseSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChooseSymbol.Location = new System.Drawing.Point(467, 30);
            this.btnChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseSymbol.Name = "btnChooseSymbol";
            this.btnChooseSymbol.Size = new System.Drawing.Size(25, 23);
            this.btnChooseSymbol.TabIndex = 2;
            this.btnChooseSymbol.Text = "...";
            this.btnChooseSymbol.UseVisualStyleBackColor = true;
            this.btnChooseSymbol.Visible = false;
            this.btnChooseSymbol.Click += new System.EventHandler(this.btnChooseSymbol_Click);
            // 
            // radiobtnSymbol
            // 
            this.radiobtnSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.radiobtnSymbol.AutoSize = true;
            this.radiobtnSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tbllaypnlChooseSymbol.SetColumnSpan(this.radiobtnSymbol, 2);
            this.radiobtnSymbol.ForeColor = System.Drawing.Color.Black;
            this.radiobtnSymbol.Location = new System.Drawing.Point(269, 5);
            this.radiobtnSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnSymbol.Name = "radiobtnSymbol";
            this.radiobtnSymbol.Size = new System.Drawing.Size(114, 18);
            this.radiobtnSymbol.TabIndex = 7;
            this.radiobtnSymbol.TabStop = true;
            this.radiobtnSymbol.Text = "Symbol Level Alert";
            this.radiobtnSymbol.UseVisualStyleBackColor = true;
            this.radiobtnSymbol.CheckedChanged += new System.EventHandler(this.radiobtnSymbol_CheckedChanged);
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 2;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.5F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.5F));
            this.cTableLayoutPanel1.Controls.Add(this.cboPortfolio, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.txtAlertname, 1, 0);
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(51, 30);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 1;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(215, 23);
            this.cTableLayoutPanel1.TabIndex = 10;
            // 
            // cboPortfolio
            // 
            this.cboPortfolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboPortfolio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortfolio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortfolio.FormattingEnabled = true;
            this.cboPortfolio.Location = new System.Drawing.Point(0, 0);
            this.cboPortfolio.Margin = new System.Windows.Forms.Padding(0);
            this.cboPortfolio.Name = "cboPortfolio";
            this.cboPortfolio.Size = new System.Drawing.Size(79, 22);
            this.cboPortfolio.TabIndex = 0;
            this.cboPortfolio.SelectedIndexChanged += new System.EventHandler(this.cboPortfolio_SelectedIndexChanged);
            // 
            // txtAlertname
            // 
            this.txtAlertname.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtAlertname.Location = new System.Drawing.Point(85, 3);
            this.txtAlertname.MaxLength = 15;
            this.txtAlertname.Name = "txtAlertname";
            this.txtAlertname.Size = new System.Drawing.Size(127, 20);
            this.txtAlertname.TabIndex = 1;
            // 
            // cTableLayoutPanel2
            // 
            this.cTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel2.ColumnCount = 2;
            this.tbllaypnlChooseSymbol.SetColumnSpan(this.cTableLayoutPanel2, 2);
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel2.Controls.Add(this.Lblalertname, 1, 0);
            this.cTableLayoutPanel2.Controls.Add(this.radiobtnPortfolio, 0, 0);
            this.cTableLayoutPanel2.Location = new System.Drawing.Point(5, 5);
            this.cTableLayoutPanel2.Name = "cTableLayoutPanel2";
            this.cTableLayoutPanel2.RowCount = 1;
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel2.Size = new System.Drawing.Size(261, 19);
            this.cTableLayoutPanel2.TabIndex = 11;
            // 
            // Lblalertname
            // 
            this.Lblalertname.AutoSize = true;
            this.Lblalertname.ForeColor = System.Drawing.Color.Black;
            this.Lblalertname.Location = new System.Drawing.Point(133, 3);
            this.Lblalertname.Margin = new System.Windows.Forms.Padding(3);
            this.Lblalertname.Name = "Lblalertname";
            this.Lblalertname.Size = new System.Drawing.Size(60, 13);
            this.Lblalertname.TabIndex = 13;
            this.Lblalertname.Text = "Alert Name";
            // 
            // radiobtnPortfolio
            // 
            this.radiobtnPortfolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.radiobtnPortfolio.AutoSize = true;
            this.radiobtnPortfolio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radiobtnPortfolio.ForeColor = System.Drawing.Color.Black;
            this.radiobtnPortfolio.Location = new System.Drawing.Point(0, 0);
            this.radiobtnPortfolio.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnPortfolio.Name = "radiobtnPortfolio";
            this.radiobtnPortfolio.Size = new System.Drawing.Size(118, 18);
            this.radiobtnPortfolio.TabIndex = 6;
            this.radiobtnPortfolio.TabStop = true;
            this.radiobtnPortfolio.Text = "Portfolio Level Alert";
            this.radiobtnPortfolio.UseVisualStyleBackColor = true;
            this.radiobtnPortfolio.CheckedChanged += new System.EventHandler(this.radiobtnPortfolio_CheckedChanged);
            // 
            // cboSymbol
            // 
            this.cboSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSymbol.FormattingEnabled = true;
            this.cboSymbol.Location = new System.Drawing.Point(319, 30);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(144, 22);
            this.cboSymbol.TabIndex = 12;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbol_SelectedIndexChanged);
            // 
            // groupBoxExpiry
            // 
            this.groupBoxExpiry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.groupBoxExpiry.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxExpiry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExpiry.ForeColor = System.Drawing.Color.Black;
            this.groupBoxExpiry.Location = new System.Drawing.Point(2, 153);
            this.groupBoxExpiry.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxExpiry.Name = "groupBoxExpiry";
            this.groupBoxExpiry.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupBoxExpiry.Size = new System.Drawing.Size(316, 90);
            this.groupBoxExpiry.TabIndex = 3;
            this.groupBoxExpiry.TabStop = false;
            this.groupBoxExpiry.Text = "Alert Expiry";
            this.groupBoxExpiry.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.radiobtnDay, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.radiobtnWeek, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.radiobtnMonth, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(316, 70);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // radiobtnDay
            // 
            this.radiobtnDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.radiobtnDay.AutoSize = true;
            this.radiobtnDay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radiobtnDay.Checked = true;
            this.radiobtnDay.ForeColor = System.Drawing.Color.Black;
            this.radiobtnDay.Location = new System.Drawing.Point(0, 3);
            this.radiobtnDay.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnDay.Name = "radiobtnDay";
            this.radiobtnDay.Size = new System.Drawing.Size(78, 18);
            this.radiobtnDay.TabIndex = 0;
            this.radiobtnDay.TabStop = true;
            this.radiobtnDay.Text = "End of Day";
            this.radiobtnDay.UseVisualStyleBackColor = true;
            // 
            // radiobtnWeek
            // 
            this.radiobtnWeek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.radiobtnWeek.AutoSize = true;
            this.radiobtnWeek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radiobtnWeek.ForeColor = System.Drawing.Color.Black;
            this.radiobtnWeek.Location = new System.Drawing.Point(0, 27);
            this.radiobtnWeek.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnWeek.Name = "radiobtnWeek";
            this.radiobtnWeek.Size = new System.Drawing.Size(86, 18);
            this.radiobtnWeek.TabIndex = 1;
            this.radiobtnWeek.Text = "End of Week";
            this.radiobtnWeek.UseVisualStyleBackColor = true;
            // 
            // radiobtnMonth
            // 
            this.radiobtnMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.radiobtnMonth.AutoSize = true;
            this.radiobtnMonth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.radiobtnMonth.ForeColor = System.Drawing.Color.Black;
            this.radiobtnMonth.Location = new System.Drawing.Point(0, 50);
            this.radiobtnMonth.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnMonth.Name = "radiobtnMonth";
            this.radiobtnMonth.Size = new System.Drawing.Size(88, 18);
            this.radiobtnMonth.TabIndex = 2;
            this.radiobtnMonth.Text = "End of Month";
            this.radiobtnMonth.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(320, 216);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(74, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBoxConditions
            // 
            this.groupBoxConditions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxConditions, 3);
            this.groupBoxConditions.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConditions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConditions.ForeColor = System.Drawing.Color.Black;
            this.groupBoxConditions.Location = new System.Drawing.Point(2, 81);
            this.groupBoxConditions.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupBoxConditions.Size = new System.Drawing.Size(474, 72);
            this.groupBoxConditions.TabIndex = 2;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Text = "Conditions";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 187F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 147F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel2.Controls.Add(this.lblType, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCriteria, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblValue, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboType, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboCriteria, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtBoxAlertValue, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(474, 56);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // lblType
            // 
            this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblType.AutoSize = true;
            this.lblType.ForeColor = System.Drawing.Color.Black;
            this.lblType.Location = new System.Drawing.Point(0, 5);
            this.lblType.Margin = new System.Windows.Forms.Padding(0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(56, 14);
            this.lblType.TabIndex = 15;
            this.lblType.Text = "Alert Type";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCriteria
            // 
            this.lblCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.ForeColor = System.Drawing.Color.Black;
            this.lblCriteria.Location = new System.Drawing.Point(187, 5);
            this.lblCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(41, 14);
            this.lblCriteria.TabIndex = 16;
            this.lblCriteria.Text = "Criteria";
            this.lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblValue
            // 
            this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblValue.AutoSize = true;
            this.lblValue.ForeColor = System.Drawing.Color.Black;
            this.lblValue.Location = new System.Drawing.Point(334, 5);
            this.lblValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(60, 14);
            this.lblValue.TabIndex = 17;
            this.lblValue.Text = "Alert Value";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(0, 30);
            this.cboType.Margin = new System.Windows.Forms.Padding(0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(177, 22);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // cboCriteria
            // 
            this.cboCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCriteria.FormattingEnabled = true;
            this.cboCriteria.Location = new System.Drawing.Point(187, 30);
            this.cboCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.cboCriteria.Name = "cboCriteria";
            this.cboCriteria.Size = new System.Drawing.Size(136, 22);
            this.cboCriteria.TabIndex = 1;
            // 
            // txtBoxAlertValue
            // 
            this.txtBoxAlertValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtBoxAlertValue.Location = new System.Drawing.Point(334, 30);
            this.txtBoxAlertValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxAlertValue.MaxLength = 10;
            this.txtBoxAlertValue.Name = "txtBoxAlertValue";
            this.txtBoxAlertValue.Size = new System.Drawing.Size(105, 20);
            this.txtBoxAlertValue.TabIndex = 2;
            this.txtBoxAlertValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PFAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PFAlert";
            this.Size = new System.Drawing.Size(478, 245);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxChooseSymbol.ResumeLayout(false);
            this.tbllaypnlChooseSymbol.ResumeLayout(false);
            this.tbllaypnlChooseSymbol.PerformLayout();
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.cTableLayoutPanel2.ResumeLayout(false);
            this.cTableLayoutPanel2.PerformLayout();
            this.groupBoxExpiry.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxConditions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        public System.Windows.Forms.ComboBox cboPortfolio;
        public System.Windows.Forms.Button btnChooseSymbol;
        public System.Windows.Forms.ComboBox cboType;
        public Core.InputPrice txtBoxAlertValue;
        public System.Windows.Forms.ComboBox cboCriteria;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CTableLayoutPanel tbllaypnlChooseSymbol;
        private Core.CLabel lblSymbol;
        private Core.CLabel lblPortfolio;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CGroupBox groupBoxExpiry;
        private Core.CTableLayoutPanel tableLayoutPanel4;
        private Core.CRadioButton radiobtnDay;
        private Core.CRadioButton radiobtnMonth;
        private Core.CRadioButton radiobtnWeek;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private Core.CGroupBox groupBoxConditions;
        private Core.CGroupBox groupBoxChooseSymbol;
        public System.Windows.Forms.Timer updateDataTimer;
        private Core.CRadioButton radiobtnSymbol;
        private Core.CRadioButton radiobtnPortfolio;
        private Core.CLabel lblType;
        private Core.CLabel lblCriteria;
        private Core.CLabel lblValue;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        public System.Windows.Forms.TextBox txtAlertname;
        private Core.CTableLayoutPanel cTableLayoutPanel2;
        public Core.CLabel Lblalertname;
        public System.Windows.Forms.ComboBox cboSymbol;
    }
}
