/*
 * Compares Int32 values with == and uses each value as its own hash code.
 */
using System.Collections;using System.Collections.Generic;
using System;

namespace CALTAVIA
{
public class Int32EqualityComparer : Singleton<Int32EqualityComparer>,IEqualityComparer<Int32>
{
	public bool Equals(Int32 x, Int32 y)
	{
		return x == y;
	}
	
	public int GetHashCode(Int32 obj)
	{
		return obj;
	}
}
}
