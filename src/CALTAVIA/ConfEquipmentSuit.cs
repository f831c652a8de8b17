/*
 * Defines an equipment suit: a localized name, optional quality, a qualification and member ids in
 * suit_ids. It also holds conditions, each pairing a need_count with attribute packs.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{

	[System.Serializable]
	[XmlType("equipmentsuit")]
	public class ConfEquipmentSuit
	{
		public int id;

		[Optional]
		public int quality;
		public int qualification;
		[LocaleAttribute()]
		public string name;
		public int[] suit_ids;
		public SuitConditionCount[] conditions;

		[XmlType("condition")]
		public class SuitConditionCount
		{
			public int need_count;
			public ConfCommonAttrSetPack[] suit_attrs;
		}
	}
}
