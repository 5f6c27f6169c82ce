/*
 * Handles FOCORNER by loading the FOCorner system workspace when the FOCorner feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class FOCorner : Command
    {
        public override string ID { get { return "FOCORNER"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("FOCorner")) WorkSpaceManager.LoadSystemWS("FOCorner"); }
    }
}
