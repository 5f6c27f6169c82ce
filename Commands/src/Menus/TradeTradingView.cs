using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// This command will open a TradingView which will include orderbook/tradebook/Net position
    /// </summary>
    internal class TradeTradingView : Command
    {
        public override String ID
        {
            get { return "TRADINGVIEW"; }
        }

        public override void Action(Object obj)
        {
            // Opens the combined workspace that holds the order book, trade book and net position.
            TradeFactory.ShowTraderViewWorkSpace();
       }
    }
}
