/*
 * In-place and chaining helpers for lists. They cover reversal, adds that skip nulls and return
 * the same list for further calls, a string add that checks for duplicates, predicate search, and
 * a space-joined text dump.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA
{
	public static class ListExtensions
	{
		public static void ReverseEx<T>(this List<T> list)
		{
			var count = list.Count;
			// Swaps mirrored pairs up to count/2. With 5 items it swaps (0,4) and (1,3) and leaves
			// the middle item in place.
			for (int i = 0; i < count/2; i++)
			{
				var temp = list[i];
				list[i] = list[count - i - 1];
				list[count - i - 1] = temp;
			}
		}

		public static IList<T> AddIfNotNull<T>(this IList<T> list, T elem) where T : class
		{
			if (elem != null) list.Add(elem);
			return list;
		}

		public static List<T> AddIfNotNull<T>(this List<T> list, T elem) where T : class
		{
			if (elem != null) list.Add(elem);
			return list;
		}

		public static TempList<T> AddIfNotNullEx<T>(this TempList<T> list, T elem) where T : class
		{
			if (elem != null) list.Add(elem);
			return list;
		}

		/// <summary>
		/// Adds up to six items in argument order, skipping any that are null.
		/// </summary>
		public static TempList<T> AddIfNotNullEx<T>(this TempList<T> list, 
			T elem0, T elem1, T elem2 = null, T elem3 = null, T elem4 = null, T elem5 = null) where T : class
		{
			if (elem0 != null) list.Add(elem0);
			if (elem1 != null) list.Add(elem1);
			if (elem2 != null) list.Add(elem2);
			if (elem3 != null) list.Add(elem3);
			if (elem4 != null) list.Add(elem4);
			if (elem5 != null) list.Add(elem5);
			return list;
		}

		/// <summary>
		/// Compares with string ==, so the match is ordinal. Returns true only when elem was
		/// appended, and a null elem is never added.
		/// </summary>
		public static bool AddIfNotFound(this List<string> list, string elem)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				if (list[i] == elem) return false;
			}
			if (elem != null)
			{
				list.Add(elem);
				return true;
			}
			return false;
		}

		public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
		{
			// A null predicate gives -1 rather than throwing.
			if (match == null)
			{
				return -1;
			}

			for (int i=0; i<list.Count; i++)
			{
				if (match(list[i])) return i;
			}
			return -1;
		}

		/// <summary>
		/// Joins each element's ToString result with single spaces, so [1, 2, 3] gives "1 2 3".
		/// </summary>
		public static string ToStringEx<T>(this IList<T> list)
		{
			var lista = new string[list.Count];
			for(int i = 0; i < list.Count; ++i)
			{
				lista[i] = list[i].ToString();
			}
			return string.Join(" ", lista);
		}
	}
}
