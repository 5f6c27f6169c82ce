using System;
using System.Globalization;
using System.Linq;
using Core;

namespace Controls
{
    /// <summary>
    /// Look-ups the scanners share on the derivative contracts of the scrip master. A contract's
    /// month is the master's FOMonth: 1 the near month, 2 the next, 3 the far one.
    /// </summary>
    public class FunctionsUtil
    {
        /// <summary>
        /// The future of an underlying (a stock's or an index's token) that expires in the given
        /// month (1 near, 2 next, 3 far); 0 when it has none.
        /// </summary>
        public int GetCashFUT(int underlyingToken, int month)
        {
            var futures = Symbols.Symbols.UnderlyingFutures(underlyingToken);
            if (futures == null) return 0;
            return futures.FirstOrDefault(t => Symbols.Symbols.FOMonth(t) == month);
        }

        /// <summary>Whether the token is a future of the given month (1 near, 2 next, 3 far).</summary>
        public bool GetFUT(int token, int month)
        {
            return Symbols.Symbols.OPType(token) == "XX" && Symbols.Symbols.FOMonth(token) == month;
        }

        /// <summary>Whether the token is a contract (future or option) of the given month.</summary>
        public bool GetFOMth(int token, int month)
        {
            return Symbols.Symbols.FOMonth(token) == month;
        }

        /// <summary>
        /// The last trading day the server told at sign-in: its date and time (ltdate) and its
        /// date alone (ltddate). Without a parsable one, the feed's last trade time is taken.
        /// </summary>
        public void GetAllDate(ref DateTime ltdate, ref DateTime ltddate)
        {
            if (!DateTime.TryParse(LoginManager.LastTradeDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out ltdate)
                && !DateTime.TryParse(LoginManager.LastTradeDate, out ltdate))
                ltdate = LoginManager.LastTradeDateTime;
            ltddate = ltdate.Date;
        }
    }
}
