/*
 * Names a facility type and the level required of it.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionfacilityupgradelevelrequirement")]
	public class ConfFactionFacilityUpgradeLevelRequirement
	{
		public FactionFacilityType facility_type;
		public int level_required;
	}
}
