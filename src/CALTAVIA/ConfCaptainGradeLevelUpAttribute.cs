/*
 * Level-up data for a grade, referenced from ConfCaptainGrade by id: an array of attribute groups
 * and an array of bonuses.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captaingradelevelupattribute")]
	public class ConfCaptainGradeLevelUpAttribute {
		[System.Serializable]
		[XmlType("attr")]
		public class CaptainAttribute {
			public ConfCommonAttrSetPack[] attrs;
		}

		[ID]
		public int id;
		[NoMacroSwitch]
		public CaptainAttribute[] levelup_attrs;
		[NoMacroSwitch]
		public ConfBonus[] levelup_bonuses;
	}
}
