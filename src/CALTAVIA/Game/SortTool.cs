/*
 * Provides an in-place insertion sort as an extension method on IList, ordered by a
 * caller-supplied comparison.
 */
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public static class SortTool
    {
        // 插入排序：后面比前面小或大，就往前找位置然后插入
        // 换句话就是：lst[i]与前面个进行比较，并依次向前移位，直到碰到$比它小的$值，然后插入该值后面
        public static void InsertionSort<T>(this IList<T> list, System.Comparison<T> comparison)
        {
            // A null list or a null comparison leaves the list untouched.
            if (list == null || comparison == null)
                return;

            int count = list.Count;
            for (int j = 1; j < count; j++)
            {
                var key = list[j];
                int i = j - 1;
                // Shifting stops at equal elements because the test is strictly greater than zero,
                // so equal items keep their original order.
                for (; i >= 0 && comparison(list[i], key) > 0; i--)
                {
                    list[i + 1] = list[i];
                }
                list[i + 1] = key;
            }
        }
    }
}
