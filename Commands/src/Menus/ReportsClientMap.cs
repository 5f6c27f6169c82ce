using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the client mapping screen through TradeFactory, as Shift+F4 does.
    /// </summary>
    internal class ReportsClientMap : Command
    {
        public override string ID
        {
            get { return "CLIENTMAP"; }
        }

        public override void Action(object obj)
        {
            TradeFactory.ClientMappingScreen("");
        }
    }
}
