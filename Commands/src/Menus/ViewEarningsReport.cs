/*
 * Calls WorkSpace.Manager.Create for EarningsReportForm under "Controls", with a null event
 * source, bounds saved under that name and no feature check.
 */
using System;
using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    internal class ViewEarningsReport : Command
    {
        public override String ID
        {
            get { return "EARNINGSREPORT"; }
        }

        public override void Action(Object obj)
        {
            Core.WorkSpace.Manager.Create("Controls", "EarningsReportForm", (IEventSource)null, WindowsBound.Get("EarningsReportForm"));

        }
    }
}
