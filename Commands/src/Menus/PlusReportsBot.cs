/*
 * Under the ID "REPBOT", makes one call to TradeFactory.ObroriaReportBot.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusReportsBot : Command
    {
        public override String ID
        {
            get { return "REPBOT"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaReportBot();
        }
    }
}
