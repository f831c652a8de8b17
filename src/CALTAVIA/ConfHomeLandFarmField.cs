/*
 * Declares the homelandfarmfield XML type with no fields of its own.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandfarmfield")]
    public class ConfHomeLandFarmField
    {
    }
}
