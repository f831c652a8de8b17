/*
 * An unlock prerequisite for a tech: the ConfFactionResearchTech id and the level required of it.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionresearchpretech")]
	public class ConfFactionResearchPreTechInfo
	{
		[Required]
		[RefID(dict = typeof(ConfFactionResearchTech))]
		public int pre_tech_id;
		[Min(0)]
		public int pre_tech_level;
	}
}
