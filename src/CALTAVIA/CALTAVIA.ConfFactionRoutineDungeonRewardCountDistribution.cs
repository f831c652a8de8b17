/*
 * Keys a list of distributed counts by faction level, which serves as the ID and is annotated
 * Min(1).
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "factionroutinedungeonrewardcountdistribution")]
	public class ConfFactionRoutineDungeonRewardCountDistribution 
	{
        [ID]
        [Min(1)]
        public int faction_level;
        public int[] distributed_counts;
	}
}
