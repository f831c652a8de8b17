/*
 * Captain constants: starting quality, grade and level, grade frame sprites, attribute-set id
 * arrays for level-up, upgrade and prestige level-up, and two grade-include levels.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captainconst")]
	public class ConfCaptainConst {

		public int base_quality;
		public int initial_grade;
		public int initial_level;

		[Sprite]
		public string[] grade_frames;

		public int[] captian_levelup_attrset_ids;
		public int[] captian_upgrade_attrset_ids;
		public int[] prestige_levelup_attrset_ids;
		public int prestige_grade_include_level;
		public int huge_captain_grade_include_level;
	}
}
