/*
 * Newtonsoft.Json fills RsiScreenerResponseModel with exchange and ltdDate strings and a data list
 * of RsiScreenerItem rows. Each row is a ticker, a token, an ltp value, an rsi value and a status
 * string, all taken as sent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    public class RsiScreenerResponseModel
    {
        [JsonProperty("exchange")]
        public string Exchange { get; set; }

        [JsonProperty("ltdDate")]
        public string Ltddate { get; set; }


        [JsonProperty("data")]
        public List<RsiScreenerItem> Items { get; set; }
    }

    public class RsiScreenerItem
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("token")]
        public int Token { get; set; }

        [JsonProperty("ltp")]
        public double Ltp { get; set; }

        [JsonProperty("rsi")]
        public double Rsi { get; set; }

        /// <summary>
        /// Status stays a free string, and no set of values is enforced here.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
