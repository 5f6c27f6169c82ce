/*
 * The MARKETBREADTH command opens FrmMktBreadth from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the market breadth.
    /// </summary>
    internal class ToolsMarketBreadth : Command
    {
        public override string ID
        {
            get { return "MARKETBREADTH"; }
        }

        public override void Action(object obj)
        {
            // The cast gives null a type, so the call binds to the Create overload that takes an
            // event source.
            if (FeatureMaster.Accepted("MARKETBREADTH"))
                WorkSpace.Manager.Create("Prog", "FrmMktBreadth", (IEventSource)null, WindowsBound.Get("FrmMktBreadth"));
        }
    }
}
