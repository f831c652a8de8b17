/*
 * Describes a faction war map by ID, with a localized map name, localized names and a cities list.
 * Each city entry is an int key mapped to a list of ints.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName="factionwarmap")]
	public class ConfFactionWarMap
	{
		[ID]
		public int id;
		[Locale]
		public string mapName;
		[Locale]
		public string[] names;
        public ConfIntListDict[] cities;

    }

    [System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName="intlistdict")]
	public class ConfIntListDict
	{
		public int key;
		public System.Collections.Generic.List<int> values;
	}
}
