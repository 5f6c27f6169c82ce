using System;
using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// Sorts the lists the windows keep for their tables in place, by the window's own compare
    /// (which reads the window's sort column and order). An insertion sort: stable, so rows that
    /// compare equal keep the order they had, and quick on lists that are nearly sorted, as they
    /// are between two ticks.
    /// </summary>
    public class Sorter
    {
        public void InsertionSort<T>(IList<T> list, Comparison<T> compare)
        {
            if (list == null || compare == null) return;
            for (int i = 1; i < list.Count; i++)
            {
                T item = list[i];
                int j = i - 1;
                while (j >= 0 && compare(list[j], item) > 0)
                {
                    list[j + 1] = list[j];
                    j--;
                }
                list[j + 1] = item;
            }
        }
    }
}
