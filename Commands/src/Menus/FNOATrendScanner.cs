/*
 * Calls WorkSpace.Manager.Create for FrmTrendScan, but only when FeatureMaster accepts
 * "TRENDSCANNER", a key without the ID's "FO" prefix.
 */
using System;

using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Trend Scanner
    /// </summary>
    internal class FNOATrendScanner : Command
    {
        public override String ID
        {
            get { return "FOTRENDSCANNER"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("TRENDSCANNER"))
            {
                // The live scanner command passes 1; this one passes a one-element object array
                // holding 2 as the creation argument.
                WorkSpace.Manager.Create("FrmTrendScan", (object)new object[] { 2 }, WindowsBound.Get("FrmTrendScan"));
            }
           
        }
       

    }
}
