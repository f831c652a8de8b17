    /*
     * Pairs an attribute set ID with min_value and max_value bounds. Unlike the other records
     * here, it carries no XmlType or Serializable attribute.
     */
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        public class ConfHeroPotentialAttributePack
        {
            [RefID(dict = typeof(ConfAttributeSet))]
            public int attrset_id;
            
            public int max_value;
            
            public int min_value;

        }
    }
