/*
 * One channel recharge rebate row keyed by ID, pairing payment history and a recharge figure with
 * bonuses.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="channelrechargerebate")]
    public class ConfChannelRechargeRebate
    {
        [ID]
        public int id;
        public int history_payment;
        public int recharge;
        public ConfBonus[] bonuses;
    }
}
