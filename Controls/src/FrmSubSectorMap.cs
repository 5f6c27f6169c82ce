/*
 * Hosts a SubSectorMap control that fills a window titled from the localized string table. It
 * restores and saves its bounds and window state through the same SectorMap settings keys as
 * FrmSectorMap, so both windows share one saved position. Closing either window overwrites what
 * the other will load next. On load, a saved location that lies on no screen falls back to the
 * default settings. Releasing the key with code 27 inside the form closes it.
 */
using Core;
using Strings;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
    public class FrmSubSectorMap : WSForm
    {
        /// <summary>
        /// Windows message id for a key release, matched in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private IContainer components = null;
        public FrmSubSectorMap()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SubSectorMap sectorMap = new SubSectorMap();
            sectorMap.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("SUBSECTORMAP");
            this.Controls.Add(sectorMap);
            // The maximised flag is checked before the minimised flag, so it takes precedence when
            // both are true.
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
            // Only the saved top-left point is tested against each screen. The loop breaks on the
            // first match. If the last screen also misses, all Controls settings are reset to
            // their defaults and the default location and size are applied. Example: three screens
            // with no match means n=0 and n=1 continue and n=2 performs the reset. The window
            // state set above is not touched.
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
        /// <summary>
        /// The handler keeps its FrmSectorMap name but is wired in this class's
        /// InitializeComponent. It writes the same keys that FrmSectorMap writes.
        /// </summary>
        void FrmSectorMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Outside the normal state, RestoreBounds gives the rectangle the window returns to,
            // so a later load does not reopen at full-screen or minimised size.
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
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Key messages bound for child controls pass through here first. The form is closed on the
        /// release of key code 27, and the message is then still handed to the base class.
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
        /// Returns true for any event source.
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
        /// The placeholder title is overwritten in OnLoad. The closing handler that saves the
        /// settings is attached only here.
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
