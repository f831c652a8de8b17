using System;
using System.Xml.Serialization;
using ME;

namespace CALTAVIA
{
    /// <summary>
    /// Slot limit for pet training.
    /// </summary>
    [Serializable]
    [XmlType("homelandpettrainingconst")]
    public class ConfHomeLandPetTrainingConst
    {
        public int max_slot;
    }
}
