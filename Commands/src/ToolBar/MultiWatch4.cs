/*
 * Handles MULTIWATCH4 by loading the system workspace named MultiWatchVer4, gated on the
 * MultiWatch4 feature key rather than on that name.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultiWatch4 : Command
    {
        public override string ID { get { return "MULTIWATCH4"; } }
        public override void Action(object obj)
        {
            if (Core.FeatureMaster.Accepted("MultiWatch4")) WorkSpaceManager.LoadSystemWS("MultiWatchVer4");
        }
    }
}
