/*
 * Reborn costs keyed by captain grade, which serves as the ID here.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captainreborncost")]
	public class ConfCaptainRebornCost {
		[ID]
		public int grade;
		public ConfCost[] costs;
	}
}
