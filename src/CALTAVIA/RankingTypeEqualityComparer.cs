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
		// Hash and equality both follow the underlying integer value of RankingType.
		return (int)obj;
	}
}
}
