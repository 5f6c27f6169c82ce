/*
 * Pairs a symbol with a spot price and a date that is kept as an unparsed string.
 */
namespace ExData
{
    public class MCXSpotUpdate
    {
        public string Symbol;
        public string SpotDate;
        public double Spotprice;

        /// <summary>
        /// Takes the price before the date.
        /// </summary>
        public MCXSpotUpdate(string symbol, double spotprice, string spotdate)
        {
            this.Symbol = symbol;
            this.Spotprice = spotprice;
            this.SpotDate = spotdate;
        }
    }
}
