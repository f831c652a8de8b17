    /*
     * Holds one hero's growth attribute rows and looks them up by attribute type. Unlike the base
     * table, a missing type reads as 0 and does not fall back to shared defaults.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroattributeupgrade")]
        public class ConfHeroAttributeUpgrade
        {
            [ID] public int id;
            public ConfAttribute[] attributes;
            /// <summary>
            /// Scans in array order and returns the first match, so when types are duplicated the
            /// earlier row wins.
            /// </summary>
            public double GetAttribute(AttributeType type)
            {
                foreach (var attr in attributes)
                {
                    if (attr.attribute_type == type)
                        return attr.value;
                }

                return 0;
            }

            /// <summary>
            /// Each shortcut property repeats the linear scan on every read.
            /// </summary>
            public double physic_attack_abs
            {
                get { return GetAttribute(AttributeType.PHYSIC_ATTACK_ABS); }
            }

            public double physic_defence_abs
            {
                get { return GetAttribute(AttributeType.PHYSIC_DEFENCE_ABS); }
            }

            public double hp
            {
                get { return GetAttribute(AttributeType.HP); }
            }
        }
    }
