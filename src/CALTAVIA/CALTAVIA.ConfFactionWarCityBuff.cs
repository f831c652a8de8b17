/*
 * Extends ConfItem with a faction war city buff type, read from XML.
 */
using System;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarcitybuff")]
    public class ConfFactionWarCityBuff : ConfItem
    {
        public FactionWarCityBuffType BuffType;
    }
}
