/*
 * A faction war area: its type and name, an open delay counted from war launch, and the map ids it
 * covers.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwararea")]
    public class ConfFactionWarArea
    {
        public FactionWarAreaType areaType;
        public string areaName;
        public SerializableTimeSpan openTimeAfterWarLaunched;
        public int[] mapIds;
    }
}
