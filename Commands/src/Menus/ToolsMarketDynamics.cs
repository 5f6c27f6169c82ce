/*
 * The MKTDYNAMICS command opens FrmMarketDynamics from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the market dynamics.
    /// </summary>
    internal class ToolsMarketDynamics : Command
    {
        public override string ID
        {
            get { return "MKTDYNAMICS"; }
        }

        public override void Action(object obj)
        {
            // The typed null binds the overload that takes an event source; no source is linked to
            // the window.
            if (FeatureMaster.Accepted("MKTDYNAMICS"))
                WorkSpace.Manager.Create("Prog", "FrmMarketDynamics", (IEventSource)null, WindowsBound.Get("FrmMarketDynamics"));
        }
    }
}
