/*
 * Has the ID "VIEWPORTFOLIO" and an empty Action, so invoking it does nothing.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class LimitViewPortfolio : Command
    {
        public override String ID
        {
            get { return "VIEWPORTFOLIO"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
