/*
 * One element resonance set keyed by id. Each ResonanceItem gives a level, a localized name, a
 * captain count and the attribute packs tied to that level.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captainelementresonance")]
	public class ConfCaptainElementResonance {
		[System.Serializable]
		[XmlType("resonance")]
		public class ResonanceItem {
			public int level;
			[Locale]
			public string name;
			public int captain_count;
			[NoMacroSwitch]
			public ConfCommonAttrSetPack[] attrs;
		}

		[ID]
		public int id;
		public ResonanceItem[] resonances;
	}
}
