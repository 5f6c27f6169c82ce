using Core;
using Prog.Properties;

namespace Prog
{
    public class FrmGainersLosers52WK : WSForm
    {
        private TopGainersOrLosersFrom52WKCtrl ctrl;
        #region Methods
        public FrmGainersLosers52WK()
        {
            InitializeComponent();
            ctrl = new TopGainersOrLosersFrom52WKCtrl
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            this.Controls.Add(ctrl);
            FormClosing += FrmBreakout_FormClosing;

        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (Properties.Settings.Default.TopGainersOrLosersFrom52WKMaximized)
            {
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Location = Settings.Default.TopGainersOrLosersFrom52WKWinLocation;
                Size = Settings.Default.TopGainersOrLosersFrom52WKWinSize;
            }
            else if (Settings.Default.TopGainersOrLosersFrom52WKMinimised)
            {
                WindowState = System.Windows.Forms.FormWindowState.Minimized;
                Location = Settings.Default.TopGainersOrLosersFrom52WKWinLocation;
                Size = Settings.Default.TopGainersOrLosersFrom52WKWinSize;
            }
            else
            {
                Location = Settings.Default.TopGainersOrLosersFrom52WKWinLocation;
                Size = Settings.Default.TopGainersOrLosersFrom52WKWinSize;
            }

            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.TopGainersOrLosersFrom52WKWinLocation))
                    break;
                if (i == screens.Length - 1)
                    Settings.Default.Reset();
            }
        }

        private void FrmBreakout_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                Settings.Default.TopGainersOrLosersFrom52WKWinLocation = RestoreBounds.Location;
                Settings.Default.TopGainersOrLosersFrom52WKWinSize = RestoreBounds.Size;
                Settings.Default.TopGainersOrLosersFrom52WKMaximized = true;
                Settings.Default.TopGainersOrLosersFrom52WKMinimised = false;
            }
            else if (WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                Settings.Default.TopGainersOrLosersFrom52WKWinLocation = Location;
                Settings.Default.TopGainersOrLosersFrom52WKWinSize = Size;
                Settings.Default.TopGainersOrLosersFrom52WKMaximized = false;
                Settings.Default.TopGainersOrLosersFrom52WKMinimised = false;
            }
            else
            {
                Settings.Default.TopGainersOrLosersFrom52WKWinLocation = RestoreBounds.Location;
                Settings.Default.TopGainersOrLosersFrom52WKWinSize = RestoreBounds.Size;
                Settings.Default.TopGainersOrLosersFrom52WKMaximized = false;
                Settings.Default.TopGainersOrLosersFrom52WKMinimised = true;
            }
        
            Settings.Default.Save();
        }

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
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "FrmGainersLosers52WK";
        }

        #endregion
        #endregion
        #region Fields
        private System.ComponentModel.IContainer components;
        #endregion
    }

}
