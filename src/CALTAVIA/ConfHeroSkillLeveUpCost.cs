    /*
     * Holds an ordered array of skill level-up data rows under one ID. ConfHeroSkillLevelUp reads
     * it by level, with entry 0 used for level 1.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroskillleveupcost")]
        public class ConfHeroSkillLeveUpCost
        {
            [ID] public int id;

            [Required]
            public ConfHeroSkillLeveUpData[] skillDatas;
            public ConfHeroSkillLeveUpData[] SkillDatas
            {
                get { return skillDatas; }
            }
        }
    }
