/*
 * A back-shop item: a bonus, an optional cost, optional player level and dungeon requirements, and
 * a vipbuycounts array.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunebackshopitem")]
	public class ConfFortuneBackShopItem  : ConfActivityDetails 
	{
		public ConfBonus bonus;
		[Optional]
		public ConfCost cost;
		[Optional]
		public int player_level;
		[Optional]
		public int dungeon_id;
		public int[] vipbuycounts;
	}
}
