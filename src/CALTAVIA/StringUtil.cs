using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace CALTAVIA
{
	/// <summary>
	/// String helpers: path templates such as "{external_folder}/{os}/assets/{0}" and byte sizes.
	/// </summary>
	public static partial class StringUtil
	{
		/// <summary>
		/// Removes one leading prefix: "UnitTypeHero".TrimLeft("UnitType") gives "Hero"; a string
		/// not starting with it is returned as it is.
		/// </summary>
		public static string TrimLeft(this string str, string prefix)
		{
			if (str == null || string.IsNullOrEmpty(prefix) || !str.StartsWith(prefix, StringComparison.Ordinal)) return str;
			return str.Substring(prefix.Length);
		}

		/// <summary>
		/// Removes one trailing suffix: "MoveDescriptor".TrimRight("Descriptor") gives "Move".
		/// </summary>
		public static string TrimRight(this string str, string suffix)
		{
			if (str == null || string.IsNullOrEmpty(suffix) || !str.EndsWith(suffix, StringComparison.Ordinal)) return str;
			return str.Substring(0, str.Length - suffix.Length);
		}

		/// <summary>
		/// Replaces each {name} by the value of context's field or property of that name and each
		/// {N} by args[N]; a name context doesn't hold is left as it is.
		/// </summary>
		public static string Format(string format, object context, params object[] args)
		{
			var sb = new StringBuilder(format.Length);
			int i = 0;
			while (i < format.Length)
			{
				int close;
				if (format[i] == '{' && (close = format.IndexOf('}', i + 1)) > i)
				{
					var name = format.Substring(i + 1, close - i - 1);
					object value;
					if (TryGetValue(name, context, args, out value))
					{
						sb.Append(value);
						i = close + 1;
						continue;
					}
				}
				sb.Append(format[i++]);
			}
			return sb.ToString();
		}

		private static bool TryGetValue(string name, object context, object[] args, out object value)
		{
			value = null;
			int index;
			if (int.TryParse(name, out index))
			{
				if (args == null || index < 0 || index >= args.Length)
					return false;
				value = args[index];
				return true;
			}
			if (context == null)
				return false;
			var type = context.GetType();
			var field = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null)
			{
				value = field.GetValue(context);
				return true;
			}
			var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (property != null)
			{
				value = property.GetValue(context, null);
				return true;
			}
			return false;
		}

		/// <summary>
		/// A config value as a designer reads it in a validation warning: null as "null", a
		/// collection as its elements in brackets.
		/// </summary>
		public static string FormatForDesigner(object value)
		{
			if (value == null)
				return "null";
			if (value is string || !(value is IEnumerable))
				return value.ToString();
			var items = new List<string>();
			foreach (var item in (IEnumerable)value)
				items.Add(FormatForDesigner(item));
			return "[" + string.Join(", ", items.ToArray()) + "]";
		}

		/// <summary>
		/// A byte count with its unit, e.g. 1536 as "1.50 KB".
		/// </summary>
		public static string BytesFormatString(long bytes)
		{
			string[] units = { "B", "KB", "MB", "GB", "TB" };
			double size = bytes;
			int unit = 0;
			while (Math.Abs(size) >= 1024 && unit < units.Length - 1)
			{
				size /= 1024;
				unit++;
			}
			return unit == 0 ? string.Format("{0} B", bytes) : string.Format("{0:F2} {1}", size, units[unit]);
		}
	}
}
