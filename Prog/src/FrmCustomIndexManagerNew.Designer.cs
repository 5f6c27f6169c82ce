namespace Prog
{
    partial class FrmCustomIndexManagerNew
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.flowLayoutCards = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSampleCard = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblIndexValue = new System.Windows.Forms.Label();
            this.lblIndexValueLabel = new System.Windows.Forms.Label();
            this.lblMarketCap = new System.Windows.Forms.Label();
            this.lblMarketCapLabel = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblStartDateLabel = new System.Windows.Forms.Label();
            this.lblChangePercent = new System.Windows.Forms.Label();
            this.lblIndexName = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btnCreateIndex = new Core.CRoundedButton();
            this.btnSearch = new Core.CRoundedButton();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.pnlMain.SuspendLayout();
            this.flowLayoutCards.SuspendLayout();
            this.pnlSampleCard.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.FromArgb(245, 245, 250);
            this.pnlMain.Controls.Add(this.flowLayoutCards);
            this.pnlMain.Controls.Add(this.pnlHeader);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(480, 450);
            this.pnlMain.TabIndex = 0;

            // 
            // flowLayoutCards
            // 
            this.flowLayoutCards.AutoScroll = true;
            this.flowLayoutCards.BackColor = System.Drawing.Color.FromArgb(245, 245, 250);
            this.flowLayoutCards.Controls.Add(this.pnlSampleCard);
            this.flowLayoutCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutCards.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutCards.Location = new System.Drawing.Point(0, 50);
            this.flowLayoutCards.Name = "flowLayoutCards";
            this.flowLayoutCards.Padding = new System.Windows.Forms.Padding(7, 2, 5, 2);
            this.flowLayoutCards.Size = new System.Drawing.Size(480, 400);
            this.flowLayoutCards.TabIndex = 1;
            this.flowLayoutCards.WrapContents = false;

            // 
            // pnlSampleCard
            // 
            this.pnlSampleCard.BackColor = System.Drawing.Color.White;
            this.pnlSampleCard.Controls.Add(this.btnDelete);
            this.pnlSampleCard.Controls.Add(this.btnEdit);
            this.pnlSampleCard.Controls.Add(this.lblIndexValue);
            this.pnlSampleCard.Controls.Add(this.lblIndexValueLabel);
            this.pnlSampleCard.Controls.Add(this.lblMarketCap);
            this.pnlSampleCard.Controls.Add(this.lblMarketCapLabel);
            this.pnlSampleCard.Controls.Add(this.lblStartDate);
            this.pnlSampleCard.Controls.Add(this.lblStartDateLabel);
            this.pnlSampleCard.Controls.Add(this.lblChangePercent);
            this.pnlSampleCard.Controls.Add(this.lblIndexName);
            this.pnlSampleCard.Location = new System.Drawing.Point(10, 5);
            this.pnlSampleCard.Margin = new System.Windows.Forms.Padding(3, 3, 15, 15);
            this.pnlSampleCard.Name = "pnlSampleCard";
            this.pnlSampleCard.Size = new System.Drawing.Size(350, 140);
            this.pnlSampleCard.TabIndex = 0;
            this.pnlSampleCard.Visible = false;

            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | 
                System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnDelete.ForeColor = System.Drawing.Color.Gray;
            this.btnDelete.Location = new System.Drawing.Point(320, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(25, 25);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "🗑";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnRemove_Click);

            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | 
                System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.btnEdit.ForeColor = System.Drawing.Color.Gray;
            this.btnEdit.Location = new System.Drawing.Point(295, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(25, 25);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "✏";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);

            // 
            // Sample Card Labels
            // 
            this.lblIndexValue.AutoSize = true;
            this.lblIndexValue.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndexValue.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblIndexValue.Location = new System.Drawing.Point(287, 107);
            this.lblIndexValue.Name = "lblIndexValue";
            this.lblIndexValue.Size = new System.Drawing.Size(40, 15);
            this.lblIndexValue.TabIndex = 7;
            this.lblIndexValue.Text = "13,265";

            this.lblIndexValueLabel.AutoSize = true;
            this.lblIndexValueLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblIndexValueLabel.ForeColor = System.Drawing.Color.Gray;
            this.lblIndexValueLabel.Location = new System.Drawing.Point(247, 108);
            this.lblIndexValueLabel.Name = "lblIndexValueLabel";
            this.lblIndexValueLabel.Size = new System.Drawing.Size(66, 13);
            this.lblIndexValueLabel.TabIndex = 6;
            this.lblIndexValueLabel.Text = "Index Value";

            this.lblMarketCap.AutoSize = true;
            this.lblMarketCap.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblMarketCap.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblMarketCap.Location = new System.Drawing.Point(180, 107);
            this.lblMarketCap.Name = "lblMarketCap";
            this.lblMarketCap.Size = new System.Drawing.Size(49, 15);
            this.lblMarketCap.TabIndex = 5;
            this.lblMarketCap.Text = "1,37,767";

            this.lblMarketCapLabel.AutoSize = true;
            this.lblMarketCapLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblMarketCapLabel.ForeColor = System.Drawing.Color.Gray;
            this.lblMarketCapLabel.Location = new System.Drawing.Point(132, 108);
            this.lblMarketCapLabel.Name = "lblMarketCapLabel";
            this.lblMarketCapLabel.Size = new System.Drawing.Size(66, 13);
            this.lblMarketCapLabel.TabIndex = 4;
            this.lblMarketCapLabel.Text = "Market Cap";

            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblStartDate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblStartDate.Location = new System.Drawing.Point(68, 107);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(65, 15);
            this.lblStartDate.TabIndex = 3;
            this.lblStartDate.Text = "13-12-2024";

            this.lblStartDateLabel.AutoSize = true;
            this.lblStartDateLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblStartDateLabel.ForeColor = System.Drawing.Color.Gray;
            this.lblStartDateLabel.Location = new System.Drawing.Point(12, 108);
            this.lblStartDateLabel.Name = "lblStartDateLabel";
            this.lblStartDateLabel.Size = new System.Drawing.Size(58, 13);
            this.lblStartDateLabel.TabIndex = 2;
            this.lblStartDateLabel.Text = "Start Date";

            this.lblChangePercent.AutoSize = true;
            this.lblChangePercent.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblChangePercent.ForeColor = System.Drawing.Color.Red;
            this.lblChangePercent.Location = new System.Drawing.Point(15, 65);
            this.lblChangePercent.Name = "lblChangePercent";
            this.lblChangePercent.Size = new System.Drawing.Size(80, 15);
            this.lblChangePercent.TabIndex = 1;
            this.lblChangePercent.Text = "-1.9% (-2,526)";

            this.lblIndexName.AutoSize = true;
            this.lblIndexName.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblIndexName.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.lblIndexName.Location = new System.Drawing.Point(12, 35);
            this.lblIndexName.Name = "lblIndexName";
            this.lblIndexName.Size = new System.Drawing.Size(128, 21);
            this.lblIndexName.TabIndex = 0;
            this.lblIndexName.Text = "Custom Index 1";

            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.btnCreateIndex);
            this.pnlHeader.Controls.Add(this.btnSearch);
            this.pnlHeader.Controls.Add(this.txtSearch);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(480, 50);
            this.pnlHeader.TabIndex = 0;

            // 
            // btnCreateIndex
            // 
            this.btnCreateIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | 
                System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateIndex.BackColor = System.Drawing.Color.FromArgb(70, 130, 255);
            this.btnCreateIndex.BorderRadius = 2;
            this.btnCreateIndex.FlatAppearance.BorderSize = 0;
            this.btnCreateIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateIndex.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnCreateIndex.ForeColor = System.Drawing.Color.White;
            this.btnCreateIndex.Location = new System.Drawing.Point(360, 8);
            this.btnCreateIndex.Name = "btnCreateIndex";
            this.btnCreateIndex.Size = new System.Drawing.Size(105, 30);
            this.btnCreateIndex.TabIndex = 2;
            this.btnCreateIndex.Text = "CREATE INDEX";
            this.btnCreateIndex.UseVisualStyleBackColor = false;
            this.btnCreateIndex.Click += new System.EventHandler(this.btnCreateIndex_Click);

            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(70, 130, 255);
            this.btnSearch.FlatAppearance.BorderSize = 0;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Location = new System.Drawing.Point(240, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(70, 30);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "SEARCH";
            this.btnSearch.UseVisualStyleBackColor = false;

            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.txtSearch.ForeColor = System.Drawing.Color.Gray;
            this.txtSearch.Location = new System.Drawing.Point(20, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 25);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.Text = "Search by Index Names";

            // 
            // FrmCustomIndexManagerNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 450);
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(480, 400);
            this.MaximizeBox = false;
            this.Name = "FrmCustomIndexManagerNew";
            this.Text = "Custom Index Manager";
            this.pnlMain.ResumeLayout(false);
            this.flowLayoutCards.ResumeLayout(false);
            this.pnlSampleCard.ResumeLayout(false);
            this.pnlSampleCard.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlHeader;
        private Core.CRoundedButton btnCreateIndex;
        private Core.CRoundedButton btnSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutCards;
        private System.Windows.Forms.Panel pnlSampleCard;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label lblIndexValue;
        private System.Windows.Forms.Label lblIndexValueLabel;
        private System.Windows.Forms.Label lblMarketCap;
        private System.Windows.Forms.Label lblMarketCapLabel;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblStartDateLabel;
        private System.Windows.Forms.Label lblChangePercent;
        private System.Windows.Forms.Label lblIndexName;
    }
}
