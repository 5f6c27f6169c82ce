using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ExData;

namespace Controls
{
    /// <summary>
    /// The rows a table shows, in order: one token a row (a value below 1000 is an empty spacer
    /// row), or with IsSector one index row (Data.Index's row number) a row. Sorts itself by a
    /// column's value, and keeps the flash counters the watch windows paint: a price change lights
    /// the row for FlashTicks ticks of the window's flash timer, a new high or low likewise.
    /// </summary>
    public class RowVector
    {
        /// <summary>Ticks (of the watch window's 500 ms timer) a flash stays lit.</summary>
        public const int FlashTicks = 2;

        private readonly List<int> _tokens = new List<int>();
        private readonly Dictionary<int, int> _flash = new Dictionary<int, int>();
        private readonly Dictionary<int, int> _highFlash = new Dictionary<int, int>();
        private readonly Dictionary<int, int> _lowFlash = new Dictionary<int, int>();
        private readonly object _locker = new object();

        /// <summary>The rows are index rows of Data.Index, not symbol tokens.</summary>
        public bool IsSector { get; set; }

        /// <summary>The list itself, in row order.</summary>
        public List<int> Tokens => _tokens;

        public int Count => _tokens.Count;

        public int TokenCount()
        {
            return _tokens.Count;
        }

        /// <summary>The token of a row; 0 for a row that is not there.</summary>
        public int Token(int row)
        {
            lock (_locker) return row >= 0 && row < _tokens.Count ? _tokens[row] : 0;
        }

        /// <summary>Appends a row; a token already listed is not added twice (spacer rows may repeat).</summary>
        public void Add(int token)
        {
            lock (_locker) if (token < 1000 || !_tokens.Contains(token)) _tokens.Add(token);
        }

        public void Remove(int token)
        {
            lock (_locker)
            {
                _tokens.Remove(token);
                _flash.Remove(token);
                _highFlash.Remove(token);
                _lowFlash.Remove(token);
            }
        }

        public void ClearTokens()
        {
            lock (_locker)
            {
                _tokens.Clear();
                _flash.Clear();
                _highFlash.Clear();
                _lowFlash.Clear();
            }
        }

        /// <summary>The token's price changed: its row flashes.</summary>
        public void UpdateFlash(int token)
        {
            lock (_locker) _flash[token] = FlashTicks;
        }

        /// <summary>The token made a new high (isHigh) or low: its row flashes in that colour.</summary>
        public void UpdateFlash(int token, bool isHigh)
        {
            lock (_locker)
            {
                if (isHigh)
                {
                    _highFlash[token] = FlashTicks;
                    _lowFlash.Remove(token);
                }
                else
                {
                    _lowFlash[token] = FlashTicks;
                    _highFlash.Remove(token);
                }
            }
        }

        /// <summary>One tick of the flash timer: every lit flash burns down by one.</summary>
        public void DecrementFlash()
        {
            lock (_locker)
            {
                Decrement(_flash);
                Decrement(_highFlash);
                Decrement(_lowFlash);
            }
        }

        private static void Decrement(Dictionary<int, int> flashes)
        {
            foreach (var t in flashes.Keys.ToList())
            {
                if (--flashes[t] <= 0) flashes.Remove(t);
            }
        }

        /// <summary>Ticks left of the price flash of a row; 0 when it is not lit.</summary>
        public int Flash(int row)
        {
            lock (_locker) return Left(_flash, row);
        }

        /// <summary>Ticks left of the new-high (isHigh) or new-low flash of a row.</summary>
        public int HighLowFlash(int row, bool isHigh)
        {
            lock (_locker) return Left(isHigh ? _highFlash : _lowFlash, row);
        }

        private int Left(Dictionary<int, int> flashes, int row)
        {
            if (row < 0 || row >= _tokens.Count) return 0;
            return flashes.TryGetValue(_tokens[row], out int n) ? n : 0;
        }

        /// <summary>
        /// Sorts the rows by a column's text: descending for an order above 0 (the table's first
        /// click on a column), ascending otherwise. Case is ignored.
        /// </summary>
        public void ASort(string column, int order)
        {
            lock (_locker)
            {
                var keys = Keys(t => Text(t, column));
                Sort((x, y) => string.Compare(keys[x], keys[y], StringComparison.OrdinalIgnoreCase), order);
            }
        }

        /// <summary>
        /// Sorts the rows by a column's number: descending for an order above 0, ascending
        /// otherwise. A value that is not a number counts as 0.
        /// </summary>
        public void NSort(string column, int order)
        {
            lock (_locker)
            {
                var keys = Keys(t => Number(t, column));
                Sort((x, y) => keys[x].CompareTo(keys[y]), order);
            }
        }

        /// <summary>Each row's sort key, read once before sorting (a row may stand twice).</summary>
        private Dictionary<int, T> Keys<T>(Func<int, T> key)
        {
            var keys = new Dictionary<int, T>();
            foreach (var t in _tokens) keys[t] = key(t);
            return keys;
        }

        private void Sort(Comparison<int> ascending, int order)
        {
            Comparison<int> compare = order > 0 ? (x, y) => ascending(y, x) : ascending;
            new Core.Sorter().InsertionSort(_tokens, compare);
        }

        private string Text(int token, string column)
        {
            if (IsSector) return Data.Index.Value(Data.Index.IndexPosition(token), column);
            switch (column)
            {
                case "Ticker":
                    return Symbols.Symbols.Ticker(token);
                case "Name":
                    return Symbols.Symbols.Name(token);
                default:
                    return Data.Symbol.Value(token, column);
            }
        }

        /// <summary>
        /// The number a column shows for a row. "SYMBOL_TOTVALOP" is the option chain's traded
        /// value, which for options the windows count as (average price + strike) × quantity.
        /// </summary>
        private double Number(int token, string column)
        {
            if (IsSector) return Parse(Data.Index.Value(Data.Index.IndexPosition(token), column));
            switch (column)
            {
                case "StrikePrice":
                    return Parse(Symbols.Symbols.StrikePrice(token));
                case "ExpDate":
                    return Parse(Symbols.Symbols.ExpDate(token));
                case "MKTLOT":
                    return Parse(Symbols.Symbols.MktLot(token));
                case "ONE_YER_RET":
                    return Parse(LiveScannerData.GetOYReturn(token));
                case "DAY_FIVE_RET":
                    return Parse(LiveScannerData.GetD5Return(token));
                case "MON_ONE_RET":
                    return Parse(LiveScannerData.GetMonth1Return(token));
                case "YER_TODATE_RET":
                    return Parse(LiveScannerData.GetYTDReturn(token));
                case "SYMBOL_TOTVALOP":
                    return (Parse(Data.Symbol.Value(token, "SYMBOL_AVG")) + Parse(Symbols.Symbols.StrikePrice(token)))
                           * Parse(Data.Symbol.Value(token, "SYMBOL_TOTVOL"));
                default:
                    return Parse(Data.Symbol.Value(token, column));
            }
        }

        private static double Parse(string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            s = s.Replace(",", "").Replace("%", "").Trim();
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        }
    }
}
