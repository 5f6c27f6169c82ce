namespace Symbols
{
    /// <summary>
    /// The kind of feed a TCP subscription asks for. It fills the low six bits of the request's
    /// flag byte; DataSubscribe adds 128 for an unsubscribe and 64 for "no snapshot".
    /// </summary>
    public enum PacketType
    {
        Refs = 1,
        Trade = 2,
        Refresh = 3,
        Compact = 4,
        TradeCompact = 5,
        MarketDepth = 6
    }
}
