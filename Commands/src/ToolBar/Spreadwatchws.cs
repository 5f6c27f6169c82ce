/*
 * Handles SPREADWATCH by loading the Spreadworkspace system workspace, gated on the SPREADWATCH
 * feature key.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Spreadwatchws : Command
    {
        public override string ID { get { return "SPREADWATCH"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("SPREADWATCH")) WorkSpaceManager.LoadSystemWS("Spreadworkspace"); }
    }
}
