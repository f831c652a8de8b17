/*
 * One facility upgrade step: its level, a localized description, a fund cost, a build time in
 * seconds and the levels required of other facilities.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{

	[System.Serializable]
	[XmlType("factionfacilityupgraderequirement")]
	public class ConfFactionFacilityUpgradeRequirement
	{
		public int level;
		[LocaleAttribute()]
		public string description;
		public int faction_fund_cost;
		public int construction_time_in_seconds;
		public ConfFactionFacilityUpgradeLevelRequirement[] facility_level_requirements;
	}
}
