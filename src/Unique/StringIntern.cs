using System.Collections.Generic;

namespace Unique
{
	/// <summary>
	/// Hands out one string object for each distinct text it is given, so the bundle tables share
	/// their many repeated names.
	/// </summary>
	public class StringIntern
	{
		private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public string Intern(string s)
		{
			if (s == null)
				return null;
			string kept;
			if (strings.TryGetValue(s, out kept))
				return kept;
			strings.Add(s, s);
			return s;
		}
	}
}
