/*
 * One cabin: its functionality, an icon sprite, and an optional localized display name and
 * business hours.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factioncabin")]
	public class ConfFactionCabin
	{
		public FactionCabinFunctionality funtionality;
		[Sprite]
		public string icon_sprite;
		[Optional][LocaleAttribute()]
		public string display_name;
		[Optional][LocaleAttribute()]
		public string business_hour;
	}
}
