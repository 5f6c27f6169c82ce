/*
 * JSON models for a moving-average indicator feed. An envelope carries the exchange, segment, bar
 * and two date strings, plus a list of per-ticker entries. Each ticker has an overall Summary and
 * a Details object with separate moving-average and technical Summaries, all sharing the same
 * percent-plus-indication shape.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Controls
{
    internal class IndicatorsMAModel
    {
        [JsonProperty("exchange")]
        public string Exchange { get; set; }

        [JsonProperty("segment")]
        public string Segment { get; set; }

        [JsonProperty("bar")]
        public string Bar { get; set; }

        /// <summary>
        /// Both dates stay as strings; these models do no date parsing.
        /// </summary>
        [JsonProperty("indicatorDate")]
        public string IndicatorDate { get; set; }

        [JsonProperty("maDate")]
        public string MaDate { get; set; }

        [JsonProperty("data")]
        public List<TickerData> Data { get; set; }
    }

    public class TickerData
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("instrument")]
        public string Instrument { get; set; }

        [JsonProperty("overallSummary")]
        public Summary OverallSummary { get; set; }

        [JsonProperty("details")]
        public Details Details { get; set; }
    }

    public class Summary
    {
        [JsonProperty("summaryPercent")]
        public double SummaryPercent { get; set; }

        [JsonProperty("indication")]
        public string Indication { get; set; }
    }

    public class Details
    {
        [JsonProperty("maSummary")]
        public Summary MaSummary { get; set; }

        [JsonProperty("technicalSummary")]
        public Summary TechnicalSummary { get; set; }
    }

}
