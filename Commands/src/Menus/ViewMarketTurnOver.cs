/*
 * The MARKETTURNOVER command opens FrmMktTurnoverHistory from Prog, using bounds from
 * WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the market turnover history.
    /// </summary>
    internal class ViewMarketTurnOver : Command
    {
        public override string ID
        {
            get { return "MARKETTURNOVER"; }
        }

        public override void Action(object obj)
        {
            // The typed null binds the overload that takes an event source, and no source is
            // linked.
            if (FeatureMaster.Accepted("MARKETTURNOVER"))
                WorkSpace.Manager.Create("Prog", "FrmMktTurnoverHistory", (IEventSource)null, WindowsBound.Get("FrmMktTurnoverHistory"));
        }
    }
}
