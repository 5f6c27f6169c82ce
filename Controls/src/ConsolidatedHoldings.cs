using System;

namespace Controls
{
    /// <summary>
    /// What a portfolio holds of one symbol: the units of its open buy lots and their average
    /// buy price. The value figures are refreshed from the live price by the portfolio manager.
    /// </summary>
    [Serializable]
    public class ConsolidatedHoldings
    {
        public Portfolio Portfolio { get; set; }

        public int Token { get; set; }

        public uint Qty { get; set; }

        /// <summary>Average buy price of the units held.</summary>
        public double Price { get; set; }

        /// <summary>Backing field of BuyValue (Price * Qty at the last refresh).</summary>
        public double buyval;

        public double BuyValue
        {
            get { return buyval; }
            set { buyval = value; }
        }

        public double MarketValue { get; set; }

        public double TodaysGain { get; set; }

        public double GainLoss { get; set; }

        public double GainLossPC { get; set; }
    }
}
