/*
 * A draw-hero award entry: bonuses, a weight, and whether a message is shown for it.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunedrawheroaward")]
	public class ConfFortuneDrawHeroAward : ConfActivityDetails 
	{
		public ConfBonus[] bonuses;
		public int weight;
		public bool isShowMessage;
	}

}
