/*
 * Hosts the DMACrossOver control in a window of its own and remembers that window's placement
 * between sessions. OnLoad adds the control with its toolbar hidden and restores the state,
 * location and size from the application settings. If the saved location is not on any screen, it
 * resets those settings. The FormClosing handler, wired in InitializeComponent, writes the
 * placement back and saves it. Releasing Escape closes the window, and both Accept overloads
 * return true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Strings;

namespace Controls
{
    

    public class FrmDMACrossOver : WSForm
    {
        /// <summary>
        /// Windows message sent when a key is released; ProcessKeyPreview checks it for Escape.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private DMACrossOver DMACO;
        private System.ComponentModel.IContainer components;
        

        public FrmDMACrossOver()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The control is created in OnLoad rather than in the constructor, so it exists only
            // once the form loads.
            DMACO = new DMACrossOver();
            this.Text = Strings.Strings.Get("DMACRSOSSOVER");
            DMACO.Dock = DockStyle.Fill;
            DMACO.ToolBarVisible = false;
            Controls.Add(DMACO);

            // Only one of the two state flags is set true when saving, so maximised is checked
            // first and normal state is the fallback.
            if (global::Controls.Properties.Settings.Default.DMACrossOverMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = global::Controls.Properties.Settings.Default.DMACrossOverWinLocation;
                Size = global::Controls.Properties.Settings.Default.DMACrossOverWinSize;
            }
            else if (global::Controls.Properties.Settings.Default.DMACrossOverMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = global::Controls.Properties.Settings.Default.DMACrossOverWinLocation;
                Size = global::Controls.Properties.Settings.Default.DMACrossOverWinSize;
            }
            else
            {
                Location = global::Controls.Properties.Settings.Default.DMACrossOverWinLocation;
                Size = global::Controls.Properties.Settings.Default.DMACrossOverWinSize;
            }

            // The loop breaks at the first screen that contains the saved location.
            // Settings are therefore reset only when the saved location lies outside every
            // screen. Reset returns every setting in this class to its default,
            // not just this window's, and the window placed above keeps its position for this
            // session.
            var screens = System.Windows.Forms.Screen.AllScreens;
            for (int s = 0; s < screens.Length; s++)
            {
                if (screens[s].Bounds.Contains(global::Controls.Properties.Settings.Default.DMACrossOverWinLocation))
                {
                    break;
                }
                if (s != screens.Length - 1)
                {
                    continue;
                }

                global::Controls.Properties.Settings.Default.Reset();
                return;
            }
        }

        private void FrmDMACrossOver_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximised or minimised, RestoreBounds holds the normal-state bounds, so those
            // are saved rather than the current full-screen or minimised bounds.
            if (WindowState == FormWindowState.Maximized)
            {
                global::Controls.Properties.Settings.Default.DMACrossOverWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.DMACrossOverWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.DMACrossOverMaximised = true;
                global::Controls.Properties.Settings.Default.DMACrossOverMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                global::Controls.Properties.Settings.Default.DMACrossOverWinLocation = Location;
                global::Controls.Properties.Settings.Default.DMACrossOverWinSize = Size;
                global::Controls.Properties.Settings.Default.DMACrossOverMaximised = false;
                global::Controls.Properties.Settings.Default.DMACrossOverMinimised = false;
            }
            else
            {
                global::Controls.Properties.Settings.Default.DMACrossOverWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.DMACrossOverWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.DMACrossOverMaximised = false;
                global::Controls.Properties.Settings.Default.DMACrossOverMinimised = true;
            }

            // Persists the values set above; without this call they would be lost when the
            // application exits.
            global::Controls.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Both overloads accept every argument and every event source unconditionally.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource src)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Virtual key code 27 is Escape; the message still goes on to the base handler
                // after Close is called.
                if (m.WParam.ToInt32() == 27)
                    this.Close();
            }
            return base.ProcessKeyPreview(ref m);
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
        /// Wires the FormClosing handler; without that line the window placement would never be
        /// saved.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmDMACrossOver";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDMACrossOver_FormClosing);
        }
    }
}
