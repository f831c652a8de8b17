/*
 * A research tech node: a localized name and description, an icon, and a grid row and column. It
 * also holds the research level and optional prerequisite techs that unlock it, the factor type,
 * per-level data, and whether it is a normal or a cross node.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionresearchtech")]
	public class ConfFactionResearchTech
	{
		[ID]
		public int id;
		[LocaleAttribute()]
		public string name;
		[LocaleAttribute()]
		public string description;
		[Sprite]
		public string icon_path;

		[Min(1)]
		public int position_row;
		[Min(1)]
		public int position_column;
		[Min(0)]
		public int unlock_research_level;
		[Optional]
		public ConfFactionResearchPreTechInfo[] unlock_pre_techs;
		public FactionTechFactorType tech_factor_type;

		public ConfFactionResearchTechLevel[] research_tech_levels;

		public TechNodeType node_type;

		public enum TechNodeType
		{
			Normal,//普通科技
			Cross,//转轴科技
		}
	}
}
