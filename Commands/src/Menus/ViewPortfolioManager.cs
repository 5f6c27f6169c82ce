/*
 * The PORTFOLIOMANAGER command opens FrmPortfolioManager from the Controls assembly, using bounds
 * from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the portfolio manager.
    /// </summary>
    internal class ViewPortfolioManager : Command
    {
        public override string ID
        {
            get { return "PORTFOLIOMANAGER"; }
        }

        public override void Action(object obj)
        {
            // The assembly here is Controls, not Prog. The typed null binds the overload that
            // takes an event source.
            if (FeatureMaster.Accepted("PORTFOLIOMANAGER"))
                WorkSpace.Manager.Create("Controls", "FrmPortfolioManager", (IEventSource)null, WindowsBound.Get("FrmPortfolioManager"));
        }
    }
}
