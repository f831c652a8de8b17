/*
 * Restaurant constants: a reset time, a seat count of at least one, an invite cooldown, a summon
 * cost and a localized string.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionrestaurantconst")]
	public class ConfFactionRestaurantConst
	{
		[Required]
		public SerializableTimeSpan reset_time;
		[Required]
		[Min(1)]
		public int seat_num;
		[Min(0)]
		public int invite_cooldown;
		[Required]
		public ConfCost summon_cost;

		[LocaleAttribute]
		public string locale;
	}
}
