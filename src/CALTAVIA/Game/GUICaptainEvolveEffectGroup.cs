/*
 * Renders one grade row of a captain's evolve-effect list. The row has a header that names the
 * grade as reached or not yet reached, and a nested table of effect entries built from that
 * grade's skills, attribute bonuses and relations. OnItemDataUpdated takes a DisplayData from the
 * list view, sets the header, calls RefreshAttrs, then relayouts so the background height follows
 * the content. When toWish is set, the entries are skipped and only the wish marker shows. In
 * either case the row is darkened while the captain has not reached the grade.
 */
using System.Linq;
using CALTAVIA.Unity;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICaptainEvolveEffectGroup : UILayoutViewItem
    {
        /// <summary>
        /// Row data: captainId and grade choose the row; an augiteId above zero replaces captainId
        /// only for the skill lookup; toWish turns the row into a wish marker with no entries.
        /// </summary>
        public class DisplayData
        {
            public int captainId = 0;
            public int augiteId = 0;
            public int grade = 0;
            public bool toWish = false;
        }

        public UILabel nameLabel;
        public UILabel levelLabel;
        public GameObject wishGo;
        public UIWidget bgRoot;

        public VerticalLayout selfLayout;
        public TableLayout attrs_layout;

        public GameObject darkenRoot;

        /// <summary>
        /// Last data received; RefreshAttrs reads it, so it must be assigned before that call.
        /// </summary>
        private DisplayData itemData;
        /// <summary>
        /// One provider is kept for the item's lifetime; each refresh replaces its contents through
        /// Set.
        /// </summary>
        private readonly ListProvider attrs_provider = new ListProvider();

        protected override void OnStart()
        {

        }

        protected override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            // A null d gives a null itemData and takes the placeholder branch; any other type
            // throws InvalidCastException on the cast.
            itemData = (DisplayData)d;
            if (itemData != null)
            {
                // Both header keys receive the same grade title; only the key changes with whether
                // the grade is reached.
                if (Bean<CaptainMan>.Instance.IsCaptainReachGrade(itemData.captainId, itemData.grade))
                {
                    nameLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.grade.name.active", CaptainTool.CaptainGradeTitle(itemData.grade, true)));
                }
                else
                {
                    nameLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.grade.name.not.active", CaptainTool.CaptainGradeTitle(itemData.grade, true)));
                }

                RefreshAttrs();
            }
            else
            {
                // Placeholder branch: only the header and wish marker are reset, so the table and
                // darken state from earlier data stay as they were.
                nameLabel.SetTextEx("-");
                wishGo.SetActiveEx(false);
            }
            // Relayout must run before GetHeight below, or the background would take the height
            // from the previous content.
            selfLayout.Relayout();
            Widget.UpdateAnchors();

            // Layout height is truncated to int, e.g. 212.7 becomes 212; rows without a background
            // skip this.
            if (bgRoot != null) bgRoot.height = (int)selfLayout.GetHeight();
        }

        private void RefreshAttrs()
        {
            if (itemData != null)
            {
                using (var ts = TempList<GUICaptainEvolveEffectAttrItem.DataDisplay>.Alloc())
                {
                    if (itemData.toWish)
                    {
                        wishGo.SetActiveEx(true);
                    }
                    else
                    {
                        wishGo.SetActiveEx(false);
                        // Skill lookup uses the augite when one is set, e.g. captainId 1001 with
                        // augiteId 0 looks up 1001, with augiteId 2003 looks up 2003; the
                        // attribute and relation lookups below always use captainId.
                        using (var captainSkills = Bean<CaptainMan>.Instance.CaptainActiveSkillsForGrade((itemData.augiteId > 0) ? itemData.augiteId : itemData.captainId, itemData.grade))  // 被动技能
                        {
                            foreach (var skillid in captainSkills)
                            {
                                ts.Add(new GUICaptainEvolveEffectAttrItem.DataDisplay()
                                {
                                    captainId = itemData.captainId,
                                    augiteId = itemData.augiteId,
                                    grade = itemData.grade,

                                    skill = skillid,
                                });
                            }
                        }
                    
                        // 属性加成
                        ConfCaptainGrade gradeInfo = CaptainTool.GetConfGrade(itemData.captainId, itemData.grade);
                        // At most one attribute entry is added, carrying the whole upgrade_attrs
                        // array, and only when the grade config exists and the array is non-empty.
                        if (gradeInfo != null && gradeInfo.upgrade_attrs != null && gradeInfo.upgrade_attrs.Length > 0)
                        {
                            ts.Add(new GUICaptainEvolveEffectAttrItem.DataDisplay()
                            {
                                captainId = itemData.captainId,
                                grade = itemData.grade,

                                attr_title = gradeInfo.attr_title,
                                attrs = gradeInfo.upgrade_attrs,
                            });
                        }

                        // 关系
                        using (var relations = Bean<CaptainMan>.Instance.CaptainActiveRelationsForGrade(itemData.captainId, itemData.grade))
                        {
                            foreach (var relation in relations)
                            {
                                ts.Add(new GUICaptainEvolveEffectAttrItem.DataDisplay()
                                {
                                    captainId = itemData.captainId,
                                    grade = itemData.grade,

                                    hero_relation = relation,
                                });
                            }
                        }
                    }
                    // Entries keep their build order: skills, then the attribute block, then
                    // relations; a wish row passes an empty list, which clears the table.
                    attrs_provider.Set(ts.ToList());
                    attrs_layout.SetData(attrs_provider);
                    // Darkening is applied to wish rows and normal rows alike, whenever the
                    // captain has not reached this grade.
                    darkenRoot.SetDarkenEx(!Bean<CaptainMan>.Instance.IsCaptainReachGrade(itemData.captainId, itemData.grade));
                }
            }
        }
    }
}
