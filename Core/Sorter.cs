/*
 * Sorts a list in place, keeping equal items in their order.
 */
using System;
using System.Collections.Generic;

namespace Core
{
    public class Sorter
    {
        public void InsertionSort<T>(List<T> list, Comparison<T> compare)
        {
            for (var i = 1; i < list.Count; i++)
            {
                var item = list[i];
                var j = i - 1;
                // Only strictly greater items move up, so equal ones keep their order.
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
