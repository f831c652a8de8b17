    /*
     * Holds the attribute packs stored for one star record, keyed by id.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herostarattr")]
        public class ConfHeroStarAttr
        {
            public int id;
            public ConfCommonAttrSetPack[] star_attrs;
        }
    }
