using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class WindowIDEqualityComparer : Singleton<WindowIDEqualityComparer>,IEqualityComparer<WindowID>
{
	public bool Equals(WindowID x, WindowID y)
	{
		return x == y;
	}
	
	public int GetHashCode(WindowID obj)
	{
		// The hash is the WindowID integer value. Equality is plain enum comparison.
		return (int)obj;
	}
}
}
