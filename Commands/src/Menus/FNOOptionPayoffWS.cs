/*
 * Handles OPTIONSTRATEGYWS by creating FrmOptionStrategy with argument 0, sizing it from the
 * bounds stored under the key Frmpeervw rather than its own name.
 */
using System;
using Prog.WorkSpaces;
using Core;

namespace Commands.Menus
{
    class FNOOptionPayoffWS : Command
    {
        public override string ID { get { return "OPTIONSTRATEGYWS"; } }
        public override void Action(object obj)
        {
            Core.WorkSpace.Manager.Create("FrmOptionStrategy", 0, Core.WindowsBound.Get("Frmpeervw"));
        }
    }
}
