/*
 * Compares ChatChannel values with == and uses each value cast to int as its hash.
 */
using System.Collections;using System.Collections.Generic;

namespace CALTAVIA
{
public class ChatChannelEqualityComparer : Singleton<ChatChannelEqualityComparer>,IEqualityComparer<ChatChannel>
{
	public bool Equals(ChatChannel x, ChatChannel y)
	{
		return x == y;
	}
	
	public int GetHashCode(ChatChannel obj)
	{
		return (int)obj;
	}
}
}
