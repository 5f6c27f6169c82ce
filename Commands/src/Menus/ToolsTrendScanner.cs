/*
 * The TRENDSCANNER command opens FrmTrendScan, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the trend scanner.
    /// </summary>
    internal class ToolsTrendScanner : Command
    {
        public override string ID
        {
            get { return "TRENDSCANNER"; }
        }

        public override void Action(object obj)
        {
            // The name FrmTrendScan serves both to create the form and to look up its bounds.
            if (FeatureMaster.Accepted("TRENDSCANNER"))
                WorkSpace.Manager.Create("FrmTrendScan", null, WindowsBound.Get("FrmTrendScan"));
        }
    }
}
