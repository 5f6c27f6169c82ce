/*
 * Orders integer keys by the float parsed from Symbol.Value for FieldId; text that fails to parse
 * counts as 0, and IsAsc chooses ascending or descending order.
 */
using Data;
using System.Collections.Generic;

namespace Controls
{

    internal class CompareTopStocks : IComparer<int>
    {
        public string FieldId;
        public bool IsAsc;

        public int Compare(int x, int y)
        {

            float a = 0;
            float.TryParse(Symbol.Value(x, FieldId), out a);
            float b = 0;
            float.TryParse(Symbol.Value(y, FieldId), out b);

            if (IsAsc)
                return a.CompareTo(b);

            else
                return b.CompareTo(a);
        }
    }

}
