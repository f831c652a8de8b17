using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class RealAttributeTypeEqualityComparer : Singleton<RealAttributeTypeEqualityComparer>,IEqualityComparer<RealAttributeType>
{
	public bool Equals(RealAttributeType x, RealAttributeType y)
	{
		return x == y;
	}
	
	public int GetHashCode(RealAttributeType obj)
	{
		// Hash and equality both follow the underlying integer value of RealAttributeType.
		return (int)obj;
	}
}
}
