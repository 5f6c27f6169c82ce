using System;
using System.Collections.Generic;

namespace Prog
{
    /// <summary>The market ids of the exchanges.</summary>
    public enum ExgId
    {
        NSE = 1,
        BSE = 2,
        MCX = 3
    }

    /// <summary>
    /// Orders tickers as people read them: letters without regard to case, and runs of digits by
    /// their value ("ABC2" before "ABC10").
    /// </summary>
    public class CustomListSort : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (x == null || y == null) return string.Compare(x, y, StringComparison.Ordinal);
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
                    if (a.Length != b.Length) return a.Length.CompareTo(b.Length);
                    int c = string.CompareOrdinal(a, b);
                    if (c != 0) return c;
                }
                else
                {
                    int c = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    if (c != 0) return c;
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }

    /// <summary>A value at a date (a day's index value in the custom index chart).</summary>
    public class DateValue<TDate, TValue>
    {
        public DateValue(TDate date, TValue value)
        {
            Date = date;
            Value = value;
        }

        public TDate Date { get; }
        public TValue Value { get; }
    }
}
