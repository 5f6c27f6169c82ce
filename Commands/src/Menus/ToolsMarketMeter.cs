/*
 * The MKTMETER command opens FrmMarketMeterNew from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the market meter.
    /// </summary>
    internal class ToolsMarketMeter : Command
    {
        public override string ID
        {
            get { return "MKTMETER"; }
        }

        public override void Action(object obj)
        {
            // The form name, bounds key and feature key are separate strings, so changing one
            // leaves the others as they are.
            if (FeatureMaster.Accepted("MKTMETER"))
                WorkSpace.Manager.Create("Prog", "FrmMarketMeterNew", (IEventSource)null, WindowsBound.Get("FrmMarketMeterNew"));
        }
    }
}
