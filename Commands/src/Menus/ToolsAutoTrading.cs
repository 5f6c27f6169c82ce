/*
 * Calls WorkSpace.Manager.Create for FrmAutoTrading under "Controls", with a null event source,
 * bounds saved under that name and no feature check.
 */
using System;
using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// AutoTrade
    /// </summary>
    internal class ToolsAutoTrading : Command
    {
        public override String ID
        {
            get { return "AUTOTRADING"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Controls", "FrmAutoTrading", (IEventSource)null, WindowsBound.Get("FrmAutoTrading"));
        }
    }
}
