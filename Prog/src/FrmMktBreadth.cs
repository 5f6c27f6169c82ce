using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// A form that displays Market Breadth information.
    /// </summary>
    public class FrmMktBreadth : WSForm
    {
        private const int WM_KEYUP = 0x0101; // Win32 Keyup
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public FrmMktBreadth()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("MARKETBREADTH");
        }

        /// <summary>
        /// Positions the window at the bottom right of the working area; OnLoad then replaces this
        /// location and size with the saved values.
        /// </summary>
        public FrmMktBreadth(String navigationbar)
        {
            InitializeComponent();
            // Manual placement is needed, or Windows ignores the Location set below.
            StartPosition = FormStartPosition.Manual;

            // set default size
            this.Width = 380;
            this.Height = 210;

            // default position, it will be overridden later if saved size exists
            Rectangle workingArea = Screen.GetWorkingArea(this);
            // Size is the 380 x 210 just set, so with a working area ending at (1920, 1040) the
            // window starts at (1540, 780), 50 px above the bottom edge.
            this.Location = new Point(workingArea.Right - Size.Width, workingArea.Bottom - Size.Height - 50);

            Text = Strings.Strings.Get("MARKETBREADTH");

        }

        #endregion



        #region Implementations

        public override bool Accept(object args)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Key previews from child controls reach the form here, so Escape closes the window even
        /// while the embedded chart has focus. It acts on key-up, and the base handler still runs
        /// after Close.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }
        private void FrmMktBreadth_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Add Marketbreath Form to control with docking support
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FrmMarketBreadth frmMarketBreadth = new FrmMarketBreadth();
            frmMarketBreadth.ToolBarVisible = false;
            frmMarketBreadth.Dock = DockStyle.Fill;
            // The chart is added before the saved bounds are applied, so Fill docking resizes it
            // to the restored size.
            this.Controls.Add(frmMarketBreadth);
            // restore last size if the setting exist
            if (Prog.Properties.Settings.Default.MktBreadthMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                // The saved location and size are the normal-state bounds, so leaving the
                // maximized state returns to them.
                this.Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                this.Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }
            else if (Prog.Properties.Settings.Default.MktBreadthMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                this.Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                this.Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }

            // check if the saved location is within the visible screen, else move the window onto it
            Screen[] screens = Screen.AllScreens;
            // Only the saved top-left point is tested, against each screen's full Bounds. An
            // off-screen window is moved to the bottom right of the nearest working area, and
            // no other setting is touched.
            for (int i = 0; i < screens.Length; i++)
            {
                bool withinScreen = screens[i].Bounds.Contains(Prog.Properties.Settings.Default.MktBreadthWinLocation);
                if (withinScreen)
                {
                    break;
                }
                else if (i == screens.Length - 1)
                {
                    // reached last screen, but saved location outside visible screen, use default position
                    Rectangle workingArea = Screen.GetWorkingArea(this);
                    this.Location = new Point(workingArea.Right - Size.Width, workingArea.Bottom - Size.Height - 50);
                }
            }
        }
        /// <summary>
        /// Check for form close event, and save its settings for next program load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMktBreadth_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // save current window location and size
            if (this.WindowState == FormWindowState.Maximized)
            {
                // save location and size if it is maximized
                Prog.Properties.Settings.Default.MktBreadthWinLocation = this.RestoreBounds.Location;
                // RestoreBounds keeps the normal-state bounds, so the next session can return to
                // them after maximizing.
                Prog.Properties.Settings.Default.MktBreadthWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = true;
                Prog.Properties.Settings.Default.MktBreadthMinimised = false;
            }
            // save location of window (not minimized)
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.MktBreadthWinLocation = this.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = this.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = false;
                Prog.Properties.Settings.Default.MktBreadthMinimised = false;
            }
            // save location if it was minimized
            else
            {
                // A minimized window reports a far off-screen Location. RestoreBounds is used so
                // the saved point passes the on-screen check at the next load.
                Prog.Properties.Settings.Default.MktBreadthWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = false;
                Prog.Properties.Settings.Default.MktBreadthMinimised = true;
            }
            // save to user settings file
            Prog.Properties.Settings.Default.Save();

        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMktBreadth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.MaximizeBox = false;
            this.Name = "FrmMktBreadth";
            this.Text = "FrmMktBreadth";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMktBreadth_FormClosing_1);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
