/*
 * Holds three FFColor values for sky, equator and ground ambient lighting, read from XML.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 光照信息
    /// </summary>
    [Serializable]
    [XmlType("ambientcolor")]
    public class ConfAmbientColor
    {
        public FFColor skyColor;
        public FFColor equatorColor;
        public FFColor groundColor;
    }
}
