/*
 * Lists research report names read from a text file on the first server address and saves a
 * selected report as a PDF. On load, dwdresrpt downloads the listing and adds each non-empty
 * CRLF-separated line to the list box. The Download button asks for a target path and then starts
 * the background worker, and bw_DoWork downloads the file of the same name from the same server
 * folder. The chosen name reaches the worker through the static dwdrrpdf field and the target path
 * through the dialog held in downloadpdf, so the click handler must set both before the worker
 * starts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Core;
using AppLogs;

namespace Prog
{
    public class DwdResearchRpt : UserControl    
    {
        /// <summary>
        /// Runs bw_DoWork. The click handler does not start it while IsBusy is true, so each
        /// control runs one download at a time.
        /// </summary>
        private readonly BackgroundWorker bw;
        private SaveFileDialog downloadpdf;
        private IContainer components;
        private ListBox Dwdresrhrpt;
        private Button btndownload;
        private Button btncancel;

        public DwdResearchRpt()
        {
            InitializeComponent();
            btndownload.Click += btndownload_Click;
            btncancel.Click += btncancel_Click;
            bw = new BackgroundWorker();
                
            bw.DoWork += bw_DoWork;
        }
       /// <summary>
       /// Field initializers run before the constructor body, so LoginManager's protocol and DADIPs
       /// must be set before this control is created; an empty DADIPs throws here.
       /// </summary>
       readonly string curl = LoginManager.HttpProtocal + LoginManager.DADIPs[0];
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
             
            dwdresrpt();
        }
        readonly CWC fwc = new CWC();
        private void dwdresrpt()
        {
            var path = "";
            path = "/IM/Research Reports/RCReport.txt";
            var url = curl + path;
            try
            {
                var res = fwc.DownloadString(url);
                if (res != null)
                {
                    // Only "\r\n" separates entries: "A.pdf\r\n\r\nB.pdf" gives two items, but a
                    // listing that uses bare "\n" becomes a single item.
                    string[] data = res.Trim().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (data == null || data.Length < 1)
                        return;

                    //Traversing through all the lines of the data received
                    for (int i = 0; i < data.Length; i++)
                    {
                        Dwdresrhrpt.Items.Add(data[i]);
                    }
                }
                else
                    ConfirmBox.Show("PDF Model not found");
            }
            catch (WebException ex)
            {
                ConfirmBox.Show("PDF Model not found");
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Static, so every instance shares it, and bw_DoWork uses the name from the latest click
        /// in any instance.
        /// </summary>
        static string dwdrrpdf="";

        void btndownload_Click(object sender, EventArgs e)
        {
            if (Dwdresrhrpt.SelectedItem == null)
                return;
            string sPath = System.Windows.Forms.Application.ExecutablePath;
            // Taking the directory name twice goes one level above the executable's folder:
            // "C:\App\bin\Prog.exe" gives "C:\App", and the next step makes it "C:\App\".
            sPath = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(sPath));
            sPath += System.IO.Path.DirectorySeparatorChar;
            downloadpdf=new SaveFileDialog();
            downloadpdf.DefaultExt = ".pdf";
            downloadpdf.InitialDirectory = sPath;
            downloadpdf.Filter = @"PdfModel|*.pdf";
            dwdrrpdf = Dwdresrhrpt.SelectedItem.ToString();
            downloadpdf.FileName = dwdrrpdf;
            if (downloadpdf.ShowDialog() == DialogResult.OK)
            {
                // A click during a running download is dropped, but dwdrrpdf and downloadpdf have
                // already been replaced above.
                if (bw.IsBusy) return;
                bw.RunWorkerAsync();
            }
        }
        private void bw_DoWork(object sender, EventArgs DoWorkEventArgs)
        {
            string pathurl = LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/IM/Research Reports/" + dwdrrpdf;
            try
            {
                fwc.DownloadFile(new Uri(pathurl), downloadpdf.FileName);
                ConfirmBox.Show(dwdrrpdf + " : was successfully downloaded");
            }
            catch (WebException ex)
            {
                Logs.Write(ex);
            }
        }
        void btncancel_Click(object sender, EventArgs e)
        {
            // Closes the whole hosting form, not just this control.
            ParentForm.Close();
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
            Dwdresrhrpt = new ListBox();
            btndownload = new Button();
            btncancel = new Button();
            SuspendLayout();
            // 
            // Dwdresrhrpt
            // 
            Dwdresrhrpt.FormattingEnabled = true;
            Dwdresrhrpt.Location = new Point(3, 8);
            Dwdresrhrpt.Name = "Dwdresrhrpt";
            Dwdresrhrpt.Size = new Size(214, 160);
            Dwdresrhrpt.TabIndex = 0;
            // 
            // btndownload
            // 
            btndownload.Location = new Point(223, 116);
            btndownload.Name = "btndownload";
            btndownload.Size = new Size(63, 23);
            btndownload.TabIndex = 1;
            btndownload.Text = "Download";
            btndownload.UseVisualStyleBackColor = true;
            // 
            // btncancel
            // 
            btncancel.Location = new Point(223, 145);
            btncancel.Name = "btncancel";
            btncancel.Size = new Size(63, 23);
            btncancel.TabIndex = 2;
            btncancel.Text = "Cancel";
            btncancel.UseVisualStyleBackColor = true;
            // 
            // DwdResearchRpt
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btncancel);
            Controls.Add(btndownload);
            Controls.Add(Dwdresrhrpt);
            Name = "DwdResearchRpt";
            Size = new Size(289, 171);
            ResumeLayout(false);
        }
    }
}
