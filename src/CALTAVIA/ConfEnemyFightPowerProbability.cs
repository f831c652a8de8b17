/*
 * Pairs a fight power range with an integer probability.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
	[XmlType("enemy_fight_power_prob")]
	public class ConfEnemyFightPowerProbability
	{
		public int probability;
		public Metadata.Range fight_power_range;
	}
}
