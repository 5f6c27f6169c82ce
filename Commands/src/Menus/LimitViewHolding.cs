/*
 * Under the ID "VIEWHOLD", calls TradeFactory.ShowViewHolding and ignores the object it is invoked
 * with.
 */
using System;


using Core;
namespace Commands.Menus
{
    /// <summary>
    /// List of Holding Info
    /// </summary>
    internal class LimitViewHolding : Command
    {
        public override String ID
        {
            get { return "VIEWHOLD"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowViewHolding();
        }
    }
}
