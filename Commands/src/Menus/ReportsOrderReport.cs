/*
 * Has the ID "ORDREP" and an empty Action, so invoking it does nothing.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ReportsOrderReport : Command
    {
        public override String ID
        {
            get { return "ORDREP"; }
        }

        public override void Action(Object obj)
        {
        }
    }
}
