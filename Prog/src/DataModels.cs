/*
 * Plain data holders for an RSI output at a timestamp, an identified dated decimal value, and RSI
 * settings.
 */
using System;

namespace Prog
{
    public class RsiResult
    {
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Null until enough quotes exist to compute a value.
        /// </summary>
        public decimal? RsiValue { get; set; }
    }

    public class BasicValue
    {
        public int Id { get; set; }
        public DateTime Datetime { get; set; }
        public decimal Value { get; set; }
    }
    
    public class RsiSettings
    {
        public int Periods { get; set; }
        public decimal OverSold { get; set; }
        public decimal OverBought { get; set; }
        public string PersonalizedMessage { get; set; }
    }
}
