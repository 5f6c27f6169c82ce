using Controls;
using Data;
using ExData;

namespace Prog
{
    /// <summary>An option's implied volatility against its underlying's current price.</summary>
    public static class GetImpliedVol
    {
        /// <summary>
        /// The underlying's price is the index value for an index, the currency's spot rate for a
        /// currency (when known), else its last traded price. 0 when the token has no underlying.
        /// </summary>
        public static double GetIV(int token)
        {
            string spot = UnderlyingPrice(token);
            return spot == null ? 0 : OptionVolatility.GetOptionVolatity(token, spot);
        }

        /// <summary>The underlying's price as GetIV takes it; null when the token has none.</summary>
        public static string UnderlyingPrice(int token)
        {
            if (!int.TryParse(Symbols.Symbols.UnderLyingToken(token), out int underlying) || underlying <= 0)
                return null;
            if (IndexTokenList.IsIndexAvailable(underlying))
                return Index.Value(IndexTokenList.GetIndexPosition(underlying), "INDEX_CURRENTVALUE");
            if (Symbols.Symbols.AssetClass(underlying) == "CUR" && RBIRate.CurSpotPrice.ContainsKey(underlying))
                return RBIRate.CurSpotPrice[underlying];
            return Symbol.Value(underlying, "SYMBOL_TPRICE");
        }
    }
}
