using System;
using System.Collections.Generic;
using System.Linq;

namespace Data
{
    /// <summary>
    /// The live quote of every token the feed has sent: one row per token, kept in column arrays
    /// that the cell formatters of PValue.cs read by row. Prices are integers in the token's
    /// segment units, as the feed sends them. The feed parsers write between BeginUpdate and
    /// EndUpdate; EndUpdate tells the windows which tokens changed ("UpdateSym", "UpdateSTS" per
    /// token, then "UpdateSymbol").
    /// </summary>
    public static class Symbol
    {
        private static readonly object Locker = new object();
        private static readonly Dictionary<int, int> Rows = new Dictionary<int, int>();
        private static readonly HashSet<int> Changed = new HashSet<int>();
        private static readonly HashSet<int> Traded = new HashSet<int>();
        /// <summary>Fields that are counts, shown as whole numbers rather than in price units.</summary>
        private static readonly HashSet<string> CountFields = new HashSet<string> { "SYMBOL_CHANGEOI" };
        private static int _count;
        private static int _batch;

        private static int[] _token, _time, _price, _lastQty, _open, _high, _low, _close, _avg,
            _bid, _bidQty, _ask, _askQty;
        private static char[] _tick, _bidFlash, _askFlash;
        private static long[] _totBid, _totAsk, _totVol, _oi, _prevOi;
        private static ulong[] _totVal;
        private static Dictionary<string, AValue> _fields;

        static Symbol()
        {
            Grow(1024);
        }

        /// <summary>
        /// Widens every column; the formatters hold the arrays themselves, so they are made anew.
        /// </summary>
        private static void Grow(int size)
        {
            Array.Resize(ref _token, size);
            Array.Resize(ref _time, size);
            Array.Resize(ref _price, size);
            Array.Resize(ref _lastQty, size);
            Array.Resize(ref _open, size);
            Array.Resize(ref _high, size);
            Array.Resize(ref _low, size);
            Array.Resize(ref _close, size);
            Array.Resize(ref _avg, size);
            Array.Resize(ref _bid, size);
            Array.Resize(ref _bidQty, size);
            Array.Resize(ref _ask, size);
            Array.Resize(ref _askQty, size);
            Array.Resize(ref _tick, size);
            Array.Resize(ref _bidFlash, size);
            Array.Resize(ref _askFlash, size);
            Array.Resize(ref _totBid, size);
            Array.Resize(ref _totAsk, size);
            Array.Resize(ref _totVol, size);
            Array.Resize(ref _oi, size);
            Array.Resize(ref _prevOi, size);
            Array.Resize(ref _totVal, size);
            _fields = new Dictionary<string, AValue>(StringComparer.OrdinalIgnoreCase)
            {
                { "Ticker", new ASym(_token) },
                { "Name", new AName(_token) },
                { "SYMBOL_TIME", new ATime(_time) },
                { "SYMBOL_TPRICE", new APrice(_price) },
                { "SYMBOL_VOLUME", new AQty4(_lastQty) },
                { "SYMBOL_TICK", new ATick(_tick) },
                { "SYMBOL_OPEN", new APrice(_open) },
                { "SYMBOL_HIGH", new APrice(_high) },
                { "SYMBOL_LOW", new APrice(_low) },
                { "SYMBOL_CLOSE", new APrice(_close) },
                { "SYMBOL_AVG", new APrice(_avg) },
                { "SYMBOL_CHANGE", new AChange(_price, _close) },
                { "SYMBOL_CHANGEPC", new AChangePC(_price, _close) },
                { "SYMBOL_BID", new APrice(_bid) },
                { "SYMBOL_BIDQTY", new AQty4(_bidQty) },
                { "SYMBOL_ASK", new APrice(_ask) },
                { "SYMBOL_ASKQTY", new AQty4(_askQty) },
                { "SYMBOL_BPF", new AFlash(_bidFlash) },
                { "SYMBOL_APF", new AFlash(_askFlash) },
                { "SYMBOL_TOTBID", new AQty8(_totBid) },
                { "SYMBOL_TOTASK", new AQty8(_totAsk) },
                { "SYMBOL_TOTVOL", new AQty8(_totVol) },
                { "SYMBOL_TOTVAL", new ALPrice(_totVal) },
                { "SYMBOL_OI", new AVolOi4(_oi) },
                { "SYMBOL_PREVOI", new AVolOi4(_prevOi) },
                { "SYMBOL_CHANGEOI", new AChangeVol(_oi, _prevOi) },
                { "SYMBOL_CHANGEPCOI", new AChangevolPC(_oi, _prevOi) },
            };
        }

        /// <summary>The token's row, made on first use. Call inside the lock.</summary>
        private static int Row(int token)
        {
            if (Rows.TryGetValue(token, out int row)) return row;
            if (_count == _token.Length) Grow(_count * 2);
            row = _count++;
            _token[row] = token;
            _tick[row] = _bidFlash[row] = _askFlash[row] = ' ';
            Rows.Add(token, row);
            return row;
        }

        /// <summary>
        /// A field of the token as text: a live field in the token's price format, or else the
        /// scrip master's field of that name (Series, Exchange …), "" when there is none.
        /// </summary>
        public static string Value(int token, string field)
        {
            if (string.IsNullOrEmpty(field)) return "";
            AValue v;
            int row;
            lock (Locker)
            {
                if (!_fields.TryGetValue(field, out v)) return token.Info(field);
                row = Row(token);
            }
            return CountFields.Contains(field) ? v.Value(row, token, 0) : v.Value(row, token);
        }

