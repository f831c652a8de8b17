/*
 * Linear-search helpers for arrays. A null array counts as empty, so the index lookups return -1
 * and ContainsEx returns false instead of throwing.
 */
using System;


namespace CALTAVIA
{
	public static class ArrayExtension
	{
		/// <summary>
		/// A null slot matches only a null target, and any other slot uses the element's own
		/// Equals. For example, [null, "a"] gives 0 for target null and 1 for target "a".
		/// </summary>
		public static int IndexOfEx<T>(this T[] list, T target)
		{
			var len = list == null ? 0 : list.Length;
			for(int i = 0; i < len; ++i)
			{
				if (list[i] == null)
				{
					if (target == null) return i;
					continue;
				}
				if (list[i].Equals(target)) return i;
			}
			return -1;
		}

		public static int IndexOfEx<T>(this T[] list, Predicate<T> pred)
		{
			var len = list == null ? 0 : list.Length;
			for (int i = 0; i < len; ++i)
			{
				if (pred(list[i])) return i;
			}
			return -1;
		}

		/// <summary>
		/// The int and long overloads compare with == directly, so they skip the generic path's
		/// Equals(object) call.
		/// </summary>
		public static int IndexOfEx(this int[] list, int target)
		{
			var len = list == null ? 0 : list.Length;
			for (int i = 0; i < len; ++i)
			{
				if (list[i] == target) return i;
			}
			return -1;
		}

		public static long IndexOfEx(this long[] list, long target)
		{
			var len = list == null ? 0 : list.Length;
			for (int i = 0; i < len; ++i)
			{
				if (list[i] == target) return i;
			}
			return -1;
		}

		public static bool ContainsEx<T>(this T[] list, T target)
		{
			if (list == null || list.Length == 0) return false;
			// Array.IndexOf compares with the element type's default equality.
			return Array.IndexOf(list, target) >= 0;
		}

		/// <summary>
		/// Runs action on each element that is not null, in order. A null array does nothing.
		/// </summary>
		public static void ForEachNotNullEx<T>(this T[] list, Action<T> action) where T : class
		{
			if (list == null || action == null) return;
			for (int i = 0; i < list.Length; ++i)
			{
				if (list[i] != null) action(list[i]);
			}
		}
	}
}
