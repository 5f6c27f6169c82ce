/*
 * Has the ID "SETALRT" and an empty Action, so invoking it does nothing.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class LimitSetAlert : Command
    {
        public override String ID
        {
            get { return "SETALRT"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
