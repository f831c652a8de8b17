/*
 * Compares FactionWarAreaType values with == and hashes each by its value cast to int, for keyed
 * collections.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class FactionWarAreaTypeEqualityComparer : Singleton<FactionWarAreaTypeEqualityComparer>,IEqualityComparer<FactionWarAreaType>
{
	public bool Equals(FactionWarAreaType x, FactionWarAreaType y)
	{
		return x == y;
	}
	
	public int GetHashCode(FactionWarAreaType obj)
	{
		return (int)obj;
	}
}
}
