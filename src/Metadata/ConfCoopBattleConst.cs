using System;

namespace Metadata
{
	/// <summary>
	/// Timings and distances of the co-op battle: death delays, drop wait, robot following.
	/// </summary>
	[Serializable]
	public class ConfCoopBattleConst
	{
		public float bossDeathDelayTime;
		public float dropped_wait_time;
		public float monsterDeathDelayTime;
		public float robot_run_to_host_end_distance;
		public float robot_run_to_host_start_distance;
		public float robot_switch_hero_hp_rate;
		public float skillExpirationTime;
	}
}
