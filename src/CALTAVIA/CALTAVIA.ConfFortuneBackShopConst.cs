/*
 * Back-shop activity constants: the shop duration and the maximum number of accumulated days.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunebackshopconst")]
	public class ConfFortuneBackShopConst : ConfActivityDetails 
	{
		public int shop_duration;
		public int max_accumulation_days;
	}

}
