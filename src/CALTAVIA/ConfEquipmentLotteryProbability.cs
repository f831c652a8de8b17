/*
 * Weighting for a lottery bag: a base weight, a weight delta, and optional SpecialWeight arrays
 * for special times and special intervals.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentlotteryprobability")]
	public class ConfEquipmentLotteryProbability
	{
		[ID]
		public int id;
		public int lottery_bag_id;
		public int base_weight;
		public int weight_delta;
		[Optional]
		public SpecialWeight[] special_times;
		[Optional]
		public SpecialWeight[] special_intervals;
	}
}
