/*
 * Keyed record pairing an id with one float fight power ratio.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("skillfightpowerratio")]
    public class ConfSkillFightPowerRatio
    {
        [ID]
        public int id;
        public float ratio;
    }
}
