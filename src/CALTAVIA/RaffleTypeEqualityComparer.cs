using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class RaffleTypeEqualityComparer : Singleton<RaffleTypeEqualityComparer>,IEqualityComparer<RaffleType>
{
	public bool Equals(RaffleType x, RaffleType y)
	{
		return x == y;
	}
	
	public int GetHashCode(RaffleType obj)
	{
		// The hash is the RaffleType integer value. Equality is plain enum comparison.
		return (int)obj;
	}
}
}
