/*
 * One entry in an equipment lottery bag: the ConfItem and count, a base weight with optional
 * weight controls, and flags for preview, special animation and vibration.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentlottery")]
	public class ConfEquipmentLottery
	{
		[ID]
		public int id;
		public int lottery_bag_id;
		[RefID(dict = typeof(ConfItem))]
		public int itemId;
		public int count;
		public bool shouldPreShow;
		public int showWeight;
		public bool hasSpecialAnim;
		public int base_weight;
		public bool vibrate_in_lottery;
		[Optional]
		public LotteryWeightControl[] weightControls;
	}
}
