/*
 * Static helpers for copying, filling, resizing and bounds-tolerant reading of lists and arrays.
 * The list Resize works in place through ResizeImpl, padding with default(T) and, when asked,
 * swapping that padding for instances built by Activator. The array Resize overloads copy the
 * overlapping prefix into a new array. LastOrDefaultEx, GetItemEx and ClampIndexEx give default(T)
 * or a clamped index for null, empty or out-of-range input instead of throwing.
 */
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
    public static class CollectionUtils
    {
        public static List<T> ToList<Key,T>(Dictionary<Key,T> dict)
        {
            List<T> list = new List<T>(dict.Count);

            foreach(var kvp in dict)
            {
                list.Add(kvp.Value);
            }

            return list;
        }

        public static void Fill<T>(T[] array, T value)
        {
            for(int x = array.Length-1; x>=0; --x)
                array[x] = value;
        }

        public static void Fill<T>(T[,] array, T value)
        {
            for(int x = array.GetLength(0)-1; x>=0; --x)
                for(int y = array.GetLength(1)-1; y>=0; --y)
                    array[x,y] = value;
        }

        /// <summary>
        /// Builds a new array of the same element type and length size, copying the first min(old
        /// length, size) items. Growing from 3 to 5 copies items 0 to 2, and createDefaultElem then
        /// fills slots 3 and 4 through Activator, which needs a parameterless constructor.
        /// </summary>
        public static System.Array Resize(System.Array list, int size, bool createDefaultElem = false)
        {
            var type = list.GetType().GetElementType();
            var retList = System.Array.CreateInstance(type, size);

            for (int i = 0; i < list.Length && i < retList.Length; ++i)
                retList.SetValue(list.GetValue(i), i);

            if (createDefaultElem)
            {
                for(int i = list.Length; i < retList.Length; ++i)
                {
                    retList.SetValue(Activator.CreateInstance(type), i);
                }
            }

            return retList;
        }

        /// <summary>
        /// Swaps in a new array holding the first min(old length, size) items; a negative size, or
        /// an array already of length size, leaves the reference unchanged.
        /// </summary>
        public static void Resize<T>(ref T[] array, int size)
        {
            if(size < 0)
                return ;

            if(null == array || array.Length != size)
            {
                T[] newArray = new T[size];
                if(null == array)
                    return ;

                for(int i = 0; i < size && i < array.Length; ++i)
                    newArray[i] = array[i];

                array = newArray;
            }
        }

        public static void Resize<T>(List<T> list, int size, bool createDefaultElem = false)
        {
            if(null == list)
                return ;

            // Taken before ResizeImpl so only the newly appended slots receive created instances;
            // when shrinking, the loop below runs zero times.
            int count = list.Count;
            ResizeImpl(list, size, default(T));

            if (createDefaultElem)
            {
                for (int i = count; i < list.Count; ++i)
                {
                    list[i] = (T)Activator.CreateInstance(typeof(T));
                }
            }
        }

        public static void Copy<T>(TempList<T> from, TempList<T> to)
        {
            // Clear must come first, because setting Capacity below the current Count throws.
            // Passing the same list as from and to leaves it empty.
            to.Clear();
            to.Capacity = from.Count;
            foreach (var x in from)
                to.Add(x);
        }

        public static void Copy<T>(List<T> from, List<T> to)
        {
            to.Clear();
            to.Capacity = from.Count;
            foreach(T x in from)    to.Add(x);
        }
        
        public static T[] ToArray<T>(List<T> list)
        {
            T[] array = new T[list.Count];
            for(int i = 0; i < list.Count; ++i)
            {
                array[i] = list[i];
            }

            return array;
        }

        public static T LastOrDefaultEx<T>(this List<T> list)
        {
            if (null == list || list.Count == 0)
                return default(T);
            else
                return list[list.Count - 1];
        }

        public static T LastOrDefaultEx<T>(this T[] list)
        {
            if (null == list || list.Length == 0)
                return default(T);
            else
                return list[list.Length - 1];
        }

        public static T GetItemEx<T>(this List<T> list, int index)
        {
            if (null != list && index >= 0 && index < list.Count)
                return list[index];
            else
                return default(T);
        }
        
        public static T GetItemEx<T>(this T[] list, int index)
        {
            if (null != list && index >= 0 && index < list.Length)
                return list[index];
            else
                return default(T);
        }

        /// <summary>
        /// With a 3-item list, -2 gives 0, 5 gives 2 and 1 stays 1; a null or empty list gives 0
        /// even though no valid index exists.
        /// </summary>
        public static int ClampIndexEx<T>(this List<T> list, int index)
        {
            if (null == list || list.Count == 0 || index <= 0)
                return 0;

            if (index >= list.Count)
                return list.Count - 1;

            return index; 
        }

        /// <summary>
        /// Grows by raising Capacity once and then appending defaultValue, or shrinks by removing
        /// the tail. Going from count 5 to size 2 removes 3 items starting at index 2, and a
        /// negative size makes RemoveRange throw.
        /// </summary>
        private static void ResizeImpl<T>(List<T> list, int size, T defaultValue)
        {
            int count = list.Count;
            if (size > count)
            {
                if (list.Capacity < size)
                {
                    list.Capacity = size;
                }

                for (int i = count; i < size; ++i)
                    list.Add(defaultValue);
            }

            if (size < count)
            {
                list.RemoveRange(size, count - size);
            }
        }
    }
}
