using Symbols;

namespace Data
{
    /// <summary>
    /// Market ids as the session's "MK" lines number them (Core.UC takes them as the segments
    /// too), the same numbers as Symbols.MODULE: 1 is NSE, 2 is BSE (its cash market, BOLT being
    /// BSE's trading system), 4 is NSE's securities lending and borrowing market.
    /// </summary>
    public enum Market
    {
        NSECASH = MODULE.NSECASH,
        BSECASH = MODULE.BSEFO,
        BSEBOLT = MODULE.BSEFO,
        NSESLBM = 4
    }
}
