/*
 * Handles ADVCHARTWORKSPACE by loading the AdvChartWorkspace system workspace, but only when that
 * feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class AdvChartWorkspace : Command
    {
        public override string ID { get { return "ADVCHARTWORKSPACE"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("AdvChartWorkspace")) WorkSpaceManager.LoadSystemWS("AdvChartWorkspace"); }
    }
}
