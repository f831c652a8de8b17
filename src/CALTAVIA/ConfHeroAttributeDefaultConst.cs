    /*
     * Holds the default attribute rows that ConfHeroAttributeBase falls back to when its own rows
     * lack a type.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroattributedefaultconst")]
        public class ConfHeroAttributeDefaultConst
        {
            public ConfAttribute[] attributes;
            /// <summary>
            /// The first matching row wins, and an absent type yields 0, which ends the fallback
            /// chain.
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
        }
    }
