    /*
     * One restriction row keyed by skill level, with a minimum of 1 per its Min attribute, and
     * paired with a hero level and a hero grade.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroskillleveluprestriction")]
        public class ConfHeroSkillLevelUpRestriction
        {
            [ID][Min(1)] public int skillLevel;
            public int heroLevel;//英雄等级
            public int heroGrade;//英雄阶数
        }
    }
