/*
 * Hosts an IdxHis control that fills the whole form, closes the form when Escape is released, and
 * remembers the window's position, size and state between sessions. OnLoad reads the saved bounds
 * and state from the application settings. The FormClosing handler, wired in InitializeComponent,
 * writes them back and saves. If the saved location lies on no current screen, the stored settings
 * are reset to their defaults.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Strings;
using Controls.Properties;
using Core;

namespace Controls
{
    public class FrmIdxHis : Core.WSForm
    {
        /// <summary>
        /// Created in the constructor and docked to fill, so the form's whole client area is the
        /// index history view.
        /// </summary>
        private IdxHis IDX = null;
        /// <summary>
        /// Windows key-up message, so the form reacts when a key is released, not when it is
        /// pressed.
        /// </summary>
        const int WM_KEYUP = 0x101;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Accepts every event source unconditionally.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // This runs for key messages reaching child controls, so Escape closes the form even
            // when the IdxHis control has focus; the message is still passed on to the base
            // handler afterwards.
            if (m.Msg == WM_KEYUP)
            {
                // 27 is the Escape virtual-key code.
                if (m.WParam.ToInt32() == 27)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public FrmIdxHis()
        {
            InitializeComponent();

            // Replaces the placeholder title set in InitializeComponent with the localised text.
            this.Text = Strings.Strings.Get("IDXHISIND");
            this.IDX = new IdxHis();
            this.IDX.Dock = DockStyle.Fill;
            this.Controls.Add(this.IDX);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Reload discards in-memory values, so the bounds and flags come from the last saved
            // copy.
            Settings.Default.Reload();
            // Maximised is checked first, so if both saved flags were somehow set the window opens
            // maximised; each branch applies the same saved bounds.
            if (Properties.Settings.Default.IdxHisMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.IdxHisWinLocation;
                Size = Properties.Settings.Default.IdxHisWinSize;
            }
            else if (Properties.Settings.Default.IdxHisMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.IdxHisWinLocation;
                Size = Properties.Settings.Default.IdxHisWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.IdxHisWinLocation;
                Size = Properties.Settings.Default.IdxHisWinSize;
            }
            // check if form is on an existing screen
            Screen[] screens = Screen.AllScreens;
            // The loop stops at the first screen whose bounds contain the saved top-left point;
            // Reset runs only when the last screen also fails. Reset changes the stored settings,
            // not the bounds already applied above, and with no screens the loop body never runs.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.IdxHisWinLocation))
                {
                    break;
                }
                else if (i == screens.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    break;
                }
            }
        }
        private void FrmIdxHis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximised or minimised, Location and Size describe that state, so RestoreBounds
            // is stored to keep the normal-window bounds for the next load.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.IdxHisWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IdxHisWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IdxHisMaximised = true;
                Properties.Settings.Default.IdxHisMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.IdxHisWinLocation = Location;
                Properties.Settings.Default.IdxHisWinSize = Size;
                Properties.Settings.Default.IdxHisMaximised = false;
                Properties.Settings.Default.IdxHisMinimised = false;
            }
            else
            {
                Properties.Settings.Default.IdxHisWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IdxHisWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IdxHisMaximised = false;
                Properties.Settings.Default.IdxHisMinimised = true;
            }
            // Persists all four values so the next OnLoad can restore them.
            Settings.Default.Save();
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmIdxHis";
            this.FormClosing += new FormClosingEventHandler(FrmIdxHis_FormClosing);
        }
    }
}
