/*
 * Maps an ID to a recharge rate and a rebate rate, both read from XML as floats.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="channeldirectlyrebate")]
    public class ConfChannelDirectlyRebate
    {
        [ID]
        public int id;
        public float recharge_rate;
        public float rebate_rate;
    }
}
