/*
 * Has the ID "VIEWALERT" and an empty Action, so invoking it does nothing.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class LimitViewAlert : Command
    {
        public override String ID
        {
            get { return "VIEWALERT"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
