using System.Collections.Generic;

namespace Prog
{
    /// <summary>
    /// Open interest figures from the live quotes (SYMBOL_OI, and SYMBOL_PREVOI, the previous
    /// day's OI from the EOD files).
    /// </summary>
    public class CalOpenInterest
    {
        /// <summary>The contract's current open interest (0 when none).</summary>
        public double GetCurrOI(int token)
        {
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_OI"), out double oi);
            return oi;
        }

        /// <summary>
        /// Change of open interest since the previous day in percent: 1,000 then 1,250 gives 25.
        /// 0 when either figure is missing.
        /// </summary>
        public double GetOIChgPer(int token)
        {
            double cur = GetCurrOI(token);
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_PREVOI"), out double prev);
            if (cur <= 0 || prev <= 0)
                return 0;
            return (cur - prev) / prev * 100;
        }

        /// <summary>The current open interest of all the underlying's futures together.</summary>
        public double GetCurCombinedFutOI(int underlying)
        {
            List<int> futures = Symbols.Symbols.UnderlyingFutures(underlying);
            double sum = 0;
            if (futures != null)
                foreach (int t in futures)
                    sum += GetCurrOI(t);
            return sum;
        }

        /// <summary>The symbol's gross delivery figure from the previous day's EOD data.</summary>
        public double Grossdata(int token)
        {
            return ExData.EODDatas.GetPDayGDD(token);
        }
    }
}
