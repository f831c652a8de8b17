    /*
     * Describes one awaken area: the joints it groups, given as IDs into the joint table, the
     * attribute packs it enhances, an optional bonus and an optional localized tip.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroawakenarea")]
        public class ConfHeroAwakenArea
        {
            [ID]
            public int id;
            [RefID(dict = typeof(ConfHeroAwakenJoint))]
            public int[] jointIDs;
            public ConfCommonAttrSetPack[] enhance_attrs;
            [Optional]
            public ConfBonus area_bonus;
            [Locale][Optional]
            public string tipDesc;
        }
    }
