    /*
     * Describes a relation between a hero and a set of IDs of a given HeroRelationType, with
     * attribute tiers that unlock by level. There are two tier lists. When the configured captain
     * reaches the required grade, the captain list replaces the normal one in the generic lookups.
     * Each tier lookup picks the last tier whose need_lv does not exceed the given level.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herorelation")]
        public class ConfHeroRelation
        {
            [Serializable]
            [XmlTypeAttribute("relation_attr")]
            public class RelationAttr
            {
                public int need_lv;
                public ConfCommonAttrSetPack[] attrs;

                /// <summary>
                /// Joins each pack's AttrSetDesc followed by a space, so the result ends in a
                /// space. A missing attrs array yields an empty string.
                /// </summary>
                public string Description
                {
                    get
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        int count = attrs == null ? 0 : attrs.Length;
                        for (int i = 0; i < count; i++)
                        {
                            ConfCommonAttrSetPack attr = attrs[i];
                            sb.AppendFormat("{0} ", attr.AttrSetDesc);
                        }
                        return sb.ToString();
                    }
                }
            }

            [Serializable]
            [XmlTypeAttribute("captain_condition")]
            public class CaptainCondition
            {
                public int captain_id;
                public int grade;
            }

            public enum HeroRelationType
            {
                HRT_HERO = 0,
                HRT_EQUIPMENT = 1,
                HRT_SKILL_BREAKTHROUGH = 2,
                HRT_EIDOLON = 3,
                HRT_TREASURE = 4,
                HRT_GEM = 5,
                HRT_SUPER_WEAPON = 6,
            }

            [ID] public int id;
            public HeroRelationType type;
            [Locale] public string name;
            public int[] ids;
            [Optional] public CaptainCondition captain_condition;

            public string Name { get { return Locale.L(name); } }

            public RelationAttr[] relation_attrs;
            [Optional] public RelationAttr[] capatain_attrs;

            /// <summary>
            /// False when captain_condition is absent. Otherwise it asks CaptainMan whether that
            /// captain has reached the grade, so the answer follows live state.
            /// </summary>
            public bool IsCaptainConditionSatisfied
            {
                get { return captain_condition != null &&
                Bean<CaptainMan>.Instance.IsCaptainReachGrade(captain_condition.captain_id, captain_condition.grade); }
            }

            /// <summary>
            /// Re-evaluated on every access, so each read can call into CaptainMan, including every
            /// loop step in GetAttributeIndex.
            /// </summary>
            public RelationAttr[] ActivedAttrs
            {
                get { return IsCaptainConditionSatisfied ? capatain_attrs : relation_attrs; }
            }

            /// <summary>
            /// Scans from the end and returns the first index whose need_lv &lt;= level. With
            /// need_lv values 1, 5 and 10, level 7 returns 1 and level 0 returns -1.
            /// </summary>
            public int GetAttributeIndex(int level)
            {
                for (int i = ActivedAttrs.Length - 1; i >= 0; i--)
                {
                    RelationAttr attr = ActivedAttrs[i];
                    if (attr.need_lv <= level)
                        return i;
                }
                return -1;
            }

            public string GetAttributeDescription(int level)
            {
                // An index of -1 means no tier is reached, which is reported as an empty
                // description.
                int index = GetAttributeIndex(level);
                if (index < 0)
                    return string.Empty;
                return ActivedAttrs[index].Description;
            }

            /// <summary>
            /// Runs the same scan as GetAttributeIndex, but always over capatain_attrs, whether or
            /// not the captain condition holds.
            /// </summary>
            public int GetCaptainAttributeIndex(int level)
            {
                for (int i = capatain_attrs.Length - 1; i >= 0; i--)
                {
                    RelationAttr attr = capatain_attrs[i];
                    if (attr.need_lv <= level)
                        return i;
                }
                return -1;
            }

            public string GetCaptainAttributeDescription(int level)
            {
                int index = GetCaptainAttributeIndex(level);
                if (index < 0)
                    return string.Empty;
                return capatain_attrs[index].Description;
            }
        }
    }
