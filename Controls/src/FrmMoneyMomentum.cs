/*
 * Window showing a MoneyMomentum control that fills the client area, titled with the text for
 * "MONEYMOMENTUM". Escape on key release closes it, and Accept returns true for every event
 * source.
 */
using System;

using System.Windows.Forms;
using Core;
using Data;

namespace Controls
{
	public class FrmMoneyMomentum : WSForm
	{
		private System.ComponentModel.IContainer components = null;

		public FrmMoneyMomentum()
		{
			InitializeComponent();

		}
		const int WM_KEYUP = 0x101;
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			MoneyMomentum mydashBoard1 = new MoneyMomentum();
			mydashBoard1.Dock = DockStyle.Fill;
			this.Text = Strings.Strings.Get("MONEYMOMENTUM");
			this.Controls.Add(mydashBoard1);
			// Set at load time after the control is added, giving a fixed 3D frame the user cannot
			// resize.
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
		}
		public override bool Accept(IEventSource eventSrc)
		{
			return true;
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				// Only Escape closes the window; the message still reaches the base preview.
				if (m.WParam.ToInt32() == (int)Keys.Escape)
				{
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}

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
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmMoneyMomentum";
		}

	}
}