        public static void BeginUpdate()
        {
            lock (Locker) _batch++;
        }

        public static void EndUpdate()
        {
            int[] changed, traded;
            lock (Locker)
            {
                if (_batch > 0) _batch--;
                if (_batch > 0 || Changed.Count == 0) return;
                changed = Changed.ToArray();
                traded = Traded.ToArray();
                Changed.Clear();
                Traded.Clear();
            }
            foreach (var t in changed) Updates.Post(Updates.Symbol, t);
            foreach (var t in traded) Updates.Post(Updates.SymbolTrade, t);
            Updates.Post(Updates.Symbols);
        }

        public static void SymbolOpen(int token, int value)
        {
            bool first;
            lock (Locker)
            {
                int row = Row(token);
                first = _open[row] == 0 && value != 0;
                _open[row] = value;
                Changed.Add(token);
            }
            if (first) Updates.Post(Updates.Open, token);
        }

        public static void SymbolHigh(int token, int value)
        {
            lock (Locker) SetHigh(token, Row(token), value);
        }

        public static void SymbolLow(int token, int value)
        {
            lock (Locker) SetLow(token, Row(token), value);
        }

        /// <summary>A new day high above an earlier one is told as "UpdateHigh". Inside the lock.</summary>
        private static void SetHigh(int token, int row, int value)
        {
            int old = _high[row];
            _high[row] = value;
            Changed.Add(token);
            if (old != 0 && value > old) Updates.Post(Updates.High, token);
        }

        private static void SetLow(int token, int row, int value)
        {
            int old = _low[row];
            _low[row] = value;
            Changed.Add(token);
            if (old != 0 && value < old) Updates.Post(Updates.Low, token);
        }

        public static void SymbolClose(int token, int value)
        {
            lock (Locker)
            {
                _close[Row(token)] = value;
                Changed.Add(token);
            }
        }

        public static void SymbolAvg(int token, int value)
        {
            lock (Locker)
            {
                int row = Row(token);
                _avg[row] = value;
                SetTurnover(row);
                Changed.Add(token);
            }
        }

        /// <summary>Traded value: average price times total volume, in price units.</summary>
        private static void SetTurnover(int row)
        {
            _totVal[row] = _avg[row] > 0 && _totVol[row] > 0 ? (ulong)_avg[row] * (ulong)_totVol[row] : 0;
        }

        public static void SymbolOI(int token, uint value)
        {
            bool changed;
            lock (Locker)
            {
                int row = Row(token);
                changed = _oi[row] != value;
                _oi[row] = value;
                Changed.Add(token);
            }
            if (changed) Updates.Post(Updates.OpenInterest, token);
        }

        /// <summary>The previous day's open interest (from the EOD files); 0 is no token.</summary>
        public static void UpdatePrevOI(int token, uint value)
        {
            if (token <= 0) return;
            lock (Locker)
            {
                _prevOi[Row(token)] = value;
                Changed.Add(token);
            }
        }

        /// <summary>Best bid and ask; the flash marks whether each side moved up or down.</summary>
        public static void SymbolBest(int token, int bid, int bidQty, int ask, int askQty)
        {
            lock (Locker)
            {
                SetBest(Row(token), bid, bidQty, ask, askQty);
                Changed.Add(token);
            }
        }

        public static void SymbolBestwithTotal(int token, int bid, int bidQty, int ask, int askQty, long totBid, long totAsk)
        {
            lock (Locker)
            {
                int row = Row(token);
                SetBest(row, bid, bidQty, ask, askQty);
                _totBid[row] = totBid;
                _totAsk[row] = totAsk;
                Changed.Add(token);
            }
        }

        private static void SetBest(int row, int bid, int bidQty, int ask, int askQty)
        {
            _bidFlash[row] = Move(_bid[row], bid);
            _askFlash[row] = Move(_ask[row], ask);
            _bid[row] = bid;
            _bidQty[row] = bidQty;
            _ask[row] = ask;
            _askQty[row] = askQty;
        }

        private static char Move(int old, int now)
        {
            if (old == 0 || now == old) return ' ';
            return now > old ? '+' : '-';
        }

        public static void AllTimeSymbolHigh(int token, int value)
        {
            Updates.Post(Updates.AllTimeHigh, token);
        }

        public static void AllTimeSymbolLow(int token, int value)
        {
            Updates.Post(Updates.AllTimeLow, token);
        }

        /// <summary>
        /// A trade (from Trades): last price, its quantity and time, the day's total volume; the
        /// tick shows whether the price went up or down, and the day's open, high and low follow.
        /// </summary>
        internal static void Trade(int token, int time, int qty, int price, long totVol)
        {
            bool opened;
            lock (Locker)
            {
                int row = Row(token);
                char tick = Move(_price[row], price);
                if (tick != ' ') _tick[row] = tick;
                _price[row] = price;
                _time[row] = time;
                _lastQty[row] = qty;
                _totVol[row] = totVol;
                SetTurnover(row);
                opened = _open[row] == 0 && price != 0;
                if (opened) _open[row] = price;
                if (_high[row] == 0 || price > _high[row]) SetHigh(token, row, price);
                if (_low[row] == 0 || price < _low[row]) SetLow(token, row, price);
                Changed.Add(token);
                Traded.Add(token);
            }
            if (opened) Updates.Post(Updates.Open, token);
        }

        /// <summary>The feed time of the token's last trade; 0 when none came.</summary>
        internal static int LastTradeTime(int token)
        {
            lock (Locker) return Rows.TryGetValue(token, out int row) ? _time[row] : 0;
        }
    }
}
