/*
 * Compares OpenAnimModule values with == and hashes each by its value cast to int, for keyed
 * collections.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class OpenAnimModuleEqualityComparer : Singleton<OpenAnimModuleEqualityComparer>,IEqualityComparer<OpenAnimModule>
{
	public bool Equals(OpenAnimModule x, OpenAnimModule y)
	{
		return x == y;
	}
	
	public int GetHashCode(OpenAnimModule obj)
	{
		return (int)obj;
	}
}
}
