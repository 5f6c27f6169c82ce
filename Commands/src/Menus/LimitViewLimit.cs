/*
 * Under the ID "VIEWLIMIT", calls TradeFactory.ShowViewLimits and ignores the object it is invoked
 * with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// List of Limits
    /// </summary>
    internal class LimitViewLimit : Command
    {
        public override String ID
        {
            get { return "VIEWLIMIT"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowViewLimits();
        }
    }
}
