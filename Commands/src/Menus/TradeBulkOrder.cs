/*
 * Has the ID "BULKORD" and an empty Action, so invoking it does nothing.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class TradeBulkOrder : Command
    {
        public override String ID
        {
            get { return "BULKORD"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
