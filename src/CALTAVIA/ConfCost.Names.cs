namespace CALTAVIA {
	/// <summary>
	/// The names of the goods this cost entry is about, as ItemMan gives them.
	/// </summary>
	public partial class ConfCost {
		/// <summary>
		/// The goods' name in its quality colour.
		/// </summary>
		public string NameWithColor
		{
			get { return Bean<ItemMan>.Instance.GoodsName(cost_type, cost_id); }
		}
	}
}
