/*
 * Reads public members by name through reflection. A null object, a missing member, or a member
 * whose type is not assignable to T gives false or default(T).
 */
using System;
using System.Reflection;

namespace CALTAVIA
{
	public static class ReflectionExtension
	{
		public static bool HasFieldEx<T>(this object obj, string name)
		{
			if (obj == null) return false;
			var type = obj.GetType();
			var field = type.GetField(name);
			return field != null && typeof(T).IsAssignableFrom(field.FieldType);
		}

		/// <summary>
		/// For example, a string field read as object succeeds, but the same field read as int
		/// returns 0.
		/// </summary>
		public static T GetFieldEx<T>(this object obj, string name)
		{
			if (obj == null) return default(T);
			var type = obj.GetType();
			var field = type.GetField(name);
			if (field != null && typeof(T).IsAssignableFrom(field.FieldType)) return (T)field.GetValue(obj);
			return default(T);
		}

		/// <summary>
		/// Tries a public field first, then a property with a public getter, then a public
		/// parameterless method. It returns the first whose type is assignable to T.
		/// </summary>
		public static T GetValueEx<T>(this object obj, string name)
		{
			if (obj == null) return default(T);
			var type = obj.GetType();
			var field = type.GetField(name);
			if (field != null && typeof(T).IsAssignableFrom(field.FieldType)) return (T)field.GetValue(obj);
			var prop = type.GetProperty(name);
			if (prop != null && prop.CanRead)
			{
				var getter = prop.GetGetMethod();
				if (getter != null && typeof(T).IsAssignableFrom(getter.ReturnType))
				{
					return (T)getter.Invoke(obj, null);
				}
			}
			var meth = type.GetMethod(name, Type.EmptyTypes);
			if (meth != null && typeof(T).IsAssignableFrom(meth.ReturnType))
			{
				return (T)meth.Invoke(obj, null);
			}
			return default(T);
		}
	}
}
