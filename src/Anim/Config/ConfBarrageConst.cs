using System;

namespace Anim.Config {
	/// <summary>
	/// Limits of the barrage (scrolling comments): counts, speeds and the lane spacing.
	/// </summary>
	[Serializable]
	public class ConfBarrageConst {
		public float lane_internal;
		public int max_barrage_count;
		public float max_barrage_speed;
		public int max_word_count;
		public int min_barrage_count_per_time;
		public float min_barrage_speed;
	}
}
