/*
 * Global dungeon settings read from XML: the normal reset time as a string, reset costs,
 * recommended fight power ranges for normal and endless challenge, an optional PvP skip ratio and
 * enemy rates for solo and nightmare dungeons.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable, XmlType("dungeonconst")]
	public class ConfDungeonConst
	{
		public string           normal_reset_time_spot;
		public ConfCost[] reset_dungeon_costs;
		public float            recommend_fight_power_range_low;
		public float            recommend_fight_power_range_high;
		public float			recommend_fight_power_range_low_for_endlesschallenge;
		public float			recommend_fight_power_range_high_for_endlesschallenge;
        [Optional]
        public float			pvp_skip_fightpower_ratio;
        public ConfAttribute[] solo_dungeon_enemy_rate;
        public ConfAttribute[] nightmare_dungeon_enemy_rate;
	}
}
