using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class RankingTypeEqualityComparer : Singleton<RankingTypeEqualityComparer>,IEqualityComparer<RankingType>
{
	public bool Equals(RankingType x, RankingType y)
	{
		return x == y;
	}
	
	public int GetHashCode(RankingType obj)
	{
		// The hash is the RankingType integer value. Equality is plain enum comparison.
		return (int)obj;
	}
}
}
