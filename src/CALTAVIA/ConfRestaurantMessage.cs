/*
 * Message strings for each goods type, keyed by that type.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionrestaurantmessage")]
	public class ConfRestaurantMessage
	{
		[Required]
		[ID]
		public EGoodsType type;
		[Required]
		public string[] locale_messages;
	}
}
