/*
 * Handles STANDARDWITHNEWS by loading the StandardAndNews system workspace when the
 * StandardAndNews feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class StandardandNews : Command
    {
        public override string ID { get { return "STANDARDWITHNEWS"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("StandardAndNews")) WorkSpaceManager.LoadSystemWS("StandardAndNews"); }
    }
}
