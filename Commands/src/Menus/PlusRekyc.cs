/*
 * Under the ID "REKYC", makes one call to TradeFactory.ObroriaReKYC.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusRekyc : Command
    {
        public override String ID
        {
            get { return "REKYC"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaReKYC();
        }
    }
}
