/*
 * Handles SMART by loading the Smart system workspace when the Smart feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Smart : Command
    {
        public override string ID { get { return "SMART"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("Smart")) WorkSpaceManager.LoadSystemWS("Smart"); }
    }
}
