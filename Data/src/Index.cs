using System;
using System.Collections.Generic;
using System.Linq;

namespace Data
{
    /// <summary>
    /// The live values of the indices, one row per index name in the order the feed first sent
    /// them. Windows address an index by its position (row + 1, 0 is "not found") and read it with
    /// Value; Name and IndexPosition(int) take the row. Values are integers in 1/100.
    /// </summary>
    public static class Index
    {
        private static readonly object Locker = new object();
        private static readonly Dictionary<string, int> Rows = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private static int _count;
        private static int _batch;
        private static bool _changed;

        private static string[] _name;
        private static int[] _value, _open, _high, _low, _close;
        private static char[] _tick;
        private static Dictionary<string, AValue> _fields;

        static Index()
        {
            Grow(64);
        }

        private static void Grow(int size)
        {
            Array.Resize(ref _name, size);
            Array.Resize(ref _value, size);
            Array.Resize(ref _open, size);
            Array.Resize(ref _high, size);
            Array.Resize(ref _low, size);
            Array.Resize(ref _close, size);
            Array.Resize(ref _tick, size);
            _fields = new Dictionary<string, AValue>
            {
                { "INDEX_NAME", new AText(_name) },
                { "INDEX_CURRENTVALUE", new APrice(_value) },
                { "SYMBOL_TPRICE", new APrice(_value) },
                { "INDEX_OPEN", new APrice(_open) },
                { "INDEX_INITIALVALUE", new APrice(_open) },
                { "INDEX_HIGH", new APrice(_high) },
                { "INDEX_LOW", new APrice(_low) },
                { "INDEX_LASTCLOSE", new APrice(_close) },
                { "INDEX_CHANGE", new AChange(_value, _close) },
                { "INDEX_CHANGE_PERCENT", new AChangePC(_value, _close) },
                { "SYMBOL_CHANGEPC", new AChangePC(_value, _close) },
                { "SYMBOL_TICK", new ATick(_tick) },
            };
        }

        /// <summary>The index's row, made on first use. Call inside the lock.</summary>
        private static int Row(string name)
        {
            if (Rows.TryGetValue(name, out int row)) return row;
            if (_count == _name.Length) Grow(_count * 2);
            row = _count++;
            _name[row] = name;
            _tick[row] = ' ';
            Rows.Add(name, row);
            return row;
        }

        /// <summary>A field of the index at that position; "" for no such index or field.</summary>
        public static string Value(int position, string field)
        {
            AValue v;
            int row = position - 1;
            lock (Locker)
            {
                if (row < 0 || row >= _count || field == null || !_fields.TryGetValue(field, out v)) return "";
            }
            return v.Value(row, _name[row]);
        }

        public static int IndexPosition(string name)
        {
            if (name == null) return 0;
            lock (Locker) return Rows.TryGetValue(name.Trim(), out int row) ? row + 1 : 0;
        }

        public static int IndexPosition(int row)
        {
            lock (Locker) return row >= 0 && row < _count ? row + 1 : 0;
        }

        public static string Name(int row)
        {
            lock (Locker) return row >= 0 && row < _count ? _name[row] : "";
        }

        public static int Count()
        {
            lock (Locker) return _count;
        }

        public static List<string> NameList()
        {
            lock (Locker) return _name.Take(_count).ToList();
        }

        public static void BeginUpdate()
        {
            lock (Locker) _batch++;
        }

        /// <summary>Tells the windows once per batch that indices changed ("UpdateIndex").</summary>
        public static void EndUpdate()
        {
            lock (Locker)
            {
                if (_batch > 0) _batch--;
                if (_batch > 0 || !_changed) return;
                _changed = false;
            }
            Updates.Post(Updates.Indices);
        }

        /// <summary>
        /// The current value; the tick shows whether it went up or down. Indices are kept by name,
        /// so the index's token is not needed here.
        /// </summary>
        public static void IndexVal(string name, int value, int token)
        {
            lock (Locker)
            {
                int row = Row(name);
                if (_value[row] != 0 && value != _value[row]) _tick[row] = value > _value[row] ? '+' : '-';
                _value[row] = value;
                _changed = true;
            }
        }

        public static void IndexOpen(string name, int value)
        {
            lock (Locker)
            {
                _open[Row(name)] = value;
                _changed = true;
            }
        }

        /// <summary>A new day high above an earlier one is told as "UpdateIdxHigh" (position).</summary>
        public static void IndexHigh(string name, int value)
        {
            int old, row;
            lock (Locker)
            {
                row = Row(name);
                old = _high[row];
                _high[row] = value;
                _changed = true;
            }
            if (old != 0 && value > old) Updates.Post(Updates.IndexHigh, row + 1);
        }

        public static void IndexLow(string name, int value)
        {
            int old, row;
            lock (Locker)
            {
                row = Row(name);
                old = _low[row];
                _low[row] = value;
                _changed = true;
            }
            if (old != 0 && value < old) Updates.Post(Updates.IndexLow, row + 1);
        }

        /// <summary>The previous close, the base of the change.</summary>
        public static void IndexClose(string name, int value)
        {
            lock (Locker)
            {
                _close[Row(name)] = value;
                _changed = true;
            }
        }
    }
}
