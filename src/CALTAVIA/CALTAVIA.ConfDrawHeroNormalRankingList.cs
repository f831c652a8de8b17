/*
 * XML type for the normal draw-hero ranking list; it adds nothing to ConfLuckyBoardRankingList.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "drawheronormalrankinglist")]
	public class ConfDrawHeroNormalRankingList : ConfLuckyBoardRankingList 
	{
		
	}
}
