/*
 * Alert kinds with explicit codes; declaration order differs from numeric order, bid/ask being
 * 4–5.
 */
namespace Prog.Alertmanager
{
    public enum AlertType
    {
        TargetPrice = 0,
        TargetVolumn = 1,
        PriceGainPc = 2,
        PriceLossPc = 3,
        New52WeekHighLow = 6,
        TotalValue = 7,
        BidPrice = 4,
        AskPrice = 5
    }
}
