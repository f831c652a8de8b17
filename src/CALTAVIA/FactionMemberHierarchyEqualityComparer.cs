/*
 * Compares FactionMemberHierarchy values with == and hashes each by its int cast, for collections
 * that take an explicit comparer.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class FactionMemberHierarchyEqualityComparer : Singleton<FactionMemberHierarchyEqualityComparer>,IEqualityComparer<FactionMemberHierarchy>
{
	public bool Equals(FactionMemberHierarchy x, FactionMemberHierarchy y)
	{
		return x == y;
	}
	
	public int GetHashCode(FactionMemberHierarchy obj)
	{
		return (int)obj;
	}
}
}
