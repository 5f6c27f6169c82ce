using Core;
using Core.Table;
using Strings;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Symbols;
using Data;
using System.Resources;
using System.Threading;

namespace Controls
{
    partial class MoneyMomentum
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageEntry = new System.Windows.Forms.TabPage();
            this.pnlEntry = new Core.CPanel();
            this.tabPageExit = new System.Windows.Forms.TabPage();
            this.pnlExit = new Core.CPanel();
            this.tabPageTopGL = new System.Windows.Forms.TabPage();
            this.tblLaypnlTopGL = new Core.CTableLayoutPanel();
            this.lblTopGainer = new Core.CLabel();
            this.lblTopLoser = new Core.CLabel();
            this.pnlGainer = new Core.CPanel();
            this.pnlLoser = new Core.CPanel();
            this.tabPagePerf = new System.Windows.Forms.TabPage();
            this.tabPageMsg = new System.Windows.Forms.TabPage();
            this.tblLaypnlMain = new Core.CTableLayoutPanel();
            this.pnlTab = new Core.CPanel();
            this.pnlView = new Core.CPanel();
            this.tblLaypnlBottom = new Core.CTableLayoutPanel();
            this.lblBMRet = new Core.CLabel();
            this.label3 = new Core.CLabel();
            this.lblcurbench = new Core.CLabel();
            this.lblBMRetVal = new Core.CLabel();
            this.label8 = new Core.CLabel();
            this.lblPFRet = new Core.CLabel();
            this.lblPRRetVal = new Core.CLabel();
            this.lblcurportret = new Core.CLabel();
            this.lblAlphaVal = new Core.CLabel();
            this.lblcuralpha = new Core.CLabel();
            this.label1 = new Core.CLabel();
            this.lblAlpha = new Core.CLabel();
            this.tblLaypnlbottom1 = new Core.CTableLayoutPanel();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.lblDwd = new Core.CLabel();
            this.chkhide = new Core.CCheckBox();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageEntry.SuspendLayout();
            this.tabPageExit.SuspendLayout();
            this.tabPageTopGL.SuspendLayout();
            this.tblLaypnlTopGL.SuspendLayout();
            this.tblLaypnlMain.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.tblLaypnlBottom.SuspendLayout();
            this.tblLaypnlbottom1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageEntry);
            this.tabControl1.Controls.Add(this.tabPageExit);
            this.tabControl1.Controls.Add(this.tabPageTopGL);
            this.tabControl1.Controls.Add(this.tabPagePerf);
            this.tabControl1.Controls.Add(this.tabPageMsg);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(783, 260);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPageEntry
            // 
            this.tabPageEntry.Controls.Add(this.pnlEntry);
            this.tabPageEntry.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageEntry.Location = new System.Drawing.Point(4, 23);
            this.tabPageEntry.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEntry.Name = "tabPageEntry";
            this.tabPageEntry.Size = new System.Drawing.Size(775, 233);
            this.tabPageEntry.TabIndex = 0;
            this.tabPageEntry.Text = "Stocks Added";
            this.tabPageEntry.UseVisualStyleBackColor = true;
            // 
            // pnlEntry
            // 
            this.pnlEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEntry.Location = new System.Drawing.Point(0, 0);
            this.pnlEntry.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEntry.Name = "pnlEntry";
            this.pnlEntry.Size = new System.Drawing.Size(775, 233);
            this.pnlEntry.TabIndex = 0;
            // 
            // tabPageExit
            // 
            this.tabPageExit.Controls.Add(this.pnlExit);
            this.tabPageExit.Location = new System.Drawing.Point(4, 23);
            this.tabPageExit.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageExit.Name = "tabPageExit";
            this.tabPageExit.Size = new System.Drawing.Size(775, 233);
            this.tabPageExit.TabIndex = 1;
            this.tabPageExit.Text = "Stocks Exited";
            this.tabPageExit.UseVisualStyleBackColor = true;
            // 
            // pnlExit
            // 
            this.pnlExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExit.Location = new System.Drawing.Point(0, 0);
            this.pnlExit.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExit.Name = "pnlExit";
            this.pnlExit.Size = new System.Drawing.Size(775, 233);
            this.pnlExit.TabIndex = 0;
            // 
            // tabPageTopGL
            // 
            this.tabPageTopGL.Controls.Add(this.tblLaypnlTopGL);
            this.tabPageTopGL.Location = new System.Drawing.Point(4, 23);
            this.tabPageTopGL.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageTopGL.Name = "tabPageTopGL";
            this.tabPageTopGL.Size = new System.Drawing.Size(775, 233);
            this.tabPageTopGL.TabIndex = 3;
            this.tabPageTopGL.Text = "Top G / L";
            this.tabPageTopGL.UseVisualStyleBackColor = true;
            // 
            // tblLaypnlTopGL
            // 
            this.tblLaypnlTopGL.ColumnCount = 1;
            this.tblLaypnlTopGL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLaypnlTopGL.Controls.Add(this.lblTopGainer, 0, 0);
            this.tblLaypnlTopGL.Controls.Add(this.lblTopLoser, 0, 2);
            this.tblLaypnlTopGL.Controls.Add(this.pnlGainer, 0, 1);
            this.tblLaypnlTopGL.Controls.Add(this.pnlLoser, 0, 3);
            this.tblLaypnlTopGL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLaypnlTopGL.Location = new System.Drawing.Point(0, 0);
            this.tblLaypnlTopGL.Margin = new System.Windows.Forms.Padding(0);
            this.tblLaypnlTopGL.Name = "tblLaypnlTopGL";
            this.tblLaypnlTopGL.RowCount = 4;
            this.tblLaypnlTopGL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlTopGL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLaypnlTopGL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlTopGL.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLaypnlTopGL.Size = new System.Drawing.Size(775, 233);
            this.tblLaypnlTopGL.TabIndex = 0;
            // 
            // lblTopGainer
            // 
            this.lblTopGainer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTopGainer.AutoSize = true;
            this.lblTopGainer.Location = new System.Drawing.Point(0, 3);
            this.lblTopGainer.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopGainer.Name = "lblTopGainer";
            this.lblTopGainer.Size = new System.Drawing.Size(74, 14);
            this.lblTopGainer.TabIndex = 0;
            this.lblTopGainer.Text = "Top Gainers";
            this.lblTopGainer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTopLoser
            // 
            this.lblTopLoser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTopLoser.AutoSize = true;
            this.lblTopLoser.Location = new System.Drawing.Point(0, 119);
            this.lblTopLoser.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopLoser.Name = "lblTopLoser";
            this.lblTopLoser.Size = new System.Drawing.Size(71, 14);
            this.lblTopLoser.TabIndex = 1;
            this.lblTopLoser.Text = "Top Losers";
            this.lblTopLoser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlGainer
            // 
            this.pnlGainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGainer.Location = new System.Drawing.Point(0, 20);
            this.pnlGainer.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGainer.Name = "pnlGainer";
            this.pnlGainer.Size = new System.Drawing.Size(775, 96);
            this.pnlGainer.TabIndex = 2;
            // 
            // pnlLoser
            // 
            this.pnlLoser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLoser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoser.Location = new System.Drawing.Point(0, 136);
            this.pnlLoser.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLoser.Name = "pnlLoser";
            this.pnlLoser.Size = new System.Drawing.Size(775, 97);
            this.pnlLoser.TabIndex = 3;
            // 
            // tabPagePerf
            // 
            this.tabPagePerf.Location = new System.Drawing.Point(4, 23);
            this.tabPagePerf.Margin = new System.Windows.Forms.Padding(0);
            this.tabPagePerf.Name = "tabPagePerf";
            this.tabPagePerf.Size = new System.Drawing.Size(775, 233);
            this.tabPagePerf.TabIndex = 2;
            this.tabPagePerf.Text = "Performance";
            this.tabPagePerf.UseVisualStyleBackColor = true;
            // 
            // tabPageMsg
            // 
            this.tabPageMsg.Location = new System.Drawing.Point(4, 23);
            this.tabPageMsg.Name = "tabPageMsg";
            this.tabPageMsg.Size = new System.Drawing.Size(775, 233);
            this.tabPageMsg.TabIndex = 4;
            this.tabPageMsg.Text = "Messages";
            this.tabPageMsg.UseVisualStyleBackColor = true;
            // 
            // tblLaypnlMain
            // 
            this.tblLaypnlMain.ColumnCount = 2;
            this.tblLaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 328F));
            this.tblLaypnlMain.Controls.Add(this.pnlTab, 0, 0);
            this.tblLaypnlMain.Controls.Add(this.tblLaypnlBottom, 1, 1);
            this.tblLaypnlMain.Controls.Add(this.tblLaypnlbottom1, 0, 1);
            this.tblLaypnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLaypnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLaypnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLaypnlMain.Name = "tblLaypnlMain";
            this.tblLaypnlMain.RowCount = 2;
            this.tblLaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 79.73846F));
            this.tblLaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.26154F));
            this.tblLaypnlMain.Size = new System.Drawing.Size(783, 327);
            this.tblLaypnlMain.TabIndex = 1;
            // 
            // pnlTab
            // 
            this.tblLaypnlMain.SetColumnSpan(this.pnlTab, 2);
            this.pnlTab.Controls.Add(this.pnlView);
            this.pnlTab.Controls.Add(this.tabControl1);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(783, 260);
            this.pnlTab.TabIndex = 1;
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.Location = new System.Drawing.Point(755, 0);
            this.pnlView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(25, 20);
            this.pnlView.TabIndex = 1;
            // 
            // tblLaypnlBottom
            // 
            this.tblLaypnlBottom.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.OutsetDouble;
            this.tblLaypnlBottom.ColumnCount = 4;
            this.tblLaypnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tblLaypnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tblLaypnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tblLaypnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tblLaypnlBottom.Controls.Add(this.lblBMRet, 0, 1);
            this.tblLaypnlBottom.Controls.Add(this.label3, 1, 0);
            this.tblLaypnlBottom.Controls.Add(this.lblcurbench, 1, 2);
            this.tblLaypnlBottom.Controls.Add(this.lblBMRetVal, 1, 1);
            this.tblLaypnlBottom.Controls.Add(this.label8, 0, 2);
            this.tblLaypnlBottom.Controls.Add(this.lblPFRet, 2, 0);
            this.tblLaypnlBottom.Controls.Add(this.lblPRRetVal, 2, 1);
            this.tblLaypnlBottom.Controls.Add(this.lblcurportret, 2, 2);
            this.tblLaypnlBottom.Controls.Add(this.lblAlphaVal, 3, 1);
            this.tblLaypnlBottom.Controls.Add(this.lblcuralpha, 3, 2);
            this.tblLaypnlBottom.Controls.Add(this.label1, 0, 0);
            this.tblLaypnlBottom.Controls.Add(this.lblAlpha, 3, 0);
            this.tblLaypnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLaypnlBottom.Location = new System.Drawing.Point(455, 260);
            this.tblLaypnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tblLaypnlBottom.Name = "tblLaypnlBottom";
            this.tblLaypnlBottom.RowCount = 3;
            this.tblLaypnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblLaypnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlBottom.Size = new System.Drawing.Size(328, 67);
            this.tblLaypnlBottom.TabIndex = 5;
            // 
            // lblBMRet
            // 
            this.lblBMRet.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBMRet.AutoSize = true;
            this.lblBMRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBMRet.Location = new System.Drawing.Point(38, 25);
            this.lblBMRet.Margin = new System.Windows.Forms.Padding(0);
            this.lblBMRet.Name = "lblBMRet";
            this.lblBMRet.Size = new System.Drawing.Size(60, 14);
            this.lblBMRet.TabIndex = 1;
            this.lblBMRet.Text = "Perpetual";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(116, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "NIFTY 100";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblcurbench
            // 
            this.lblcurbench.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblcurbench.AutoEllipsis = true;
            this.lblcurbench.AutoSize = true;
            this.lblcurbench.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblcurbench.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcurbench.Location = new System.Drawing.Point(137, 45);
            this.lblcurbench.Margin = new System.Windows.Forms.Padding(0);
            this.lblcurbench.Name = "lblcurbench";
            this.lblcurbench.Size = new System.Drawing.Size(32, 19);
            this.lblcurbench.TabIndex = 2;
            this.lblcurbench.Text = "NA";
            this.lblcurbench.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBMRetVal
            // 
            this.lblBMRetVal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblBMRetVal.AutoEllipsis = true;
            this.lblBMRetVal.AutoSize = true;
            this.lblBMRetVal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBMRetVal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBMRetVal.Location = new System.Drawing.Point(137, 22);
            this.lblBMRetVal.Margin = new System.Windows.Forms.Padding(0);
            this.lblBMRetVal.Name = "lblBMRetVal";
            this.lblBMRetVal.Size = new System.Drawing.Size(32, 19);
            this.lblBMRetVal.TabIndex = 2;
            this.lblBMRetVal.Text = "NA";
            this.lblBMRetVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(4, 48);
            this.label8.Margin = new System.Windows.Forms.Padding(0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 14);
            this.label8.TabIndex = 1;
            this.label8.Text = "  Current Month";
            // 
            // lblPFRet
            // 
            this.lblPFRet.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPFRet.AutoSize = true;
            this.lblPFRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPFRet.Location = new System.Drawing.Point(183, 4);
            this.lblPFRet.Name = "lblPFRet";
            this.lblPFRet.Size = new System.Drawing.Size(54, 14);
            this.lblPFRet.TabIndex = 17;
            this.lblPFRet.Text = "Portfolio";
            this.lblPFRet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPRRetVal
            // 
            this.lblPRRetVal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPRRetVal.AutoEllipsis = true;
            this.lblPRRetVal.AutoSize = true;
            this.lblPRRetVal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPRRetVal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPRRetVal.Location = new System.Drawing.Point(203, 22);
            this.lblPRRetVal.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblPRRetVal.Name = "lblPRRetVal";
            this.lblPRRetVal.Size = new System.Drawing.Size(32, 19);
            this.lblPRRetVal.TabIndex = 4;
            this.lblPRRetVal.Text = "NA";
            this.lblPRRetVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblcurportret
            // 
            this.lblcurportret.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblcurportret.AutoEllipsis = true;
            this.lblcurportret.AutoSize = true;
            this.lblcurportret.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblcurportret.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcurportret.Location = new System.Drawing.Point(203, 45);
            this.lblcurportret.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblcurportret.Name = "lblcurportret";
            this.lblcurportret.Size = new System.Drawing.Size(32, 19);
            this.lblcurportret.TabIndex = 4;
            this.lblcurportret.Text = "NA";
            this.lblcurportret.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAlphaVal
            // 
            this.lblAlphaVal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblAlphaVal.AutoEllipsis = true;
            this.lblAlphaVal.AutoSize = true;
            this.lblAlphaVal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAlphaVal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlphaVal.Location = new System.Drawing.Point(298, 22);
            this.lblAlphaVal.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblAlphaVal.Name = "lblAlphaVal";
            this.lblAlphaVal.Size = new System.Drawing.Size(32, 19);
            this.lblAlphaVal.TabIndex = 6;
            this.lblAlphaVal.Text = "NA";
            this.lblAlphaVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblcuralpha
            // 
            this.lblcuralpha.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblcuralpha.AutoEllipsis = true;
            this.lblcuralpha.AutoSize = true;
            this.lblcuralpha.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblcuralpha.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcuralpha.Location = new System.Drawing.Point(298, 45);
            this.lblcuralpha.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblcuralpha.Name = "lblcuralpha";
            this.lblcuralpha.Size = new System.Drawing.Size(32, 19);
            this.lblcuralpha.TabIndex = 9;
            this.lblcuralpha.Text = "NA";
            this.lblcuralpha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(51, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "Return";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAlpha
            // 
            this.lblAlpha.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblAlpha.AutoSize = true;
            this.lblAlpha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlpha.Location = new System.Drawing.Point(270, 3);
            this.lblAlpha.Margin = new System.Windows.Forms.Padding(0);
            this.lblAlpha.Name = "lblAlpha";
            this.lblAlpha.Size = new System.Drawing.Size(38, 14);
            this.lblAlpha.TabIndex = 7;
            this.lblAlpha.Text = "Alpha";
            // 
            // tblLaypnlbottom1
            // 
            this.tblLaypnlbottom1.ColumnCount = 2;
            this.tblLaypnlbottom1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tblLaypnlbottom1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 406F));
            this.tblLaypnlbottom1.Controls.Add(this.btnRefresh, 0, 0);
            this.tblLaypnlbottom1.Controls.Add(this.lblDwd, 1, 0);
            this.tblLaypnlbottom1.Controls.Add(this.chkhide, 0, 1);
            this.tblLaypnlbottom1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLaypnlbottom1.Location = new System.Drawing.Point(3, 263);
            this.tblLaypnlbottom1.Name = "tblLaypnlbottom1";
            this.tblLaypnlbottom1.RowCount = 3;
            this.tblLaypnlbottom1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblLaypnlbottom1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLaypnlbottom1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblLaypnlbottom1.Size = new System.Drawing.Size(449, 61);
            this.tblLaypnlbottom1.TabIndex = 6;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(3, 0);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(60, 22);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblDwd
            // 
            this.lblDwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDwd.AutoSize = true;
            this.lblDwd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDwd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblDwd.Location = new System.Drawing.Point(63, 8);
            this.lblDwd.Margin = new System.Windows.Forms.Padding(0);
            this.lblDwd.Name = "lblDwd";
            this.lblDwd.Size = new System.Drawing.Size(0, 14);
            this.lblDwd.TabIndex = 6;
            // 
            // chkhide
            // 
            this.chkhide.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkhide.AutoSize = true;
            this.chkhide.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkhide.Location = new System.Drawing.Point(10, 23);
            this.chkhide.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.chkhide.Name = "chkhide";
            this.chkhide.Size = new System.Drawing.Size(50, 18);
            this.chkhide.TabIndex = 9;
            this.chkhide.Text = "Hide";
            this.chkhide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkhide.UseVisualStyleBackColor = true;
            this.chkhide.CheckedChanged += new System.EventHandler(this.chkhide_CheckedChanged);
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // MoneyMomentum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLaypnlMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MoneyMomentum";
            this.Size = new System.Drawing.Size(783, 327);
            this.tabControl1.ResumeLayout(false);
            this.tabPageEntry.ResumeLayout(false);
            this.tabPageExit.ResumeLayout(false);
            this.tabPageTopGL.ResumeLayout(false);
            this.tblLaypnlTopGL.ResumeLayout(false);
            this.tblLaypnlTopGL.PerformLayout();
            this.tblLaypnlMain.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.tblLaypnlBottom.ResumeLayout(false);
            this.tblLaypnlBottom.PerformLayout();
            this.tblLaypnlbottom1.ResumeLayout(false);
            this.tblLaypnlbottom1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPageEntry;
        private TabPage tabPageExit;
        private CPanel pnlEntry;
        private CPanel pnlExit;
        private CTableLayoutPanel tblLaypnlMain;
        private CTableLayoutPanel tblLaypnlBottom;
        private CPanel pnlTab;
        private CPanel pnlView;
        private System.Windows.Forms.Timer updateTimer;
        private CLabel lblDwd;
        private TabPage tabPagePerf;
        private TabPage tabPageTopGL;
        private CTableLayoutPanel tblLaypnlTopGL;
        private CLabel lblTopGainer;
        private CLabel lblTopLoser;
        private CPanel pnlGainer;
        private CPanel pnlLoser;
        private Button btnRefresh;
        private TabPage tabPageMsg;
        private CLabel lblAlphaVal;
        private CLabel lblAlpha;
        private CLabel lblPFRet;
        private CLabel lblPRRetVal;
        private CLabel lblBMRet;
        private CLabel lblBMRetVal;
        private CLabel lblcuralpha;
        private CLabel lblcurportret;
        private CLabel lblcurbench;
        private CLabel label8;
        private CLabel label1;
        private CLabel label3;
        private CTableLayoutPanel tblLaypnlbottom1;
        private CCheckBox chkhide;
    }
}
