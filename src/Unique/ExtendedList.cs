using System.Collections.Generic;

namespace Unique
{
    /// <summary>
    /// Checks on lists that also accept a missing list.
    /// </summary>
    public static class ExtendedList
    {
        /// <summary>
        /// True when the list is missing or holds nothing.
        /// </summary>
        public static bool EmptyEx<T>(this ICollection<T> list)
        {
            return list == null || list.Count == 0;
        }
    }
}
