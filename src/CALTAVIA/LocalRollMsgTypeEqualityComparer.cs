/*
 * Compares LocalRollMsgType values with == and hashes each by its value cast to int, for keyed
 * collections.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class LocalRollMsgTypeEqualityComparer : Singleton<LocalRollMsgTypeEqualityComparer>,IEqualityComparer<LocalRollMsgType>
{
	public bool Equals(LocalRollMsgType x, LocalRollMsgType y)
	{
		return x == y;
	}
	
	public int GetHashCode(LocalRollMsgType obj)
	{
		return (int)obj;
	}
}
}
