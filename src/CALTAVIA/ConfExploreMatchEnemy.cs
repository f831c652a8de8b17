/*
 * For one player fight power range, lists probability groups of enemy fight power ranges.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA {
    [System.Serializable]
	[XmlType("explorematchenemy")]
	public class ConfExploreMatchEnemy {
		[ID]
		public int id;
		public Metadata.Range player_fight_power_range;
		public ConfEnemyFightPowerProbability[] fight_power_prob_groups;
	}
}
