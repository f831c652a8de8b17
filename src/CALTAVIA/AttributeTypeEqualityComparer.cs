/*
 * Compares AttributeType values with == and hashes each by its int cast, for collections that take
 * an explicit comparer.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class AttributeTypeEqualityComparer : Singleton<AttributeTypeEqualityComparer>,IEqualityComparer<AttributeType>
{
	public bool Equals(AttributeType x, AttributeType y)
	{
		return x == y;
	}
	
	public int GetHashCode(AttributeType obj)
	{
		return (int)obj;
	}
}
}
