namespace Controls
{
    partial class SearchPanelUC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPanelUC));
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.cboInstrument = new System.Windows.Forms.ComboBox();
            this.cboSegment = new System.Windows.Forms.ComboBox();
            this.cboStrikeprice = new System.Windows.Forms.ComboBox();
            this.cboExpirydate = new System.Windows.Forms.ComboBox();
            this.cboOptionType = new System.Windows.Forms.ComboBox();
            this.cboSeries = new System.Windows.Forms.ComboBox();
            this.cboSymbol = new System.Windows.Forms.ComboBox();
            this.cFlowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.cboBseCode = new System.Windows.Forms.ComboBox();
            this.btnaddsymbol = new System.Windows.Forms.Button();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.CustomAutoCompleteTextbox1 = new Controls.CustomAutoCompleteTextbox();
            this.btnQuickSearch = new System.Windows.Forms.Button();
            this.cFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboExchange
            // 
            this.cboExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExchange.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboExchange.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(2, 3);
            this.cboExchange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboExchange.MaxDropDownItems = 10;
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(30, 22);
            this.cboExchange.TabIndex = 0;
            // 
            // cboInstrument
            // 
            this.cboInstrument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboInstrument.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboInstrument.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboInstrument.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInstrument.FormattingEnabled = true;
            this.cboInstrument.Location = new System.Drawing.Point(89, 3);
            this.cboInstrument.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboInstrument.MaxDropDownItems = 10;
            this.cboInstrument.Name = "cboInstrument";
            this.cboInstrument.Size = new System.Drawing.Size(62, 22);
            this.cboInstrument.TabIndex = 2;
            // 
            // cboSegment
            // 
            this.cboSegment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSegment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboSegment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSegment.DropDownWidth = 100;
            this.cboSegment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSegment.FormattingEnabled = true;
            this.cboSegment.Location = new System.Drawing.Point(36, 3);
            this.cboSegment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboSegment.MaxDropDownItems = 10;
            this.cboSegment.Name = "cboSegment";
            this.cboSegment.Size = new System.Drawing.Size(49, 22);
            this.cboSegment.TabIndex = 1;
            // 
            // cboStrikeprice
            // 
            this.cboStrikeprice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboStrikeprice.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboStrikeprice.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboStrikeprice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboStrikeprice.FormattingEnabled = true;
            this.cboStrikeprice.Location = new System.Drawing.Point(525, 3);
            this.cboStrikeprice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboStrikeprice.MaxDropDownItems = 10;
            this.cboStrikeprice.Name = "cboStrikeprice";
            this.cboStrikeprice.Size = new System.Drawing.Size(58, 22);
            this.cboStrikeprice.TabIndex = 8;
            // 
            // cboExpirydate
            // 
            this.cboExpirydate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExpirydate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboExpirydate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboExpirydate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExpirydate.FormattingEnabled = true;
            this.cboExpirydate.Location = new System.Drawing.Point(431, 3);
            this.cboExpirydate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboExpirydate.MaxDropDownItems = 10;
            this.cboExpirydate.Name = "cboExpirydate";
            this.cboExpirydate.Size = new System.Drawing.Size(90, 22);
            this.cboExpirydate.TabIndex = 7;
            // 
            // cboOptionType
            // 
            this.cboOptionType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboOptionType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboOptionType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboOptionType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOptionType.FormattingEnabled = true;
            this.cboOptionType.Location = new System.Drawing.Point(390, 3);
            this.cboOptionType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboOptionType.MaxDropDownItems = 10;
            this.cboOptionType.Name = "cboOptionType";
            this.cboOptionType.Size = new System.Drawing.Size(37, 22);
            this.cboOptionType.TabIndex = 6;
            // 
            // cboSeries
            // 
            this.cboSeries.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSeries.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSeries.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSeries.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSeries.FormattingEnabled = true;
            this.cboSeries.Location = new System.Drawing.Point(155, 3);
            this.cboSeries.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboSeries.Name = "cboSeries";
            this.cboSeries.Size = new System.Drawing.Size(39, 22);
            this.cboSeries.TabIndex = 3;
            // 
            // cboSymbol
            // 
            this.cboSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSymbol.DropDownWidth = 120;
            this.cboSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSymbol.FormattingEnabled = true;
            this.cboSymbol.Location = new System.Drawing.Point(198, 3);
            this.cboSymbol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(96, 22);
            this.cboSymbol.TabIndex = 4;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbols_SelectedIndexChanged);
            this.cboSymbol.Enter += new System.EventHandler(this.cboSymbol_Enter);
            this.cboSymbol.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbpSymbol_KeyDown);
            this.cboSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            this.cboSymbol.Leave += new System.EventHandler(this.cboSymbols_Leave);
            // 
            // cFlowLayoutPanel1
            // 
            this.cFlowLayoutPanel1.Controls.Add(this.cboExchange);
            this.cFlowLayoutPanel1.Controls.Add(this.cboSegment);
            this.cFlowLayoutPanel1.Controls.Add(this.cboInstrument);
            this.cFlowLayoutPanel1.Controls.Add(this.cboSeries);
            this.cFlowLayoutPanel1.Controls.Add(this.cboSymbol);
            this.cFlowLayoutPanel1.Controls.Add(this.cboBseCode);
            this.cFlowLayoutPanel1.Controls.Add(this.cboOptionType);
            this.cFlowLayoutPanel1.Controls.Add(this.cboExpirydate);
            this.cFlowLayoutPanel1.Controls.Add(this.cboStrikeprice);
            this.cFlowLayoutPanel1.Controls.Add(this.btnaddsymbol);
            this.cFlowLayoutPanel1.Controls.Add(this.txtSymbol);
            this.cFlowLayoutPanel1.Controls.Add(this.CustomAutoCompleteTextbox1);
            this.cFlowLayoutPanel1.Controls.Add(this.btnQuickSearch);
            this.cFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cFlowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cFlowLayoutPanel1.Name = "cFlowLayoutPanel1";
            this.cFlowLayoutPanel1.Size = new System.Drawing.Size(1136, 28);
            this.cFlowLayoutPanel1.TabIndex = 1;
            // 
            // cboBseCode
            // 
            this.cboBseCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboBseCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboBseCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboBseCode.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBseCode.FormattingEnabled = true;
            this.cboBseCode.Location = new System.Drawing.Point(298, 3);
            this.cboBseCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cboBseCode.Name = "cboBseCode";
            this.cboBseCode.Size = new System.Drawing.Size(88, 22);
            this.cboBseCode.TabIndex = 5;
            this.cboBseCode.Visible = false;
            this.cboBseCode.SelectedIndexChanged += new System.EventHandler(this.cboBseCode_SelectedIndexChanged);
            this.cboBseCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboBseCode_KeyDown);
            // 
            // btnaddsymbol
            // 
            this.btnaddsymbol.Location = new System.Drawing.Point(583, 3);
            this.btnaddsymbol.Name = "btnaddsymbol";
            this.btnaddsymbol.Size = new System.Drawing.Size(75, 22);
            this.btnaddsymbol.TabIndex = 9;
            this.btnaddsymbol.Text = "Add Symbol";
            this.btnaddsymbol.Click += new System.EventHandler(this.btnaddsymbol_Click);
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtSymbol.Location = new System.Drawing.Point(664, 3);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(20, 20);
            this.txtSymbol.TabIndex = 12;
            this.txtSymbol.Visible = false;

            // 
            // CustomAutoCompleteTextbox1
            // 
            this.CustomAutoCompleteTextbox1.AutoCompleteList = ((System.Collections.Generic.List<string>)(resources.GetObject("CustomAutoCompleteTextbox1.AutoCompleteList")));
            this.CustomAutoCompleteTextbox1.Location = new System.Drawing.Point(690, 3);
            this.CustomAutoCompleteTextbox1.Name = "CustomAutoCompleteTextbox1";
            this.CustomAutoCompleteTextbox1.Size = new System.Drawing.Size(94, 20);
            this.CustomAutoCompleteTextbox1.TabIndex = 11;
            this.CustomAutoCompleteTextbox1.Visible = false;
            // 
            // btnQuickSearch
            // 
            this.btnQuickSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnQuickSearch.ForeColor = System.Drawing.Color.Blue;
            this.btnQuickSearch.Location = new System.Drawing.Point(790, 3);
            this.btnQuickSearch.Name = "btnQuickSearch";
            this.btnQuickSearch.Size = new System.Drawing.Size(90, 22);
            this.btnQuickSearch.TabIndex = 13;
            this.btnQuickSearch.Text = "Quick Search";
            this.btnQuickSearch.UseVisualStyleBackColor = true;
            this.btnQuickSearch.Click += new System.EventHandler(this.btnQuickSearch_Click);
            // 
            // SearchPanelUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cFlowLayoutPanel1);
            this.Name = "SearchPanelUC";
            this.Size = new System.Drawing.Size(1136, 28);
            this.cFlowLayoutPanel1.ResumeLayout(false);
            this.cFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private CustomAutoCompleteTextbox CustomAutoCompleteTextbox1;
        private System.Windows.Forms.ComboBox cboExchange;
        private System.Windows.Forms.ComboBox cboSegment;
        private System.Windows.Forms.ComboBox cboInstrument;
        private System.Windows.Forms.ComboBox cboOptionType;

        private System.Windows.Forms.ComboBox cboExpirydate;
        private System.Windows.Forms.ComboBox cboStrikeprice;
        private System.Windows.Forms.ComboBox cboSymbol;
        private System.Windows.Forms.ComboBox cboSeries;
        private Core.CFlowLayoutPanel cFlowLayoutPanel1;
        private System.Windows.Forms.ComboBox cboBseCode;
        private System.Windows.Forms.Button btnaddsymbol;
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.Button btnQuickSearch;
    }
}
