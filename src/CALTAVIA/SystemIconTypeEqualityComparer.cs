using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class SystemIconTypeEqualityComparer : Singleton<SystemIconTypeEqualityComparer>,IEqualityComparer<SystemIconType>
{
	public bool Equals(SystemIconType x, SystemIconType y)
	{
		return x == y;
	}
	
	public int GetHashCode(SystemIconType obj)
	{
		// The hash is the SystemIconType integer value. Equality is plain enum comparison.
		return (int)obj;
	}
}
}
