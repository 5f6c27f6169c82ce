/*
 * Under the ID "FEEDBACK", makes one call to TradeFactory.ObroriaFeedback, with no feature check.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusObroriaFeedback : Command
    {
        public override String ID
        {
            get { return "FEEDBACK"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaFeedback();
        }
    }
}
