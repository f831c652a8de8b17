/*
 * One alchemy entry: basic costs, optional special and protect costs, attribute packs, rebirth
 * bonuses, basic and special rates, the failed_down_to level and an optional localized
 * description.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentalchemy")]
	public class ConfEquipmentAlchemy
	{
		public int id;
		public ConfCost[] basic_costs;
		[Optional]
		public ConfCost special_cost;
		[Optional]
		public ConfCost protect_cost;
		public ConfCommonAttrSetPack[] attrs;
		public ConfBonus[] reborn_bonuses;
		public int failed_down_to;
		public int basic_rate;
		public int special_rate;

		[LocaleAttribute()]
		[Optional]
		public string desc;
	}

}
