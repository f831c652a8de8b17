/*
 * Attack awards for one player fight power range. Each award pairs a float param with a list of
 * bonuses.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("exploreattackaward")]
	public class ConfExploreAttackAward {
		[ID]
		public int id;
		public Metadata.Range player_fight_power_range;
		public ConfAttackAward[] awards;

		[System.Serializable]
		[XmlType("attack_award")]
		public class ConfAttackAward {
			public float param;
			public ConfBonus[] bonuses;
		}
	}
}
