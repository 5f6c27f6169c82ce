/*
 * Handles STANDARDANDTRADES by loading the StandardAndTrades system workspace when the
 * StandardAndTrades feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class StandardAndTrades : Command
    {
        public override string ID { get { return "STANDARDANDTRADES"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("StandardAndTrades")) WorkSpaceManager.LoadSystemWS("StandardAndTrades"); }
    }
}
