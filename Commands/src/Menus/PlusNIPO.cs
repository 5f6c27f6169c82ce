/*
 * Under the ID "NIPO", calls TradeFactory.IPO and ignores the object it is invoked with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// IPO page
    /// </summary>
    internal class PlusNIPO : Command
    {
        public override String ID
        {
            get { return "NIPO"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.IPO();
        }
    }
}
