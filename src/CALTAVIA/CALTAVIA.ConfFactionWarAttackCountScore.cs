/*
 * Pairs an attack count with the score it is worth in faction war.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarattackcountscore")]
    public class ConfFactionWarAttackCountScore
    {
        public int attackCount;
        public int score;
    }
}
