/*
 * Handles MULTIWATCH4, loading the MultiWatchVer4 system workspace when the MultiWatch4 feature is
 * accepted, the same as the MultiWatch4 command.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultiWatchver4 : Command
    {
        public override string ID { get { return "MULTIWATCH4"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MultiWatch4")) WorkSpaceManager.LoadSystemWS("MultiWatchVer4"); }
    }
}
