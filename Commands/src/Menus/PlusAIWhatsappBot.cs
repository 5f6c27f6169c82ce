/*
 * Under the ID "AIBOT", makes one call to TradeFactory.PlusAIWhatsappBot.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusAIWhatsappBot : Command
    {
        public override String ID
        {
            get { return "AIBOT";}
        }

        public override void Action(Object obj)
        {
            TradeFactory.PlusAIWhatsappBot();
        }
    }
}
