/*
 * Public command that calls WorkSpace.Manager.Create for FrmOhlWatch under "Controls" when
 * FeatureMaster accepts "OHLWATCH".
 */
using System;
using Core;

namespace Commands.Menus
{
    public class ToolsOhlWatch : Command
    {
        public override String ID
        {
            get { return "OHLWATCH"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("OHLWATCH"))
            {
                WorkSpace.Manager.Create("Controls", "FrmOhlWatch", (IEventSource)null, WindowsBound.Get("FrmOhlWatch"));
            }
        }
    }
}
