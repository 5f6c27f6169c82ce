/*
 * Window hosting an AdvisoryCalls control that fills the form and is chosen by the form's numeric
 * argument. Escape closes it, and both Accept overloads return true for any event source or
 * argument.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
	public class FrmAdvisoryCal : WSForm
	{
		const int WM_KEYUP = 0x101;
		private System.ComponentModel.IContainer components = null;

		public FrmAdvisoryCal()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			int x;
			// If Args does not parse as an integer, x stays 0, so AdvisoryCalls gets the same
			// index as the first menu item.
			int.TryParse(Args.ToString(), out x);
			AdvisoryCalls advcal = new AdvisoryCalls(x);
			advcal.Dock = DockStyle.Fill;
			this.Text = "5DPP-Analyst Pick-Weekly Spotlight";
			this.Controls.Add(advcal);
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Acts on key release, so Escape closes the window when the key is let go; the message
			// still reaches the base preview.
			if (m.Msg == WM_KEYUP)
			{
				if(m.WParam.ToInt32() == (int)Keys.Escape)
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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "FrmAdvisoryCal";
			this.Text = "FrmAdvisoryCal";
			this.ResumeLayout(false);
		}

	}
}
