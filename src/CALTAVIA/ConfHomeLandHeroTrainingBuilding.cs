/*
 * Adds no fields; it reuses ConfHomeLandBuildingBase under its own XML type name.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandherotrainingbuilding")]
    public class ConfHomeLandHeroTrainingBuilding : ConfHomeLandBuildingBase
    {
    }
}
