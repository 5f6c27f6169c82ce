/*
 * Has the ID "TRADEREP" and an empty Action, so invoking it does nothing at all.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ReportsTradeReport : Command
    {
        public override String ID
        {
            get { return "TRADEREP"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
