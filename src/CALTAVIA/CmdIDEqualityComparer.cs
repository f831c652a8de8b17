/*
 * Compares CmdID values with == and hashes each one by its int cast.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class CmdIDEqualityComparer : Singleton<CmdIDEqualityComparer>,IEqualityComparer<CmdID>
{
	public bool Equals(CmdID x, CmdID y)
	{
		return x == y;
	}
	
	public int GetHashCode(CmdID obj)
	{
		return (int)obj;
	}
}
}
