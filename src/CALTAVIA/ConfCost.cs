using System;

namespace CALTAVIA {
	/// <summary>
	/// One cost entry: cost_count of the goods cost_type/cost_id.
	/// </summary>
	[Serializable]
	public partial class ConfCost {
		public EGoodsType cost_type;
		public int cost_id;
		public int cost_count;

		public ConfCost Clone()
		{
			return (ConfCost)MemberwiseClone();
		}

		public static ConfCost CloneConfCost(ConfCost cost)
		{
			return cost == null ? null : cost.Clone();
		}

		/// <summary>
		/// Callers pass the count before the id; currencies leave the id out (0).
		/// </summary>
		public static ConfCost NewConfCost(EGoodsType type, int count, int id = 0)
		{
			return new ConfCost { cost_type = type, cost_id = id, cost_count = count };
		}

		/// <summary>
		/// A copy of cost for times purchases.
		/// </summary>
		public static ConfCost GetCopyedConfCost(ConfCost cost, int times = 1)
		{
			var copy = cost.Clone();
			copy.cost_count = cost.cost_count * times;
			return copy;
		}
	}
}
