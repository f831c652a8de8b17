namespace CALTAVIA {
	/// <summary>
	/// The names of the goods this reward entry is about, as ItemMan gives them.
	/// </summary>
	public partial class ConfBonus {
		/// <summary>
		/// The goods' name in its quality colour.
		/// </summary>
		public string NameWithColor
		{
			get { return Bean<ItemMan>.Instance.GoodsName(bonus_type, bonus_id); }
		}

		public string Name
		{
			get { return Bean<ItemMan>.Instance.GoodsNameWithoutColor(bonus_type, bonus_id); }
		}

		public string Description
		{
			get { return Bean<ItemMan>.Instance.GoodsDesc(bonus_type, bonus_id, bonus_count); }
		}
	}
}
