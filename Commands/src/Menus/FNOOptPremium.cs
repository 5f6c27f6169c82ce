/*
 * Calls WorkSpace.Manager.Create for FrmOptPremium under "Prog", with a null event source and
 * bounds saved under the form's own name.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Option premium
    /// </summary>
    internal class FNOOptPremium : Command
    {
        public override String ID
        {
            get { return "OPTPREMIUM"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmOptPremium", (IEventSource)null, WindowsBound.Get("FrmOptPremium"));
        }
    }
}
