/*
 * Handles MULTICHARTS4 by loading the MultiCharts4 system workspace when the MultiCharts4 feature
 * is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultiCharts4 : Command
    {
        public override string ID { get { return "MULTICHARTS4"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MultiCharts4")) WorkSpaceManager.LoadSystemWS("MultiCharts4"); }
    }
}
