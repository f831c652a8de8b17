/*
 * Holds channel rebate constants: a recharge minimum and maximum, plus a list of channel ids.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "channelrebateconst")]
	public class ConfChannelRebateConst 
	{
        public int recharge_min;
        public int recharge_max;

        public int[] channels;
	}
}
