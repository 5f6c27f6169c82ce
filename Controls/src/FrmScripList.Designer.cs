namespace Controls
{
    partial class FrmScripList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private Core.CButton btnAddtoWatch;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.btnAddtoWatch = new Core.CButton();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cTableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.Controls.Add(this.btnAddtoWatch, 0, 0);
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(3, 178);
            this.cTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 1;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(206, 27);
            this.cTableLayoutPanel1.TabIndex = 0;
            // 
            // btnAddtoWatch
            // 
            this.btnAddtoWatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddtoWatch.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddtoWatch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddtoWatch.Location = new System.Drawing.Point(106, 2);
            this.btnAddtoWatch.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddtoWatch.Name = "btnAddtoWatch";
            this.btnAddtoWatch.Size = new System.Drawing.Size(98, 22);
            this.btnAddtoWatch.TabIndex = 0;
            this.btnAddtoWatch.Text = "Add to Watchlist";
            this.btnAddtoWatch.UseVisualStyleBackColor = false;
            this.btnAddtoWatch.Click += new System.EventHandler(this.btnAddtoWatch_Click);
            // 
            // FrmScripList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(212, 206);
            this.Controls.Add(this.cTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmScripList";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "FrmScripList";
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
