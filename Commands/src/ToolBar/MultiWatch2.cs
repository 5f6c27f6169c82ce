/*
 * Handles MULTIWATCH2 by loading the MultiWatch2 system workspace when the MultiWatch2 feature is
 * accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultiWatch2 : Command
    {
        public override string ID { get { return "MULTIWATCH2"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MultiWatch2")) WorkSpaceManager.LoadSystemWS("MultiWatch2"); }
    }
}
