/*
 * A donation reward tier: its bitmask order, a qualification value and its bonuses.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factiondonationreward")]
	public class ConfFactionDonationReward
	{
		public FactionDonationRewardBitmask order;
		public int qualification_value;
		public ConfBonus[] bonuses;
	}
}
