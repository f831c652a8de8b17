/*
 * Explore constants: gather income per minute, a match cooldown in seconds, and a matched safe
 * time.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
    [System.Serializable]
	[XmlType("exploreconst")]
	public class ConfExploreConst {
		public float gather_income_per_minute;
		public long match_cooldown_seconds;
		public long matched_safe_time;
	}
}
