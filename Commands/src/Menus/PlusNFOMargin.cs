/*
 * Under the ID "NFOMARGIN", calls TradeFactory.Nfomargin and ignores the object it is invoked
 * with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// NFOMargin
    /// </summary>
    internal class PlusNFOMargin : Command
    {
        public override String ID
        {
            get { return "NFOMARGIN"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.Nfomargin();
        }
    }
}
