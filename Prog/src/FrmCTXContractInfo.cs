/*
 * Shows a CTXContractInfo control for a symbol token taken from the form's Args. SetText parses
 * the token, and OnLoad builds the control from it, so the token must be set before load or the
 * control gets 0. Accept refuses once the shared detailed-quote count has reached its limit;
 * otherwise it matches by token. Releasing Escape closes the form.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
	public class FrmCTXContractInfo : WSForm
	{
		public FrmCTXContractInfo()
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
			// If parsing fails, _token is set to 0.
			int.TryParse(Args.ToString(), out _token);
		}
		int _token;
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			CTXContractInfo ctrl = new CTXContractInfo(_token, this);

			ctrl.Dock = DockStyle.Fill;
			this.Controls.Add(ctrl);
		}

		void SetCaption()
		{
			String caption = $"{Strings.Strings.Get("DETAILEDQUOTE")} - ";
			caption += $"{Symbols.Symbols.MarketName(_token)}.";
			caption += $"{Symbols.Symbols.Name(_token)}";
			this.Text = caption;
		}
		public override bool Accept(object args)
		{
			// Shows the limit message and returns true before args is looked at.
			if (FeatureMaster.DQCount >= FeatureMaster.TotalDetailQuote)
			{
				ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
				return true;
			}
			if (args == null)
				return false;
			return _token == (int)args;
		}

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
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "FrmCTXContractInfo";
		}
	}
}
