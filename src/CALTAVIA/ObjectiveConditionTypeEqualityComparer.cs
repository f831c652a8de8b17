/*
 * Compares ObjectiveConditionType values with == and hashes each by its int cast, for collections
 * that take an explicit comparer.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class ObjectiveConditionTypeEqualityComparer : Singleton<ObjectiveConditionTypeEqualityComparer>,IEqualityComparer<ObjectiveConditionType>
{
	public bool Equals(ObjectiveConditionType x, ObjectiveConditionType y)
	{
		return x == y;
	}
	
	public int GetHashCode(ObjectiveConditionType obj)
	{
		return (int)obj;
	}
}
}
