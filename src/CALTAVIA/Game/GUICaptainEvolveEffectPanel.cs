/*
 * Fills an effect table for a single captain grade inside another view. Show stores the captain
 * and grade, takes the augite id from the captain's hero, and RefreshContent rebuilds the table
 * and relayouts. Entries are built in the same order as a grade row of the evolve-effect list:
 * skills, then one attribute block, then relations.
 */
using System.Linq;
using CALTAVIA.Unity;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICaptainEvolveEffectPanel : GUIView
    {
       
        public VerticalLayout selfLayout;
        public TableLayout attrs_layout;

        /// <summary>
        /// State written by Show and read by RefreshAttrs; Show must be called before any refresh.
        /// </summary>
        private int captainId;
        private int augiteId = 0;
        private int grade;

        private readonly ListProvider attrs_provider = new ListProvider();

        public void OnInit()
        {

        }

        /// <summary>
        /// augiteId is reset to 0 when the captain has no hero data, so no previous captain's
        /// value is kept.
        /// </summary>
        public void Show(int captainId, int grade)
        {
            this.captainId = captainId;
            this.grade = grade;
            // The hero is looked up by config id; a null hero means the skills are taken from the
            // captain itself.
            DataHero heroData = Bean<HeroMan>.Instance.GetHeroByCfgId(this.captainId);
            augiteId = (heroData != null) ? heroData.augiteCfgId : 0;
            RefreshContent();
        }

        private void RefreshContent()
        {
            RefreshAttrs();
            // Relayout follows the table update so the vertical layout measures the new entries.
            selfLayout.Relayout();
        }

        private void RefreshAttrs()
        {
            using (var ts = TempList<GUICaptainEvolveEffectAttrItem.DataDisplay>.Alloc())
            {
                // A positive augiteId replaces captainId for the skill lookup only; attributes and
                // relations below use captainId.
                using (var captainSkills = Bean<CaptainMan>.Instance.CaptainActiveSkillsForGrade((augiteId > 0) ? augiteId : captainId, grade))  // 被动技能
                {
                    foreach (var skillid in captainSkills)
                    {
                        ts.Add(new GUICaptainEvolveEffectAttrItem.DataDisplay()
                        {
                            captainId = captainId,
                            augiteId = augiteId,
                            grade = grade,

                            skill = skillid,
                        });
                    }
                }


               
                // 属性加成
                ConfCaptainGrade gradeInfo = CaptainTool.GetConfGrade(captainId, grade);
                // The attribute block is added only when the grade config exists and upgrade_attrs
                // is non-empty, as one entry holding the whole array.
                if (gradeInfo != null && gradeInfo.upgrade_attrs != null && gradeInfo.upgrade_attrs.Length > 0)
                {
                    ts.Add(new GUICaptainEvolveEffectAttrItem.DataDisplay()
                    {
                        captainId = captainId,
                        grade = grade,

                        attr_title = gradeInfo.attr_title,
                        attrs = gradeInfo.upgrade_attrs,
                    });
                }

                // 关系
                using (var relations = Bean<CaptainMan>.Instance.CaptainActiveRelationsForGrade(captainId, grade))
                {
                    foreach (var relation in relations)
                    {
                        ts.Add(new GUICaptainEvolveEffectAttrItem.DataDisplay()
                        {
                            captainId = captainId,
                            grade = grade,

                            hero_relation = relation,
                        });
                    }
                }
                 
                // When nothing was found the empty list clears the table.
                attrs_provider.Set(ts.ToList());
                attrs_layout.SetData(attrs_provider);
            }
        }
    }
}
