/*
 * Calls WorkSpace.Manager.Create for FrmEodReports under "Controls" with a null event source, but
 * only when FeatureMaster accepts "EODREPORT".
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ToolsEodReports : Command
    {
        public override String ID
        {
            get { return "EODREPORT"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("EODREPORT"))
            {
                Core.WorkSpace.Manager.Create("Controls", "FrmEodReports", (IEventSource)null, WindowsBound.Get("FrmEodReports"));
           }
        }
    }
}
