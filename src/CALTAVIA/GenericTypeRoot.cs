using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>
	/// Used to force generic code generation for aot platform.
	/// </summary>
	public static class GenericTypeRoot
	{
		/// <summary>
		/// Each registered type is held once. The set only grows.
		/// </summary>
		public static readonly HashSet<Type> roots = new HashSet<Type>();

		public static void Register(Type type)
		{
			if (!roots.Contains(type)) roots.Add(type);
		}
	}
}
