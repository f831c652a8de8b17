/*
 * Output per unit time outside cities: one bonus and a points figure.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "factionwarnoncityoutput")]
	public class ConfFactionWarNonCityOutput 
	{
        public ConfBonus bonusPerUnitTime;
        public int pointsPerUnitTime;
	}
}
