/*
 * Prefixes text with a "[Locale:info]" marker and later strips the markers or reads them back.
 * ExtractInfo joins the info of every marker found, and escaping keeps a "]" inside info from
 * closing its marker early.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace CALTAVIA
{
	public static class LocaleTracer
	{
		private const string begin = "[Locale:";
		private const string end = "]";
		private const string escape = "~";
		private const string escapeSelf = "~s";
		private const string escapeEnd = "~e";
		private const string replace = @"\[Locale:[^\]]*\]";

		public static string AddInfo(string text, string info)
		{
			info = Escape(info ?? "");
			return begin + info + end + text;
		}

		public static string RemoveInfo(string encoded)
		{
			// The regex removes every marker up to its first "]", wherever it sits in the string.
			if (encoded.Contains(begin))
				return Regex.Replace(encoded, replace, "");
			else
				return encoded;
		}

		public static string ExtractInfo(string encoded, string seperator = "\n")
		{
			// fast path
			if (!encoded.Contains(begin))
				return null;

			StringBuilder sb = null;
			var index = 0;
			while(index < encoded.Length)
			{
				index = encoded.IndexOf(begin, index, StringComparison.Ordinal);
				if (index == -1) break;
				index += begin.Length;
				var index2 = encoded.IndexOf(end, index, StringComparison.Ordinal);
				// An opening marker with no closing "]" ends the scan; the info from markers
				// already found is still returned, joined by the separator.
				if (index2 == -1) break;
				if (sb == null) sb = new StringBuilder();
				else sb.Append(seperator);
				sb.Append(Unescape(encoded.Substring(index, index2 - index)));
				index = index2 + end.Length;
			}
			// Returns null, not an empty string, when no complete marker was found.
			return sb == null ? null : sb.ToString();
		}

		public static bool HasInfo(string text)
		{
			return text.Contains(begin);
		}

		private static string Escape(string text)
		{
			// Tilde is escaped first so that an existing "~" is not confused with the escape added
			// for "]", e.g. "a]b" becomes "a~eb".
			if (text.Contains(escape)) text = text.Replace(escape, escapeSelf);
			if (text.Contains(end)) text = text.Replace(end, escapeEnd);
			return text;
		}

		private static string Unescape(string text)
		{
			if (text.Contains(escapeSelf)) text = text.Replace(escapeSelf, escape);
			if (text.Contains(escapeEnd)) text = text.Replace(escapeEnd, end);
			return text;
		}
	}
}
