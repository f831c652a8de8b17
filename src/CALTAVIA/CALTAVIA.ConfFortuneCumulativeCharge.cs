/*
 * A cumulative charge tier: the charge amount to reach and the bonuses granted for it.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunecumulativecharge")]
	public class ConfFortuneCumulativeCharge  : ConfActivityDetails 
	{
		[Currency]
		public int chargeamount;
		public ConfBonus[] bonuses;
	}

}
