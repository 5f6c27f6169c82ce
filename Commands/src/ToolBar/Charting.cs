/*
 * Handles CHARTING by loading the Charting system workspace when the Charting feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Charting : Command
    {
        public override string ID { get { return "CHARTING"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("Charting")) WorkSpaceManager.LoadSystemWS("Charting"); }
    }
}
