/*
 * Hosts an OptionStrategy workspace for one symbol token taken from the form arguments, titled
 * with the localised workspace name and the symbol's ticker. Window state, location and size come
 * from application settings on load. They are saved in a FormClosing handler that the constructor
 * wires through InitializeComponent. A saved location outside every screen resets the settings and
 * reapplies the default location and size. Releasing Escape closes the form.
 */
namespace Prog
{

	using Core;
	using Symbols;
	using Strings;
	using System;
    using System.Windows.Forms;
	using Prog.WorkSpaces;


    public class FrmOptionStrategy : WSForm
    {
        private const int WM_KEYUP = 0x101;
        private OptionStrategy _optionStrategy;
        private int _token;
        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// InitializeComponent hooks the FormClosing handler that saves the geometry, so it has to
        /// run here.
        /// </summary>
        public FrmOptionStrategy()
        {
            InitializeComponent();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Keeps the previous _token when Args is null; a non-int value throws
        /// InvalidCastException.
        /// </summary>
        protected override void SetText()
        {
            object a = Args;
            if (a != null)
            {
                this._token = (int)a;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

		if (Properties.Settings.Default.OptionWSMaximised)
		{
			WindowState = FormWindowState.Maximized;
			Location = Properties.Settings.Default.OptionWSWinLocation;
			Size = Properties.Settings.Default.OptionWSWinSize;
		}
		else if (Properties.Settings.Default.OptionWSMinimised)
		{
			WindowState = FormWindowState.Minimized;
			Location = Properties.Settings.Default.OptionWSWinLocation;
			Size = Properties.Settings.Default.OptionWSWinSize;
		}
		else
		{
			Location = Properties.Settings.Default.OptionWSWinLocation;
			Size = Properties.Settings.Default.OptionWSWinSize;

		}

		// When no screen contains the saved location, Reset restores every setting to its default,
		// and both location and size are reapplied from those defaults.
		Screen[] screens = Screen.AllScreens;
			for (int index = 0; index < screens.Length; index++)
			{
				if (screens[index].Bounds.Contains(Properties.Settings.Default.OptionWSWinLocation))
				{
					break;
				}
				else if (index == (screens.Length - 1))
				{
					Properties.Settings.Default.Reset();
					Location = Properties.Settings.Default.OptionWSWinLocation;
					Size = Properties.Settings.Default.OptionWSWinSize;
					break;
				}
			}

            // The title and the workspace both use _token, so it must already be stored by this
            // point; otherwise the default 0 is used.
            this.Text = Strings.Get("OPTIONSTRATEGYWS") + " : " +  Symbols.Ticker(this._token);
            this._optionStrategy = new Prog.WorkSpaces.OptionStrategy(this._token);
            this._optionStrategy.Dock = DockStyle.Fill;
            base.Controls.Add(this._optionStrategy);

        }

		/// <summary>
		/// Runs while the form is still open, so Location, Size and RestoreBounds are read from the
		/// live window before the values are saved.
		/// </summary>
		private void FrmOptionStrategy_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (WindowState == FormWindowState.Maximized)
		{
            Properties.Settings.Default.OptionWSWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.OptionWSWinSize = RestoreBounds.Size;
			Properties.Settings.Default.OptionWSMaximised = true;
			Properties.Settings.Default.OptionWSMinimised = false;
		}
		else if (WindowState == FormWindowState.Normal)
		{
            Properties.Settings.Default.OptionWSWinLocation = Location;
			Properties.Settings.Default.OptionWSWinSize = Size;
			Properties.Settings.Default.OptionWSMaximised = false;
			Properties.Settings.Default.OptionWSMinimised = false;
		}
		else
		{
            Properties.Settings.Default.OptionWSWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.OptionWSWinSize = RestoreBounds.Size;
			Properties.Settings.Default.OptionWSMaximised = false;
			Properties.Settings.Default.OptionWSMinimised = true;
		}
            Properties.Settings.Default.Save();
		}

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    base.Close();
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
            this.Text = "FrmOptionStrategy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOptionStrategy_FormClosing);
        }

    }

}
