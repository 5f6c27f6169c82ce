using System;

namespace Controls
{
    /// <summary>
    /// One buy or sell of a symbol in a portfolio. A buy is also a lot: HoldingQty is the part
    /// of it not yet matched against sells. The market figures are refreshed by the portfolio
    /// manager from the live price.
    /// </summary>
    [Serializable]
    public class Transaction
    {
        public Portfolio Portfolio { get; set; }

        public int Token { get; set; }

        public string IsinNumber { get; set; }

        public TransactionType TransType { get; set; }

        public DateTime TransDate { get; set; }

        public double Price { get; set; }

        public uint Quantity { get; set; }

        /// <summary>Units of this buy still held; 0 for sells and for buys sold in full.</summary>
        public uint HoldingQty { get; set; }

        public double CommPaid { get; set; }

        public string Note { get; set; }

        /// <summary>Whether the transactions grid's filter lets this row through.</summary>
        [field: NonSerialized]
        public bool IsVisible { get; set; }

        public double MarketValue { get; set; }

        public double MarketValueofHoldings { get; set; }

        public double GainLoss { get; set; }

        public double GainLossofHoldings { get; set; }

        public double GainLossPC { get; set; }

        /// <summary>
        /// The price with the commission spread over the quantity: a buy costs more per unit, a
        /// sell brings in less (the type's value is the sign). Buying 10 at 100 with 20 paid gives
        /// 102; selling them so gives 98.
        /// </summary>
        public double CommAdjPrice
        {
            get
            {
                if (Quantity == 0) return Price;
                return (Price * Quantity + (int)TransType * CommPaid) / Quantity;
            }
        }
    }
}
