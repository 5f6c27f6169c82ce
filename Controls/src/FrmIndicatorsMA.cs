/*
 * Hosts an IndicatorsMAControl that fills the whole window, and keeps the window's place between
 * sessions. The constructor lays out the form, adds the control and hooks the closing event. On
 * load, the saved location, size and maximized or minimized flag are read from the Controls
 * settings and applied. On closing, the current values are written back and saved, so the two
 * handlers share those settings as their state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Controls
{
    public class FrmIndicatorsMA : WSForm
    {
        private IndicatorsMAControl technicalsControl; // This will hold the TechnicalsControl
        private System.ComponentModel.IContainer components;
        public FrmIndicatorsMA()
        {
            InitializeComponent();
            InitializeDeliveryControl();  
             this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTechnicalsIndicator_FormClosing);
         }



        protected override void OnLoad(EventArgs e)
        {
            // After the base load, a saved location that lies in no screen's bounds resets every
            // setting in this settings class to its default, not just the window values. For
            // example, (3000, 200) is in no screen's bounds when only one 1920 by 1080 screen is
            // attached.
            base.OnLoad(e);
            // Check if the location is within any screen bounds
            if (!Screen.AllScreens.Any(s => s.Bounds.Contains(Properties.Settings.Default.FrmTechnicalsWinLocation)))
            {
                // Reset the location and size to default values
                global::Controls.Properties.Settings.Default.Reset();
            }
            // Each branch applies the same saved location and size; the branches differ only in
            // the window state they set first.
            if (Properties.Settings.Default.FrmTechnicalsMaximised)
            {
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Location = Properties.Settings.Default.FrmTechnicalsWinLocation;
                Size = Properties.Settings.Default.FrmTechnicalsWinSize;
            }
            else if (Properties.Settings.Default.FrmTechnicalsMinimised)
            {
                WindowState = System.Windows.Forms.FormWindowState.Minimized;
                Location = Properties.Settings.Default.FrmTechnicalsWinLocation;
                Size = Properties.Settings.Default.FrmTechnicalsWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.FrmTechnicalsWinLocation;
                Size = Properties.Settings.Default.FrmTechnicalsWinSize;
            }
        }

        private void FrmTechnicalsIndicator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the window is maximized or minimized, Location and Size describe that state,
            // so RestoreBounds is saved instead to keep the normal-window bounds for the next
            // load.
            if (WindowState == FormWindowState.Maximized)
            {
                // Save window location and size and state to settings.
                global::Controls.Properties.Settings.Default.FrmTechnicalsWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.FrmTechnicalsWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.FrmTechnicalsMaximised = true;
                global::Controls.Properties.Settings.Default.FrmTechnicalsMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // Save window location and size and state to settings.
                global::Controls.Properties.Settings.Default.FrmTechnicalsWinLocation = Location;
                global::Controls.Properties.Settings.Default.FrmTechnicalsWinSize = Size;
                global::Controls.Properties.Settings.Default.FrmTechnicalsMaximised = false;
                global::Controls.Properties.Settings.Default.FrmTechnicalsMinimised = false;
            }
            else
            {
                // Save window location and size and state to settings.
                global::Controls.Properties.Settings.Default.FrmTechnicalsWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.FrmTechnicalsWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.FrmTechnicalsMaximised = false;
                global::Controls.Properties.Settings.Default.FrmTechnicalsMinimised = true;
            }
            // Without Save, the changed values would last only for this run.
            global::Controls.Properties.Settings.Default.Save();
        }


        /// <summary>
        /// The control is added after InitializeComponent and docked to fill the client area, so it
        /// resizes with the form.
        /// </summary>
        private void InitializeDeliveryControl()
        {
            technicalsControl = new IndicatorsMAControl();
            technicalsControl.Dock = DockStyle.Fill;
            Controls.Add(technicalsControl);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 563);
            this.Name = "FrmTechnicals";
            this.Text = "Technical indicators and MA summary";
            this.ResumeLayout(false);


        }
    }

}
