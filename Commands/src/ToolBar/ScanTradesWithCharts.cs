/*
 * Handles SCANANDTRADESWITHCHARTS by loading the ScanTradesWithCharts system workspace, but only
 * when the ScanTradesWithCharts feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class ScanTradesWithCharts : Command
    {
        public override string ID { get { return "SCANANDTRADESWITHCHARTS"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("ScanTradesWithCharts")) WorkSpaceManager.LoadSystemWS("ScanTradesWithCharts"); }
    }
}
