/*
 * Holds one constant, incident_display_count, which stays 2 when the XML omits it.
 */
using System.Xml.Serialization;
using System;


namespace CALTAVIA
{
    [Serializable]
    [XmlType("externalsysconst")]
    public class ConfExternalSysConst
    {
        public int incident_display_count = 2;
    }
}
