/*
 * Hosts one detailed-quote window for an index whose name arrives through Args, and fills the form
 * with a ucIndexDQNew control when it loads. OnLoad reads the window's location, size and
 * maximised or minimised state from application settings, and FormClosing writes them back. The
 * Load handler raises the shared FeatureMaster.DQCount and handle destruction lowers it. Once that
 * count reaches FeatureMaster.TotalDetailQuote, Accept turns away new requests with a warning.
 * Pressing Escape closes the window.
 */
using System;
using System.Windows.Forms;
using Core;
using WL;
using System.Drawing;

namespace Controls
{
    public class FrmIndexDQ : WSForm
    {
        private ucIndexDQ ucdq;
        private int position;
        /// <summary>
        /// Windows key-up message code, compared against Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private string idxname = "";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// MaximumSize caps the window at 498 by 517, the same size OnLoad forces at its end.
        /// </summary>
        public FrmIndexDQ()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MaximumSize = new Size(498, 517);
            this.Load += new EventHandler(FrmIndexDQ_Load);
        }
        protected override void OnLoad(EventArgs e)
        {
            // In Windows Forms, base.OnLoad is what raises Load, so FrmIndexDQ_Load builds the
            // child control and increments DQCount before the saved window settings below are
            // applied.
            base.OnLoad(e);
            if (Properties.Settings.Default.IndexDQMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.IndexDQWinLocation;
                this.Size = Properties.Settings.Default.IndexDQWinSize;
            }
            else if (Properties.Settings.Default.IndexDQMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.IndexDQWinLocation;
                this.Size = Properties.Settings.Default.IndexDQWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.IndexDQWinLocation;
                this.Size = Properties.Settings.Default.IndexDQWinSize;
            }


            Screen[] aScreen;

            aScreen = Screen.AllScreens;

            // If the saved location lies on no screen, the window and its saved location move to
            // the primary screen. With no screens at all, nothing is changed.
            for (int i = 0; i < aScreen.Length; i++)
            {
                if ((aScreen[i].Bounds.Contains(Properties.Settings.Default.IndexDQWinLocation)))
                {
                    break;
                }
                else
                {
                    // The primary-screen fallback runs only on the last pass, so every screen is
                    // tested first; with two screens, the window moves only when neither contains
                    // the saved location.
                    if (i == aScreen.Length - 1)
                    {
                        this.Location = Screen.PrimaryScreen.WorkingArea.Location;
                        Properties.Settings.Default.IndexDQWinLocation = this.Location;
                        break;
                    }
                }
            }

            // Whatever size was restored above is replaced here, so every load ends at 498 by 517.
            this.Size = new Size(498, 517);
        }
        /// <summary>
        /// For maximised or minimised windows RestoreBounds holds the normal-state location and
        /// size, so those are saved instead of the current bounds, and the two flags record which
        /// state to restore. Save also persists any location reset made in OnLoad.
        /// </summary>
        private void FrmIndexDQ_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.IndexDQWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.IndexDQWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.IndexDQMaximised = true;
                Properties.Settings.Default.IndexDQMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.IndexDQWinLocation = this.Location;
                Properties.Settings.Default.IndexDQWinSize = this.Size;
                Properties.Settings.Default.IndexDQMaximised = false;
                Properties.Settings.Default.IndexDQMinimised = false;
            }
            else
            {
                Properties.Settings.Default.IndexDQWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.IndexDQWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.IndexDQMaximised = false;
                Properties.Settings.Default.IndexDQMinimised = true;
            }
            Properties.Settings.Default.Save();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only key-up is checked, so Escape closes the form on release, and the message still
            // goes on to the base handler afterwards.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// A null or empty Args leaves position and idxname unchanged, so the title and child
        /// control then use the empty default name.
        /// </summary>
        protected override void SetText()
        {
            object o = this.Args;
            if (o == null || o.ToString() == "")
                return;
            position = Data.Index.IndexPosition(o.ToString());
            idxname = o.ToString();
        }

        /// <summary>
        /// At the limit, the warning is shown and true is returned whatever args is. Otherwise the
        /// result is true only when args equals the current Args under object.Equals, where two
        /// nulls also count as equal.
        /// </summary>
        public override bool Accept(object args)
        {
            if (FeatureMaster.DQCount >= FeatureMaster.TotalDetailQuote)
            {
                ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
                return true;
            }
            return object.Equals(this.Args, args);
        }
        /// <summary>
        /// The title and child control use whatever idxname SetText has set by the time Load fires.
        /// The increment here is matched by the decrement in OnHandleDestroyed.
        /// </summary>
        private void FrmIndexDQ_Load(object sender, EventArgs e)
        {
            FeatureMaster.DQCount++;
            this.Text = "Detailed Quote - " + idxname;
            ucIndexDQNew idxcntrol = new ucIndexDQNew(idxname);
            idxcntrol.Dock = DockStyle.Fill;
            this.Controls.Add(idxcntrol);
        }

        /// <summary>
        /// Each destroyed handle frees one slot of the detailed-quote limit checked in Accept.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            FeatureMaster.DQCount--;
            base.OnHandleDestroyed(e);
        }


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
            this.SuspendLayout();
            // 
            // FrmIndexDQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 230);
            this.Name = "FrmIndexDQ";
            this.Text = "Detailed Quote";
            this.ResumeLayout(false);

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmIndexDQ_FormClosing);
        }
        #endregion

    }
}
