/*
 * Holds per-date figures for institutional net flows next to market index returns.
 * CorrelationResponse and CorrelationData mirror a JSON payload through Newtonsoft property names.
 * CorrelationInfo carries the same per-date values under shorter field names. FIIInfo holds gross
 * purchase and sale figures for a date and a category.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Prog
{
    public class CorrelationResponse
    {
        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; }

        [JsonProperty("ltd")]
        public string Ltd { get; set; }

        /// <summary>
        /// Nothing initialises this list, so it stays null when the JSON has no "data" key.
        /// </summary>
        [JsonProperty("data")]
        public List<CorrelationData> Data { get; set; }
    }

    public class CorrelationData
    {
        /// <summary>
        /// The date is kept as the raw JSON string and is not parsed here.
        /// </summary>
        [JsonProperty("Date")]
        public string Date { get; set; }

        /// <summary>
        /// Deserialization matches JSON keys against these attribute names, not the C# property
        /// names, so renaming a property does not change the mapping.
        /// </summary>
        [JsonProperty("FIInet")]
        public double FIInet { get; set; }

        [JsonProperty("DIInet")]
        public double DIInet { get; set; }

        [JsonProperty("Nifty50returns")]
        public double Nifty50returns { get; set; }

        [JsonProperty("Nifty500returns")]
        public double Nifty500returns { get; set; }

        [JsonProperty("Niftymidcapreturns")]
        public double Niftymidcapreturns { get; set; }

        [JsonProperty("Niftysmallcapreturns")]
        public double Niftysmallcapreturns { get; set; }

        [JsonProperty("Sensexreturns")]
        public double Sensexreturns { get; set; }
    }


    public class FIIInfo
    {
        /// <summary>
        /// These are public fields with no validation, so any caller may change them after
        /// construction.
        /// </summary>
        public string Date;
        public string EquityDebt;
        public float GrossPurchase;
        public float GrossSale;
        public string Investment;
        public string InvestmentUs;
        public float Conversion;

        public FIIInfo(string Date, string EquityDebt, float GrossPurchase, 
                        float GrossSale, string Investment, string InvestmentUs, float Conversion)
        {
            this.Date = Date;
            this.EquityDebt = EquityDebt;
            this.GrossPurchase = GrossPurchase;
            this.GrossSale = GrossSale;
            this.Investment = Investment;
            this.InvestmentUs = InvestmentUs;
            this.Conversion = Conversion;
        }

        /// <summary>
        /// This overload leaves InvestmentUs as null and Conversion as 0.
        /// </summary>
        public FIIInfo(string Date, string EquityDebt, float GrossPurchase, float GrossSale, string Investment)
        {
            this.Date = Date;
            this.EquityDebt = EquityDebt;
            this.GrossPurchase = GrossPurchase;
            this.GrossSale = GrossSale;
            this.Investment = Investment;
        }
    }

    public class CorrelationInfo
    {
        public string Date;
        public double FIInet;
        public double DIInet;
        public double Nifty50;
        public double Nifty500;
        public double MidCap;
        public double SmallCap;
        public double Sensex;

        /// <summary>
        /// All seven numeric arguments are doubles, so swapping two of them still compiles and
        /// quietly stores values under the wrong field.
        /// </summary>
        public CorrelationInfo(string date, double fiiNet, double diiNet, double nifty50, 
                               double nifty500, double midCap, double smallCap, double sensex)
        {
            this.Date = date;
            this.FIInet = fiiNet;
            this.DIInet = diiNet;
            this.Nifty50 = nifty50;
            this.Nifty500 = nifty500;
            this.MidCap = midCap;
            this.SmallCap = smallCap;
            this.Sensex = sensex;
        }
    }
}
