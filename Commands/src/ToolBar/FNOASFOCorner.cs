/*
 * Handles STDFO by loading the StandardAndFO system workspace when the StandardAndFO feature is
 * accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class FNOASFOCorner : Command
    {
        public override string ID { get { return "STDFO"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("StandardAndFO")) WorkSpaceManager.LoadSystemWS("StandardAndFO"); }
    }
}
