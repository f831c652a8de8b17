/*
 * One row per role level, at least 1: the experience value and the spirit, stamina and hero-point
 * growth and caps for that level, all non-negative.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rolelevelexp")]
    public class ConfRoleLevelExp
    {
        [Min(1)]
        public int level;

        [Min(0)]
        public long exp;

        [Min(0)]
        public int spirit_growth;

        [Min(0)]
        public int spirit_max;

        [Min(0)]
        public int stamina_growth;

        [Min(0)]
        public int stamina_max;

        [Min(0)]
        public int heropoint_max;
    }
}
