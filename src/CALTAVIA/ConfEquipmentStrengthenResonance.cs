/*
 * Pairs a resonance level with the strengthen level it names and the attribute packs it grants.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentstrengthenresonance")]
	public class ConfEquipmentStrengthenResonance
	{
		public int id;//用id相同的项来表达同一种共鸣效果
		public int resonance_lv;
		public int strengthen_lv;
		public ConfCommonAttrSetPack[] resonance_attrs;
	}
}
