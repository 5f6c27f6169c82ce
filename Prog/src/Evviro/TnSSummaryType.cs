namespace Evviro
{
    /// <summary>
    /// Enumeration for summary type
    /// </summary>
    public enum TnSSummaryType
    {
        /// <summary>
        /// Whether a time-and-sales summary aggregates traded volume or trade count.
        /// </summary>
        Volume,
        Trades
    }
}
