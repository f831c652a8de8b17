/*
 * XML type for the elite draw-hero ranking list; it adds nothing to ConfLuckyBoardRankingList.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "drawheroeliterankinglist")]
	public class ConfDrawHeroEliteRankingList : ConfLuckyBoardRankingList
	{

	}
}
