/*
 * Calls WorkSpace.Manager.Create for FrmVolume under "Prog" with a null event source; the ID
 * "WORKSHEET" does not match the form name.
 */
using System;
using AppLogs;
using Core;

namespace Commands.Menus
{

    /// <summary>
    /// Volume FNO
    /// </summary>
    internal class FNOVolume : Command
    {
        public override String ID
        {
            get { return "WORKSHEET"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmVolume", (IEventSource)null, WindowsBound.Get("FrmVolume"));
        }
    }
}
