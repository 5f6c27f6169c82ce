/*
 * Which set of symbols a ticker shows, from all to custom.
 */
namespace Evviro
{
    public enum TickerDisplayType
    {
        AllSymbols,
        WatchList,
        Custom,
        Traded,
        IndexSymbol
    }
}
