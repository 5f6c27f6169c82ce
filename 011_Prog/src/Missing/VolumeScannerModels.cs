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
}
