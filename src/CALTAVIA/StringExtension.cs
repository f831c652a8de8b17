/*
 * String helpers for asset paths and URLs. They cover stripping platform suffixes, temporary-file
 * suffixes, random query strings, separator normalization, rooting paths under configured folders,
 * and short formatting helpers.
 */
using System;
using System.IO;


namespace CALTAVIA
{
	public static class StringExtension
	{
		const string kTmpExt = ".tmp";
		public static string TrimPlatformString(this string str)
		{
			// Removes every occurrence anywhere in the string, not just a trailing suffix.
			return str == null ? null : str.Replace("_android", string.Empty).Replace("_ios", string.Empty);
		}

		public static string ToTemp(this string relativeFilePath)
		{
			// ToTemp and TrimTemp round-trip, for example "a/b.bin" to "a/b.bin.tmp" and back.
			return relativeFilePath + kTmpExt;
		}

		public static string TrimTemp(this string relativeFilePath)
		{
			if (relativeFilePath.EndsWith(kTmpExt, StringComparison.Ordinal))
				return relativeFilePath.Substring(0, relativeFilePath.Length - kTmpExt.Length);
			return relativeFilePath;
		}

		public static string ToServerURLWithMD5Retry(this string relativeFilePath, string md5)
		{
			// Produces "path.md5?rand=N" with a random N, so "cfg" with md5 "abc" gives something
			// like "cfg.abc?rand=123".
			return string.Format("{0}.{1}?rand={2}", relativeFilePath, md5, Rand.RandomInt(0, int.MaxValue));
		}

		public static string ToRandStr(this string url)
		{
			return url + "?rand=" + Rand.RandomInt(0, int.MaxValue);
		}

		public static string TrimRandStr(this string url)
		{
			if (url == null) return null;
			// Only a split into exactly two non-empty parts is trimmed. "x?rand=5" gives "x",
			// while "x?rand=" leaves one part and is returned unchanged.
			var values = url.Split(new[] {"?rand="}, StringSplitOptions.RemoveEmptyEntries);
			if (values.Length == 2) return values[0];
			return url;
		}

		public static string UnixLike(this string str)
		{
			// Strings are returned as they are on mobile. Elsewhere, backslashes become forward
			// slashes.
			if (PlatformInfo.IsMobile) return str;
			if (string.IsNullOrEmpty(str)) return str;
			return str.Replace('\\', '/');
		}

		public static string ToExternalPath(this string relativePath)
		{
			Global.Assert(AppConfig.path_context != null, "AppConfig.path_context is null");
			// Leading separators are trimmed because Path.Combine returns the second argument
			// alone when it is rooted, which would drop the configured folder.
			return Path.Combine(AppConfig.path_context.external_folder, relativePath.TrimStart('/', '\\'));
		}

		public static string ToInternalPath(this string relativePath)
		{
			Global.Assert(AppConfig.path_context != null, "AppConfig.path_context is null");
			return Path.Combine(AppConfig.path_context.init_data_folder, relativePath.TrimStart('/', '\\'));
		}

		public static string ToStringEx(this object obj)
		{
			if (obj == null) return "null";
			if (obj is string) return (string)obj;
			return obj.ToString();
		}

		public static string TrimExtension(this string str)
		{
			if (str != null)
			{
				int index;
				// Cuts at the last dot, so "a.b.txt" gives "a.b". A string with no dot is returned
				// whole.
				if ((index = str.LastIndexOf('.')) == -1) return str;
				return str.Substring(0, index);
			}
			return null;
		}

		/// <summary>
		/// Ordinal equality that compares from the last character back, which rejects paths with
		/// a long common prefix sooner.
		/// </summary>
		public static bool ReversedEquals(this string str, string other)
		{
			if (ReferenceEquals(str, other)) return true;
			if (str == null || other == null || str.Length != other.Length) return false;
			for (int i = str.Length - 1; i >= 0; i--)
			{
				if (str[i] != other[i]) return false;
			}
			return true;
		}

		public static string F(this string format, params object[] args)
		{
			return string.Format(format, args);
		}
	}
}
