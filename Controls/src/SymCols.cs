/*
 * Holds one string constant per table column, each equal to its own identifier, so callers name a
 * column without typing the literal. Because the values are plain strings, ucIndexDQNew's literal
 * keys such as "INDEX_CURRENTVALUE" match these constants exactly, even though it does not
 * reference them.
 */
namespace Controls
{
    /// <summary>
    /// The IDs of the market tables' columns (TableColumn.ID), which are also the field names the
    /// live data (Data.Symbol, Data.Index) answers to and the keys of their captions in Strings.
    /// </summary>
    public static class SymCols
    {
        public const string FLAG = "FLAG";
        public const string Ticker = "Ticker";
        public const string Token = "Token";
        public const string Name = "Name";
        public const string Series = "Series";
        public const string Exchange = "Exchange";
        /// <summary>
        /// ucIndexDQNew passes the same text, "SYMBOL_TICK", to Data.Index.Value as a literal, so
        /// changing this value here would not reach that call.
        /// </summary>
        public const string SYMBOL_TICK = "SYMBOL_TICK";
        public const string SYMBOL_ALERT = "SYMBOL_ALERT";
        public const string SYMBOL_TPRICE = "SYMBOL_TPRICE";
        public const string SYMBOL_AVG = "SYMBOL_AVG";
        public const string SYMBOL_TOTVOL = "SYMBOL_TOTVOL";
        public const string SYMBOL_OI = "SYMBOL_OI";
        public const string SYMBOL_POPEN = "SYMBOL_POPEN";
        public const string SYMBOL_ISINNUM = "SYMBOL_ISINNUM";
        public const string OPTIONTYPE = "OPTIONTYPE";
        public const string IMPVOL = "IMPVOL";
        public const string IV = "IV";
        public const string INDEX_CURRENTVALUE = "INDEX_CURRENTVALUE";
        /// <summary>
        /// CombinedFutOIChgPer and COMBINEDFUTOICHGPER differ only in letter case. An ordinal
        /// comparison treats them as two separate keys, while a case-insensitive lookup would make
        /// them collide.
        /// </summary>
        public const string CombinedFutOI = "CombinedFutOI";
        public const string CombinedFutOIChg = "CombinedFutOIChg";
        public const string CombinedFutOIChgPer = "CombinedFutOIChgPer";
        public const string COMBINEDFUTOICHGPER = "COMBINEDFUTOICHGPER";
        public const string PerAvgVol = "PerAvgVol";
        public const string ONE_YER_RET = "ONE_YER_RET";
        public const string YER_TODATE_RET = "YER_TODATE_RET";
        public const string MON_ONE_RET = "MON_ONE_RET";
        public const string DAY_FIVE_RET = "DAY_FIVE_RET";
        public const string SBLBRPHIGH = "SBLBRPHIGH";
        public const string BLBRPLOW = "BLBRPLOW";
    }
}
