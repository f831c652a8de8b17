/*
 * Maps an attack count, used as the ID, to the cost it requires.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarattackcountcost")]
    public class ConfFactionWarAttackCountCost
    {
        [ID]
        public int attackCount;
        public ConfCost cost;
    }
}
