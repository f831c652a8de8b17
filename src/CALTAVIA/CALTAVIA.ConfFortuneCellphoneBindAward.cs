/*
 * Bonuses granted by the cellphone bind activity; extends ConfActivityDetails.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "fortunecellphonebindaward")]
	public class ConfFortuneCellphoneBindAward : ConfActivityDetails
	{
		public ConfBonus[] bonuses;
	}

}
