    /*
     * One hero star record: its qualification value, the IDs of its base and growth attribute
     * rows, an optional robotAttrId and its costs.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herostar")]
        public class ConfHeroStar
        {
            public int id;
            public int qualification;
            [RefID(dict = typeof(ConfHeroAttributeBase), ignoreZero = false)] public int attr_init_id;
            [RefID(dict = typeof(ConfHeroAttributeUpgrade), ignoreZero = false)] public int attr_growth_id;
            [Optional] public int robotAttrId;
            public ConfCost[] costs;
        }
    }
