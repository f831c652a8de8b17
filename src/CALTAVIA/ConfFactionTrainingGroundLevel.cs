/*
 * For each training ground level: assist commit and accept limits, a slot count and the experience
 * gain.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factiontraininggroundlevel")]
	public class ConfFactionTrainingGroundLevel
	{
		[ID]
		public int level;
		public int commit_assist_limit;
		public int accept_assist_limit;
		public int training_slot_count;
		public float exp_gain;
	}
}
