/*
 * Handles SCANANDCHART by loading the ScanAndChart system workspace when the ScanAndChart feature
 * is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class ScanAndChart : Command
    {
        public override string ID { get { return "SCANANDCHART"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("ScanAndChart")) WorkSpaceManager.LoadSystemWS("ScanAndChart"); }
    }
}
