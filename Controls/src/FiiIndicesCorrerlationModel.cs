/*
 * Newtonsoft.Json reads a response into FiiDiiIndicesCorrelationModel, whose data list holds one
 * FiiDiiIndicesCorrelationItem per row: a date string and seven float values copied straight from
 * the matching JSON keys, with no computation here.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    public class FiiDiiIndicesCorrelationModel
    {
        /// <summary>
        /// The Exchange property receives the value under the JSON key timestamp, so code reading
        /// Exchange gets that string.
        /// </summary>
        [JsonProperty("timestamp")]
        public string Exchange { get; set; }

        [JsonProperty("ltd")]
        public string LTD { get; set; }

        [JsonProperty("data")]
        public List<FiiDiiIndicesCorrelationItem> data { get; set; }
    }

    public class FiiDiiIndicesCorrelationItem
    {
        [JsonProperty("Date")]
        public string Date { get; set; }

        [JsonProperty("FIInet")]
        public float FIInet { get; set; }

        [JsonProperty("DIInet")]
        public float DIInet { get; set; }

        [JsonProperty("Nifty50returns")]
        public float Nifty50returns { get; set; }

        [JsonProperty("Nifty500returns")]
        public float Nifty500returns { get; set; }

        [JsonProperty("Niftymidcapreturns")]
        public float Niftymidcapreturns { get; set; }

        [JsonProperty("Niftysmallcapreturns")]
        public float Niftysmallcapreturns { get; set; }

        [JsonProperty("Sensexreturns")]
        public float Sensexreturns { get; set; }
    }
}
