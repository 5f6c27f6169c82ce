/*
 * Under the ID "ENRICHLIVE", calls TradeFactory.LiveLevel and ignores the object it is invoked
 * with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Live 
    /// </summary>
    internal class PlusLiveLevel : Command
    {
        public override String ID
        {
            get { return "ENRICHLIVE"; }
        }

        public override void Action(Object obj)
        {
           
            TradeFactory.LiveLevel();
        }
    }
}
