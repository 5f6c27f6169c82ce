using System.Collections.Generic;

namespace Prog
{
    /// <summary>The options summary web service's answer (JSON): its time and the data.</summary>
    public class OptionSummaryResponse
    {
        /// <summary>"yyyy-MM-ddTHH:mm" or with seconds.</summary>
        public string Date { get; set; }
        public OptionSummaryData Data { get; set; }
    }

    /// <summary>The underlying's spot price and, by expiry ("yyyy-MM-dd"), its options' figures.</summary>
    public class OptionSummaryData
    {
        public double SpotPrice { get; set; }
        public Dictionary<string, ExpiryData> Expiries { get; set; }
    }

    /// <summary>One expiry's options, in the money and out of the money.</summary>
    public class ExpiryData
    {
        public MoneyBucket InTheMoney { get; set; }
        public MoneyBucket OutTheMoney { get; set; }
    }

    /// <summary>Open interest, its change (also in percent) and traded volume of a group of options.</summary>
    public class MoneyBucket
    {
        public long OI { get; set; }
        public long OIChange { get; set; }
        public double OIChangePercent { get; set; }
        public long TradedVolume { get; set; }
    }
}
