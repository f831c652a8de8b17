using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>
	/// 多语言文本: the texts of the current locale by key, filled by LocaleReader. A key with no
	/// text reads as the key itself.
	/// </summary>
	public static class Locale
	{
		public enum DebugMode
		{
			Disable,
			Trace,
		}

		/// <summary>
		/// With Trace, each text carries its key as LocaleTracer info.
		/// </summary>
		public static DebugMode Debug = DebugMode.Disable;

		internal static readonly Dictionary<string, string> texts = new Dictionary<string, string>(StringComparer.Ordinal);

		/// <summary>
		/// The texts key.1, key.2 … up to the first one missing; disposing empties it.
		/// </summary>
		public class TextArray : List<string>, IDisposable
		{
			public void Dispose()
			{
				Clear();
			}
		}

		public static bool ContainsKey(string key)
		{
			return key != null && texts.ContainsKey(key);
		}

		public static bool Has(string key)
		{
			return ContainsKey(key);
		}

		public static string L(this string key)
		{
			string text;
			if (key == null || !texts.TryGetValue(key, out text))
				text = key;
			return Debug == DebugMode.Trace ? LocaleTracer.AddInfo(text, key) : text;
		}

		public static string L(this string key, params object[] args)
		{
			var text = L(key);
			return text == null || args == null || args.Length == 0 ? text : string.Format(text, args);
		}

		public static TextArray LArray(string prefix)
		{
			TextArray array = null;
			for (int i = 1; texts.ContainsKey(prefix + "." + i); i++)
			{
				if (array == null)
					array = new TextArray();
				array.Add(L(prefix + "." + i));
			}
			return array;
		}

		/// <summary>
		/// A time of day on the server clock ("HH:mm[:ss]", as the configs give refresh times),
		/// shown as the same moment on the device's clock, "HH:mm". Text that is not a time comes
		/// back as it is.
		/// </summary>
		public static string GetLocalizedTime(string serverClockTime)
		{
			TimeSpan timeOfDay;
			if (!TimeSpan.TryParse(serverClockTime, out timeOfDay))
				return serverClockTime;
			long utc = Bean<TimeMan>.Instance.BeginningOfToday() + (long)timeOfDay.TotalSeconds;
			return DateTimeOffset.FromUnixTimeSeconds(utc).ToLocalTime().ToString("HH:mm");
		}

		/// <summary>
		/// The currency mark of the current language (ConfLanguage.currencyMark).
		/// </summary>
		public static string GetCurrencyMark()
		{
			ConfLanguage language;
			if (AppConfig.path_context != null && Config.languages.TryGetValue(AppConfig.path_context.locale, out language))
				return language.currencyMark;
			return "";
		}
	}
}
