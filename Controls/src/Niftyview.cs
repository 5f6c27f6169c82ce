/*
 * A user control that, when it is built, downloads a text file from the first address in
 * Core.LoginManager.DADIPs and shows it in two labels. The first line goes to lbldate and the rest
 * goes to lbldata. FileDownload fills the shared data field and FileProcess reads it, so they must
 * run in that order and after InitializeComponent has created the labels. A failed download is
 * logged and leaves data empty, and then FileProcess leaves both labels unchanged.
 */
using AppLogs;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Controls;
using System.Net.Http;

namespace Controls
{
    public class Niftyview : UserControl
    {
        private Core.CWC wc;
        private IContainer components;
        private Core.CPanel tableContainer;
        private Core.CTableLayoutPanel tblLayPnlMain;
        private Timer updateTimer;
        private Core.CLabel lbldata;
        private Core.CLabel lbldate;
        /// <summary>
        /// This runs before the constructor body, so DADIPs must already hold at least one entry
        /// when the control is created.
        /// </summary>
        private string curl = "http://" + Core.LoginManager.DADIPs[0].ToString();
        string filePath = Core.LoginManager.AllUsersPath + @"\Data\";
        string data = "";

        public Niftyview()
        {
            InitializeComponent();

            FileDownload();
            FileProcess();
        }

        private void FileDownload()
        {
            string filepath = curl + "/IM/NiftyView.txt";
            wc = new Core.CWC();
            data = "";
            try
            {
                data = wc.DownloadString(new Uri(filepath));
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "5DPP_AP_WS file download");
            }
            finally
            {
                // Disposing in finally releases the client whether or not the download threw.
                wc?.Dispose();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Count the control.
            Logs.WriteFeatureCount("NIFTYVIEW");
        }
        private void FileProcess()
        {
            try
            {
                if (data == "" || data.Length <= 0) return;

                string[] rawData = data.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                if (rawData == null || rawData.Length == 0)
                    return;
                lbldate.Text = rawData[0];
                // Replace removes the first line's text but keeps the CRLF after it, so "D\r\nA"
                // gives "\r\nA" and lbldata starts with a line break.
                string s = data.Replace(rawData[0],"");
                lbldata.Text = s;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Nifty View");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableContainer = new Core.CPanel();
            this.tblLayPnlMain = new Core.CTableLayoutPanel(this.components);
            this.lbldata = new Core.CLabel();
            this.lbldate = new Core.CLabel();
            this.updateTimer = new Timer(this.components);
            this.tableContainer.SuspendLayout();
            this.tblLayPnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableContainer
            // 
            this.tableContainer.Controls.Add(this.tblLayPnlMain);
            this.tableContainer.Dock = DockStyle.Fill;
            this.tableContainer.Location = new System.Drawing.Point(0, 0);
            this.tableContainer.Name = "tableContainer";
            this.tableContainer.Size = new System.Drawing.Size(556, 314);
            this.tableContainer.TabIndex = 0;
            // 
            // tblLayPnlMain
            // 
            this.tblLayPnlMain.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tblLayPnlMain.ColumnCount = 1;
            this.tblLayPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLayPnlMain.Controls.Add(this.lbldata, 0, 1);
            this.tblLayPnlMain.Controls.Add(this.lbldate, 0, 0);
            this.tblLayPnlMain.Dock = DockStyle.Fill;
            this.tblLayPnlMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblLayPnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlMain.Margin = new Padding(0);
            this.tblLayPnlMain.Name = "tblLayPnlMain";
            this.tblLayPnlMain.RowCount = 2;
            this.tblLayPnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tblLayPnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblLayPnlMain.Size = new System.Drawing.Size(556, 314);
            this.tblLayPnlMain.TabIndex = 2;
            // 
            // lbldata
            // 
            this.lbldata.AllowDrop = true;
            this.lbldata.AutoSize = true;
            this.lbldata.Location = new System.Drawing.Point(4, 26);
            this.lbldata.Name = "lbldata";
            this.lbldata.Size = new System.Drawing.Size(0, 14);
            this.lbldata.TabIndex = 5;
            // 
            // lbldate
            // 
            this.lbldate.AllowDrop = true;
            this.lbldate.Anchor = AnchorStyles.Left;
            this.lbldate.AutoSize = true;
            this.lbldate.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldate.Location = new System.Drawing.Point(4, 5);
            this.lbldate.Name = "lbldate";
            this.lbldate.Size = new System.Drawing.Size(0, 15);
            this.lbldate.TabIndex = 6;
            // 
            // Niftyview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableContainer);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Niftyview";
            this.Size = new System.Drawing.Size(556, 314);
            this.tableContainer.ResumeLayout(false);
            this.tblLayPnlMain.ResumeLayout(false);
            this.tblLayPnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
