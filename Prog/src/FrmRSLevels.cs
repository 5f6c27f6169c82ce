/*
 * Hosts a MarketRSLevels control, with its toolbar hidden, whose constructor is chosen by the form
 * arguments; no window geometry is stored. Releasing Escape closes the form.
 */
namespace Prog
{
    using System;
    using System.Windows.Forms;
	using System.Collections.Generic;

	using Core;
	using Strings;


    public class FrmRSLevels : WSForm
    {
        private const int WM_KEYUP = 0x101;

       public override bool Accept(object args)
        {
            return true;
        }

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

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Args that is null or not an object array gives the parameterless control. Otherwise
            // element 0 must be a List<int>, and element 1 is passed on as a string, or as null if
            // it is not one. An array shorter than two elements throws IndexOutOfRangeException.
            object[] a = Args as object[];
            MarketRSLevels rsl = null;
            if (a == null)
            {
                rsl = new MarketRSLevels();
            }
            else
            {
                string id = a[1] as string;
                rsl = new MarketRSLevels((List<int>)a[0], id);
            }
            rsl.ToolBarVisible = false;
            rsl.Dock = DockStyle.Fill;
            Controls.Add(rsl);
        }
       
    }

}
