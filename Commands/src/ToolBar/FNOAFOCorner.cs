/*
 * Handles FOCRNR by loading the FOCorner system workspace when the FOCorner feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class FNOAFOCorner : Command
    {
        public override string ID { get { return "FOCRNR"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("FOCorner")) WorkSpaceManager.LoadSystemWS("FOCorner"); }
    }
}
