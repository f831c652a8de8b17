/*
 * Experience values for grade level-ups, referenced by ConfCaptainGrade.levelup_exps_id.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captaingradelevelupexp")]
	public class ConfCaptainGradeLevelUpExp {
		[ID]
		public int id;
		public int[] levelup_exps;
	}
}
