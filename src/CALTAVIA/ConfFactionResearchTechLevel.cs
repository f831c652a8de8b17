/*
 * Data for one tech level: the costs, plus an optional tech factor bonus and an optional attribute
 * pack.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{

	[System.Serializable]
	[XmlType("factionresearchtechlevel")]
	public class ConfFactionResearchTechLevel
	{
		[Min(1)]
		public int level;
		[Required]
		public ConfCost[] tech_cost;
		[Optional]
		public ConfBonus tech_factor_bonus;
		[Optional]
		public ConfCommonAttrSetPack tech_factor_attrset_pack;
	}

}
