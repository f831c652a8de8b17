/*
 * Pairs a resonance level with a strengthen level and the common attribute packs attached to that
 * row.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("gemstrengthenresonance")]
    public class ConfGemStrengthenResonance
    {
		public int id;
		public int resonance_lv;
		public int strengthen_lv;
		public ConfCommonAttrSetPack[] resonance_attrs;
	}
}
