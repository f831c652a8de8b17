    /*
     * Describes one fashion strengthen level: its costs and its optional talent and personal
     * attribute packs. Each property returns the configured array, or a per-instance fallback when
     * the field is null.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herofashionstrengthen")]
        public class ConfHeroFashionStrengthen
        {
            public int id;
            [Required] public ConfCost[] costs;
            [Optional] public ConfCommonAttrSetPack[] talent_attrs;
            [Optional] public ConfCommonAttrSetPack[] personal_attrs;

            private ConfCost[] DummyCosts = new ConfCost[0];
            private ConfCommonAttrSetPack[] DummyTalentAttrs = new ConfCommonAttrSetPack[0];
            /// <summary>
            /// This fallback holds three placeholder packs with attrset_id -1 and count 0, so code
            /// that reads three personal slots still gets entries when none are configured.
            /// </summary>
            private ConfCommonAttrSetPack[] DummyPersonalAttrs = new ConfCommonAttrSetPack[3] { 
                new ConfCommonAttrSetPack{ attrset_id = -1, attrset_count = 0, }, 
                new ConfCommonAttrSetPack{ attrset_id = -1, attrset_count = 0, }, 
                new ConfCommonAttrSetPack{ attrset_id = -1, attrset_count = 0, } };

            public ConfCost[] Costs
            {
                get { return costs ?? DummyCosts; }
            }
            public ConfCommonAttrSetPack[] TalentAttrs
            {
                get { return talent_attrs ?? DummyTalentAttrs; }
            }
            public ConfCommonAttrSetPack[] PersonalAttrs
            {
                get { return personal_attrs ?? DummyPersonalAttrs; }
            }

            /// <summary>
            /// ConfHeroFashion.GetConfStrengthen returns this for out-of-range levels. All its
            /// fields are null, so every property serves its fallback.
            /// </summary>
            public static readonly ConfHeroFashionStrengthen Dummy = new ConfHeroFashionStrengthen
            {
                id = -1,
                costs = null,
                talent_attrs = null,
                personal_attrs = null,
            };
        }
    }
