/*
 * The ALLTIMESALESFILTER command opens FrmAllTimeSaleFilter from Prog, using bounds from
 * WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the filter of all time and sales.
    /// </summary>
    internal class ViewAllTimeSales : Command
    {
        public override string ID
        {
            get { return "ALLTIMESALESFILTER"; }
        }

        public override void Action(object obj)
        {
            // The feature key ALLTIMESALES differs from the ID ALLTIMESALESFILTER, so each must be
            // matched separately.
            if (FeatureMaster.Accepted("ALLTIMESALES"))
                WorkSpace.Manager.Create("Prog", "FrmAllTimeSaleFilter", (IEventSource)null, WindowsBound.Get("FrmAllTimeSaleFilter"));
        }
    }
}
