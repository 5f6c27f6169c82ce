using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Launchpad command with the mixed-case ID "SelnetraIPO", which shows the IPO screen.
    /// </summary>
    internal class PlusSelnetraIPO : Command
    {
        public override String ID
        {
            get { return "SelnetraIPO"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowIPO();
        }
    }
}
