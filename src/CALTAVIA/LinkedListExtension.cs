using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	public static class LinkedListExtension
	{
		/// <summary>
		/// Runs action on each value, first to last, without allocating an enumerator object.
		/// A null list does nothing.
		/// </summary>
		public static void ForEachEx<T>(this LinkedList<T> list, Action<T> action)
		{
			if (list == null || action == null) return;
			for (LinkedListNode<T> node = list.First; node != null; node = node.Next)
			{
				action(node.Value);
			}
		}
	}
}
