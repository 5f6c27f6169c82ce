/*
 * Turns a JSON breakout feed into a BreakoutResponse holding a timestamp and exchange groups of
 * tickers. Parse reads the root by hand and hands each group element to Newtonsoft for mapping.
 */
using AppLogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Controls
{
    public class BreakoutTickerItem
    {
        [JsonProperty("Token")] public int Token { get; set; }
        [JsonProperty("Ticker")] public string Ticker { get; set; }
        [JsonProperty("Series")] public string Series { get; set; }
    }

    public class BreakoutGroup
    {
        [JsonProperty("Exchange")] public string Exchange { get; set; }
        /// <summary>
        /// The JSON key is "Ticker", so each group's array under that name fills this list.
        /// </summary>
        [JsonProperty("Ticker")] public List<BreakoutTickerItem> Tickers { get; set; }
    }

    public class BreakoutResponse
    {
        [JsonProperty("TimeStamp")] public DateTime TimeStamp { get; set; }
        [JsonProperty("BreakOut")] public List<BreakoutGroup> BreakOut { get; set; }

        public static BreakoutResponse Parse(string json)
        {
            try
            {
                var root = JObject.Parse(json);
                var result = new BreakoutResponse();

                // A missing TimeStamp key yields DateTime.MinValue instead of an error.
                result.TimeStamp = root["TimeStamp"]?.ToObject<DateTime>() ?? DateTime.MinValue;

                // If BreakOut is absent or is not an array, BreakOut stays null rather than empty.
                var breakoutArray = root["BreakOut"] as JArray;
                if (breakoutArray != null)
                {
                    result.BreakOut = new List<BreakoutGroup>();
                    foreach (var item in breakoutArray)
                    {
                        var group = item.ToObject<BreakoutGroup>();
                        // A JSON null entry converts to null and is skipped.
                        if (group != null) result.BreakOut.Add(group);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Any parse or conversion error is logged and gives null, so callers must check
                // for null.
                Logs.Error("Failed to parse BreakoutResponse: " + ex.Message);
                return null;
            }
        }
    }
}
