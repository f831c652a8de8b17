    /*
     * Holds one hero's base attribute rows, loaded under the heroattributebase XML type, and reads
     * them by attribute type. Any type missing here is taken from the shared default constant
     * table instead.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroattributebase")]
        public class ConfHeroAttributeBase
        {
            [ID] public int id;
            public ConfAttribute[] attributes;
            /// <summary>
            /// Returns the value of the first row whose type matches, scanning in array order. With
            /// no match it asks Config.heroattributedefaultconst, so a base row only needs the
            /// attributes that differ from the defaults. The three shortcut properties below repeat
            /// this scan on every read.
            /// </summary>
            public double GetAttribute(AttributeType type)
            {
                foreach (var attr in attributes)
                {
                    if (attr.attribute_type == type)
                        return attr.value;
                }

                return Config.heroattributedefaultconst.GetAttribute(type);
            }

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
