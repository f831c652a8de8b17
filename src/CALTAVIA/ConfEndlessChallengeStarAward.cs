/*
 * Pairs a minimum star count with additional bonuses and a background sprite name.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("endlesschallengestaraward")]
	public class ConfEndlessChallengeStarAward
	{
		[ID]
		public int id;
		public int min_star;
		public ConfBonus[] additional_reward;
		public string bg_sprite_name;
	}
}
