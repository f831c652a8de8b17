/*
 * Pairs a bug type with a date window and tests whether a given time lies inside it.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("bugreport")]
	public class ConfBugReport {
		public BugType type;
		public DateTime begin_time;
		public DateTime end_time;

		/// <summary>
		/// Converts both dates with TimeUtil.DateToCTime and compares inclusively, so a time equal
		/// to begin or end counts as inside.
		/// </summary>
		public bool IsInValidateTime (long curTimeInSec) {
			long begin = TimeUtil.DateToCTime (begin_time);
			long end = TimeUtil.DateToCTime (end_time);
			return begin <= curTimeInSec && curTimeInSec <= end;
		}
	}
}
