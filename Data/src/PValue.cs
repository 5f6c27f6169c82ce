/*
 * Column formatters for a grid: each subclass keeps a reference to one or two data arrays and
 * turns the element at a row into display text. Value(row) is the base form. The overloads taking
 * a token, oi or index name fall back to it unless a subclass overrides them. Segment-aware
 * overloads pass the token to Symbols.Segment and use the result to index the multiplier and
 * format tables. The plain forms treat integers as hundredths, so 12345 becomes "123.45".
 */
using Core;
using Symbols;


namespace Data
{
    public abstract class AValue
    {

        /// <summary>
        /// Divisors by segment: segment 0 is unscaled, segment 3 is in ten-thousandths and shown
        /// with four decimals, and the rest are in hundredths.
        /// </summary>
        protected readonly float[] mult = new float[]
        { 1f, 100f, 100f, 10000f, 100f, 100f, 100f, 100f, 100f };

        protected readonly string[] format = new string[]
        { "f2", "f2", "f2", "f4", "f2", "f2", "f2", "f2" };

        public abstract string Value(int row);

        /// <summary>
        /// The default overloads ignore the extra arguments, so callers can always pass a token
        /// even when a column does not use it.
        /// </summary>
        public virtual string Value(int row, int token)
        {
            return Value(row);
        }
        public virtual string Value(int row, int token, int oi)
        {
            return Value(row);
        }

        public virtual string Value(int row, string idxname)
        {
            return Value(row);
        }
    }

    public class ASym : AValue
    {
        private int[] cells;
        public ASym(int[] cells)
        {
            this.cells = cells;
        }

        /// <summary>
        /// The row's int value is passed to the Info extension with the key "TICKER".
        /// </summary>
        public override string Value(int row)
        {
            return cells[row].Info("TICKER");
        }
    }

    public class AName : AValue
    {
        private int[] cells;
        public AName(int[] cells)
        {
            this.cells = cells;
        }
        public override string Value(int row)
        {
            return cells[row].Info("NAME");
        }
    }

    public class ATime : AValue
    {
        private int[] cells;
        public ATime(int[] cells)
        {
            this.cells = cells;
        }
        public override string Value(int row)
        {
            int tt = cells[row];
            // Zero is shown as "00:00:00" without calling TradeTime.
            if (tt == 0) return "00:00:00";
            return tt.TradeTime();
        }
    }

    public class ALPrice : AValue
    {
        private readonly ulong[] cells;
        public ALPrice(ulong[] cells)
        {
            this.cells = cells;
        }


        public override string Value(int row)
        {
            ulong val = cells[row];
            // Integer hundredths: 12345 gives "123", and 45+100=145 gives "145", whose
            // Substring(1) is "45", so the result is "123.45". Adding 100 pads single digits, so 7
            // becomes "107" and then "07".
            return (val / 100).ToString() + "." + (val % 100 + 100).ToString().Substring(1);
        }

        public override string Value(int row, int token)
        {

            var seg = Symbols.Symbols.Segment(token);
            float mlt = mult[seg];
            ulong val = cells[row];
            // A zero cell formats as "0.00" or "0.0000" without dividing. Otherwise decimal
            // division keeps exact digits: 123456 in segment 3 becomes "12.3456".
            if (val == 0) return val.ToString(format[seg]);

            return ((decimal)val / (decimal)mlt).ToString(format[seg]);
        }
    }

    public class APrice : AValue
    {
        private readonly int[] cells;
        public APrice(int[] cells)
        {
            this.cells = cells;
        }


        public override string Value(int row)
        {
            int val = cells[row];
            return (val / 100).ToString() + "." + (val % 100 + 100).ToString().Substring(1);
        }

        /// <summary>
        /// The index name is ignored, and the output matches Value(row).
        /// </summary>
        public override string Value(int row, string idxname)
        {
            int val = cells[row];
            return (val / 100).ToString() + "." + (val % 100 + 100).ToString().Substring(1);
        }

        public override string Value(int row, int token)
        {

            var seg = Symbols.Symbols.Segment(token);
            float mlt = mult[seg];
            // Float division with no zero special case: 12345 in segment 1 gives "123.45".
            return (cells[row] / mlt).ToString(format[seg]);
        }
    }

    public class AChangePC : AValue
    {
        private int[] close;
        private int[] val;
        public AChangePC(int[] val, int[] close)
        {
            this.val = val;
            this.close = close;

        }

        /// <summary>
        /// Percent change from close: a value of 110 against a close of 100 gives 10/100*100, shown
        /// as "10.00". A zero close or a zero value yields "0.00". N2 adds culture group
        /// separators.
        /// </summary>
        public override string Value(int row)
        {
            var c = close[row];
            if (c == 0) return "0.00";
            var v = val[row];
            if (v == 0) return "0.00";
            v -= c;
            return (((float)v / (float)c) * 100f).ToString("N2");
        }
    }

    public class AChangevolPC : AValue
    {
        private long[] close;
        private long[] val;
        public AChangevolPC(long[] val, long[] close)
        {
            this.val = val;
            this.close = close;

        }


