/*
 * Formats a data-validation warning from a slash-separated path and logs it through
 * LogMan.Warning. The message includes the name ValidateUtils.GetBlackSheep returns for the path's
 * file, or "???" when that is null.
 */
using System;
using Object = UnityEngine.Object;

namespace CALTAVIA
{
	public static class ValidationLog
	{
		public static void Warning(string error, string path, string value)
		{
			var file = ValidateUtils.GetBlackSheep(ParseFile(path));
			if (file == null) file = "???";
			// The placeholders are reordered: {1} is the path, {2} the value, {0} the error and
			// {3} the file name.
			LogMan.Warning("{1} 的值不能为{2}。{0},背锅侠{3} ", error, ParsePath(path), ParseValue(value), file);
		}

		private static string ParseValue(string value)
		{
			if (value == "") return "空字符串";
			return value;
		}

		private static readonly char[] Delimiters = new[] {'/'};
		/// <summary>
		/// "item/12/attr/sub" becomes "item.xml id = 12 attr.sub". The first segment is the file
		/// and the second is the id. The third follows a space, and later ones follow a dot.
		/// </summary>
		private static string ParsePath(string path)
		{
			var values = path.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
			var builder = new System.Text.StringBuilder();
			if (values.Length >= 1)
			{//file
				builder.Append(values[0] + ".xml");
			}
			if (values.Length > 1)
			{//id
				builder.Append(" id = " + values[1]);
			}
			for (var id = 2; id < values.Length; id++)
			{
				if (id == 2) builder.Append(" "); else builder.Append(".");
				builder.Append(values[id]);
			}
			return builder.ToString();
		}

		private static string ParseFile(string path)
		{
			var values = path.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
			if (values.Length >= 1)
			{//file
				return values[0]+".xml";
			}
			// A path with no segments yields an empty file name.
			return string.Empty;
		}
	}
}
