/*
 * Calls WorkSpace.Manager.Create for FrmMoneyMomentum under "Controls" with a null event source,
 * but only when FeatureMaster accepts "MONEYMOMENTUM".
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ToolsMoneyMomentum : Command
    {
        public override String ID
        {
            get { return "MONEYMOMENTUM"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("MONEYMOMENTUM"))
            {

                WorkSpace.Manager.Create("Controls", "FrmMoneyMomentum", (IEventSource)null, WindowsBound.Get("FrmMoneyMomentum"));
            }

        }
    }
}
