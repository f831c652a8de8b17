/*
 * Compares FactionWarGroupType values with == and hashes each by its int cast, for collections
 * that take an explicit comparer.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class FactionWarGroupTypeEqualityComparer : Singleton<FactionWarGroupTypeEqualityComparer>,IEqualityComparer<FactionWarGroupType>
{
	public bool Equals(FactionWarGroupType x, FactionWarGroupType y)
	{
		return x == y;
	}
	
	public int GetHashCode(FactionWarGroupType obj)
	{
		return (int)obj;
	}
}
}
