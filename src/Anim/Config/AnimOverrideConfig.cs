using System;

namespace Anim.Config
{
	/// <summary>
	/// Per-id settings that replace a template's own when it is played.
	/// </summary>
	[Serializable]
	public class AnimOverrideConfig
	{
		public int id;
		public bool isSpeak;
		public int minute;
		public bool play_once;
		public float skip_time;
		public AnimTickType ticking_type;
		public int vip;
	}
}
