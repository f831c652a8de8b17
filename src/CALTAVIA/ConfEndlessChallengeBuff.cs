/*
 * Reads an endless-challenge buff row and turns the first attribute change of the referenced
 * ConfBuff into a whole-number percentage. Des formats that percentage and SumValues totals it
 * over a list of ids.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("endlesschallengebuff")]
	public class ConfEndlessChallengeBuff
	{
		[ID]
		public int id;
		public Type type;
		[RefID(dict = typeof(ConfBuff))]
		public int buff_id;
		[Sprite]
		public string buffIcon;
		public int star_cost;

		public ConfBuff Buff { get { return Config.Get<ConfBuff>(this.buff_id, true); } }
		public int GetValue()
		{
			if (Buff != null)
			{
				// The absolute and relative changes are added, scaled by 100 and truncated toward
				// zero. For example, 0.25 gives 25 and 0.125 gives 12.
				var value = (Buff.attribute1_change_absolute + Buff.attribute1_change_relative) * 100f;
				return (int)value;
			}
			return 0;
		}
		public string Name { get { return Buff == null ? null : Buff.Name; } }
		public string Des { get { return string.Format("{0}%", this.GetValue()); } }
		public RealAttributeType BuffType { get { return Buff == null ? 0 : Buff.attribute1; } }

		public enum Type
		{
			Low,
			Mid,
			High
		}

		public static int SumValues(System.Collections.Generic.List<int> ids)
		{
			int result = 0;
			// A null list yields 0. Ids with no entry add 0, and a repeated id is counted each
			// time it appears.
			for (int i = 0; ids != null && i < ids.Count; i++)
			{
				var conf = Config.Get<ConfEndlessChallengeBuff>(ids[i], true);
				result += (conf != null ? conf.GetValue() : 0);
			}
			return result;
		}
	}
}
