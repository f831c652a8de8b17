/*
 * Defence loss rules for one player money range. Each loss pairs a difference range with a float
 * loss parameter.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("exploredefenceloss")]
	public class ConfExploreDefenceLoss {

		[ID]
		public int id;
		public Metadata.Range player_money_amount;
		public ConfRangeLossParam[] losses;

		[System.Serializable]
		[XmlType("range_loss_param_pair")]
		public class ConfRangeLossParam {
			public Metadata.Range interval_difference;
			public float loss_param;
		}
	}
}
