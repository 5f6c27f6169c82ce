/*
 * Newtonsoft.Json reads a delivery response into RisingDeliveryDataResponseModel. It holds header
 * strings for the exchange, the dates and the start dates of the weekly and monthly delivery
 * percentages, plus a data list of StockDeliveryItem rows. The two date strings can also be read
 * as nullable DateTime values, and each row offers a formatted summary string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Controls
{
    public class RisingDeliveryDataResponseModel
    {
        [JsonProperty("timeStamp")]
        public string Timestamp { get; set; }

        [JsonProperty("Exchange")]
        public string Exchange { get; set; }

        [JsonProperty("LTD")]
        public string LTD { get; set; }

        [JsonProperty("PTD")]
        public string PTD { get; set; }

        [JsonProperty("StartDateofWeeklyDeliveryPct")]
        public string StartDateofWeeklyDeliveryPct { get; set; }

        [JsonProperty("StartDateofMonDeliveryPct")]
        public string StartDateofMonDeliveryPct { get; set; }

        [JsonProperty("data")]
        public List<StockDeliveryItem> data { get; set; }

        /// <summary>
        /// TryParse uses the current culture, and a null, empty or unparseable LTD yields null
        /// instead of throwing; PTDDate below works the same way on PTD.
        /// </summary>
        public DateTime? LTDDate
        {
            get
            {
                if (!DateTime.TryParse(LTD, out DateTime d))
                    return null;

                return d;
            }
        }

        public DateTime? PTDDate
        {
            get
            {
                if (!DateTime.TryParse(PTD, out DateTime d))
                    return null;

                return d;
            }
        }

        public RisingDeliveryDataResponseModel()
        {
            // The list starts empty, so a model built in code, or from JSON without a data key,
            // has no null data.
            data = new List<StockDeliveryItem>();
        }
    }

    public class StockDeliveryItem
    {
        [JsonProperty("Ticker")]
        public string Ticker { get; set; }

        [JsonProperty("Token")]
        public int Token { get; set; }

        [JsonProperty("LtdClose")]
        public decimal LtdClose { get; set; }

        [JsonProperty("WeeklyAvgTradedVolume")]
        public long WeeklyAvgTradedVolume { get; set; }

        [JsonProperty("DeliveryPctLtd")]
        public decimal DeliveryPctLtd { get; set; }

        [JsonProperty("DeliveryPctPtd")]
        public decimal DeliveryPctPtd { get; set; }

        [JsonProperty("DeliveryPctMonAvg")]
        public decimal DeliveryPctMonAvg { get; set; }

        [JsonProperty("DeliveryPctWeeklyAvg")]
        public decimal DeliveryPctWeeklyAvg { get; set; }

        public string DisplayInfo
        {
            get
            {
                // Example: Ticker ABC, LtdClose 1234.5 and WeeklyAvgTradedVolume 1500000 give "ABC
                // - Close: 1,234.50, Vol: 1,500,000" under a culture that uses commas as group
                // separators.
                var info = string.Format("{0} - Close: {1:N2}, Vol: {2:N0}",
                    Ticker,
                    LtdClose,
                    WeeklyAvgTradedVolume);
                return info;
            }
        }
    }
}
