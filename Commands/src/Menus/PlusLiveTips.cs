/*
 * Under the ID "ENRICHLIVETIP", calls TradeFactory.LiveTip and ignores the object it is invoked
 * with.
 */
using System;

using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Live Tips
    /// </summary>
    internal class PlusLiveTips : Command
    {
        public override String ID
        {
            get { return "ENRICHLIVETIP"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.LiveTip();
           
        }
    }
}
