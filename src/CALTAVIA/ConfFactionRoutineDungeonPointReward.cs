/*
 * Lists the bonus variations for one point reward.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionroutinedungeonpointreward")]
	public class ConfFactionRoutineDungeonPointReward
	{
		public ConfBonus[] variations;
	}
}
