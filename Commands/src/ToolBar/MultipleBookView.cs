/*
 * Handles MULTIPLEBOOKVIEW by loading the MultipleBook system workspace when the MultipleBook
 * feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MultipleBookView : Command
    {
        public override string ID { get { return "MULTIPLEBOOKVIEW"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MultipleBook")) WorkSpaceManager.LoadSystemWS("MultipleBook"); }
    }
}
