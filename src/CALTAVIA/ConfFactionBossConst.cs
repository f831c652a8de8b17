/*
 * Faction boss constants: localized entry and damage tip texts, the damage tip's show cooldown,
 * and dungeon_over_time.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionbossconst")]
	public class ConfFactionBossConst
	{
		[LocaleAttribute()]
		public string new_player_enter_tip;
		[LocaleAttribute()]
		public string player_damage_tip;
		public float player_damage_show_cd;
		public int dungeon_over_time;
	}
}
