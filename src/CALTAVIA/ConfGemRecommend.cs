/*
 * Recommended gem ids for each level, plus ids listed as strengthen food.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("gemrecommends")]
	public class ConfGemRecommend
	{
		public Recommend[] recommends;
		public int[] strengthen_foods;

		[System.Serializable]
		[XmlType("recommend")]
		public class Recommend
		{
			public int level;
			public int[] gems;
		}

	}
}
