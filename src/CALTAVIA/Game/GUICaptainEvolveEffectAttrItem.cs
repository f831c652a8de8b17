/*
 * List row for one captain evolve effect, drawn either as an attribute block or a skill block.
 * Priority is fixed: attrs if non-null, otherwise a hero relation if positive, otherwise a skill
 * if positive; attributes and relations share attrGo. For skills, a grade-strengthen skill from
 * CaptainMan replaces the base skill when one exists, changing the title and extra line. After
 * filling, the layout and anchors are updated so the row fits its visible block.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainEvolveEffectAttrItem : UIListItem
    {
        public GameObject attrGo;
        public UILabel attrTitleLabel;
        public UILabel attrDescLabel;

        public GameObject skillGo;
        public UILabel skillTitleLabel;
        public UILabel skillDescLabel;
        public UILabel skillExtraDescLabel;
        public UISprite skillIcon;

        public VerticalLayout selfLayout;

        /// <summary>
        /// One effect entry; when several of attrs, hero_relation and skill are set, only the first
        /// in priority order is shown.
        /// </summary>
        public class DataDisplay
        {
            public int captainId;
            public int augiteId;
            public int grade;
            public ConfCommonAttrSetPack[] attrs = null;
            public string attr_title;
            public int skill = 0;
            public int hero_relation=0;

            /// <summary>
            /// Uses augiteId when positive, otherwise captainId; e.g. augiteId 0 and captainId 1001
            /// gives 1001.
            /// </summary>
            public int GetAugiteId()
            {
                return (augiteId > 0) ? augiteId : captainId;
            }
        }

        public override bool IsRightItemForData(object d)
        {
            return d is DataDisplay;
        }

        public override void OnItemDataUpdated(int index , object d)
        {
            base.OnItemDataUpdated(index , d);
            // IsRightItemForData admits only DataDisplay, so the direct cast matches; a null value
            // passes the cast and skips to relayout.
            DataDisplay dd = (DataDisplay)d;
            if(dd != null)
            {
                if(dd.attrs != null)
                {
                    attrGo.SetActiveEx(true);
                    skillGo.SetActiveEx(false);
                    // An empty title falls back to the default attribute title key.
                    if(string.IsNullOrEmpty(dd.attr_title))
                        attrTitleLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.group.item.attr.title"));
                    else
                        attrTitleLabel.SetTextEx(Locale.L(dd.attr_title));
                    attrDescLabel.SetTextEx(AttributesTool.FormatCommonAttrSetPackDesc(dd.attrs , false , "  " , 1));
                }
                else if (dd.hero_relation > 0)
                {
                    attrGo.SetActiveEx(true);
                    skillGo.SetActiveEx(false);
                    ConfHeroRelation relConf = Config.Get<ConfHeroRelation>(dd.hero_relation);
                    if (relConf != null)
                    {
                        attrTitleLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.group.item.relation.title"));
                        attrDescLabel.SetTextEx(CaptainTool.FormatHeroRelationDesc(relConf.id));
                    }
                    else
                    {
                        // A missing relation config still gets the title, with a dashed line as
                        // its description.
                        attrTitleLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.group.item.relation.title"));
                        attrDescLabel.SetTextEx("----------------------------------");
                    }
                }
                else if(dd.skill > 0)
                {
                    attrGo.SetActiveEx(false);
                    skillGo.SetActiveEx(true);
                    // A positive strengthen skill for this grade replaces dd.skill: sID 0 falls
                    // back to dd.skill.
                    int sID = Bean<CaptainMan>.Instance.GetCaptainGradeSkillStrengthSkill(dd.GetAugiteId() , dd.grade);
                    int theSid = sID > 0 ? sID : dd.skill;
                    
                    ConfSkill sConf = Config.Get<ConfSkill>(theSid);
                    if(sConf != null)
                    {
                        string sr_desc="";
                        string bomb_desc="";
                        skillIcon.SetSpriteEx(sConf.icon_path);
                        // Title has three forms: strengthened skill, leader skill, or plain name.
                        // A leader skill uses the hero's initial leader skill name when present,
                        // taking sr_desc from that skill and bomb_desc from the captain leader
                        // skill.
                        if(sID > 0)
                        {
                            skillTitleLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.group.item.skill.strengthen.title", sConf.Name));
                        }
                        else if(sConf.skill_type == SkillType.LeaderSkill)
                        {
                            ConfHero hConf = Config.Get<ConfHero>(dd.GetAugiteId());
                            string temp = sConf.Name;
                            if(hConf != null)
                            {
                                ConfSkill initConf = hConf.InitialLeaderSkillConf;
                                if(initConf != null)
                                {
                                    temp = initConf.Name;
                                    sr_desc = initConf.Description;
                                }
                                ConfSkill capConf = hConf.CaptainLeaderSkillConf;
                                if(capConf != null)
                                {
                                    bomb_desc = capConf.Description;
                                }
                            }
                            skillTitleLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.group.item.skill.leader.title" , temp));
                        }
                        else
                        {
                            skillTitleLabel.SetTextEx(sConf.Name);
                        }
                        // A description needs the hero found by captainId; otherwise "-". Leader
                        // skills show sr_desc, which stays empty when the hero config or initial
                        // skill is missing.
                        DataHero h = Bean<HeroMan>.Instance.GetHeroByCfgId(dd.captainId, true);
                        if(h!=null)
                        {
                            if(sConf.skill_type == SkillType.LeaderSkill)
                                skillDescLabel.SetTextEx(sr_desc);
                            else
                                skillDescLabel.SetTextEx(HeroUtils.GetSkillDesc(sConf.id , h , h.GetSkillLevelById(sConf.id) , false));
                        }
                        else
                            skillDescLabel.SetTextEx("-");
                        // A strengthened skill with a captain effect shows it in yellow. Otherwise
                        // a leader skill whose captain version has a description shows the change
                        // line. bomb_desc only decides whether that line appears; its text comes
                        // from sConf.Description.
                        if(sID > 0 && !string.IsNullOrEmpty(sConf.captain_effect_desc))
                        {
                            skillExtraDescLabel.SetTextEx(sConf.CaptainEffectDescription , Color.yellow);
                            skillExtraDescLabel.SetActiveEx(true);
                        }
                        else
                        {
                            if(sConf.skill_type == SkillType.LeaderSkill && !string.IsNullOrEmpty(bomb_desc))
                            {
                                skillExtraDescLabel.SetTextEx(Locale.L("ui.captain.evolve.effect.show.group.item.skill.leader.change" , sConf.Description));
                                skillExtraDescLabel.SetActiveEx(true);
                            }
                            else
                            {
                                skillExtraDescLabel.SetActiveEx(false);
                            }
                        }
                    }
                    else
                    {
                        // No skill config: icon cleared, dashes shown, extra line hidden.
                        skillIcon.SetSpriteEx(null);
                        skillTitleLabel.SetTextEx("-");
                        skillDescLabel.SetTextEx("-");
                        skillExtraDescLabel.SetActiveEx(false);
                    }
                }
            }
            // Runs on every update, including null data, so the row height matches whichever block
            // is active.
            selfLayout.Relayout();
            Widget.UpdateAnchors();
        }
        private readonly ListProvider provider = new ListProvider();
    }
}
