using System.Collections.Generic;

namespace Unique
{
    /// <summary>
    /// List checks, callable on the list itself.
    /// </summary>
    public static class ExtendedList
    {
        /// <summary>
        /// True when the list is null or holds nothing.
        /// </summary>
        public static bool EmptyEx<T>(this ICollection<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
