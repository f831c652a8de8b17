/*
 * Adds no fields; it reuses ConfHomeLandBuildingBase under the homelandblackshopbuilding XML type
 * name.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandblackshopbuilding")]
    public class ConfHomeLandBlackShopBuilding : ConfHomeLandBuildingBase
    {
    }
}
