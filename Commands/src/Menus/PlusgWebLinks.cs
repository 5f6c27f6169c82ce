/*
 * Has the ID "WebLinks" and an empty Action, so invoking it does nothing.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class PlusgWebLinks : Command
    {
        public override String ID
        {
            get { return "WebLinks"; }
        }

        public override void Action(Object obj)
        {

        }
    }
}
