namespace CALTAVIA
{
	/// <summary>
	/// 背包编号类型
	/// </summary>
	public enum BagType
	{
		/// <summary>
		/// Bag numbers start at 1 and match stored item locations; never renumber.
		/// </summary>
		MAIN_PACK = 1,			//背包
		MAGICSTONE_PACK = 2,		//魔石包裹
		MAGICSTONE_FRAGMENT_PACK = 3, //碎片包裹
		MAGIC_PACK = 4,           //魔能石包裹
		EQUIPMENT_PACK = 5,            //装备包裹
		TREASURE_PACK = 6,           //宝物包裹
		CHANGE_CARD_PACK = 7,        //千变相包裹
		GEM_PACK = 8,				//宝石包裹
		FEATURE = 9, //神器包裹
		SUPERWEAPON = 10, //神兵包裹
		HOMELAND = 11, //家园材料
	};
}
