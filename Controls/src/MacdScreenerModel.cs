/*
 * Newtonsoft.Json fills MacdScreenerResponseModel with exchange, ltd and ptd strings and a data
 * list of MacdScreenerItem entries. Each item carries MACD and signal values for both ltd and ptd,
 * a macdDay string and two cross flags, all taken as sent. Nothing here compares the values or
 * sets the flags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    public class MacdScreenerResponseModel
    {
        [JsonProperty("exchange")]
        public string Exchange { get; set; }

        [JsonProperty("ltd")]
        public string LTD { get; set; }

        [JsonProperty("ptd")]
        public string PTD { get; set; }

        [JsonProperty("data")]
        public List<MacdScreenerItem> Items { get; set; }
    }

    public class MacdScreenerItem
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("token")]
        public int Token { get; set; }

        [JsonProperty("macdDay")]
        public string MacdDay { get; set; }

        [JsonProperty("macdValue")]
        public double MacdValue { get; set; }

        [JsonProperty("signalValue")]
        public double SignalValue { get; set; }


        [JsonProperty("macdPtdValue")]
        public double MacdPtdValue { get; set; }

        [JsonProperty("signalPtdValue")]
        public double SignalPtdValue { get; set; }


        /// <summary>
        /// These flags default to false when the JSON omits their keys.
        /// </summary>
        [JsonProperty("macdCrossSignalToday")]
        public bool MacdCrossSignalToday { get; set; }

        [JsonProperty("macdCrossCenterToday")]
        public bool MacdCrossCenterToday { get; set; }



    }
}
