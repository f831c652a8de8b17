/*
 * Compares FactionFacilityType values with == and hashes each by its int cast, for collections
 * that take an explicit comparer.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
internal class FactionFacilityTypeEqualityComparer : Singleton<FactionFacilityTypeEqualityComparer>,IEqualityComparer<FactionFacilityType>
{
	public bool Equals(FactionFacilityType x, FactionFacilityType y)
	{
		return x == y;
	}
	
	public int GetHashCode(FactionFacilityType obj)
	{
		return (int)obj;
	}
}
}
