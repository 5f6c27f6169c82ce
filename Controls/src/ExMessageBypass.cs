namespace Controls
{
    /// <summary>
    /// What a message to the market-depth quote ("UpdateMBPDQ": token and kind) asks: 1 is a
    /// subscription from the search panel, which the quote keeps apart from a plain symbol change.
    /// </summary>
    public enum ExMessageBypass
    {
        MBP_Subscribe = 1
    }
}
