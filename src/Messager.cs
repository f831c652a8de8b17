using System.Collections.Generic; 
using System;

/// <summary>
/// Cycles through its messages without ever removing one; GetNext returns null only when empty.
/// </summary>
public class RingMessageList : IMessager
{
	private List<string> lst = new List<string>();	//队列
	private int currIndex = 0;	//当前指针  只看队列中最后k串，k不定，防止粘包

	/// <summary>
	/// 获取队首中的第k个，逆序   逆序 第1条，第二条... 第k条(最新)
	/// </summary>
	/// <returns>The next.</returns>
	public string GetNext()
	{
		if(lst.Count > 0)
		{
			string ret = lst[currIndex];
			Remove();
			return ret;
		}

		return null;
	}

	/// <summary>
	/// 放入队尾中
	/// </summary>
	/// <param name="str">String.</param>
	public void Add(string str)
	{
		lst.Add(str);
	}

	/// <summary>
	/// 指针循环移到下一条
	/// </summary>
	/// <returns><c>true</c>, if remove was gotten, <c>false</c> otherwise.</returns>
	public bool Remove()
	{
		// Needs a non-empty list, since modulo by a zero Count throws.
		currIndex = (currIndex+1)%lst.Count;
		return true;
	}

	/// <summary>
	/// 清空队列
	/// </summary>
	public void Clear()
	{
		lst.Clear();
		// Reset so the index stays valid once the list is filled again.
		currIndex = 0;
	}
}

public class MessageList : IMessager
{
	private List<string> lst = new List<string>();	//队列

	/// <summary>
	/// 获取队首
	/// </summary>
	/// <returns>The next.</returns>
	public string GetNext()
	{
		if(lst.Count > 0)
		{
			string ret = lst[0];
			Remove();
			return ret;
		}

		return null;
	}

	/// <summary>
	/// 添加到队尾
	/// </summary>
	/// <param name="str">String.</param>
	public void Add(string str)
	{
		lst.Add(str);
	}

	/// <summary>
	/// 删除队首
	/// </summary>
	/// <returns><c>true</c>, if remove was gotten, <c>false</c> otherwise.</returns>
	public bool Remove()
	{
		// Throws on an empty list; GetNext checks Count first.
		lst.RemoveAt(0);
		return true;
	}

	/// <summary>
	/// 清空队列
	/// </summary>
	public void Clear()
	{
		lst.Clear();
	}
}
