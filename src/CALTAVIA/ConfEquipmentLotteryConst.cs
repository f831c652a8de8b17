/*
 * Lottery constants: currency and item costs for single and tenth draws, mustHaveItemId, initial
 * and free draw counts, the free-draw elapse value, and one bonus.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentlotteryconst")]
	public class ConfEquipmentLotteryConst
	{
		public ConfCost cost_once_currency;
		public ConfCost cost_once_item;
		public ConfCost cost_tenth_currency;
		public ConfCost cost_tenth_item;
		public int mustHaveItemId;
		public int init_lottery_count;
		public int free_lottery_elapse;
		public int free_lottery_count;

		public ConfBonus forScrunityBonus;
	}
}
