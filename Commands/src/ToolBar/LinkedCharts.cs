/*
 * Handles STANDARDWITHCHARTS by loading the LinkedChart system workspace, but only when the
 * LinkedChart feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class LinkedCharts : Command
    {
        public override string ID { get { return "STANDARDWITHCHARTS"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("LinkedChart")) WorkSpaceManager.LoadSystemWS("LinkedChart"); }
    }
}
