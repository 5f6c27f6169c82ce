/*
 * Under the ID "PARTTOOL", makes one call to TradeFactory.ObroriaPartnerTools, with no feature
 * check.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusPartnerTools : Command
    {
        public override String ID
        {
            get { return "PARTTOOL"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaPartnerTools();
        }
    }
}
