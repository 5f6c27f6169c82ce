/*
 * Handles STANDARDWITHSCAN by loading the StandardAndScanner system workspace when the
 * StandardAndScanner feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class StandardAndScanner : Command
    {
        public override string ID { get { return "STANDARDWITHSCAN"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("StandardAndScanner")) WorkSpaceManager.LoadSystemWS("StandardAndScanner"); }
    }
}
