/*
 * When FeatureMaster.Accepted returns true for "ACTIVECONTRACTS", calls WorkSpace.Manager.Create
 * for FrmMAContrats with no argument; otherwise it does nothing.
 */
using System;
using Core;
using AppLogs;
using Controls;
namespace Commands.Menus
{
    /// <summary>
    /// FNOActive
    /// </summary>
    internal class FNOAActiveContracts : Command
    {
        public override String ID
        {
            get { return "ACTIVECONTRACTS"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("ACTIVECONTRACTS"))
            {
                // The bounds key is the same string as the form name.
                WorkSpace.Manager.Create("FrmMAContrats", null, WindowsBound.Get("FrmMAContrats"));
            }
        }
    }
}
