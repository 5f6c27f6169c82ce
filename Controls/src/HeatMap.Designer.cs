using Core;
namespace Controls
{
    partial class HeatMap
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
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.pnlHeatMap = new Core.CPanel();
            this.chkSectorView = new Core.CCheckBox();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.pnlhelp = new Core.CPanel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.cboWL = new System.Windows.Forms.ComboBox();
            this.chksubsectorview = new Core.CCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 367F));
            this.tableLayoutPanel1.Controls.Add(this.pnlHeatMap, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkSectorView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chksubsectorview, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(672, 314);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlHeatMap
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlHeatMap, 3);
            this.pnlHeatMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeatMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeatMap.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlHeatMap.Location = new System.Drawing.Point(0, 24);
            this.pnlHeatMap.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeatMap.Name = "pnlHeatMap";
            this.pnlHeatMap.Size = new System.Drawing.Size(672, 290);
            this.pnlHeatMap.TabIndex = 0;
            // 
            // chkSectorView
            // 
            this.chkSectorView.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkSectorView.AutoSize = true;
            this.chkSectorView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSectorView.Location = new System.Drawing.Point(3, 3);
            this.chkSectorView.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkSectorView.Name = "chkSectorView";
            this.chkSectorView.Size = new System.Drawing.Size(93, 18);
            this.chkSectorView.TabIndex = 2;
            this.chkSectorView.Text = "Sector View";
            this.chkSectorView.UseVisualStyleBackColor = true;
            this.chkSectorView.CheckedChanged += new System.EventHandler(this.chkSectorView_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pnlhelp);
            this.flowLayoutPanel1.Controls.Add(this.comboBox2);
            this.flowLayoutPanel1.Controls.Add(this.comboBox1);
            this.flowLayoutPanel1.Controls.Add(this.cboXch);
            this.flowLayoutPanel1.Controls.Add(this.cboWL);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(305, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(367, 24);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlhelp.Location = new System.Drawing.Point(331, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(33, 18);
            this.pnlhelp.TabIndex = 6;
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(248, 1);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(5, 0, 2, 0);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(78, 22);
            this.comboBox2.TabIndex = 4;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(136, 1);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(107, 22);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // cboXch
            // 
            this.cboXch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(31, 1);
            this.cboXch.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(100, 22);
            this.cboXch.TabIndex = 1;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // cboWL
            // 
            this.cboWL.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboWL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWL.FormattingEnabled = true;
            this.cboWL.Location = new System.Drawing.Point(277, 24);
            this.cboWL.Margin = new System.Windows.Forms.Padding(0);
            this.cboWL.Name = "cboWL";
            this.cboWL.Size = new System.Drawing.Size(90, 22);
            this.cboWL.TabIndex = 5;
            this.cboWL.Visible = false;
            this.cboWL.SelectedIndexChanged += new System.EventHandler(this.cboWL_SelectedIndexChanged);
            // 
            // chksubsectorview
            // 
            this.chksubsectorview.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chksubsectorview.AutoSize = true;
            this.chksubsectorview.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chksubsectorview.Location = new System.Drawing.Point(104, 3);
            this.chksubsectorview.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chksubsectorview.Name = "chksubsectorview";
            this.chksubsectorview.Size = new System.Drawing.Size(114, 18);
            this.chksubsectorview.TabIndex = 3;
            this.chksubsectorview.Text = "SubSector View";
            this.chksubsectorview.UseVisualStyleBackColor = true;
            this.chksubsectorview.CheckedChanged += new System.EventHandler(this.chkSubsectorView_CheckedChanged);
            // 
            // HeatMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "HeatMap";
            this.Size = new System.Drawing.Size(672, 314);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CPanel pnlHeatMap;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cboXch;
        private Core.CCheckBox chkSectorView;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ComboBox cboWL;
        private Core.CPanel pnlhelp;
        private Core.CCheckBox chksubsectorview;
    }
}
