/*
 * Lists the pages of faction cabins used by the aircraft display.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionaircraftdisplay")]
	public class ConfFactionAircraftDisplay
	{
		public ConfFactionCabinPage[] pages;
	}
}
