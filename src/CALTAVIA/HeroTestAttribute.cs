    /*
     * One custom attribute for a test hero: a RealAttributeType and the double value set for it.
     */
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [XmlTypeAttribute("testattribute")]
        public class HeroTestAttribute
        {
            public RealAttributeType type;
            public double value;
        }
    }
