/*
 * Hosts a SymCrossRSLevels control with its toolbar hidden, restoring and saving window state,
 * location and size through application settings. If the saved location falls outside every
 * screen, the settings are reset and the default location and size are reapplied. Activating the
 * form forwards focus to the control's table. Releasing Escape closes the form.
 */
namespace Prog
{


    using System;
    using System.Windows.Forms;
	using Core;
	using Strings;

    public class FrmSCRSLevels : WSForm
    {
        private const int WM_KEYUP = 0x101;
		private SymCrossRSLevels scrsl;

        public override bool Accept(object args)
        {
            return true;
        }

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

        protected override void OnLoad(EventArgs e)
        {
			// Geometry is restored before the control exists; the control is created and docked at
			// the end of this method.
			base.OnLoad(e);

		if (Properties.Settings.Default.SCRSLevelsMaximised)
		{
			WindowState = FormWindowState.Maximized;
			Location = Properties.Settings.Default.SCRSLevelsWinLocation;
			Size = Properties.Settings.Default.SCRSLevelsWinSize;
		}
		else if (Properties.Settings.Default.SCRSLevelsMinimised)
		{
			WindowState = FormWindowState.Minimized;
			Location = Properties.Settings.Default.SCRSLevelsWinLocation;
			Size = Properties.Settings.Default.SCRSLevelsWinSize;
		}
		else
		{
			Location = Properties.Settings.Default.SCRSLevelsWinLocation;
			Size = Properties.Settings.Default.SCRSLevelsWinSize;

		}

		// If the location is off every screen, Reset returns all settings to their defaults, and
		// both location and size are reapplied from them.
		Screen[] screens = Screen.AllScreens;
			for (int index = 0; index < screens.Length; index++)
			{
				if (screens[index].Bounds.Contains(Properties.Settings.Default.SCRSLevelsWinLocation))
				{
					break;
				}
				else if (index == (screens.Length - 1))
				{
					Properties.Settings.Default.Reset();
					Location = Properties.Settings.Default.SCRSLevelsWinLocation;
					Size = Properties.Settings.Default.SCRSLevelsWinSize;
					break;
				}
			}
			Text=Strings.Get("SCRSLEVELS");
// Created here and not earlier, so the Activated handler depends on OnLoad having run first.
scrsl = new SymCrossRSLevels(true);
scrsl.Dock=DockStyle.Fill;
            scrsl.ToolBarVisible = false;
			Controls.Add(scrsl);
		}

		/// <summary>
		/// Stores RestoreBounds for maximised or minimised windows and the live bounds for a normal
		/// one, then saves every setting.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
        {
			base.OnFormClosed(e);

		if (WindowState == FormWindowState.Maximized)
		{
            Properties.Settings.Default.SCRSLevelsWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.SCRSLevelsWinSize = RestoreBounds.Size;
			Properties.Settings.Default.SCRSLevelsMaximised = true;
			Properties.Settings.Default.SCRSLevelsMinimised = false;
		}
		else if (WindowState == FormWindowState.Normal)
		{
            Properties.Settings.Default.SCRSLevelsWinLocation = Location;
			Properties.Settings.Default.SCRSLevelsWinSize = Size;
			Properties.Settings.Default.SCRSLevelsMaximised = false;
			Properties.Settings.Default.SCRSLevelsMinimised = false;
		}
		else
		{
            Properties.Settings.Default.SCRSLevelsWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.SCRSLevelsWinSize = RestoreBounds.Size;
			Properties.Settings.Default.SCRSLevelsMaximised = false;
			Properties.Settings.Default.SCRSLevelsMinimised = true;
		}
            Properties.Settings.Default.Save();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmSCRSLevels
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmSCRSLevels";
            this.Activated += new System.EventHandler(this.FrmSCRSLevels_Activated);
            this.Click += new System.EventHandler(this.FrmSCRSLevels_Click);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Passes activation on to the control's table got-focus handler with a null sender and
        /// null event arguments.
        /// </summary>
        private void FrmSCRSLevels_Activated(object sender, EventArgs e)
        {
            scrsl.tbl_gotfocus(null, null);
        }

		private void FrmSCRSLevels_Click(object sender, EventArgs e)
		{
		}

    }

}
