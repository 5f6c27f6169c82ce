/*
 * The RESEARCHCALL command opens RSCall from Anns, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the research calls (Anns.RSCall).
    /// </summary>
    internal class ViewResearchCall : Command
    {
        public override string ID
        {
            get { return "RESEARCHCALL"; }
        }

        public override void Action(object obj)
        {
            // The bounds are read under FrmResearchCall, not under the form name RSCall.
            if (FeatureMaster.Accepted("RESEARCHCALL"))
                WorkSpace.Manager.Create("Anns", "RSCall", (IEventSource)null, WindowsBound.Get("FrmResearchCall"));
        }
    }
}
