/*
 * Opens a market-by-price window for one symbol token taken from the form arguments, embedding a
 * FrmCTXMBP view with its toolbar hidden. A shared counter on FeatureMaster rises on each load and
 * falls on each close. Accept checks that counter against a configured maximum before it compares
 * tokens.
 */
namespace Prog
{

    using System;
    using System.Windows.Forms;
	using Core;
	using Strings;
	using Symbols;

    public class FrmMBP : WSForm
    {
        private const int WM_KEYUP = 0x101;
        FrmCTXMBP mbp = null;
        int token;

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

        /// <summary>
        /// Builds the view from token as SetText left it; the field stays 0 if Args was null.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
			MaximizeBox = false;
            Size = new System.Drawing.Size(450, 180);
            mbp = new FrmCTXMBP(token);
			mbp.ToolBarVisible = false;
            mbp.Dock = DockStyle.Fill;
            this.Controls.Add(mbp);
            SetCaption();
			FeatureMaster.MBPCount++;
        }

        protected override void SetText()
        {
            if (Args == null)
            {
                return;
            }
            // A non-int Args throws InvalidCastException here.
            this.token = (int)Args;
        }

        /// <summary>
        /// Once the counter reaches TotalMBP, the user is warned and true is returned whatever args
        /// holds. Otherwise null gives false, and a boxed int is compared with token: token 500
        /// matches args 500 but not 600.
        /// </summary>
        public override bool Accept(object args)
        {
			if(FeatureMaster.MBPCount >= FeatureMaster.TotalMBP)
			{
				ConfirmBox.Show("You have exceeded maximum number of MBP's");
				return true;
			}
            if (args == null)
            {
                return false;
            }
            else
            {
                return (token == (int)args);
            }
        }

        private void SetCaption()
        {
            // The caption reads as the localised MBP text, a dash, then the market name and symbol
            // name joined by a dot.
            string caption = Strings.Get("MBP") + " - ";
            caption += (Symbols.MarketName(token) + ".");
            caption += (Symbols.Name(token));
            this.Text = caption;
        }

		protected override void OnFormClosing (FormClosingEventArgs e)
		{
			// Balances the increment made in OnLoad.
			FeatureMaster.MBPCount --;
			
			// Call the base class
			base.OnFormClosing (e);
		}

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMBP
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrmMBP";
            this.ResumeLayout(false);

        }

    }

}
