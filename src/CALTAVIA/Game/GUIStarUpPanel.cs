/*
 * A result panel that three command classes share: hero evolution, hero star-up and pet star-up.
 * The window forwards each lifecycle hook (preload, first show, show, refresh, hide, destroy) to
 * the command it currently holds. The command fills the panel through the public setters, which
 * are grouped by screen area: left bottom, right top, right middle and right bottom. On show, each
 * command loads the HeroSceneModel scene and registers an effect-sequence callback. A small state
 * counter, driven by bits of the dead-item flag, hides and re-shows the model before the content
 * panel appears; on hide the callback is removed and the scene is unloaded. The first-show setup
 * runs once per command ID until OnHide clears lastCmdID.
 */
using CALTAVIA.Unity;
using LuaInterface;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIStarUpPanel : GUIWindow
    {
        /// <summary>
        /// Root of the info panels. Every command hides it while the effect sequence plays and
        /// shows it again afterward.
        /// </summary>
        public GameObject contentHolder;
        /// <summary>
        /// Background click target bound to OnClickLockBack in OnInit. The star-up commands turn it
        /// off on show and back on after a delay.
        /// </summary>
        public GameObject bgClick;

        public UISprite leftBottomIcon;
        public UILabel leftBottomLabel;
        /// <summary>
        /// Status switch keyed by the total star count as a string, for example "4" or "5". It is
        /// set together with the visible star count.
        /// </summary>
        public UITransformStatus leftBottomStar;
        public UISpriteArray leftBottomStarArray;

        public UITransformStatus rightTopTitle;
        public UISprite rightTopBallLeft;
        public UISprite rightTopBallRight;
        public UILabel rightTopBallLabelLeft;
        public UILabel rightTopBallLabelRight;

        public UITransformStatus rightMiddleStar;
        public UISpriteArray rightMiddleStarArray;
        public UITransformStatus rightMiddleInfo;
        /// <summary>
        /// Before/after attribute rows. The star-up commands write index 0 for attack, 1 for
        /// defence and 2 for hp.
        /// </summary>
        public GUISpriteBetweenLabels[] attrs1;
        /// <summary>
        /// Plain text lines that hero evolution fills by index.
        /// </summary>
        public UILabel[] attrs2;

        public UILabel rightBottomInfoLabel;
        public UILabel rightBottomTitleLabel;
        public UILabel rightBottomAttr;
        public UIUnifiedIcon rightBottomIcon;

        /// <summary>
        /// ID of the command whose first-show setup last ran. It is compared in FirstBeforeShow and
        /// reset in OnHide.
        /// </summary>
        CmdID lastCmdID;

        /// <summary>
        /// Fetched from the base window on every access rather than cached, so each hook talks to
        /// whichever command is current.
        /// </summary>
        ICmd Command { get { return GetCmd<CmdBase>(); } }

        protected override void FirstBeforeShow()
        {
            var cmd = Command as CmdBase;
            // Returns early when there is no command, or when this same command ID has already run
            // its setup, so the setup is not repeated while the panel stays up.
            if (cmd == null || cmd.ID == lastCmdID)
                return;
            lastCmdID = cmd.ID;
            OnFirstBeforeShow();
        }

        protected override void OnInit()
        {
            UIEventUtils.OnClick(bgClick, OnClickLockBack);
        }

        /// <summary>
        /// Each command adds the HeroSceneModel bundles for the Hero situation to ops here, before
        /// the window shows.
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops)
        {
            Command.OnPreloadBeforeShow(ops);
        }

        protected override void OnFirstBeforeShow()
        {
            Command.OnFirstBeforeShow(this);
        }

        protected override void OnShow()
        {
            Command.OnShow();
        }

        protected override void OnRefresh()
        {
            Command.OnRefresh();
        }

        protected override void OnHide()
        {
            // Clearing the ID makes the next FirstBeforeShow run the setup again, even for a
            // command with the same ID.
            lastCmdID = CmdID.CmdNone;
            Command.OnHide();
        }

        protected override void OnBeforeDestroy()
        {
            // Only this hook checks the command for null before forwarding.
            if (Command != null)
                Command.OnBeforeDestroy();
        }

        public void SetContentGameObjectVisible(bool visible)
        {
            contentHolder.SetActiveEx(visible);
        }

        public void SetLeftBottomLabel(string text)
        {
            leftBottomLabel.SetTextEx(text);
        }

        public void SetLeftBottomIcon(string sp)
        {
            leftBottomIcon.SetSpriteEx(sp);
        }

        public void SetLeftBottomIconVisible(bool visible)
        {
            leftBottomIcon.SetActiveEx(visible);
        }

        public void SetLeftBottomStarProgress(int count)
        {
            leftBottomStarArray.SetVisibleCount(count);
        }

        /// <summary>
        /// count sets how many star sprites are visible, and totalCount picks the status variant.
        /// For example, (3, 4) shows three stars and switches leftBottomStar to status "4".
        /// </summary>
        public void SetLeftBottomStarProgress(int count, int totalCount)
        {
            leftBottomStarArray.SetVisibleCount(count);
            leftBottomStar.SetStatus(totalCount.ToString(), true);
        }

        public void SetLeftBottomStarSprite(string sp)
        {
            leftBottomStarArray.SetSprite(sp);
        }

        /// <summary>
        /// type selects the layout: 1 for hero evolution, 2 for hero star-up, 3 for pet star-up.
        /// Any other value changes nothing.
        /// </summary>
        public void SetStarCountAndSprite(int type, int star)
        {
            switch (type)
            {
                case 1://英雄进化--进化时星级2
                    {
                        // The star maps to a quality, the quality maps to a star sprite, and the
                        // star maps to the displayed count. That count is drawn against a total of
                        // 4.
                        int quality = Config.heroconst.GetHeroQualityByStar(star);
                        int count = Config.heroconst.GetHeroStarDisplayCount(star);
                        string sp = Config.heroconst.GetHeroStarByQuality(quality, true);

                        SetLeftBottomStarSprite(sp);
                        SetLeftBottomStarProgress(count, 4);

                        // Puts the right-middle stars in status "0" with none visible.
                        SetRightMiddleStarProgress(0, 0);//进化时不显示star
                    }
                    break;
                case 2://英雄升星--升星时星级1
                    {
                        int quality = Config.heroconst.GetHeroQualityByStar(star);
                        int count = Config.heroconst.GetHeroStarDisplayCount(star);
                        string sp = Config.heroconst.GetHeroStarByQuality(quality, true);

                        SetLeftBottomStarSprite(sp);
                        SetLeftBottomStarProgress(count, 4);

                        SetRightMiddleStarSprite(sp);
                        SetRightMiddleStarProgress(count, 4);
                    }
                    break;
                case 3://宠物升星
                    {
                        // Pet stars use the raw star value as the count, with the sprite for
                        // quality 7 and a total of 5 on both star rows.
                        int count = star;
                        string sp = Config.heroconst.GetHeroStarByQuality(7, true);

                        SetLeftBottomStarSprite(sp);
                        SetLeftBottomStarProgress(count, 5);

                        SetRightMiddleStarSprite(sp);
                        SetRightMiddleStarProgress(count, 5);
                    }
                    break;
            }
        }

        public void SetRightTopTitleStatus(int type)
        {
            rightTopTitle.SetStatus(type.ToString(), true);
        }

        /// <summary>
        /// true targets the left ball and false the right. Hero star-up puts the quality before the
        /// step on the left and the quality after it on the right.
        /// </summary>
        public void SetRightTopBallColor(bool leftOrRight, Color col)
        {
            if (leftOrRight)
                rightTopBallLeft.SetColorEx(col);
            else
                rightTopBallRight.SetColorEx(col);
        }

        public void SetRightTopBallText(bool leftOrRight, string text)
        {
            if (leftOrRight)
                rightTopBallLabelLeft.SetTextEx(text);
            else
                rightTopBallLabelRight.SetTextEx(text);
        }

        public void SetRightMiddleStarProgress(int count, int totalCount)
        {
            rightMiddleStarArray.SetVisibleCount(count);
            rightMiddleStar.SetStatus(totalCount.ToString(), true);
        }

        public void SetRightMiddleStarSprite(string sp)
        {
            rightMiddleStarArray.SetSprite(sp);
        }

        public void SetRightMiddleInfoStatus(int type)
        {
            rightMiddleInfo.SetStatus(type.ToString(), true);
        }

        /// <summary>
        /// An index outside attrs1 is ignored instead of throwing.
        /// </summary>
        public void SetRightMiddleAttr(string title, string strLeft, string strRight, int index)
        {
            if (index < 0 || index >= attrs1.Length)
                return;
            GUISpriteBetweenLabels attr = attrs1[index];
            attr.SetTitle(title);
            attr.SetOldVal(strLeft);
            attr.SetNewVal(strRight);
        }

        public void SetRightMiddleLabel(string text, int index)
        {
            if (index < 0 || index >= attrs2.Length)
                return;
            UILabel lab = attrs2[index];
            lab.SetTextEx(text);
        }

        /// <summary>
        /// Clears the text of every label at index count and above; labels below count keep what
        /// SetRightMiddleLabel wrote. For example, with 5 labels and count 2, indices 2 to 4 are
        /// cleared.
        /// </summary>
        public void SetRightMiddleLabelVisible(int count)
        {
            for (int i = 0; i < attrs2.Length; i++)
            {
                if (i >= count)
                    attrs2[i].SetTextEx(null);
            }
        }

        public void SetRightBottomLabelText(string text)
        {
            rightBottomInfoLabel.SetTextEx(text);
        }

        public void SetRightBottomTitleText(string text)
        {
            rightBottomTitleLabel.SetTextEx(text);
        }

        public void SetRightBottomAttr(string text)
        {
            rightBottomAttr.SetTextEx(text);
        }

        #region 英雄进化

        /// <summary>
        /// Hero evolution: shows the hero model, plays effect sequence 1, and reveals the content
        /// with the evolution info once the sequence has advanced.
        /// </summary>
        public class CmdHeroEvolve : CmdBase
        {
            GUIStarUpPanel view;

            DataHero _hero;

            /// <summary>
            /// Goes 0→1→2→3 through OnPlayingEffectSequence; 3 has no case, so further callbacks do
            /// nothing.
            /// </summary>
            int _sequenceState;
            /// <summary>
            /// Elapsed time recorded when the hero reappears. It is the base for the 1.5 delay
            /// before the content shows.
            /// </summary>
            float _relativeTime;

            public CmdHeroEvolve(DataHero hero)
                : base(CmdID.CmdHeroEvolveScene)
            {
                this._hero = hero;
            }

            public override void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops)
            {
                HeroSceneModel.PreloadBeforeShow(ops, UISceneModelSituation.Hero);
            }

            public override void OnFirstBeforeShow(GUIWindow win)
            {
                view = (GUIStarUpPanel)win;

                // Evolution uses title status 3 and info status 2. These are set only when a new
                // command ID runs its setup.
                view.SetRightTopTitleStatus(3);
                view.SetRightMiddleInfoStatus(2);
            }

            public override void OnShow()
            {
                _sequenceState = 0;
                // The content stays hidden until the sequence reaches state 3.
                view.SetContentGameObjectVisible(false);

                HeroSceneModel.LoadScene(view); //model
                HeroSceneModel.SwitchToCenter();
                HeroSceneModel.ShowHero(_hero, false, false);
                HeroSceneModel.PlayFadeIn();

                HeroSceneModel.AddEffectPlayerCallback(OnPlayingEffectSequence);
                HeroSceneModel.PlayEffectSequence(1, HeroSceneModel.Target.Hero);
            }

            /// <summary>
            /// Undoes OnShow: it unregisters the callback and unloads the scene that OnShow loaded.
            /// </summary>
            public override void OnHide()
            {
                HeroSceneModel.DelEffectPlayerCallback(OnPlayingEffectSequence);
                HeroSceneModel.UnloadScene();
            }

            /// <summary>
            /// State 0: once bit 1 of dead_item_flag is set and bit 4 is not, the hero is hidden.
            /// State 1: once bit 4 is set, the hero is shown again and the time is recorded. State
            /// 2: once more than 1.5 has passed since then, the content appears with the Show
            /// animation. For example, if the hero reappears at 3.0, the content appears on the
            /// first callback after 4.5.
            /// </summary>
            void OnPlayingEffectSequence(float elasped_time, int active_item_flag, int dead_item_flag)
            {
                bool dead_hero_active = ((dead_item_flag & 1) != 0);
                bool dead_effect_active = ((dead_item_flag & 4) != 0);
                switch (_sequenceState)
                {
                    case 0:
                        if (dead_hero_active && !dead_effect_active)
                        {
                            _sequenceState = 1;
                            HeroSceneModel.HideHero();
                        }
                        break;
                    case 1:
                        if (dead_effect_active)
                        {
                            _sequenceState = 2;
                            _relativeTime = elasped_time;
                            HeroSceneModel.ShowHero(_hero, false, false);
                        }
                        break;
                    case 2:
                        if (elasped_time - _relativeTime > 1.5f)
                        {
                            _sequenceState = 3;
                            view.SetContentGameObjectVisible(true);
                            view.PlayUIAnimation(AnimationPlayCondition.Show, null);
                        }
                        break;
                }
            }

            public override void OnRefresh()
            {
                // Without a hero, nothing is filled. Otherwise the three areas are filled in
                // order.
                if (_hero == null)
                    return;

                RefreshHeroInfo();
                RefreshEvolveInfo();
                RefreshUnlockInfo();
            }

            /// <summary>
            /// 英雄信息
            /// </summary>
            void RefreshHeroInfo()
            {
                ConfHero confHero = _hero.Conf;
                if (confHero == null)
                    return;

                view.SetLeftBottomIconVisible(true);
                view.SetLeftBottomIcon(confHero.feature_icon_sprite);
                view.SetLeftBottomLabel(_hero.NameColoredWithGrade);
                view.SetStarCountAndSprite(1, _hero.Star);
            }

            /// <summary>
            /// 英雄进化信息
            /// </summary>
            void RefreshEvolveInfo()
            {
                // A next stage exists only while grade is below the number of grade IDs. For
                // example, with 5 grade IDs, grades 0 to 4 show PersonalAttrInfo[grade], while
                // grade 5 clears every line.
                if (_hero.grade < _hero.Conf.hero_grade_ids.Length)
                {
                    List<string> evolveInfo = _hero.PersonalAttrInfo[_hero.grade];
                    int count = evolveInfo.Count;
                    for (int i = 0; i < count; ++i)
                        view.SetRightMiddleLabel(evolveInfo[i], i);
                    // Clears any lines past the ones just written, which an earlier refresh may
                    // have left behind.
                    view.SetRightMiddleLabelVisible(count);
                }
                else
                {
                    view.SetRightMiddleLabelVisible(0);//没有下个进化阶段，清空显示信息
                }
            }

            /// <summary>
            /// 解锁信息
            /// </summary>
            void RefreshUnlockInfo()
            {
                // Resets and hides the skill icon, because evolution shows only text in this area.
                view.rightBottomIcon.Clear();
                view.rightBottomIcon.SetActiveEx(false);

                // Fallback chain: the first talent entry for this grade, then the first
                // team-attribute entry, then a localized default when both are empty.
                string unlockInfo = _hero.TalentInfo[_hero.grade][0];//英雄天命
                if (string.IsNullOrEmpty(unlockInfo))
                    unlockInfo = _hero.TeamAttrInfo[_hero.grade][0];//阵容属性
                if (string.IsNullOrEmpty(unlockInfo))
                    unlockInfo = Locale.L("ui.hero.evovle.no.talent.active");//无天命激活

                view.SetRightBottomLabelText(unlockInfo);
            }
        }

        #endregion

        #region 英雄升星

        /// <summary>
        /// Hero star-up: plays effect sequence 2 on the hero and fills the panels at show time.
        /// Timers started after the hero reappears then reveal the content and the background
        /// click.
        /// </summary>
        public class CmdHeroRisingStar : CmdBase
        {
            readonly DataHero _hero;

            GUIStarUpPanel view;

            /// <summary>
            /// Goes 0→1→2; 2 has no case, so later callbacks do nothing.
            /// </summary>
            int _sequenceState;

            public CmdHeroRisingStar(DataHero hero)
                : base(CmdID.CmdHeroStarUpScene)
            {
                this._hero = hero;
            }

            public override void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops)
            {
                HeroSceneModel.PreloadBeforeShow(ops, UISceneModelSituation.Hero);
            }

            public override void OnShow()
            {
                _sequenceState = 0;
                // Hides the content; EnablePanels(false) does only that.
                EnablePanels(false);

                HeroSceneModel.LoadScene(view); //model
                HeroSceneModel.SwitchToCenter();
                HeroSceneModel.ShowHero(_hero, false, false);
                HeroSceneModel.PlayFadeIn();

                HeroSceneModel.AddEffectPlayerCallback(OnPlayingEffectSequence);
                HeroSceneModel.PlayEffectSequence(2, HeroSceneModel.Target.Hero);

                // The info is written during OnShow, while the content is still hidden.
                RefreshInfos();

                // Stays off until the later of the two timers in OnPlayingEffectSequence turns it
                // back on.
                view.bgClick.SetActiveEx(false);
            }

            public override void OnFirstBeforeShow(GUIWindow win)
            {
                this.view = (GUIStarUpPanel)win;
            }

            /// <summary>
            /// _hero.Star is treated as the star just reached. The qualities of star-1 and star
            /// decide the title: if they differ, status 1 shows both quality balls with short names
            /// and colors; if they are equal, status 2 is used.
            /// </summary>
            void RefreshInfos()
            {
                view.SetLeftBottomIcon(this._hero.Conf.feature_icon_sprite);
                view.SetLeftBottomLabel(_hero.NameColoredWithGrade);
                int star = _hero.Star;
                view.SetStarCountAndSprite(2, star);

                int quality_before = Config.heroconst.GetHeroQualityByStar(star - 1);
                int quality_after = Config.heroconst.GetHeroQualityByStar(star);
                if (quality_before != quality_after)
                {
                    view.SetRightTopTitleStatus(1);
                    view.SetRightTopBallText(true, QualityColorTool.GetQualityShortName(quality_before));
                    view.SetRightTopBallText(false, QualityColorTool.GetQualityShortName(quality_after));
                    view.SetRightTopBallColor(true, ColorPaletteTool.GetColorFromQuality(quality_before));
                    view.SetRightTopBallColor(false, ColorPaletteTool.GetColorFromQuality(quality_after));
                }
                else
                {
                    view.SetRightTopTitleStatus(2);
                }

                view.SetRightMiddleInfoStatus(1);

                // The attribute rows compare the growth config of upStar-1 with the current star
                // config. When there is no current star config, the after column is empty.
                var confBefore = _hero.Conf.GetHeroStarConf(_hero.upStar - 1);
                var confAfter = _hero.ConfHeroStar;
                var growupBefore = Config.Get<ConfHeroAttributeUpgrade>(confBefore.attr_growth_id, true);
                var growupAfter = confAfter == null ? null : Config.Get<ConfHeroAttributeUpgrade>(confAfter.attr_growth_id, true);
                view.SetRightMiddleAttr(Locale.L("ui.hero.info.physic_attack"), growupBefore.physic_attack_abs.ToString(), growupAfter != null ? growupAfter.physic_attack_abs.ToString() : string.Empty, 0);
                view.SetRightMiddleAttr(Locale.L("ui.hero.info.physic_defence"), growupBefore.physic_defence_abs.ToString(), growupAfter != null ? growupAfter.physic_defence_abs.ToString() : string.Empty, 1);
                view.SetRightMiddleAttr(Locale.L("ui.hero.info.hp"), growupBefore.hp.ToString(), growupAfter != null ? growupAfter.hp.ToString() : string.Empty, 2);

                var unlockSkill = GetHeroUnlockSkill(_hero);

                // At most one unlocked-skill icon is shown; if no skill unlocks at this star, the
                // icon is hidden.
                if (unlockSkill != null)
                {
                    view.rightBottomIcon.SetActiveEx(true);
                    view.rightBottomIcon.ShowEx(unlockSkill);
                }
                else
                {
                    view.rightBottomIcon.SetActiveEx(false);
                }
            }

            /// <summary>
            /// Looks for a skill whose unlock star equals the hero's current star. The order is
            /// ultimate, then cast, then innate, then attribute, then captain (main hero only,
            /// matched by unlockGrade against Star). The first non-zero ID wins, and ID 0 counts as
            /// none. Returns null when the config is missing or nothing matches.
            /// </summary>
            HeroSkillData GetHeroUnlockSkill(DataHero argHero)
            {
                var confHero = argHero.Conf;
                HeroSkillData result = null;
                if (confHero != null)
                {
                    int skillID = 0;
                    int currentStar = argHero.Star;

                    if (confHero.ulti_skill != null && confHero.ulti_skill.unlockStar == currentStar)//主动技能--可选(多选一)
                    {
                        skillID = confHero.ulti_skill.id;
                    }
                    if (skillID == 0 && confHero.cast_skills != null)//附技能--可选，多选多
                    {
                        var skill = confHero.cast_skills.FirstOrDefault(x => x.unlockStar == currentStar);
                        if (skill != null)
                            skillID = skill.id;
                    }
                    if (skillID == 0 && confHero.innate_skills != null)//被动技能--预定义，但有解锁星级
                    {
                        var skill = confHero.innate_skills.FirstOrDefault(x => x.unlockStar == currentStar);
                        if (skill != null)
                            skillID = skill.id;
                    }
                    if (skillID == 0 && confHero.attribute_skills != null)//属性技能--预定义，但有解锁星级
                    {
                        var skill = confHero.attribute_skills.FirstOrDefault(x => x.unlockStar == currentStar);
                        if (skill != null)
                            skillID = skill.id;
                    }
                    if (skillID == 0 && argHero.IsMainHero)
                    {
                        var skill = argHero.Conf.captain_skills != null ? argHero.Conf.captain_skills.FirstOrDefault(x => x.unlockGrade == argHero.Star) : null;//队长技能
                        if (skill != null)
                            skillID = skill.id;
                    }

                    if (skillID > 0)
                    {
                        // Icon data for the found skill, with SlotIndex -1 and the current star as
                        // its unlock star.
                        result = new HeroSkillData
                        {
                            Hero = argHero,
                            SkillId = skillID,
                            SlotIndex = -1,
                            UnlockStar = argHero.Star
                        };
                    }
                }
                return result;
            }

            /// <summary>
            /// Uses the same bit tests as the evolution command. Here, state 1 waits for both bits,
            /// then schedules content display after a wait of 2 and the background click after a
            /// wait of 4.
            /// </summary>
            void OnPlayingEffectSequence(float elasped_time, int active_item_flag, int dead_item_flag)
            {
                bool dead_hero_active = ((dead_item_flag & 1) != 0);
                bool dead_effect_active = ((dead_item_flag & 4) != 0);
                switch (_sequenceState)
                {
                    case 0:
                        if (dead_hero_active && !dead_effect_active)
                        {
                            _sequenceState = 1;
                            HeroSceneModel.HideHero();
                        }
                        break;
                    case 1:
                        if (dead_hero_active && dead_effect_active)
                        {
                            _sequenceState = 2;
                            HeroSceneModel.ShowHero(_hero, false, false);
                            Bean<TimeMan>.Instance.AddWaitTimeAction(2, () =>
                            {
                                // Each timer action acts only while view is non-null.
                                if (this.view != null)
                                    EnablePanels(true);
                            });
                            Bean<TimeMan>.Instance.AddWaitTimeAction(4, () =>
                            {
                                if (this.view != null)
                                    this.view.bgClick.SetActiveEx(true);
                            });
                        }
                        break;
                }
            }

            public override void OnHide()
            {
                HeroSceneModel.DelEffectPlayerCallback(OnPlayingEffectSequence);
                HeroSceneModel.UnloadScene();
            }

            /// <summary>
            /// Enabling plays a custom animation chosen by whether the star-up changed quality.
            /// With a quality change, the content is shown from the animation's onStart; without
            /// one, it is shown right after the animation starts.
            /// </summary>
            void EnablePanels(bool enable)
            {
                if (enable)
                {
                    int star = _hero.Star;
                    int quality_before = Config.heroconst.GetHeroQualityByStar(star - 1);
                    int quality_after = Config.heroconst.GetHeroQualityByStar(star);
                    if (quality_before == quality_after)
                    {
                        view.PlayUIAnimation(AnimationPlayCondition.Custom, "starwithoutquality");
                        view.SetContentGameObjectVisible(true);
                    }
                    else
                    {
                        view.PlayUIAnimation(AnimationPlayCondition.Custom, "starwithquality", new AnimationEventListener
                        {
                            onStart = e =>
                            {
                                if (view != null)
                                    view.SetContentGameObjectVisible(true);
                            }
                        });
                    }
                }
                else
                {
                    view.SetContentGameObjectVisible(false);
                }
            }
        }
        #endregion

        #region 宠物升星

        /// <summary>
        /// Input for pet star-up, stored in the command under the key "data". Each LuaTable holds
        /// the "before" and "after" values that RefreshInfos reads.
        /// </summary>
        public class PetStarData
        {
            public int petId;
            /// <summary>
            /// Star count after the step. The model first shows starCount-1, then switches to
            /// starCount in the effect sequence.
            /// </summary>
            public int starCount;

            public LuaTable attack;//{before,after}
            public LuaTable defence;//{before,after}
            public LuaTable hp;//{before,after}

            public int skillId;
            public string petName;
            public string upStarText;
        }

        /// <summary>
        /// Pet version of star-up. OnShow does nothing past base.OnShow when no PetStarData is
        /// stored under "data".
        /// </summary>
        public class CmdPetRisingStar : CmdUniversal
        {
            GUIStarUpPanel view;

            int _sequenceState = 0;

            public CmdPetRisingStar()
                : base(CmdID.CmdPetStarUpScene)
            {
            }

            public override void OnHide()
            {
                // Hides the pet, then unregisters the callback and unloads the scene.
                HeroSceneModel.HidePet();
                HeroSceneModel.DelEffectPlayerCallback(OnPlayingEffectSequence);
                HeroSceneModel.UnloadScene();
            }

            public override void OnPreloadBeforeShow(IList<IBundleLoadOperation> ops)
            {
                HeroSceneModel.PreloadBeforeShow(ops, UISceneModelSituation.Hero);
            }

            public override void OnShow()
            {
                base.OnShow();
                PetStarData data = Get("data") as PetStarData;
                if (data == null)
                    return;

                _sequenceState = 0;
                EnablePanels(false);

                HeroSceneModel.LoadScene(view);
                HeroSceneModel.SwitchToCenter();

                HeroSceneModel.PlayFadeIn();

                var pet = Config.pets[data.petId];
                // Shows the pet at its previous star and plays its star-up action before the
                // sequence starts.
                HeroSceneModel.ShowPet(data.petId, data.starCount - 1);
                HeroSceneModel.PlayAction(pet.upstar_action);

                HeroSceneModel.AddEffectPlayerCallback(OnPlayingEffectSequence);
                HeroSceneModel.PlayEffectSequence(2, HeroSceneModel.Target.Pet);

                RefreshInfos();
            }

            public override void OnFirstBeforeShow(GUIWindow win)
            {
                this.view = win as GUIStarUpPanel;
            }

            /// <summary>
            /// Pet layout: no left icon, type 3 stars, title status 2, info status 3. An attribute
            /// row is written only when its table is present, so a missing table leaves that row as
            /// it was.
            /// </summary>
            void RefreshInfos()
            {
                PetStarData data = Get("data") as PetStarData;
                if (data == null)
                    return;

                view.SetLeftBottomIconVisible(false);
                view.SetStarCountAndSprite(3, data.starCount);
                view.SetRightTopTitleStatus(2);
                view.SetLeftBottomLabel(data.petName);
                view.SetRightMiddleInfoStatus(3);

                LuaTable table = null;
                table = data.attack;
                if (table != null)
                {
                    // Values are read by the keys "before" and "after" and turned into text with
                    // ToString.
                    view.SetRightMiddleAttr(Locale.L("ui.hero.info.physic_attack"), table["before"].ToString(), table["after"].ToString(), 0);
                }
                table = data.defence;
                if (table != null)
                {
                    view.SetRightMiddleAttr(Locale.L("ui.hero.info.physic_defence"), table["before"].ToString(), table["after"].ToString(), 1);
                }
                table = data.hp;
                if (table != null)
                {
                    view.SetRightMiddleAttr(Locale.L("ui.hero.info.hp"), table["before"].ToString(), table["after"].ToString(), 2);
                }

                // The right-bottom area shows the star-up text instead of a skill icon.
                view.rightBottomIcon.SetActiveEx(false);
                view.SetRightBottomTitleText(Locale.L("ui.pet.star.up.unlock"));
                view.SetRightBottomAttr(data.upStarText);
            }

            /// <summary>
            /// Same flag tests as hero star-up. In state 1, the pet is shown again at the new star
            /// with its first idle action. Content then follows after a wait of 2 and the
            /// background click after a wait of 4.
            /// </summary>
            void OnPlayingEffectSequence(float elasped_time, int active_item_flag, int dead_item_flag)
            {
                bool dead_hero_active = ((dead_item_flag & 1) != 0);
                bool dead_effect_active = ((dead_item_flag & 4) != 0);
                switch (_sequenceState)
                {
                    case 0:
                        if (dead_hero_active && !dead_effect_active)
                        {
                            _sequenceState = 1;
                            HeroSceneModel.HidePet();
                        }
                        break;
                    case 1:
                        if (dead_hero_active && dead_effect_active)
                        {
                            _sequenceState = 2;
                            PetStarData data = Get("data") as PetStarData;
                            if (data != null)
                            {
                                ConfPet confPet = Config.Get<ConfPet>(data.petId, true);
                                HeroSceneModel.ShowPet(data.petId, data.starCount);
                                HeroSceneModel.PlayAction(confPet.idle_actions[0]);
                            }
                            Bean<TimeMan>.Instance.AddWaitTimeAction(2, () =>
                            {
                                EnablePanels(true);
                            });
                            Bean<TimeMan>.Instance.AddWaitTimeAction(4, () =>
                            {
                                this.view.bgClick.SetActiveEx(true);
                            });
                        }
                        break;
                }
            }

            /// <summary>
            /// Only toggles content visibility; no animation is played here.
            /// </summary>
            void EnablePanels(bool enable)
            {
                view.SetContentGameObjectVisible(enable);
            }
        }
        #endregion
    }
}
