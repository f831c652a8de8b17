/*
 * Describes one endless challenge as an array of levels. Each level points at a ConfDungeon with a
 * shown fight power, a star count and optional weighted extra-award groups. The challenge also
 * carries a dialogue model with optional scale and offsets, and optional first-pass awards.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("endlesschallenge")]
	public class ConfEndlessChallengeMain
	{
		[ID]
		public int id;

		public LevelInfo[] level_infoes;

		[RefID(dict = typeof(ConfModelForDialogue))]
		public int modelForDialogue_id;

		[Optional]
		public float model_scale;
		[Optional]
		public float offsetX;
		[Optional]
		public float offsetY;
		[Optional]
		public float offsetZ;

		[Optional]
		public ConfBonus[] first_pass_awards;

		[System.Serializable]
		[XmlType("level_info")]
		public class LevelInfo
		{
			[RefID(dict = typeof(ConfDungeon))]
			public int dungeon_id;
			public long show_fight_power;
			public int star_count;

			[Optional]
			public ExtraAwards[] extra_awards;
		}

		[System.Serializable]
		[XmlType("extra_award")]
		public class ExtraAwards
		{
			public int weight;
			public ConfBonus[] award_bonuses;
		}
	}
}
