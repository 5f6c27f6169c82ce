using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// The reference (spot) rates of the currency pairs, by the token of the pair's underlying,
    /// as text. Currency option and heat-map prices prefer these over the last traded price; a
    /// pair with no entry falls back to that.
    /// </summary>
    public static class RBIRate
    {
        public static readonly Dictionary<int, string> CurSpotPrice = new Dictionary<int, string>();
    }
}
