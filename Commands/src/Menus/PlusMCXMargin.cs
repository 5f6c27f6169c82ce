/*
 * Under the ID "MCXMARGIN", calls TradeFactory.Mcxmargin and ignores the object it is invoked
 * with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// MCXMargin
    /// </summary>
    internal class PlusMCXMargin : Command
    {
        public override String ID
        {
            get { return "MCXMARGIN"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.Mcxmargin();
        }
    }
}
