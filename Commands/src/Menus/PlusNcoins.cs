/*
 * Under the ID "NCOINS", calls TradeFactory.ObroriaPluscoins and ignores the object it is invoked
 * with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// NCoins
    /// </summary>
    internal class PlusNcoins : Command
    {
        public override String ID
        {
            get { return "NCOINS"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaPluscoins();

        }
    }
}
