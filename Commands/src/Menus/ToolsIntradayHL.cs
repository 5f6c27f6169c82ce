/*
 * Calls WorkSpace.Manager.Create for FrmIntradayHL under "Controls" with a null event source, but
 * only when FeatureMaster accepts "INTRAHL".
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ToolsIntradayHL : Command
    {
        public override String ID
        {
            get { return "INTRAHL"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("INTRAHL"))
            {

                WorkSpace.Manager.Create("Controls", "FrmIntradayHL", (IEventSource)null, WindowsBound.Get("FrmIntradayHL"));
            

            }
        }
    }
}
