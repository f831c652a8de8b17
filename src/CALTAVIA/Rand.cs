using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>
	/// Client-side randomness for display and choices (not fight logic, which has its own seeded
	/// random): numbers, picks from a list, weighted picks, shuffles.
	/// </summary>
	public static class Rand
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// A float in [0, 1).
		/// </summary>
		public static float Random()
		{
			return (float)random.NextDouble();
		}

		/// <summary>
		/// An int in [min, max).
		/// </summary>
		public static int RandomInt(int min, int max)
		{
			return min < max ? random.Next(min, max) : min;
		}

		/// <summary>
		/// An int in [min, max) other than except, when the range holds another.
		/// </summary>
		public static int RandomInt(int min, int max, int except)
		{
			if (except < min || except >= max || max - min < 2)
				return RandomInt(min, max);
			var value = RandomInt(min, max - 1);
			return value >= except ? value + 1 : value;
		}

		/// <summary>
		/// One element, or the default when the list is empty or null.
		/// </summary>
		public static T RandomSelect<T>(IList<T> list)
		{
			if (list == null || list.Count == 0)
				return default(T);
			return list[RandomInt(0, list.Count)];
		}

		/// <summary>
		/// One element picked with a chance in proportion to its weight; the default when the
		/// weights add up to nothing.
		/// </summary>
		public static T RandomSelectByWeight<T>(IEnumerable<T> items, Func<T, int> weight)
		{
			var total = 0;
			foreach (var item in items)
				total += weight(item);
			if (total <= 0)
				return default(T);
			var roll = RandomInt(0, total);
			foreach (var item in items)
			{
				roll -= weight(item);
				if (roll < 0)
					return item;
			}
			return default(T);
		}

		public static void ShuffleInPlace<T>(IList<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				var j = RandomInt(0, i + 1);
				var tmp = list[i];
				list[i] = list[j];
				list[j] = tmp;
			}
		}
	}
}
