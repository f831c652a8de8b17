/*
 * Strengthen data for one strengthen level: for each qualification, a strengthen_critical value
 * and a single cost.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentstrengthen")]
	public class ConfEquipmentStrengthen
	{
		public int id;
		public int strengthen_lv;
		public StrengthenCost[] strengthen_costs;

		[System.Serializable]
		[XmlType("strengthen_cost")]
		public class StrengthenCost
		{
			public int qualification;
			public int strengthen_critical;
			public ConfCost need_cost;
		}
	}

}
