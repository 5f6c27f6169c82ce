/*
 * Hosts two FII panels side by side in a split container: an FII list in the left pane and an
 * FIICharting view in the right pane, with the list built around the chart instance. SelectTab
 * keeps both panes in step by forwarding one index to each. On load, the window's maximised or
 * minimised flag, location and size are read from application settings and checked against the
 * attached screens. On closing they are written back and saved, so each run reopens where the last
 * one ended. Releasing Escape closes the form.
 */
namespace Prog
{

    using System;
    using System.Windows.Forms;
	using Core;
	using Strings;


    public class FrmFIIActivities : WSForm
    {
        /// <summary>
        /// Win32 key-up message code that ProcessKeyPreview compares incoming messages against.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private FII CBD;
        private FIICharting CBDCharting;
        private System.ComponentModel.IContainer components;
        private CSplitContainer splicon;

        /// <summary>
        /// InitializeComponent must run first because it creates splicon, which the rest of the
        /// constructor sizes and fills.
        /// </summary>
        public FrmFIIActivities()
        {
            InitializeComponent();
            CBDCharting = new FIICharting();
            Text = "Recent FII & DII Activities";
            // The list is handed the same chart instance that is later docked into the right pane.
            CBD = new FII(CBDCharting);
            CBD.Dock = DockStyle.Fill;
            // Overrides the 497 set in InitializeComponent, giving the left pane 580 pixels.
            splicon.SplitterDistance = 580;
            splicon.Panel1.Controls.Add(CBD);

            // Replaces the literal title assigned a few lines above with the localised string.
            Text = Strings.Get("FIIACTIVITIES");
            // The instance the list drives is the one docked in Panel2, and it is the one
            // SelectTab reaches.
            CBDCharting = CBDCharting ?? new FIICharting();
            CBDCharting.Dock = DockStyle.Fill;
            splicon.Panel2.Controls.Add(CBDCharting);

        }

        /// <summary>
        /// The chart's tabs run one position ahead of the list's. For example, index 0 selects tab
        /// 0 in the list and tab 1 in the chart. The null-conditional calls skip a pane that does
        /// not exist.
        /// </summary>
        public void SelectTab(int index)
        {
            this.CBD?.SelectTab(index);
            this.CBDCharting?.SelectTab(index+1);
        }



        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Reload discards in-memory values and rereads the stored ones, so the geometry below
            // is what was last saved.
            Properties.Settings.Default.Reload();

            // Maximised is tested before minimised, so if both stored flags were true the window
            // would open maximised.
            if (Properties.Settings.Default.FIIActivitiesMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.FIIActivitiesWinLocation;
                Size = Properties.Settings.Default.FIIActivitiesWinSize;
            }
            else if (Properties.Settings.Default.FIIActivitiesMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.FIIActivitiesWinLocation;
                Size = Properties.Settings.Default.FIIActivitiesWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.FIIActivitiesWinLocation;
                Size = Properties.Settings.Default.FIIActivitiesWinSize;

            }

            // Looks for a screen whose bounds contain the saved location and resets only when the
            // last screen also fails. With an empty screen array the loop body never runs.
            Screen[] screens = Screen.AllScreens;
            for (int index = 0; index < screens.Length; index++)
            {
                if (screens[index].Bounds.Contains(Properties.Settings.Default.FIIActivitiesWinLocation))
                {
                    break;
                }
                else if (index == (screens.Length - 1))
                {
                    // Reset restores every setting in this settings class to its default, not only
                    // this form's keys. The location already applied above stays on the form.
                    Properties.Settings.Default.Reset();
                    break;
                }
            }

        }

        private void FrmFIIActivities_FormClosing(object sender, FormClosingEventArgs e)
		{
            	// When maximised or minimised, Location and Size describe the current window
            	// rather than its normal placement, so RestoreBounds is stored instead. The two
            	// flags are always written as a pair with at most one true.
            	if (WindowState == FormWindowState.Maximized)
		{
            Properties.Settings.Default.FIIActivitiesWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.FIIActivitiesWinSize = RestoreBounds.Size;
			Properties.Settings.Default.FIIActivitiesMaximised = true;
			Properties.Settings.Default.FIIActivitiesMinimised = false;
		}
		else if (WindowState == FormWindowState.Normal)
		{
            Properties.Settings.Default.FIIActivitiesWinLocation = Location;
			Properties.Settings.Default.FIIActivitiesWinSize = Size;
			Properties.Settings.Default.FIIActivitiesMaximised = false;
			Properties.Settings.Default.FIIActivitiesMinimised = false;
		}
		else
		{
            Properties.Settings.Default.FIIActivitiesWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.FIIActivitiesWinSize = RestoreBounds.Size;
			Properties.Settings.Default.FIIActivitiesMaximised = false;
			Properties.Settings.Default.FIIActivitiesMinimised = true;
		}
            // Persists the values so that the Reload in the next OnLoad reads them.
            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Key messages from the focused child reach the form here. Escape closes on key release,
        /// and the message is still passed on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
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
            this.splicon = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splicon)).BeginInit();
            this.splicon.SuspendLayout();
            this.SuspendLayout();
            // 
            // splicon
            // 
            this.splicon.AllowDrop = true;
            this.splicon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splicon.Location = new System.Drawing.Point(0, 0);
            this.splicon.Name = "splicon";
            this.splicon.Size = new System.Drawing.Size(1184, 261);
            this.splicon.SplitterDistance = 497;
            this.splicon.SplitterWidth = 5;
            this.splicon.TabIndex = 0;
            // 
            // FrmFIIActivities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 261);
            this.Controls.Add(this.splicon);
            this.Name = "FrmFIIActivities";
            this.Text = "FrmFIIActivity";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFIIActivities_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.splicon)).EndInit();
            this.splicon.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
