/*
 * Shows a detailed quote for a symbol token parsed from Args. Series "XX" gets a
 * CTXDetailedQuoteFuture at a fixed 500x580 with no settings use. Any other series gets a
 * CTXDetailedQuote, with window state and location restored from settings on load and saved back
 * when the form closes. A static DQCount, raised in OnLoad and lowered in OnFormClosed, is checked
 * against FeatureMaster.TotalDetailQuote in Accept.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
	public class FrmCTXDetailedView : WSForm
	{
		public FrmCTXDetailedView()
		{
			InitializeComponent();
		}
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == 27)
				{
					this.Close();
				}
			}

			return base.ProcessKeyPreview(ref m);
		}
		const int WM_KEYUP = 0x0101;
		protected override void SetText()
		{
			base.SetText();
			if (this.Args == null)
				return;
			// A failed parse sets token to 0, and the series lookups below then use 0.
			int.TryParse(Args.ToString(), out token);
		}
		int token;
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Paired with the decrement in OnFormClosed, so the count covers loaded views that
			// have not yet closed.
			DQCount++;
			if (Symbols.Symbols.Series(token) != "XX")
            {
                // This cap bounds any saved size applied below.
                this.MaximumSize = new Size(500, 645);

                if (Properties.Settings.Default.CTXDetailedViewMaximised == true)
                {
                    this.WindowState = FormWindowState.Maximized;
                    this.Location = Prog.Properties.Settings.Default.CTXDetailedViewWinLocation;
                    this.Size = Prog.Properties.Settings.Default.CTXDetailedViewWinSize;
                }
                else if (Properties.Settings.Default.CTXDetailedViewMinimised == true)
                {
                    this.WindowState = FormWindowState.Minimized;
                    this.Location = Prog.Properties.Settings.Default.CTXDetailedViewWinLocation;
                    this.Size = Prog.Properties.Settings.Default.CTXDetailedViewWinSize;
                }
                else
                {
                    this.Location = Properties.Settings.Default.CTXDetailedViewWinLocation;
                    this.Size = Properties.Settings.Default.CTXDetailedViewWinSize;
                    // Width is forced to 500 even when a wider size was saved.
                    this.Width = 500;
                }

                // If the saved location lies on no screen, all settings are reset to defaults; the
                // window keeps the location already applied, and the reset affects later reads.
                Screen[] allScreens = Screen.AllScreens;
                for (int i = 0; i < allScreens.Length; i++)
                {
                    Rectangle screen = allScreens[i].Bounds;
                    if (screen.Contains(Prog.Properties.Settings.Default.CTXDetailedViewWinLocation))
                    {
                        break;
                    }
                    else if (i == allScreens.Length - 1)
                    {
                        Prog.Properties.Settings.Default.Reset();
                        break;
                    }
                }
                // Replaces whatever size was restored above, so in every case this branch ends at
                // 500x645.
                Size = new Size(500, 645);
            }

			// The futures view skips all saved settings and gets a tighter fixed size and cap.
			if (Symbols.Symbols.Series(token) == "XX")
			{
				CTXDetailedQuoteFuture ctrl1 = new CTXDetailedQuoteFuture(token, this);
				ctrl1.Dock = DockStyle.Fill;
				Size = new Size(500, 580);
				MaximumSize = new Size(500, 580);
				SetCaption();
				this.Controls.Add(ctrl1);
			}
			else
			{
				CTXDetailedQuote ctrl = new CTXDetailedQuote(token, this);
				ctrl.Dock = DockStyle.Fill;
				SetCaption();
				this.Controls.Add(ctrl);
			}
		}

        /// <summary>
        /// Saving is limited to non-"XX" series, the same ones whose settings OnLoad reads.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            DQCount--;

            if (Symbols.Symbols.Series(token) != "XX")
            {
                // For a maximized or minimized window, RestoreBounds is stored so the normal-size
                // rectangle is kept.
                if (WindowState == FormWindowState.Maximized)
                {
                    Prog.Properties.Settings.Default.CTXDetailedViewWinLocation =
                        RestoreBounds.Location;
                    Prog.Properties.Settings.Default.CTXDetailedViewWinSize =
                        RestoreBounds.Size;
                    Prog.Properties.Settings.Default.CTXDetailedViewMaximised =
                        true;
                    Prog.Properties.Settings.Default.CTXDetailedViewMinimised =
                        false;
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    Prog.Properties.Settings.Default.CTXDetailedViewWinLocation =
                        this.Location;
                    Prog.Properties.Settings.Default.CTXDetailedViewWinSize =
                        this.Size;
                    Prog.Properties.Settings.Default.CTXDetailedViewMaximised =
                        false;
                    Prog.Properties.Settings.Default.CTXDetailedViewMinimised =
                        false;
                }
                else
                {
                    Prog.Properties.Settings.Default.CTXDetailedViewWinLocation =
                        this.RestoreBounds.Location;
                    Prog.Properties.Settings.Default.CTXDetailedViewWinSize =
                        this.RestoreBounds.Size;
                    Prog.Properties.Settings.Default.CTXDetailedViewMaximised =
                        false;
                    Prog.Properties.Settings.Default.CTXDetailedViewMinimised =
                        true;
                }

                Prog.Properties.Settings.Default.Save();
            }
        }

        void SetCaption()
		{
			String caption = $"{Strings.Strings.Get("DETAILEDQUOTE")} - ";
			caption += $"{Symbols.Symbols.MarketName(token)}.";
			caption += $"{Symbols.Symbols.Name(token)}";
			this.Text = caption;
		}
		/// <summary>
		/// The limit check uses a strict greater-than: with TotalDetailQuote 5, a DQCount of 5 goes
		/// on to the token match, while 6 shows the message and returns true. Null args give false.
		/// </summary>
		public override bool Accept(object args)
		{
			if (DQCount > FeatureMaster.TotalDetailQuote)
			{
				ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
				return true;
			}
			if (args == null)
				return false;
			return token == (int)args;
		}
		/// <summary>
		/// Static and shared by all instances of this form.
		/// </summary>
		public static int DQCount = 0;

		private IContainer components = null;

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
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(440, 360);
			this.Name = "FrmCTXDetailedView";
			this.Text = "FrmCTXDetailedView";
			this.ResumeLayout(false);
			this.MaximizeBox = false;
		}
	}
}
