/*
 * Under the ID "NETPOS", calls TradeFactory.ShowNetPosition with -1 and ignores the object it is
 * invoked with.
 */
using System;
using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// TradePosition
    /// </summary>
    internal class TradeNetPosition : Command
    {
        public override String ID
        {
            get { return "NETPOS"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowNetPosition(-1);
        }
    }
}
