/*
 * Under the ID "ENRICHKLDGE", calls TradeFactory.KnowledgeCenter and ignores the object it is
 * invoked with.
 */
using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// enrichkledge
    /// </summary>
    internal class PlusKnowledgeCenter : Command
    {
        public override String ID
        {
            get { return "ENRICHKLDGE"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.KnowledgeCenter();
        }
    }
}
