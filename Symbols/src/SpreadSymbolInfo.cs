/*
 * Holds the descriptive fields of a tradable contract or spread, such as exchange, names, series,
 * option type, tick size, lot size, strike and up to three expiry dates. The first constructor
 * builds spread records with SpreadRefToken and the low and high price-difference range, leaving
 * Token at 0. The second sets Token instead, leaving SpreadRefToken, SymbolName and the range
 * fields at their defaults.
 */
using AppLogs;
using Core;

namespace Symbols
{
    public class SpreadSymbolInfo
    {
        /// <summary>
        /// Set only by the first constructor, so it stays 0 for objects built with a plain Token.
        /// </summary>
        public int SpreadRefToken;
        public string Exchange;
        public string TickerName;
        public string SymbolName;
        public string Series;
        public string OptType;
        public double TickSize;
        public float LotQty;
        public string Instrument;
        public string StrikePrice;
        public string ExpDate;
        public string ExpDate1;
        public string ExpDate2;
        public double OLowPriceDiffRange;
        public double OHighPriceDiffRange;
        public int Token;

        public SpreadSymbolInfo(int refToken, string exchange, string tickerName, string symbolName, string series,
            string optionType, double tickSize, float lotQty, string instrument, string strikePrice, string expDate, string expDate1, string expDate2,
            double oLowPriceDiffRange, double oHighPriceDiffRange)
        {
            SpreadRefToken = refToken;
            Exchange = exchange;
            TickerName = tickerName;
            SymbolName = symbolName;
            Series = series;
            OptType = optionType;
            TickSize = tickSize;
            LotQty = lotQty;
            Instrument = instrument;
            StrikePrice = strikePrice;
            ExpDate = expDate;
            ExpDate1 = expDate1;
            ExpDate2 = expDate2;
            OLowPriceDiffRange = oLowPriceDiffRange;
            OHighPriceDiffRange = oHighPriceDiffRange;
        }

        /// <summary>
        /// tickSize arrives as a float and widens to the double field.
        /// </summary>
        public SpreadSymbolInfo(string exchange, string tickerName, int token, string series, string optionType, float tickSize, float lotQty, string instrument, string strikePrice, string expDate, string expDate1, string expDate2)
        {
            Exchange = exchange;
            TickerName = tickerName;
            Token = token;
            Series = series;
            OptType = optionType;
            TickSize = tickSize;
            LotQty = lotQty;
            Instrument = instrument;
            StrikePrice = strikePrice;
            ExpDate = expDate;
            ExpDate1 = expDate1;
            ExpDate2 = expDate2;
        }
    }
}
