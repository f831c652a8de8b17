/*
 * Links a faction war group type to the bonuses configured for it.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwargroup")]
    public class ConfFactionWarGroup
    {
        public FactionWarGroupType groupType;
        public ConfBonus[] bonuses;
    }
}
