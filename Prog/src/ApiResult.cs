/*
 * Plain data holders with public get/set properties and no logic. ApiResultContainer wraps one
 * ApiResult, made of high and low ratios, ticker lists and an index value with its percent change,
 * together with a time stamp. HistoryResponse carries a list of HistoryItem, which repeats those
 * fields and adds a time string and integer nearHigh and nearLow counts. BreadthApiResult holds
 * three integer counts on its own.
 */
using System;
using System.Collections.Generic;

namespace Prog
{
    public class ApiResultContainer
    {
        public DateTime timeStamp { get; set; }
        public string lastupdatedtime { get; set; }

        public ApiResult result { get; set; }
    }
    public class ApiResult
    {
        public double nearHighRatio { get; set; }
        public double nearLowRatio { get; set; }

        /// <summary>
        /// Nothing here creates these lists, so they stay null until something assigns them.
        /// </summary>
        public List<string> nearHighTickers { get; set; }
        public List<string> nearLowTickers { get; set; }

        public double idxValue { get; set; }
        public double idxPercChange { get; set; }

    }
    public class BreadthApiResult
    {
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }

    }

    public class HistoryResponse
    {
        public DateTime timeStamp { get; set; }

        public List<HistoryItem> result { get; set; }
    }

    public class HistoryItem
    {
        public string time { get; set; }
        public int nearHigh { get; set; }
        public int nearLow { get; set; }

        public double nearHighRatio { get; set; }
        public double nearLowRatio { get; set; }

        public List<string> nearHighTickers { get; set; }
        public List<string> nearLowTickers { get; set; }

        public double idxValue { get; set; }
        public double idxPercChange { get; set; }
    }
}
