/*
 * The SYMBOLMETER command opens FrmSymbolMeter, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the symbol meter.
    /// </summary>
    internal class ToolsSymbolMeter : Command
    {
        public override string ID
        {
            get { return "SYMBOLMETER"; }
        }

        public override void Action(object obj)
        {
            // The name FrmSymbolMeter serves both to create the form and to look up its bounds.
            if (FeatureMaster.Accepted("SYMBOLMETER"))
                WorkSpace.Manager.Create("FrmSymbolMeter", null, WindowsBound.Get("FrmSymbolMeter"));
        }
    }
}
