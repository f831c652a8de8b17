/*
 * Compares PathFindType values with == and hashes each by its value cast to int, for keyed
 * collections.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class PathFindTypeEqualityComparer : Singleton<PathFindTypeEqualityComparer>,IEqualityComparer<PathFindType>
{
	public bool Equals(PathFindType x, PathFindType y)
	{
		return x == y;
	}
	
	public int GetHashCode(PathFindType obj)
	{
		return (int)obj;
	}
}
}
