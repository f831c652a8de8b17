/*
 * Groups the cabins shown on one page with that page's camera index.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factioncabinpage")]
	public class ConfFactionCabinPage
	{
		public ConfFactionCabin[] cabins;
		public int camera_index;
	}
}
