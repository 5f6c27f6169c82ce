using Core;

namespace Data
{
    /// <summary>
    /// What the cell formatters read from a token and a feed time: the scrip master's field
    /// (ticker, name …) and the time of day of a feed time.
    /// </summary>
    public static class SymbolInfo
    {
        public static string Info(this int token, string field)
        {
            return Symbols.Symbols.Info(token, field);
        }

        /// <summary>Time of day (HH:mm:ss) of a feed time in seconds since 1980-01-01.</summary>
        public static string TradeTime(this int time)
        {
            return DTConverter.TradeTime(time);
        }
    }
}
