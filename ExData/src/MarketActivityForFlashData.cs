/*
 * Carries four exchange activity figures, all as strings; each property stays null until it is
 * assigned after the parameterless constructor runs.
 */
namespace ExData
{
    public class MarketActivityForFlashData  
    {
        public MarketActivityForFlashData()
        {
        }
        public string Exchange { get; set; }
        public string DeliveryPercent { get; set; }
        public string TotalTradedQty { get; set; }
        public string GrossDelivQty { get; set; }
    }
}
