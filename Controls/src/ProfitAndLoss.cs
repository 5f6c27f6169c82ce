using System;

namespace Controls
{
    /// <summary>
    /// A realised trade: AdjQty units of one buy lot matched against one sell, first bought
    /// first sold. Profit is (SellTrans.CommAdjPrice - BuyTrans.CommAdjPrice) * AdjQty.
    /// </summary>
    [Serializable]
    public class ProfitAndLoss
    {
        public Transaction BuyTrans { get; set; }

        public Transaction SellTrans { get; set; }

        public uint AdjQty { get; set; }
    }
}
