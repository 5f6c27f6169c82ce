/*
 * Newtonsoft.Json fills DMAResponseModel from a response holding timeStamp and ltDate strings and
 * a data list of DMAItem entries.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    public class DMAResponseModel
    {
        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; }

        [JsonProperty("ltDate")]
        public string LTD { get; set; }

        [JsonProperty("data")]
        public List<DMAItem> Items { get; set; }
    }

    public class DMAItem
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("token")]
        public int Token { get; set; }

        /// <summary>
        /// These five properties have no attributes, so they bind to JSON keys of their own names,
        /// which Newtonsoft matches without regard to case.
        /// </summary>
        public double sma10 { get; set; }

        public double sma20 { get; set; }
        public double sma50 { get; set; }
        public double sma100 { get; set; }
        public double sma200 { get; set; }
    }
}
