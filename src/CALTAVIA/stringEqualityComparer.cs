using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class stringEqualityComparer : Singleton<stringEqualityComparer>,IEqualityComparer<string>
{
	public bool Equals(string x, string y)
	{
		return string.Equals(x, y, System.StringComparison.Ordinal);
	}
	
	public int GetHashCode(string obj)
	{
		// Ordinal comparison of the characters; a null key hashes to 0.
		return obj == null ? 0 : System.StringComparer.Ordinal.GetHashCode(obj);
	}
}
}
