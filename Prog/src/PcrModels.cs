using System;
using System.Collections.Generic;

namespace Prog
{
    /// <summary>The put-call ratio web service's answer (JSON) for one underlying.</summary>
    public class PcrResponse
    {
        public DateTime TimeStamp { get; set; }
        public double SpotPrice { get; set; }
        public List<PcrExpiry> Data { get; set; }
    }

    /// <summary>One expiry: its current put-call ratio and the ratio through the day.</summary>
    public class PcrExpiry
    {
        public string Expiry { get; set; }
        public double Pcr { get; set; }
        public List<PcrData> Points { get; set; }
    }

    /// <summary>The put-call ratio and the underlying's spot price at one time.</summary>
    public class PcrData
    {
        public DateTime Time { get; set; }
        public double Pcr { get; set; }
        public double Spot { get; set; }
    }
}
