/*
 * Shows a MovingAverage control filling the whole form, built from a token list and a name taken
 * from the form's argument array, and closes the form when Escape is released.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Core;
using AppLogs;

namespace Prog
{
	public class FrmMovingAverage : WSForm
	{
		public FrmMovingAverage()
		{
			InitializeComponent();
		}

		IContainer components;
		
		private List<Int32> _token;
		private string _wlName = "";
		private const Int32 WM_KEYUP = 0x0101;

		public override bool Accept(object args)
		{
			return true;
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// If SetText returned early, _token is still null and _wlName is empty here.
			MovingAverage ctrl_movingAvg = new MovingAverage(_token, _wlName, true);
			ctrl_movingAvg.ToolBarVisible = false;
			ctrl_movingAvg.Dock = DockStyle.Fill;
			this.Controls.Add(ctrl_movingAvg);
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Only key-up messages are checked, and the message is still passed to the base
			// handler.
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == (Int32)Keys.Escape)
				{
					//ESC按键关闭该窗口
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}

		protected override void SetText()
		{
			object[] args = base.Args as object[];
			if (args == null) return;
			// Element 0 must be a List<int>, or the cast throws; element 1 is the name.
			if (args.Length < 2) return;
			_wlName = args[1].ToString();
			_token = (List<int>)args[0];
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmmovingAverage";
		}
	}
}
