/*
 * A routine dungeon chapter: a localized name, title and introduction, a background sprite, a 3D
 * background ordinal, first-clear bonuses, point reward tiers and its dungeons.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionroutinedungeonchapter")]
	public class ConfFactionRoutineDungeonChapter
	{
		[ID]
		public int id;
		[LocaleAttribute()]
		public string name;
		[LocaleAttribute()]
		public string title;
		[Bundle]
		public string background_sprite;
		public int bg3d_ordinal;
		[LocaleAttribute()]
		public string introduction;
		public ConfBonus[] first_time_clear_bonuses;
		public ConfFactionRoutineDungeonPointReward[] point_rewards;
        public ConfFactionRoutineDungeon[] dungeons;
    }
}
