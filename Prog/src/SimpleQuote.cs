/*
 * Holds one quote's time, high, low and close prices plus a text field; BollingerBands reads only
 * DateTime and Close.
 */
using System;

namespace Prog
{
    public class SimpleQuote
    {
        #region Public members

        public DateTime DateTime { get; set; }

        public decimal High { get; set; }

        public decimal Low { get; set; }

        public decimal Close { get; set; }

        public string SymbolTradeTime { get; set; }
        #endregion
    }
}
