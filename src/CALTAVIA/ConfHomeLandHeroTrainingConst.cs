/*
 * Holds one setting, max_slot, with no initializer, so it is 0 if absent.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandherotrainingconst")]
    public class ConfHomeLandHeroTrainingConst
    {
        public int max_slot;
    }
}