        /// <summary>
        /// The same percent-change rule as AChangePC, on long arrays.
        /// </summary>
        public override string Value(int row)
        {
            long c = close[row];
            if (c == 0) return "0.00";
            long v = val[row];
            if (v == 0) return "0.00";
            v -= c;
            return (((float)v / (float)c) * 100f).ToString("N2");
        }
    }

    public class AChange : AValue
    {
        private readonly int[] _val;
        private readonly int[] _close;
        private readonly int[] _mult = new[] { 1, 100, 100, 10000, 100, 100, 100, 100 };

        /// <summary>
        /// Difference in hundredths. The sign is split off so both the whole and fractional parts
        /// format as positive: 950 against 1000 gives -50, shown as "-0.50".
        /// </summary>
        public override string Value(int row)
        {
            var c = _close[row];
            if (c == 0) return "0.00";
            var v = _val[row] - c;
            var neg = "";
            if (v < 0)
            {
                neg = "-";
                v = -v;
            }
            string a = (v / 100).ToString();
            string b = (v % 100 + 100).ToString();
            return neg + a + "." + b.Substring(1);
        }

        /// <summary>
        /// Segment-scaled difference. A zero value returns "0.00" rather than minus the close.
        /// Example: 10500 against 10000 in segment 1 gives 500/100, shown as "5.00".
        /// </summary>
        public override string Value(int row, int token)
        {
            var c = _close[row];
            if (c == 0) return "0.00";
            var v = _val[row];
            if (v == 0) return "0.00";
            v -= c;
            var seg = Symbols.Symbols.Segment(token);
            float dec = _mult[seg];
            return (v / dec).ToString(format[seg]);
        }

        /// <summary>
        /// The raw unscaled integer difference; token and oi are not used.
        /// </summary>
        public override string Value(int row, int token, int oi)
        {
            var c = _close[row];
            if (c == 0) return "0";
            var v = _val[row];
            if (v == 0) return "0";
            v -= c;
            return v.ToString();
        }

        public AChange(int[] val, int[] close)
        {
            _val = val;
            _close = close;
        }
    }

    /// <summary>
    /// Mirrors AChange for long arrays, with the same zero rules and segment scaling.
    /// </summary>
    public class AChangeVol : AValue
    {
        private readonly long[] _val;
        private readonly long[] _close;
        private readonly int[] _mult = new[] { 1, 100, 100, 10000, 100, 100, 100, 100 };

        public AChangeVol(long[] val, long[] close)
        {
            _val = val;
            _close = close;
        }

        public override string Value(int row)
        {
            var c = _close[row];
            if (c == 0) return "0.00";
            var v = _val[row] - c;
            var neg = "";
            if (v < 0)
            {
                neg = "-";
                v = -v;
            }
            string a = (v / 100).ToString();
            string b = (v % 100 + 100).ToString();
            return neg + a + "." + b.Substring(1);
        }

        public override string Value(int row, int token)
        {
            var c = _close[row];
            if (c == 0) return "0.00";
            var v = _val[row];
            if (v == 0) return "0.00";
            v -= c;
            var seg = Symbols.Symbols.Segment(token);
            float dec = _mult[seg];
            return (v / dec).ToString(format[seg]);
        }

        public override string Value(int row, int token, int oi)
        {
            var c = _close[row];
            if (c == 0) return "0";
            var v = _val[row];
            if (v == 0) return "0";
            v -= c;
            return v.ToString();
        }
    }

    /// <summary>
    /// One character per row shown as-is; AFlash below does the same with its own array.
    /// </summary>
    public class ATick : AValue
    {
        private char[] tick;
        public ATick(char[] tick)
        {
            this.tick = tick;
        }
        public override string Value(int row)
        {
            return tick[row].ToString();
        }
    }

    public class AText : AValue
    {
        private string[] cells;
        public AText(string[] cells)
        {
            this.cells = cells;
        }

        public override string Value(int row)
        {
            return cells[row];
        }
    }

    public class AFlash : AValue
    {
        private char[] flash;
        public AFlash(char[] tick)
        {
            this.flash = tick;
        }
        public override string Value(int row)
        {
            return flash[row].ToString();
        }
    }

    /// <summary>
    /// Plain integer text with no scaling; AVolOi4 and AQty8 do the same for long values.
    /// </summary>
    public class AQty4 : AValue
    {
        private int[] cells;
        public AQty4(int[] cells)
        {
            this.cells = cells;
        }
        public override string Value(int row)
        {
            int val = cells[row];
            return val.ToString();
        }
    }

    public class AVolOi4 : AValue
    {
        private long[] cells;
        public AVolOi4(long[] cells)
        {
            this.cells = cells;
        }
        public override string Value(int row)
        {
            long val = cells[row];
            return val.ToString();
        }
    }

    public class AQty8 : AValue
    {
        private readonly long[] cells;
        public AQty8(long[] cells)
        {
            this.cells = cells;
        }
        public override string Value(int row)
        {
            long val = cells[row];
            return val.ToString();
        }
    }
}
