using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the symbols crossing their support and resistance levels.
    /// </summary>
    internal class ToolsSymCrossingRSLevels : Command
    {
        public override string ID
        {
            get { return "SCRSLEVELS"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("RSSYMCROSS"))
                WorkSpace.Manager.Create("Prog", "FrmSCRSLevels", (IEventSource)null, WindowsBound.Get("FrmSCRSLevels"));
        }
    }
}
