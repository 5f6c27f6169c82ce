/*
 * Calls WorkSpace.Manager.Create for FrmPutcallRatios under "Prog", with a null event source and
 * bounds saved under the form's own name.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Putcall ratio
    /// </summary>
    internal class FNOAPutcallRatios : Command
    {
        public override String ID
        {
            get { return "PUTCALLRATIO"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmPutcallRatios", (IEventSource)null, WindowsBound.Get("FrmPutcallRatios"));
        }
    }
}
