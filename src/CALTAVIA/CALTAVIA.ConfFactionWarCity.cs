/*
 * A faction war city: id, level annotated Min(1), localized name, sprite icon, a ponitsPerUnitTime
 * figure and an amounts list.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName="factionwarcity")]
	public class ConfFactionWarCity
	{
		public int id;
        [Min(1)]
		public int level;
		[Locale]
		public string cityName;
        [Sprite]
		public string iconPath;
		public int ponitsPerUnitTime;
		public int[] amounts;
	}
}
