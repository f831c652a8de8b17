/*
 * Compares EGoodsType values with == and hashes each by its value cast to int.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class EGoodsTypeEqualityComparer : Singleton<EGoodsTypeEqualityComparer>,IEqualityComparer<EGoodsType>
{
	public bool Equals(EGoodsType x, EGoodsType y)
	{
		return x == y;
	}
	
	public int GetHashCode(EGoodsType obj)
	{
		return (int)obj;
	}
}
}
