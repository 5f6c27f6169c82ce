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
            if (!int.TryParse(Symbols.Symbols.UnderLyingToken(token), out int underlying) || underlying <= 0)
                return 0;
            string spot;
            if (IndexTokenList.IsIndexAvailable(underlying))
                spot = Index.Value(IndexTokenList.GetIndexPosition(underlying), "INDEX_CURRENTVALUE");
            else if (Symbols.Symbols.AssetClass(underlying) == "CUR" && RBIRate.CurSpotPrice.ContainsKey(underlying))
                spot = RBIRate.CurSpotPrice[underlying];
            else
                spot = Symbol.Value(underlying, "SYMBOL_TPRICE");
            return OptionVolatility.GetOptionVolatity(token, spot);
        }
    }
}
