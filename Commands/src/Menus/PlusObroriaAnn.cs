/*
 * Under the ID "NAVIAANN", makes one call to TradeFactory.ObroriaAnn.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusObroriaAnn: Command
    {
        public override String ID
        {
            get { return "NAVIAANN"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaAnn();
        }
    }
}
