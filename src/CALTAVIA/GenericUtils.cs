using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// List helpers over pooled lists: each helper that returns a list hands out a TempList the
    /// caller disposes (callers wrap them in using blocks).
    /// </summary>
    public static class GenericUtils
    {
        /// <summary>
        /// A pooled list holding the single item.
        /// </summary>
        public static TempList<T> Enlist<T>(T item)
        {
            TempList<T> list = TempList<T>.Alloc();
            list.Add(item);
            return list;
        }

        /// <summary>
        /// The items the selector answers true for, in their order.
        /// </summary>
        public static TempList<T> Select<T>(IList<T> source, ISelector<T> selector)
        {
            TempList<T> list = TempList<T>.Alloc();
            if (source == null) return list;
            for (int i = 0; i < source.Count; ++i)
            {
                if (selector.Select(source[i])) list.Add(source[i]);
            }
            return list;
        }

        /// <summary>
        /// Each item turned into the selector's result, in their order.
        /// </summary>
        public static TempList<TR> Select<TS, TR>(IList<TS> source, ISelector<TS, TR> selector)
        {
            TempList<TR> list = TempList<TR>.Alloc();
            if (source == null) return list;
            for (int i = 0; i < source.Count; ++i)
            {
                list.Add(selector.Select(source[i]));
            }
            return list;
        }

        /// <summary>
        /// The items of source that are not in subtrahend (source minus subtrahend), in source's order.
        /// </summary>
        public static TempList<T> Differentiate<T>(IList<T> source, IList<T> subtrahend)
        {
            TempList<T> list = TempList<T>.Alloc();
            if (source == null) return list;
            EqualityComparer<T> eq = EqualityComparer<T>.Default;
            for (int i = 0; i < source.Count; ++i)
            {
                bool found = false;
                if (subtrahend != null)
                {
                    for (int j = 0; j < subtrahend.Count; ++j)
                    {
                        if (eq.Equals(source[i], subtrahend[j])) { found = true; break; }
                    }
                }
                if (!found) list.Add(source[i]);
            }
            return list;
        }

        /// <summary>
        /// The first count items (all of them when there are fewer).
        /// </summary>
        public static TempList<T> Take<T>(IList<T> source, int count)
        {
            TempList<T> list = TempList<T>.Alloc();
            if (source == null) return list;
            for (int i = 0; i < source.Count && i < count; ++i)
            {
                list.Add(source[i]);
            }
            return list;
        }

        /// <summary>
        /// The greatest item by the comparer; default(T) for an empty or missing list.
        /// </summary>
        public static T Max<T>(IList<T> source, IComparer<T> comparer)
        {
            T max = default(T);
            if (source == null) return max;
            for (int i = 0; i < source.Count; ++i)
            {
                if (i == 0 || comparer.Compare(source[i], max) > 0) max = source[i];
            }
            return max;
        }

        /// <summary>
        /// Runs the operation on every item with its position, after resetting it.
        /// </summary>
        public static void Each<T>(IList<T> source, IListOperation<T> operation)
        {
            operation.Reset();
            if (source == null) return;
            for (int i = 0; i < source.Count; ++i)
            {
                operation.Execute(i, source[i]);
            }
        }

        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }

        /// <summary>
        /// Sorts in place by the comparer with null items sinking to the end; a stable sort, so
        /// items the comparer holds equal keep their order.
        /// </summary>
        public static void NullSedimentingSort<T>(this IList<T> list, IComparer<T> comparer)
        {
            if (list == null || list.Count < 2) return;
            // insertion sort: stable, and the lists sorted here are short
            for (int i = 1; i < list.Count; ++i)
            {
                T item = list[i];
                int j = i - 1;
                while (j >= 0 && NullLastCompare(list[j], item, comparer) > 0)
                {
                    list[j + 1] = list[j];
                    --j;
                }
                list[j + 1] = item;
            }
        }

        private static int NullLastCompare<T>(T x, T y, IComparer<T> comparer)
        {
            bool xNull = x == null;
            bool yNull = y == null;
            if (xNull || yNull) return xNull == yNull ? 0 : (xNull ? 1 : -1);
            return comparer.Compare(x, y);
        }

        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            return array == null || array.Length == 0;
        }
    }
}
