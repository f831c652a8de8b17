/*
 * A faction facility keyed by its type: a localized name, an icon, an unlock level, a jump type
 * and upgrade requirements for each level.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionfacility")]
	public class ConfFactionFacility
	{
		[ID]
		public FactionFacilityType facility_type;
		[LocaleAttribute()]
		public string name;
		[Sprite]
		public string icon_path;
		public int unlock_level;
		public ConfObtainWay.WayType jump_type;
		public ConfFactionFacilityUpgradeRequirement[] upgrade_requirements;
	}

}
