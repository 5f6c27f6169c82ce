/*
 * Under the ID "SPMARGIN", calls TradeFactory.SpanMargin and ignores the object it is invoked
 * with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// SPANMARGIN
    /// </summary>
    internal class PlusSpanMargin : Command
    {
        public override String ID
        {
            get { return "SPMARGIN"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.SpanMargin();
        }
    }
}
