/*
 * Handles MULTICHARTS2 by loading the MultiCharts2 system workspace when the MultiCharts2 feature
 * is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultiCharts2 : Command
    {
        public override string ID { get { return "MULTICHARTS2"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MultiCharts2")) WorkSpaceManager.LoadSystemWS("MultiCharts2"); }
    }
}
