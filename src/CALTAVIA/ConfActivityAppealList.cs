/*
 * Groups appeal entries with a refresh interval in seconds that defaults to 60 when absent.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("activityappeallist")]
	public class ConfActivityAppealList {
		public ConfActivityAppeal[] appeals;
		public float refresh_interval_in_seconds = 60f;
	}
}
