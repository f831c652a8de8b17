using System;

namespace Anim.Config
{
	/// <summary>
	/// Scripted on-screen comments shown during an animation.
	/// </summary>
	[Serializable]
	public class ConfFakeBarrage
	{
		public int id;
		public BarrageItem[] items;
	}

	[Serializable]
	public class BarrageItem
	{
		public string content;
		public float time;
	}
}
