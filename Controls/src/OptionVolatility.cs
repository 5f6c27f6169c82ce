using System;
using System.Globalization;
using Core;

namespace Controls
{
    /// <summary>
    /// The implied volatility of an option: the yearly volatility (in percent) at which the
    /// Black-Scholes price of the option, from the underlying's price, the strike, the time left
    /// to expiry (to 15:30 on the expiry day) and the interest rate (LoginManager.InterestRate,
    /// yearly), equals the option's last traded price. 0 when it has none: not an option, no
    /// price, expired, or a price below what exercising now would give.
    /// </summary>
    public static class OptionVolatility
    {
        public static double GetOptionVolatity(int token, string underlyingPrice)
        {
            string opType = Symbols.Symbols.OPType(token);
            if (string.IsNullOrEmpty(opType) || (opType[0] != 'C' && opType[0] != 'P')) return 0;
            double spot = Parse(underlyingPrice);
            double strike = Parse(Symbols.Symbols.StrikePrice(token));
            double price = Parse(Data.Symbol.Value(token, "SYMBOL_TPRICE"));
            if (price <= 0) price = Parse(Data.Symbol.Value(token, "SYMBOL_CLOSE"));
            if (!DateTime.TryParseExact(Symbols.Symbols.ExpDate(token), "yyyyMMdd", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out var expiry)) return 0;
            double years = (expiry.Date.AddHours(15.5) - DateTime.Now).TotalDays / 365.0;
            double rate = LoginManager.InterestRate > 1 ? LoginManager.InterestRate / 100 : LoginManager.InterestRate;
            return ImpliedVolatility(opType[0] == 'C', spot, strike, years, rate, price);
        }

        /// <summary>
        /// The volatility in percent that prices the option at price, found by halving the
        /// interval 0.01 % … 500 % (the price rises with the volatility); 0 without one.
        /// </summary>
        public static double ImpliedVolatility(bool isCall, double spot, double strike, double years, double rate, double price)
        {
            if (spot <= 0 || strike <= 0 || years <= 0 || price <= 0) return 0;
            double low = 0.0001, high = 5.0;
            if (price < Price(isCall, spot, strike, years, rate, low) || price > Price(isCall, spot, strike, years, rate, high))
                return 0;
            for (int i = 0; i < 100 && high - low > 1e-7; i++)
            {
                double mid = (low + high) / 2;
                if (Price(isCall, spot, strike, years, rate, mid) < price) low = mid;
                else high = mid;
            }
            return (low + high) / 2 * 100;
        }

        /// <summary>The Black-Scholes price of a European option.</summary>
        public static double Price(bool isCall, double spot, double strike, double years, double rate, double volatility)
        {
            double sd = volatility * Math.Sqrt(years);
            double d1 = (Math.Log(spot / strike) + (rate + volatility * volatility / 2) * years) / sd;
            double d2 = d1 - sd;
            double discount = strike * Math.Exp(-rate * years);
            return isCall
                ? spot * Normal(d1) - discount * Normal(d2)
                : discount * Normal(-d2) - spot * Normal(-d1);
        }

        /// <summary>The standard normal distribution function (Abramowitz and Stegun 26.2.17).</summary>
        private static double Normal(double x)
        {
            double t = 1 / (1 + 0.2316419 * Math.Abs(x));
            double d = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI);
            double p = d * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
            return x >= 0 ? 1 - p : p;
        }

        private static double Parse(string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            return double.TryParse(s.Replace(",", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        }
    }
}
