    /*
     * Links a skill ID to a cost table and a constraint table by ID and reads per-level entries
     * from them. Both array properties resolve their table through Config.Get on every access.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroskilllevelup")]
        public class ConfHeroSkillLevelUp
        {
            [ID][RefID(dict=typeof(ConfSkill))] public int skillId;//技能ID

            [RefID(dict=typeof(ConfHeroSkillLeveUpCost))]
            public int costRefId;

            [RefID(dict = typeof(ConfHeroSkillLevelUpConstraint))]
            public int constraintRefId;
            public ConfHeroSkillLeveUpData[] skillDatas
            {
                get { return Config.Get<ConfHeroSkillLeveUpCost>(costRefId).SkillDatas; }
            }
            public ConfHeroSkillLevelUpRestriction[] restrictionDatas
            {
                get { return Config.Get<ConfHeroSkillLevelUpConstraint>(constraintRefId).Restrictions; }
            }

            /// <summary>
            /// Clamps level into 1..Length, so level 0 reads the first row and level 99 reads the
            /// fifth row when there are five.
            /// </summary>
            public ConfHeroSkillLeveUpData GetSkillLevelupData(int level)
            {
                if (skillDatas == null) return null;
                level = Math.Min(Math.Max(1, level), skillDatas.Length);
                return skillDatas[level - 1];
            }

            /// <summary>
            /// Uses the same clamping, but a missing or empty restriction list returns null.
            /// </summary>
            public ConfHeroSkillLevelUpRestriction GetSkillLevelupRestriction(int level)
            {
                if (restrictionDatas == null || restrictionDatas.Length == 0) return null;
                level = Math.Min(Math.Max(1, level), restrictionDatas.Length);
                return restrictionDatas[level - 1];
            }
        }
    }
