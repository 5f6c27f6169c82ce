/*
 * Hosts a SymbolView workspace for one symbol token taken from the form arguments, under the
 * localised symbol workspace title. Window state, location and size are read from application
 * settings on load and saved after the form closes. A saved location outside every screen resets
 * the settings and reapplies the default location and size. Releasing Escape closes the form.
 */
namespace Prog
{

	using Core;
	using Symbols;
	using Strings;
	using System;
    using System.Windows.Forms;
    using Prog.WorkSpaces;

    public class Frmpeervw : WSForm
    {
        private const int WM_KEYUP = 0x101;
        private SymbolView DDA;
        private int token;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets up components before any load-time work runs.
        /// </summary>
        public Frmpeervw()
        {
            InitializeComponent();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Leaves token unchanged when Args is null; a non-int value throws InvalidCastException.
        /// </summary>
        protected override void SetText()
        {
            object a = Args;
            if (a != null)
            {
                this.token = (int)a;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

		// Maximised is checked before minimised, so it wins if both stored flags are true.
		if (Properties.Settings.Default.peervwMaximised)
		{
			WindowState = FormWindowState.Maximized;
			Location = Properties.Settings.Default.peervwWinLocation;
			Size = Properties.Settings.Default.peervwWinSize;
		}
		else if (Properties.Settings.Default.peervwMinimised)
		{
			WindowState = FormWindowState.Minimized;
			Location = Properties.Settings.Default.peervwWinLocation;
			Size = Properties.Settings.Default.peervwWinSize;
		}
		else
		{
			Location = Properties.Settings.Default.peervwWinLocation;
			Size = Properties.Settings.Default.peervwWinSize;

		}

		// If no screen contains the saved location, Reset restores every setting to its default,
		// and location and size are taken from those defaults.
		Screen[] screens = Screen.AllScreens;
			for (int index = 0; index < screens.Length; index++)
			{
				if (screens[index].Bounds.Contains(Properties.Settings.Default.peervwWinLocation))
				{
					break;
				}
				else if (index == (screens.Length - 1))
				{
					Properties.Settings.Default.Reset();
					Location = Properties.Settings.Default.peervwWinLocation;
					Size = Properties.Settings.Default.peervwWinSize;
					break;
				}
			}

            this.Text = Strings.Get("SYMBOLWORKSPACE");
            // Built from token as SetText stored it, or 0 if it was never set.
            this.DDA = new Prog.WorkSpaces.SymbolView(this.token);
            this.DDA.Dock = DockStyle.Fill;
            base.Controls.Add(this.DDA);

        }

        /// <summary>
        /// Runs after base.OnFormClosed. For maximised and minimised windows it stores
        /// RestoreBounds, so the next load reopens at the normal placement. Save then writes all
        /// settings.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
			base.OnFormClosed(e);

		if (WindowState == FormWindowState.Maximized)
		{
            Properties.Settings.Default.peervwWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.peervwWinSize = RestoreBounds.Size;
			Properties.Settings.Default.peervwMaximised = true;
			Properties.Settings.Default.peervwMinimised = false;
		}
		else if (WindowState == FormWindowState.Normal)
		{
            Properties.Settings.Default.peervwWinLocation = Location;
			Properties.Settings.Default.peervwWinSize = Size;
			Properties.Settings.Default.peervwMaximised = false;
			Properties.Settings.Default.peervwMinimised = false;
		}
		else
		{
            Properties.Settings.Default.peervwWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.peervwWinSize = RestoreBounds.Size;
			Properties.Settings.Default.peervwMaximised = false;
			Properties.Settings.Default.peervwMinimised = true;
		}
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Closes on Escape key release, and every message still reaches the base handler.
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Frmpeervw";
        }

    }

}
