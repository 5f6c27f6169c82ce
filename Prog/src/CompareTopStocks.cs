/*
 * Orders integer symbol ids by the numeric value of one field, ascending when IsAsc is set,
 * otherwise descending.
 */
using Data;
using Prog;
using System.Collections.Generic;

namespace Prog
{ 
    class CompareTopStocks : IComparer<int>
    {
        public string FieldId;
        public bool IsAsc;

        public int Compare(int x, int y)
        {
            float a = 0, b = 0;
            // A value that fails to parse leaves its variable at 0, so it sorts as zero.
            float.TryParse(Data.Symbol.Value(x, FieldId), out a);
            float.TryParse(Data.Symbol.Value(y, FieldId), out b);

            if (IsAsc)
            {
                return a.CompareTo(b);
            }
            else
            {
                return b.CompareTo(a);
            }
        }

    }
}
