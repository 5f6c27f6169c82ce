/*
 * Window showing a MidMultiCap control that fills the client area, titled with the text
 * Strings.Strings.Get returns for "MIDMULTICAPS". Escape on key release closes it, and Accept
 * returns true for every event source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;


namespace Controls
{
	public class FrmMidMultiCaps : WSForm
	{
		private System.ComponentModel.IContainer components = null;

		public FrmMidMultiCaps()
		{
			// REQUIRED  for Windows Form Designer support
			InitializeComponent();

		}
		public override bool Accept(IEventSource eventSrc)
		{
			return true;
		}

		const int WM_KEYUP = 0x101;
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				// Only Escape closes the window; every key-up message still goes to the base
				// preview.
				if (m.WParam.ToInt32() == (int)Keys.Escape)
				{
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			MidMultiCap mydashBoard1 = new MidMultiCap();
			mydashBoard1.Dock = DockStyle.Fill;
			this.Text = Strings.Strings.Get("MIDMULTICAPS");
			this.Controls.Add(mydashBoard1);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmMidMultiCaps";
		}

	}
}
