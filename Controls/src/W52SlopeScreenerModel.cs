/*
 * Newtonsoft.Json fills W52SlopeResponseModel with timeStamp and ltDate strings and a data list of
 * W52SlopeItem rows. Each row holds a ticker, a token, a close value, an emaSlope value and two
 * traded volumes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    public class W52SlopeResponseModel
    {
        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; }

        [JsonProperty("ltDate")]
        public string LTD { get; set; }

        [JsonProperty("data")]
        public List<W52SlopeItem> Items { get; set; }
    }

    public class W52SlopeItem
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("token")]
        public int Token { get; set; }

        [JsonProperty("close")]
        public double Close { get; set; }

        [JsonProperty("emaSlope")]
        public double EmaSlope { get; set; }

        /// <summary>
        /// Volumes are long, so values beyond the int range bind without overflow.
        /// </summary>
        [JsonProperty("ltdTradedVolume")]
        public long LtdTradedVolume { get; set; }

        [JsonProperty("twentyOneDaysAvgTrdVol")]
        public long TwentyOneDaysAvgTrdVol { get; set; }
    }
}
