using System.Collections.Generic;
using Newtonsoft.Json;

namespace Controls
{
    /// <summary>The beta request for one portfolio: its holdings' tickers and values.</summary>
    public class PortfolioRequest
    {
        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }

        /// <summary>Which beta the server computes, e.g. "LTBeta" (long term).</summary>
        [JsonProperty("betaType")]
        public string BetaType { get; set; }

        [JsonProperty("stocks")]
        public List<Stock> Stocks { get; set; }
    }

    public class Stock
    {
        [JsonProperty("ticker")]
        public string Ticker { get; set; }

        [JsonProperty("currentValue")]
        public double CurrentValue { get; set; }
    }

    public class PortfolioResponse
    {
        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }

        [JsonProperty("portfolioBeta")]
        public double PortfolioBeta { get; set; }
    }
}
