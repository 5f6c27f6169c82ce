/*
 * Handles OPTIONPAYOFFCHART by creating the FrmOptionPayOffCus workspace window with argument 0
 * and the bounds stored under that form name.
 */
using System;
using Core;
using Prog.WorkSpaces;
using System.Windows.Forms;

namespace Commands.Menus
{
    class FNOOptionPayOffChart : Command
    {
        public override string ID { get { return "OPTIONPAYOFFCHART"; } }
        public override void Action(object obj)
        {
            Core.WorkSpace.Manager.Create("FrmOptionPayOffCus", 0, Core.WindowsBound.Get("FrmOptionPayOffCus"));
        }
    }
}
