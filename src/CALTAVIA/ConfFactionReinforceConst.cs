/*
 * Reinforcement hiring constants: the hire range, a daily bonus cap, history count and day limits,
 * a base count, refresh and record-request intervals, and salary factors by rank.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionreinforceconst")]
	public class ConfFactionReinforceConst
	{
		public int hire_max_range;
		public int max_hire_bonus_per_day;
		public int max_hire_history_count;
		public int max_hire_history_days;
		public int hire_base_count;
		public int refresh_interval;
		public int ask_hire_record_interval;
		public float[] fixed_salary_rank_factors;
	}
}
