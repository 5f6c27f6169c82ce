using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
	/// <summary>
	/// Window of the portfolio manager's investment calculator button: hosts a Stkinvest panel
	/// filling the client area, as the other panel windows do. Escape closes it.
	/// </summary>
	public class FrmStkinvest : WSForm
	{
		const int WM_KEYUP = 0x101;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Text = "Investment calculator";
			Controls.Add(new Stkinvest { Dock = DockStyle.Fill });
		}

		public override bool Accept(IEventSource eventSrc)
		{
			return true;
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
				Close();
			return base.ProcessKeyPreview(ref m);
		}
	}
}
