/*
 * Calls WorkSpace.Manager.Create for FrmOption with no argument and no feature check.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// FNO option chain
    /// </summary>
    internal class FNOAOptionChain : Command
    {
        public override String ID
        {
            get { return "OPCT"; }
        }

        public override void Action(Object obj)
        {
            // The bounds are read from the "FrmAllMarket" key.
            WorkSpace.Manager.Create("FrmOption", null, WindowsBound.Get("FrmAllMarket")); 
        }
    }
}
