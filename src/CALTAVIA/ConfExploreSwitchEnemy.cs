/*
 * Same shape as ConfExploreMatchEnemy: a player fight power range and its enemy probability
 * groups.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("exploreswitchenemy")]
	public class ConfExploreSwitchEnemy {
		[ID]
		public int id;
		public Metadata.Range player_fight_power_range;
		public ConfEnemyFightPowerProbability[] fight_power_prob_groups;

	}
}
