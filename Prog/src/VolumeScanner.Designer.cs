using System.ComponentModel;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public partial class VolumeScanner
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cTableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.lblSentence = new Core.CLabel();
            this.chkBoxHide = new Core.CCheckBox();
            this.comBoxExchange = new ComboBox();
            this.btnAddWatchList = new Button();
            this.btnApply = new Button();
            this.comBoxIndex = new ComboBox();
            this.comBoxExchangeGroup = new ComboBox();
            this.cTableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.lblNumberOfCandles = new Core.CLabel();
            this.lblTimeFrame = new Core.CLabel();
            this.comBoxBarSize = new ComboBox();
            this.txtVolumeMultiplier = new Core.InputQuantity();
            this.lblTimeBigger = new Core.CLabel();
            this.comBoxNumberOfBars = new ComboBox();
            this.cPanel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.cTableLayoutPanel3.SuspendLayout();
            this.cTableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            this.ToolBarContainer.BackColor = System.Drawing.Color.Transparent;
            this.ToolBarContainer.Size = new System.Drawing.Size(971, 25);

            this.TableContainer.BackColor = System.Drawing.Color.Transparent;
            this.TableContainer.Size = new System.Drawing.Size(971, 525);
            this.TableContainer.Controls.Add(this.cTableLayoutPanel1);

            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.cTableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Controls.Add(this.cTableLayoutPanel3, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.cTableLayoutPanel2, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.cPanel1, 0, 2);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 3;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(967, 521);
            this.cTableLayoutPanel1.TabIndex = 0;

            this.cTableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.cTableLayoutPanel3.ColumnCount = 7;
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel3.Controls.Add(this.lblSentence, 1, 0);
            this.cTableLayoutPanel3.Controls.Add(this.chkBoxHide, 0, 0);
            this.cTableLayoutPanel3.Controls.Add(this.comBoxExchange, 2, 0);
            this.cTableLayoutPanel3.Controls.Add(this.btnAddWatchList, 6, 0);
            this.cTableLayoutPanel3.Controls.Add(this.btnApply, 5, 0);
            this.cTableLayoutPanel3.Controls.Add(this.comBoxIndex, 4, 0);
            this.cTableLayoutPanel3.Controls.Add(this.comBoxExchangeGroup, 3, 0);
            this.cTableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel3.Location = new System.Drawing.Point(4, 4);
            this.cTableLayoutPanel3.Name = "cTableLayoutPanel3";
            this.cTableLayoutPanel3.RowCount = 1;
            this.cTableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel3.Size = new System.Drawing.Size(959, 29);
            this.cTableLayoutPanel3.TabIndex = 4;

            this.lblSentence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblSentence.AutoSize = true;
            this.lblSentence.BackColor = System.Drawing.Color.Transparent;
            this.lblSentence.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSentence.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSentence.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSentence.Location = new System.Drawing.Point(53, 7);
            this.lblSentence.Name = "lblSentence";
            this.lblSentence.Size = new System.Drawing.Size(63, 14);
            this.lblSentence.TabIndex = 0;
            this.lblSentence.Text = "lblSentence";
            this.lblSentence.Visible = false;

            this.chkBoxHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.chkBoxHide.AutoSize = true;
            this.chkBoxHide.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxHide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkBoxHide.Location = new System.Drawing.Point(3, 5);
            this.chkBoxHide.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkBoxHide.Name = "chkBoxHide";
            this.chkBoxHide.Size = new System.Drawing.Size(47, 18);
            this.chkBoxHide.TabIndex = 6;
            this.chkBoxHide.Text = "Hide";
            this.chkBoxHide.UseVisualStyleBackColor = false;
            this.chkBoxHide.CheckedChanged += new System.EventHandler(this.chkBoxHide_CheckedChanged);

            this.comBoxExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.comBoxExchange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBoxExchange.DropDownWidth = 80;
            this.comBoxExchange.FormattingEnabled = true;
            this.comBoxExchange.Location = new System.Drawing.Point(550, 3);
            this.comBoxExchange.Name = "comBoxExchange";
            this.comBoxExchange.Size = new System.Drawing.Size(53, 22);
            this.comBoxExchange.TabIndex = 1;
            this.comBoxExchange.SelectedIndexChanged += new System.EventHandler(this.comBoxExchange_SelectedIndexChanged);

            this.btnAddWatchList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddWatchList.BackColor = System.Drawing.Color.Transparent;
            this.btnAddWatchList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddWatchList.Location = new System.Drawing.Point(848, 3);
            this.btnAddWatchList.Name = "btnAddWatchList";
            this.btnAddWatchList.Size = new System.Drawing.Size(108, 23);
            this.btnAddWatchList.TabIndex = 2;
            this.btnAddWatchList.Text = "Add to Watchlist";
            this.btnAddWatchList.UseVisualStyleBackColor = false;
            this.btnAddWatchList.Click += new System.EventHandler(this.btnAddWatchList_Click);

            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnApply.BackColor = System.Drawing.Color.Transparent;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(786, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(56, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);

            this.comBoxIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.comBoxIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBoxIndex.DropDownWidth = 160;
            this.comBoxIndex.FormattingEnabled = true;
            this.comBoxIndex.Location = new System.Drawing.Point(685, 3);
            this.comBoxIndex.Name = "comBoxIndex";
            this.comBoxIndex.Size = new System.Drawing.Size(95, 22);
            this.comBoxIndex.TabIndex = 1;
            this.comBoxIndex.SelectedIndexChanged += new System.EventHandler(this.comBoxIndex_SelectedIndexChanged);

            this.comBoxExchangeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.comBoxExchangeGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBoxExchangeGroup.DropDownWidth = 70;
            this.comBoxExchangeGroup.FormattingEnabled = true;
            this.comBoxExchangeGroup.Location = new System.Drawing.Point(609, 3);
            this.comBoxExchangeGroup.Name = "comBoxExchangeGroup";
            this.comBoxExchangeGroup.Size = new System.Drawing.Size(70, 22);
            this.comBoxExchangeGroup.TabIndex = 1;
            this.comBoxExchangeGroup.SelectedIndexChanged += new System.EventHandler(this.comBoxExchangeGroup_SelectedIndexChanged);

            this.cTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.cTableLayoutPanel2.ColumnCount = 6;
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.cTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Controls.Add(this.lblNumberOfCandles, 2, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblTimeFrame, 0, 0);
            this.cTableLayoutPanel2.Controls.Add(this.comBoxBarSize, 1, 0);
            this.cTableLayoutPanel2.Controls.Add(this.txtVolumeMultiplier, 5, 0);
            this.cTableLayoutPanel2.Controls.Add(this.lblTimeBigger, 4, 0);
            this.cTableLayoutPanel2.Controls.Add(this.comBoxNumberOfBars, 3, 0);
            this.cTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel2.Location = new System.Drawing.Point(4, 40);
            this.cTableLayoutPanel2.Name = "cTableLayoutPanel2";
            this.cTableLayoutPanel2.RowCount = 1;
            this.cTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel2.Size = new System.Drawing.Size(959, 29);
            this.cTableLayoutPanel2.TabIndex = 4;

            this.lblNumberOfCandles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblNumberOfCandles.AutoSize = true;
            this.lblNumberOfCandles.BackColor = System.Drawing.Color.Transparent;
            this.lblNumberOfCandles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberOfCandles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNumberOfCandles.Location = new System.Drawing.Point(113, 7);
            this.lblNumberOfCandles.Name = "lblNumberOfCandles";
            this.lblNumberOfCandles.Size = new System.Drawing.Size(83, 14);
            this.lblNumberOfCandles.TabIndex = 0;
            this.lblNumberOfCandles.Text = "Number of Bars";

            this.lblTimeFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblTimeFrame.AutoSize = true;
            this.lblTimeFrame.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeFrame.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeFrame.Location = new System.Drawing.Point(3, 7);
            this.lblTimeFrame.Name = "lblTimeFrame";
            this.lblTimeFrame.Size = new System.Drawing.Size(48, 14);
            this.lblTimeFrame.TabIndex = 0;
            this.lblTimeFrame.Text = "Bar Size";
            this.lblTimeFrame.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.comBoxBarSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.comBoxBarSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBoxBarSize.DropDownWidth = 70;
            this.comBoxBarSize.FormattingEnabled = true;
            this.comBoxBarSize.Items.AddRange(new object[] {
            "5",
            "10",
            "15"});
            this.comBoxBarSize.Location = new System.Drawing.Point(57, 4);
            this.comBoxBarSize.Name = "comBoxBarSize";
            this.comBoxBarSize.Size = new System.Drawing.Size(50, 22);
            this.comBoxBarSize.TabIndex = 1;
            this.comBoxBarSize.SelectedIndexChanged += new System.EventHandler(this.comBoxBarSize_SelectedIndexChanged);

            this.txtVolumeMultiplier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtVolumeMultiplier.BackColor = System.Drawing.Color.SkyBlue;
            this.txtVolumeMultiplier.Location = new System.Drawing.Point(350, 4);
            this.txtVolumeMultiplier.MaxLength = 10;
            this.txtVolumeMultiplier.Name = "txtVolumeMultiplier";
            this.txtVolumeMultiplier.Size = new System.Drawing.Size(40, 20);
            this.txtVolumeMultiplier.TabIndex = 2;
            this.txtVolumeMultiplier.Text = "2";
            this.txtVolumeMultiplier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVolumeMultiplier.TextChanged += new System.EventHandler(this.txtVolumeMultiplier_TextChanged);

            this.lblTimeBigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblTimeBigger.AutoSize = true;
            this.lblTimeBigger.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeBigger.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeBigger.Location = new System.Drawing.Point(258, 7);
            this.lblTimeBigger.Name = "lblTimeBigger";
            this.lblTimeBigger.Size = new System.Drawing.Size(86, 14);
            this.lblTimeBigger.TabIndex = 0;
            this.lblTimeBigger.Text = "Volume Multiplier";

            this.comBoxNumberOfBars.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.comBoxNumberOfBars.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comBoxNumberOfBars.DropDownWidth = 70;
            this.comBoxNumberOfBars.FormattingEnabled = true;
            this.comBoxNumberOfBars.Items.AddRange(new object[] {
            "5",
            "10",
            "15"});
            this.comBoxNumberOfBars.Location = new System.Drawing.Point(202, 4);
            this.comBoxNumberOfBars.Name = "comBoxNumberOfBars";
            this.comBoxNumberOfBars.Size = new System.Drawing.Size(50, 22);
            this.comBoxNumberOfBars.TabIndex = 1;
            this.comBoxNumberOfBars.SelectedIndexChanged += new System.EventHandler(this.comBoxNumberOfBars_SelectedIndexChanged);
            this.cPanel1.BackColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 1;
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(4, 76);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(959, 441);
            this.cPanel1.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "VolumeScanner";
            this.Size = new System.Drawing.Size(971, 550);
            this.ToolBarBackcolor = System.Drawing.Color.Transparent;
            this.TableContainer.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel3.ResumeLayout(false);
            this.cTableLayoutPanel3.PerformLayout();
            this.cTableLayoutPanel2.ResumeLayout(false);
            this.cTableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private CTableLayoutPanel cTableLayoutPanel1;
        private ComboBox comBoxBarSize;
        private ComboBox comBoxExchange;
        private CLabel lblTimeBigger;
        private ComboBox comBoxIndex;
        private CLabel lblTimeFrame;
        private Button btnApply;
        private Button btnAddWatchList;
        private ComboBox comBoxNumberOfBars;
        private CLabel lblNumberOfCandles;
        private CTableLayoutPanel cTableLayoutPanel2;
        private CTableLayoutPanel cTableLayoutPanel3;
        private CPanel cPanel1;
        private CCheckBox chkBoxHide;
        private CLabel lblSentence;
        private InputQuantity txtVolumeMultiplier;
        private ComboBox comBoxExchangeGroup;
    }
}
