/*
 * Routine dungeon constants: start and end times, free and optional extra challenge counts, costs
 * for more challenges, reward qualification points, a variation count, 3D backgrounds and an
 * optional reward item background.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionroutinedungeonconst")]
	public class ConfFactionRoutineDungeonConst
	{
		public SerializableTimeSpan start_at;
		public SerializableTimeSpan end_at;
		public int free_challenge_count;
		[Optional]
		public int extra_challenge_count;
		public ConfCost[] additional_challenge_costs;
		public int[] reward_quilification_points;
		public int num_reward_variation;
		public string[] background3ds;
		[Optional]
		public string chpater_reward_item_background;
		/// <summary>
		/// Stays GOODS_FACTION_MONEY when the data omits this element.
		/// </summary>
		[Optional]
		public EGoodsType main_reward_type = EGoodsType.GOODS_FACTION_MONEY;
	}
}
