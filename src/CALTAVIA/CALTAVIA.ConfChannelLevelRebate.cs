/*
 * One channel level rebate row: an ID, payment history and role level figures, and the bonuses
 * tied to them.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="channellevelrebate")]
    public class ConfChannelLevelRebate
    {
        [ID]
        public int id;
        public int history_payment;
        public int role_level;
        public ConfBonus[] bonuses;
    }
}
