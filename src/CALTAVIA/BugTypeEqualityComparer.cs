/*
 * Compares BugType values with == and hashes each by its value cast to int.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class BugTypeEqualityComparer : Singleton<BugTypeEqualityComparer>,IEqualityComparer<BugType>
{
	public bool Equals(BugType x, BugType y)
	{
		return x == y;
	}
	
	public int GetHashCode(BugType obj)
	{
		return (int)obj;
	}
}
}
