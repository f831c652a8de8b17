/*
 * Per player level: experience per minute, experience when assisted, and the rewards for
 * assisting.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionherotraining")]
	public class ConfFactionHeroTraining
	{
		[ID]
		public int player_level;
		public int exp_per_minute;
		public int exp_on_assisted;
		public ConfBonus[] reward_for_assist;
	}
}
