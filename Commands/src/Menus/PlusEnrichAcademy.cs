/*
 * Under the ID "ACADEMY", makes one call to TradeFactory.EnrichAcademy with no feature check.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class PlusEnrichAcademy : Command
    {
        public override String ID
        {
            get { return "ACADEMY"; }
        }

        public override void Action(Object obj)
        {
           
            TradeFactory.EnrichAcademy();
        }
    }
}
