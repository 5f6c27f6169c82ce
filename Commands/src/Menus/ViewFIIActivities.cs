/*
 * The FIIACTIVITIES command opens FrmFIIActivities from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the FII activities window.
    /// </summary>
    internal class ViewFIIActivities : Command
    {
        public override string ID
        {
            get { return "FIIACTIVITIES"; }
        }

        public override void Action(object obj)
        {
            // The feature key FIIACTIVITY is singular, unlike the ID, and both are matched as
            // written.
            if (FeatureMaster.Accepted("FIIACTIVITY"))
                WorkSpace.Manager.Create("Prog", "FrmFIIActivities", (IEventSource)null, WindowsBound.Get("FrmFIIActivities"));
        }
    }
}
