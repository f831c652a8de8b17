/*
 * Star level-up costs for one id, listed per equipment qualification and equipment position, with
 * each entry carrying an array of costs.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentstarlevelup")]
	public class ConfEquipmentStarLevelUp
	{
		public int id;
		public StarLevelUpCost[] strengthen_costs;

		[System.Serializable]
		[XmlType("equip_starlevelup_cost")]
		public class StarLevelUpCost
		{
			public int qualification;
			public ConfItemEquipment.EquipPosition equip_position;
			public ConfCost[] need_cost;
		}
	}
}
