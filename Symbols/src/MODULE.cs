namespace Symbols
{
    /// <summary>
    /// Market ids as the session's markets number them and Symbols.CashTokens reads them:
    /// 1 is NSE (cash and F&amp;O), 2 is BSE (cash and F&amp;O).
    /// </summary>
    public enum MODULE
    {
        NSECASH = 1,
        BSEFO = 2
    }
}
