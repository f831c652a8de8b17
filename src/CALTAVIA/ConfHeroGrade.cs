    /*
     * One hero grade record: the grade number, the IDs of its base and growth attribute rows, its
     * skill IDs, the level it needs, its costs and its attribute packs.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herograde")]
        public class ConfHeroGrade
        {
            public int id;
            public int grade;
            [Locale] public string evolve_info;
            /// <summary>
            /// attr_init_id and attr_growth_id point into the ConfHeroAttributeBase and
            /// ConfHeroAttributeUpgrade tables, the same pair of references that ConfHeroStar
            /// carries.
            /// </summary>
            [RefID(dict = typeof(ConfHeroAttributeBase))] public int attr_init_id;
            [RefID(dict = typeof(ConfHeroAttributeUpgrade))] public int attr_growth_id;
            [RefID(dict = typeof(ConfSkill))] public int ulti_skill;
            [RefID(dict = typeof(ConfSkill))] public int roll_skill;
            [RefID(dict = typeof(ConfSkill))] public int[] cast_skills;
            [RefID(dict = typeof(ConfSkill))][Optional] public int[] innate_skills;
            public int need_lv;
            public ConfCost[] costs;

            /// <summary>
            /// Resolves the localized text through Locale.L on every read.
            /// </summary>
            public string EvolveInfo { get { return Locale.L(evolve_info); } }

            public ConfCommonAttrSetPack[] team_attrs;
            public ConfCommonAttrSetPack[] talent_attrs;
            public ConfCommonAttrSetPack[] personal_attrs;
            [RefID(dict = typeof(ConfSkill))][Optional] public int[] leader_skills;

            [RefID(dict=typeof(ConfSkill))][Optional] public int[] attribute_skills;

            public ConfCommonAttrSetPack[] gradeAttrSetPacks;

        }
    }
