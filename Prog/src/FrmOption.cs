/*
 * Hosts an option view for one symbol and restores the window's placement from user settings.
 * SetText reads a string array of token, a number and a name before OnLoad runs; OnLoad then
 * builds or reuses the Option control from those fields. Accept lets an open window switch to
 * another symbol without being rebuilt, and OnFormClosed writes the window's bounds and state back
 * to the settings so the next window opens the same way.
 */
namespace Prog
{
    using Core;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    ///<summary>
    /// FrmOption
    ///</summary>
    public class FrmOption : WSForm
    {
        private string oname;

        private int optn;

        private int otok;

        private Option _uopt;
        ///<summary>
        /// components
        ///</summary>
        private IContainer components = null;

        /// <summary>
        /// set window text
        /// </summary>
        protected override void SetText()
        {
            // The arguments must be a string array of at least three items: token, number and
            // name. A shorter or null array leaves the fields unset, so otok stays 0 and OnLoad
            // builds an empty Option.
            string[] argsToken = (string[])Args;
            if (argsToken is null)
            {
                return;
            }
            if (argsToken.Length < 3)
            {
                return;
            }
            // int.Parse throws on text that is not a whole number, such as an empty item.
            otok = int.Parse(argsToken[0]);
            optn = int.Parse(argsToken[1]);
            oname = argsToken[2];
        }

        /// <summary>
        /// Event on window load
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Location and Size are applied in all three branches; only WindowState differs
            // between them.
            if (Prog.Properties.Settings.Default.OptionMaximised == true)
            {
                WindowState = FormWindowState.Maximized;

                this.Location = Prog.Properties.Settings.Default.OptionWinLocation;
                this.Size = Prog.Properties.Settings.Default.OptionWinSize;
            }
            else if (Prog.Properties.Settings.Default.OptionMinimised == true)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.OptionWinLocation;
                this.Size = Prog.Properties.Settings.Default.OptionWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.OptionWinLocation;
                this.Size = Prog.Properties.Settings.Default.OptionWinSize;
            }
            // Looks for a screen that contains the saved location. If no screen does, the last
            // pass resets the settings to their defaults for later loads, while this load keeps
            // the location it has already applied.
            Screen[] s = Screen.AllScreens;
            for (int i = 0; i < s.Length; i++)
            {
                if (!(s[i].Bounds.Contains(Prog.Properties.Settings.Default.OptionWinLocation)))
                {
                    if (i == s.Length - 1)
                    {
                        Prog.Properties.Settings.Default.Reset();
                        break;
                    }

                }
                else
                {
                    break;
                }
            }

            if (otok != 0)
            {
                int mCXToken = 0;
                // An empty underlying token maps to 0, so the parse at 227 only sees a non-empty
                // value.
                if (Symbols.Symbols.UnderLyingToken(otok) == "")
                {
                    mCXToken = 0;
                }
                else
                {
                    mCXToken = int.Parse(Symbols.Symbols.UnderLyingToken(otok));
                }
                Text = Strings.Strings.Get("UNDERLYINGOPT") + "-" + Symbols.Symbols.MarketName(otok) + "." + Symbols.Symbols.Ticker(otok);
                // For series "XX" outside the "MCX" market, the view is built on the underlying
                // token instead of the option token itself. If that underlying token was empty,
                // otok becomes 0 here.
                if ((Symbols.Symbols.Series(otok) == "XX" && Symbols.Symbols.MarketName(otok) != "MCX"))
                {
                    otok = mCXToken;
                }
                // An Option control that is still alive is reused rather than built again.
                if (_uopt == null || _uopt.IsDisposed == true)
                {
                    _uopt = new Option(otok, optn, oname);
                }
                Text = "Options for " + oname;
            }
            else
            {
                _uopt = new Option();
                Text = "Options for ";
            }
            _uopt.Dock = DockStyle.Fill;

            // These fixed sizes replace the size restored from settings at the top of this method.
            // The IMPVOL feature gets the wider layout, 1359 pixels instead of 1211.
            if (FeatureMaster.AcceptedSilent("IMPVOL") == false)
            {
                 Width = 1211; 
                 Height = 540; 
            }
            else
            {
                 Width = 1359; 
                 Height = 540; 
            }

            Controls.Add(_uopt);
        }

        /// <summary>
        /// restore the states
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // On closing the window, need to clear the selected row 
            // to avoid a bug in process key & row selection.
            Core.Table.Table.ClearSelection();
            LoginManager.LastTokenSelected = 0;

            // When the window is maximized or minimized, Location and Size describe that state, so
            // RestoreBounds is stored to keep the normal-state bounds.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.OptionWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.OptionWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.OptionMaximised = true;
                Prog.Properties.Settings.Default.OptionMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.OptionWinLocation = this.Location;
                Prog.Properties.Settings.Default.OptionWinSize = this.Size;
                Prog.Properties.Settings.Default.OptionMaximised = false;
                Prog.Properties.Settings.Default.OptionMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.OptionWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.OptionWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.OptionMaximised = false;
                Prog.Properties.Settings.Default.OptionMinimised = true;
            }
            // Without Save, the values set above would last only for this session.
            Prog.Properties.Settings.Default.Save();
        }


        private const int WM_KEYUP = 257;
        /// <summary>
        /// Process key preview during key up
        /// </summary>
        /// <param name="m">Message</param>
        /// <returns>true</returns>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // 257 is the key-up message, and 0x1B is the Escape key code, so releasing Escape
            // closes the window. The message still goes on to the base handler.
            if ((m.Msg == WM_KEYUP))
            {
                if ((m.WParam.ToInt32() == 0x1B))
                {
                    base.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }


        /// <summary>
        /// changes the window values based on passed parameter
        /// </summary>
        public override bool Accept(object args)
        {
            // Returns true even when the arguments are missing or too short; in those cases
            // nothing changes.
            string[] argsToken = (string[])args;
            if (argsToken is null)
            {
                return true;
            }
            if (argsToken.Length < 3)
            {
                return true;
            }
            // Only the token and the name are taken here, and the number in the second item is
            // ignored. If the Option control does not exist yet, only otok is stored, and OnLoad
            // uses it later.
            otok = int.Parse(argsToken[0].Trim());
            object objIn = otok;
            if (_uopt != null)
            {
                _uopt._name = argsToken[2].Trim();
                _uopt.SymbolChanged(objIn);
            }
            return true;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">true or false</param>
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
            this.Text = "FrmOption";
        }
        #endregion
    }
}
