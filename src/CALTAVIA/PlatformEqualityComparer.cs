/*
 * Compares Platform values with == and hashes each by its value cast to int.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class PlatformEqualityComparer : Singleton<PlatformEqualityComparer>,IEqualityComparer<Platform>
{
	public bool Equals(Platform x, Platform y)
	{
		return x == y;
	}
	
	public int GetHashCode(Platform obj)
	{
		return (int)obj;
	}
}
}
