/*
 * Calls WorkSpace.Manager.Create for FrmFuture with no argument and no feature check.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// FNO Futures
    /// </summary>
    internal class FNOAFutures : Command
    {
        public override String ID
        {
            get { return "UNDERLYINGFUT"; }
        }

        public override void Action(Object obj)
        {
            
            // The bounds are read from the "FrmAllMarketFUT" key, not from the form's own name.
            WorkSpace.Manager.Create("FrmFuture", null, WindowsBound.Get("FrmAllMarketFUT"));
        }
    }
}
