/*
 * One routine dungeon in a chapter: its ConfDungeon and displayed monster, reward points,
 * fatal-attack and challenge bonuses, member points, basic and full bonus factors, and lower and
 * upper damage bounds.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionroutinedungeon")]
	public class ConfFactionRoutineDungeon
	{
		[RefID(dict = typeof(ConfDungeon))]
		public int dungeon_id;
		[RefID(dict = typeof(ConfWorldMapMonster))]
		public int monster_display_id;
		public int reward_point;
		public ConfBonus[] fatal_attack_bonuses;
		public ConfBonus[] challenge_bonuses;
		public int member_challenge_point_reward;
		public float challenge_bonus_basic_factor;
		public float challenge_bonus_full_factor;
		public long damage_lower_bound;
		public long damage_upper_bound;
	}

}
