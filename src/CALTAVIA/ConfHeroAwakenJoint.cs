    /*
     * Describes one awaken joint: the predecessor joints it lists as IDs in the same table, the
     * level it requires, its costs and the attribute pack it grants.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroawakenjoint")]
        public class ConfHeroAwakenJoint
        {
            [ID]
            public int id;
            [RefID(dict = typeof(ConfHeroAwakenJoint))]
            public int[] preJointIDS;
            public bool operation;
            public int require_level;
            public ConfCost[] costs;
            public ConfCommonAttrSetPack enhance_attr;
        }
    }
