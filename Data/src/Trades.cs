using System.Collections.Generic;

namespace Data
{
    /// <summary>
    /// The trades of the feed ("T" records and snapshot trade lines): token, feed time, quantity,
    /// price and the day's total volume so far. The total volume is the trade's sequence: a trade
    /// whose total is not above the last one seen for the token was already applied (a snapshot
    /// and the stream overlap) and is dropped. Init forgets the sequence when a new day starts.
    /// </summary>
    internal static class Trades
    {
        private static readonly object Locker = new object();
        private static readonly Dictionary<int, long> LastTotal = new Dictionary<int, long>();
        private static int _batch;
        private static bool _any;

        public static void Init()
        {
            lock (Locker) LastTotal.Clear();
        }

        public static void BeginUpdate()
        {
            lock (Locker) _batch++;
        }

        /// <summary>Tells the windows once per batch that trades came ("UpdateTS").</summary>
        public static void EndUpdate()
        {
            lock (Locker)
            {
                if (_batch > 0) _batch--;
                if (_batch > 0 || !_any) return;
                _any = false;
            }
            Updates.Post(Updates.Trades);
        }

        public static void UpdateTrades(int token, int time, int qty, int price, int totalVolume)
        {
            lock (Locker)
            {
                if (LastTotal.TryGetValue(token, out long last) && totalVolume <= last) return;
                LastTotal[token] = totalVolume;
                _any = true;
            }
            Symbol.Trade(token, time, qty, price, totalVolume);
        }
    }
}
