/*
 * JSON models for a technical-indicators response, bound with Newtonsoft attributes. The response
 * holds a list of data entries. Each entry has five summaries, for overall, indicators, SMA, EMA
 * and overall moving average, that pair a text verdict with a percentage. Each entry also has
 * lists of per-indicator results, SMA, EMA and crossover results.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Controls
{
    public class TechnicalsIndicatorsResponse
    {
        [JsonProperty("data")]
        public List<TechnicalsIndicatorsData> Data { get; set; }
    }

    public class TechnicalsIndicatorsData
    {
        [JsonProperty("overall")]
        public TechnicalsIndicatorsSummary Overall { get; set; }

        [JsonProperty("indicatorSummary")]
        public TechnicalsIndicatorsSummary IndicatorSummary { get; set; }

        [JsonProperty("smaSummary")]
        public TechnicalsIndicatorsSummary SmaSummary { get; set; }

        [JsonProperty("emaSummary")]
        public TechnicalsIndicatorsSummary EmaSummary { get; set; }

        [JsonProperty("overallMASummary")]
        public TechnicalsIndicatorsSummary OverallMASummary { get; set; }    
        
        [JsonProperty("indicatorResults")]
        public List<TechnicalsIndicatorResult> IndicatorResults { get; set; }

        [JsonProperty("smaResults")]
        public List<TechnicalsIndicatorResult> SmaResults { get; set; }

        [JsonProperty("emaResults")]
        public List<TechnicalsIndicatorResult> EmaResults { get; set; }

        [JsonProperty("crossoverResults")]
        public List<TechnicalsCrossoverResult> CrossoverResults { get; set; }

    }

    public class TechnicalsIndicatorsSummary
    {
        [JsonProperty("summary")]
        public string Summary { get; set; }

        /// <summary>
        /// A plain double, so a missing summaryPercent leaves 0.
        /// </summary>
        [JsonProperty("summaryPercent")]
        public double SummaryPercent { get; set; }
    }

    public class TechnicalsIndicatorResult
    {
        [JsonProperty("indicator")]
        public string Indicator { get; set; }

        /// <summary>
        /// Nullable, so an absent or null value stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("value")]
        public double? Value { get; set; }

        [JsonProperty("indication")]
        public string Indication { get; set; }
    }

    public class TechnicalsCrossoverResult
    {
        /// <summary>
        /// These JSON names are capitalized, unlike the camelCase names used by the other classes
        /// here.
        /// </summary>
        [JsonProperty("Indicator")]
        public string Indicator { get; set; }

        [JsonProperty("Indication")]
        public string Indication { get; set; }
    }
}
