/*
 * For each donation level: the donation value and faction fund it adds, its costs, and the bonuses
 * it grants.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factiondonation")]
	public class ConfFactionDonation
	{
		public FactionDonationLevel level;
		public int donation_value_increment;
		public ConfCost[] costs;
		public ConfBonus[] bonuses;
		public int faction_fund_increment;
	}
}
