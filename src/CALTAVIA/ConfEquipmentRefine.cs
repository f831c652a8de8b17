/*
 * Refine data for one refine level, split by qualification. Each entry gives two direct level-up
 * arguments, the experience needed and the cost of one refine.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentrefine")]
	public class ConfEquipmentRefine
	{
		public int id;
		public int refine_lv;
		public RefineCost[] refine_costs;

		[System.Serializable]
		[XmlType("refine_cost")]
		public class RefineCost
		{
			public int qualification;
			public int direct_lv_up_arg1;
			public int direct_lv_up_arg2;
			public int refine_need_exp;
			public ConfCost refine_once_cost;
		}
	}

}
