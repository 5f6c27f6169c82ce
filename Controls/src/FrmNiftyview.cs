/*
 * Window showing a Niftyview control that fills the form under the fixed title "Nifty View".
 * Escape on key release closes it, and both Accept overloads return true for any input.
 */
using System;
using System.Windows.Forms;
using Core;


namespace Controls
{
	public class FrmNiftyview : WSForm
	{
		const int WM_KEYUP = 0x101;
		private System.ComponentModel.IContainer components = null;

		public FrmNiftyview()
		{
			// REQUIRED  for Windows Form Designer support
			InitializeComponent();

		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Niftyview nf = new Niftyview();
			nf.Dock = DockStyle.Fill;
			this.Text = "Nifty View";
			this.Controls.Add(nf);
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

		public override bool Accept(IEventSource eventSrc)
		{
			return true;
		}
		public override bool Accept(object args)
		{
			return true;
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
		/// With AutoScroll on, scroll bars appear when the client area is smaller than 600 by 540.
		/// At the default 684 by 502 client size, only the height falls short, so the form scrolls
		/// vertically.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(600, 540);
			this.ClientSize = new System.Drawing.Size(684, 502);
			this.Name = "FrmNiftyview";
			this.Text = "FrmNiftyView";
			this.ResumeLayout(false);
		}

	}
}
