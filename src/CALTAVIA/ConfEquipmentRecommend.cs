/*
 * Lists recommended equipment ids by level, as an array of level and equipment-id pairs.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("equipmentrecommends")]
	public class ConfEquipmentRecommend
	{
		public Recommend[] recommends;

		[System.Serializable]
		[XmlType("recommend")]
		public class Recommend
		{
			public int level;
			public int[] equipments;
		}

	}
}
