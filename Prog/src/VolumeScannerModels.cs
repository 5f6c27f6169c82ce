using System;

namespace Prog
{
    /// <summary>The volume scanner's settings, sent as the arguments of its web requests.</summary>
    public class VolumeScannerRequest
    {
        public string Exchange { get; set; }
        public string Index { get; set; }
        public string Minute { get; set; }
        public string CandleCount { get; set; }
        public string TimesBigger { get; set; }
        public string LastCount { get; set; }
        public string MaxCount { get; set; }
    }

    /// <summary>
    /// One symbol the volume scanner found (the web service's JSON): its bar volume against the
    /// average of the earlier bars, and its prices at that time. LastCount is the position to
    /// ask from on the next poll.
    /// </summary>
    public class VolumeScannerResponse
    {
        public int Token { get; set; }
        public string ExchangeName { get; set; }
        public string Ticker { get; set; }
        public string Name { get; set; }
        public DateTime Time { get; set; }
        public double Price { get; set; }
        public double ChangePercent { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double AvgPrice { get; set; }
        public long CurrentVolume { get; set; }
        public long PrevAvgVolume { get; set; }
        public double TimesBigger { get; set; }
        public string LastCount { get; set; }
    }

    /// <summary>The volume scanner's table columns, in display order.</summary>
    public enum ColId
    {
        Exchange,
        SymbolName,
        AVG_VOLUME,
        SYMBOL_TOTVOL,
        VOLUME_MULTIPLIER,
        SYMBOL_DATETIME,
        SYMBOL_LTP,
        Change,
        SYMBOL_OPEN,
        SYMBOL_HIGH,
        SYMBOL_LOW,
        SYMBOL_TOKEN,
        SYMBOL_AVGTPRICE
    }

    /// <summary>The volume scanner's groups, as positions in its group list (for an exchange with indices).</summary>
    public enum ComboBoxExchangeGroup
    {
        Indices,
        Sectors,
        Others
    }

    /// <summary>The colour themes by id (Core.Table.Themes: dark 0, light 1).</summary>
    public enum Theme
    {
        Dark,
        Light
    }

    /// <summary>Market ids of the exchange segments the volume scanner names.</summary>
    public static class ExchangeSegments
    {
        public const int NseCm = 1;
        public const int NseFo = 1;
        public const int BseCm = 2;
        /// <summary>Currency derivatives, the market after MCX (3).</summary>
        public const int CdsFo = 4;
    }

    /// <summary>The scanner service's answer to a watch-list subscription (JSON).</summary>
    public class SubscriptionApiResponse
    {
        public bool IsSuccess { get; set; }
        public string SubscriptionId { get; set; }
        public string Message { get; set; }
    }
}
