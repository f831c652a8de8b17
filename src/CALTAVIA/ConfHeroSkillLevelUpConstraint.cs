    /*
     * Holds the skill level-up restrictions stored under one constraint ID.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("heroskilllevelupconstraint")]
        public class ConfHeroSkillLevelUpConstraint
        {
            private static readonly ConfHeroSkillLevelUpRestriction[] DummyRestrictionData = new ConfHeroSkillLevelUpRestriction[0];

            [ID] public int id;
            [Required] public ConfHeroSkillLevelUpRestriction[] restrictions;
            /// <summary>
            /// Never returns null: a missing list reads as a shared empty array, so callers see
            /// Length 0.
            /// </summary>
            public ConfHeroSkillLevelUpRestriction[] Restrictions
            {
                get { return restrictions ?? DummyRestrictionData; }
            }
        }
    }
