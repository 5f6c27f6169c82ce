/*
 * Calls WorkSpace.Manager.Create for FrmLiveScanner, but only when FeatureMaster accepts
 * "LIVESCANNER".
 */
using System;

using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Live Scanner
    /// </summary>
    internal class FNOALiveScanner: Command
    {
        public override String ID
        {
            get { return "FOLIVESCANNER"; }
        }

        public override void Action(Object obj)
        {
            // The feature key leaves out the "FO" prefix that the ID carries.
            if (FeatureMaster.Accepted("LIVESCANNER"))
            {
                // The creation argument is a one-element object array holding 1.
                WorkSpace.Manager.Create("FrmLiveScanner", (object)new object[] { 1 }, WindowsBound.Get("FrmLiveScanner"));
            }
           
        }
      

    }
}
