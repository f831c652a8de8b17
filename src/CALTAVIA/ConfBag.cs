/*
 * Bag entry keyed by id, listing the costs to unlock it.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("bag")]
	public class ConfBag {
		[ID]
		public int id;
		public ConfCost[] unlock_costs;
	}
}
