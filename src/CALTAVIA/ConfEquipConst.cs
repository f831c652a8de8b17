/*
 * Equipment constants: slots per hero position, a strengthen-level rate, the lowest alchemy
 * quality, and alchemy colors with a probability and locale each.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipconst")]
	public class ConfEquipConst
	{
		public int equipment_count_per_hero_pos;
		public int max_strengthen_level_rate;
		public int min_alchemy_quality;
		public AlchemyColor[] alchemycolors;

		[System.Serializable]
		public class AlchemyColor
		{
			public float probility;
			public string color_locale;
		}
	}
}
