/*
 * Describes a server entry whose name, info and zone name can change with the current locale, plus
 * the comparers that order servers and zone groups. Each localized getter rebuilds a
 * locale-to-content dictionary from localecontents, then falls back to the plain field when no
 * entry matches AppConfig.path_context.locale. LastLoginServerData pairs a server with a level.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	/// for multi-lanaguage
	[Serializable]
	public class ConfServerMultipleLanguage
	{
		public ConfRandomServer[] addresses = new ConfRandomServer[0];
		public int index;
		public int serverid;
		public int zoneid;
		public double borntime;
		public string info;
		public string name;
		public string zonename;
		public string group;
		public string status;
		public LocaleContent[] localecontents;

		/// <summary>
		/// Stays null while localecontents is null, which sends the getters to the plain fields.
		/// </summary>
		private Dictionary<string/*locale*/, LocaleContent> localeContentsCache = null;

		/// <summary>
		/// For example, with locale "en" and no "en" entry, the plain name field is returned.
		/// </summary>
		public string Name
		{
			get
			{
				BuildCache();
				if (localeContentsCache == null)
					return name;
				string locale = AppConfig.path_context.locale;
				return localeContentsCache.ContainsKey(locale) ?
					localeContentsCache[locale].name : name;
			}
		}

		public string Info
		{
			get
			{
				BuildCache();
				if (localeContentsCache == null)
					return info;
				string locale = AppConfig.path_context.locale;
				return localeContentsCache.ContainsKey(locale) ?
					localeContentsCache[locale].info : info;
			}
		}

		public string ZoneName
		{
			get
			{
				BuildCache();
				if (localeContentsCache == null)
					return zonename;
				string locale = AppConfig.path_context.locale;
				return localeContentsCache.ContainsKey(locale) ?
					localeContentsCache[locale].zonename : zonename;
			}
		}

		/// <summary>
		/// Returns null only when addresses is null; otherwise the pick is left to
		/// Rand.RandomSelect.
		/// </summary>
		public ConfRandomServer GetRandomServer()
		{
			if (addresses != null)
			{
				return Rand.RandomSelect(addresses);
			}
			return null;
		}

		/// <summary>
		/// Runs on every getter call and replaces the whole dictionary each time. Dictionary.Add
		/// throws when two entries share a locale, or when an entry's locale is null.
		/// </summary>
		private void BuildCache()
		{
			if (localecontents == null)
				return;
			localeContentsCache = new Dictionary<string, LocaleContent>();
			for (int i = 0; i < localecontents.Length; i++)
				localeContentsCache.Add(localecontents[i].locale, localecontents[i]);
		}
	}

	[Serializable]
	public class LocaleContent
	{
		public string locale;
		public string name;
		public string zonename;
		public string info;
	}

	#region server list logic class

	public class LastLoginServerData
	{
		public ConfServerMultipleLanguage loginedServer;
		public int level;
	}

	public class ConfServerComparer : Singleton<ConfServerComparer>, IComparer<ConfServerMultipleLanguage>
	{
		#region IComparer<ConfServerMultipleLanguage> Members

		/// <summary>
		/// Sorts by descending index. With l.index 1 and r.index 5 the result is 4, so l goes after
		/// r.
		/// </summary>
		public int Compare(ConfServerMultipleLanguage l, ConfServerMultipleLanguage r)
		{
			return r.index - l.index;
		}

		#endregion
	}

	public class ConfServerBornTimeComparer : Singleton<ConfServerBornTimeComparer>, IComparer<ConfServerMultipleLanguage>
	{
		#region IComparer<ConfServerMultipleLanguage> Members

		/// <summary>
		/// Sorts by descending borntime. Convert.ToInt32 rounds the difference to the nearest
		/// integer, so times less than half a unit apart compare as equal, and a difference beyond
		/// int range throws OverflowException.
		/// </summary>
		public int Compare(ConfServerMultipleLanguage l, ConfServerMultipleLanguage r)
		{
			return Convert.ToInt32(r.borntime - l.borntime);
		}

		#endregion
	}

	public class ServerAreaListComparer : Singleton<ServerAreaListComparer>, IComparer<List<ConfServerMultipleLanguage>>
	{
		#region IComparer<List<ConfServerMultipleLanguage>> Members

		/// <summary>
		/// Orders zone groups by ascending zoneid of their first server, so an empty list throws.
		/// </summary>
		public int Compare(List<ConfServerMultipleLanguage> l, List<ConfServerMultipleLanguage> r)
		{
			return l[0].zoneid - r[0].zoneid;
		}

		#endregion
	}

	#endregion
}
