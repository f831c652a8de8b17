/*
 * Limits for each faction level: member, vice-master and courtesan caps, daily expulsions and
 * donations, and donation reward tiers.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionlevel")]
	public class ConfFactionLevel
	{
		[ID]
		public int level;
		public int max_member_limit;
		public int max_vice_master_limit;
		public int max_courtesan_limit;
		public int max_expulsion_times_daily_limit;
		public int max_donation_daily;
		public ConfFactionDonationReward[] donation_rewards;
	}
}
