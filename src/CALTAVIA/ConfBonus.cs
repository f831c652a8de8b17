using System;

namespace CALTAVIA {
	/// <summary>
	/// One reward entry: bonus_count of the goods bonus_type/bonus_id.
	/// </summary>
	[Serializable]
	public partial class ConfBonus {
		public EGoodsType bonus_type;
		public int bonus_id;
		public int bonus_count;
		public int up_float;
		public bool highlight;

		public ConfBonus Clone()
		{
			return (ConfBonus)MemberwiseClone();
		}
	}
}
