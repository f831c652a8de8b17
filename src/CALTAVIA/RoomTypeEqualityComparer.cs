using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class RoomTypeEqualityComparer : Singleton<RoomTypeEqualityComparer>,IEqualityComparer<RoomType>
{
	public bool Equals(RoomType x, RoomType y)
	{
		return x == y;
	}
	
	public int GetHashCode(RoomType obj)
	{
		// The hash is the RoomType integer value. Equality is plain enum comparison.
		return (int)obj;
	}
}
}
