/*
 * Handles MULTICHARTS by loading the MultiCharts system workspace when the MultiCharts feature is
 * accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultiCharts : Command
    {
        public override string ID { get { return "MULTICHARTS"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MultiCharts")) WorkSpaceManager.LoadSystemWS("MultiCharts"); }
    }
}
