/*
 * Hosts a SectorMap control that fills a window titled from the localized string table, and keeps
 * the window's location, size and maximised or minimised state across sessions in the Controls
 * application settings. OnLoad applies the saved state and bounds, then falls back to the default
 * settings if the saved location lies on no attached screen. The FormClosing handler, attached in
 * InitializeComponent, writes the current bounds back and saves them. Releasing the key with code
 * 27 while a child control has focus closes the form.
 */
using Core;
using Strings;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
    public class FrmSectorMap : WSForm
    {
        /// <summary>
        /// Windows message id for a key release; ProcessKeyPreview compares Message.Msg against it.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private IContainer components = null;
        public FrmSectorMap()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SectorMap sectorMap = new SectorMap();
            sectorMap.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("SECTORMAP");
            this.Controls.Add(sectorMap);
            // If both flags were stored as true, the maximised branch wins because it is tested
            // first.
            if (Properties.Settings.Default.SectorMapMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.SectorMapWinLocation;
                this.Size = Properties.Settings.Default.SectorMapWinSize;
            }
            else if (Properties.Settings.Default.SectorMapMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.SectorMapWinLocation;
                this.Size = Properties.Settings.Default.SectorMapWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.SectorMapWinLocation;
                this.Size = Properties.Settings.Default.SectorMapWinSize;
            }
            // Only the saved top-left corner is tested. The loop stops at the first screen that
            // contains it. Reaching the last screen with no match resets every setting in
            // Controls.Properties.Settings, not just the sector map ones, and reapplies the
            // default location and size. Example with two screens and a point on neither: n=0
            // fails and continues, n=1 is the last index, so the reset runs. The window state
            // chosen above is left as it is, and with no screens the body never runs.
            Screen[] ss = Screen.AllScreens;
            for (int n = 0; n < ss.Length; n++)
            {
                if (ss[n].Bounds.Contains(Properties.Settings.Default.SectorMapWinLocation))
                    break;
                if (n != ss.Length - 1)
                    continue;
                global::Controls.Properties.Settings.Default.Reset();
                this.Location = Properties.Settings.Default.SectorMapWinLocation;
                this.Size = Properties.Settings.Default.SectorMapWinSize;
                break;
            }
        }
        void FrmSectorMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form is maximised or minimised, RestoreBounds is stored so the next load
            // gets the normal-window rectangle instead of the full-screen or minimised one.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.SectorMapWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.SectorMapWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.SectorMapMaximised = true;
                Properties.Settings.Default.SectorMapMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.SectorMapWinLocation = this.Location;
                Properties.Settings.Default.SectorMapWinSize = this.Size;
                Properties.Settings.Default.SectorMapMaximised = false;
                Properties.Settings.Default.SectorMapMinimised = false;
            }
            else
            {
                Properties.Settings.Default.SectorMapWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.SectorMapWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.SectorMapMaximised = false;
                Properties.Settings.Default.SectorMapMinimised = true;
            }
            // All three branches end here, so the flags and bounds are saved together on every
            // close.
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// This sees key messages sent to child controls, so the form closes on a release of key
        /// code 27 wherever focus is inside it. The message still goes to the base implementation
        /// afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == 27)
                    this.Close();
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Returns true for every event source, whatever is passed.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The title set here is replaced in OnLoad. This is the only place where the handler that
        /// saves the window settings is attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmSectorperf";
            this.FormClosing += new FormClosingEventHandler(FrmSectorMap_FormClosing);
        }
    }
}
