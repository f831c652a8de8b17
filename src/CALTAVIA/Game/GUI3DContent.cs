using System;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 公共挂接点数据结构类
	/// </summary>
	[Serializable]
	public class GUI3DContent
	{
		/// <summary>
		/// 标签
		/// </summary>
		public string key;
		/// <summary>
		/// 游戏物体
		/// </summary>
		public GameObject value;
	}
}
