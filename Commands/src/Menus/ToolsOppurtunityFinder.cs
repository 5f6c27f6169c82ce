/*
 * The OPPURTUNITYFINDER command opens FrmOppurtunityFinder from Prog, using bounds from
 * WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the opportunity finder.
    /// </summary>
    internal class ToolsOppurtunityFinder : Command
    {
        public override string ID
        {
            get { return "OPPURTUNITYFINDER"; }
        }

        public override void Action(object obj)
        {
            // The feature key is spelled OPPORTUNITY, unlike the ID and the form name. The two
            // spellings are distinct keys.
            if (FeatureMaster.Accepted("OPPORTUNITY"))
                WorkSpace.Manager.Create("Prog", "FrmOppurtunityFinder", (IEventSource)null, WindowsBound.Get("FrmOppurtunityFinder"));
        }
    }
}
