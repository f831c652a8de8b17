/*
 * Compares Int64 values with == and hashes each by its low 32 bits through an int cast.
 */
using System.Collections;using System.Collections.Generic;
using System;

namespace CALTAVIA
{
public class Int64EqualityComparer : Singleton<Int64EqualityComparer>,IEqualityComparer<Int64>
{
	public bool Equals(Int64 x, Int64 y)
	{
		return x == y;
	}
	
	public int GetHashCode(Int64 obj)
	{
		return (int)obj;
	}
}
}
