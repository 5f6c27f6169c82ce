/*
 * Under the ID "MSGS", calls TradeFactory.ShowSystemMessages and ignores the object it is invoked
 * with.
 */
using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Messages
    /// </summary>
    internal class ReportsMessages : Command
    {
        public override String ID
        {
            get { return "MSGS"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowSystemMessages();
        }
    }
}
