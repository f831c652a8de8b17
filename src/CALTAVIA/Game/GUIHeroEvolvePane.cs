/*
 * Drives the hero evolve (grade-up) panel for one hero at a time. SetHero looks the hero up by
 * uuid and caches it in dataHero. It then refreshes the grade names, the cost icons, the
 * next-grade talent and personal-attribute lines, and finally the layout. OnShow and OnHide attach
 * and detach the evolve button's click-limited handler, so the button only responds while the pane
 * is shown. A click validates costs and grade limits. It either opens a confirmation view for
 * heroes that would be consumed, or commits the evolve through HeroMan directly.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroEvolvePane : GUIView
    {
        public GUIHeroEvolveAttr cur_attr;
        public VerticalLayout layout;
        public TableLayout evolve_attrs;
        public GameObject unlocked_skill_obj;
        public UIUnifiedIcon skill;
        public UILabel talent_desc;
        public UILabel[] evolve_descs;
        public UIUnifiedIcon[] cost_items;
        public UILabel evolveNeedLevel;
        public GameObject btnEvolve;

        public GameObject maxEvolve;
        public GameObject skillBar;

        /// <summary>
        /// Held but not read anywhere in this class.
        /// </summary>
        private readonly ListProvider provider = new ListProvider();
        /// <summary>
        /// The hero being shown; every refresh and the click handler read it, and SetHero replaces
        /// it.
        /// </summary>
        private DataHero dataHero;

        public void OnInit()
        {
            // Cost icons are switched to fraction mode once, so each later SetCount renders as
            // owned/required.
            InitEventHandler();

            ShowMaxEvolvePanel(false);
        }

        public void OnShow()
        {
            ClickLimitTool.Add(btnEvolve, OnClickHeroEvolve, ConfClickLimit.ButtonName.HeroInfoCommitEvovle);
        }

        public void OnHide()
        {
            ClickLimitTool.Remove(btnEvolve);
        }

        private void InitEventHandler()
        {
            var length = cost_items.Length;
            for (int i = 0; i < length; ++i)
            {
                var item = cost_items[i];
                item.Params.SetCountDisplayMode(UIUnifiedIcon.CountDisplayMode.Fraction);
            }
        }

        private void OnDestroy()
        {

        }

        /// <summary>
        /// Checks run in this order: the cost and condition check (with prompts), then whether
        /// consumed heroes need confirming, then grade-table bounds, then HeroMan's own evolve
        /// check. Only if all of these pass is the evolve committed for grade + 1.
        /// </summary>
        public void OnClickHeroEvolve()
        {
            if (dataHero == null)
            {
                return;
            }

            var confGrade = dataHero.ConfHeroGrade;
            if (confGrade == null || !CostOrConditionCheckTool.CheckCostAndCondition(confGrade.costs, true))
            {
                return;
            }

            List<DataHero> heroes;
            // When some hero costs would consume a hero above level 1, the player is sent to the
            // confirmation view with the target grade instead of evolving here.
            if (IsEvolveNeedHeroConfirm(out heroes))
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIHeroEvolveConfirm.Cmd { 
                    ConfirmHeroes = heroes,
                    HeroUuid = dataHero.uuid,
                    HeroGrade = dataHero.grade+1
                });
            }
            else
            {
                int[] gradeIds = (dataHero.Conf!=null)? dataHero.Conf.hero_grade_ids:null;
                if (gradeIds == null)
                {
                    LogMan.Warning("找不到英雄的升阶配置");
                    return;
                }
                // Example: with 5 grade ids and grade 4, 4 + 1 >= 5, so the hero is already at the
                // top grade and only the max message is shown.
                if (dataHero.grade + 1 >= gradeIds.Length)
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui.hero.evolve.upgrade.max"));
                    return;
                }
                if (!Bean<HeroMan>.Instance.CanHeroEvolve(dataHero.uuid, true))
                {
                    // A failed evolve check is split into two messages: level too low when the
                    // hero is below the current grade's need_lv (0 if no grade config), otherwise
                    // missing items.
                    var need_lv = dataHero.ConfHeroGrade?.need_lv ?? 0;
                    if(dataHero.level < need_lv)
                    {
                        string str = Locale.L("ui.hero.evolve.need.level.prompt", need_lv);
                        UIUtils.ShowSystemErrorMessage(str);
                    }
                    else
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.info.evolve.item.not.enough"));
                    }
                    return;
                }

                {
                    // The fight-power indicator is paused before the commit, and attribute
                    // tracking starts on the hero fetched again after the commit.
                    GUIHeroFightPowerIndicator.Instance.Pause();
                    Bean<HeroMan>.Instance.CommitHeroEvolve(dataHero.uuid, dataHero.grade+1);
                    var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(dataHero.uuid);
                    if (hero != null) Bean<UITrackerMan>.Instance.StartTrackHeroAttr(hero);
                }
            }
        }

        /// <summary>
        /// Only hero-type costs yield a hero, namely the one HeroMan returns for the cost's config
        /// id; other cost types give null.
        /// </summary>
        private DataHero GetMostLowLevelHero(ConfCost cost)
        {
            if (cost.cost_type == EGoodsType.GOODS_HERO)
            {
                return Bean<HeroMan>.Instance.GetHeroByCfgId(cost.cost_id);
            }

            return null;
        }

        /// <summary>
        /// Returns true only when every hero cost can be covered by spare heroes, and at least one
        /// hero found for a cost has a level above 1. A spare hero has the cost's config id, grade
        /// 0 or below, level 1 or below, and is not in a troop or assist slot. If any hero cost is
        /// short of spares, the method returns false at once.
        /// </summary>
        private bool IsEvolveNeedHeroConfirm(out List<DataHero> heroes)
        {
            heroes = new List<DataHero>();
            var curGradeConf = dataHero.ConfHeroGrade;
            var nextGradeConf = dataHero.NextConfHeroGrade;

            if (curGradeConf != null && nextGradeConf != null)
            {
                for (int i = 0, n = curGradeConf.costs.Length; i < n; i++)
                {
                    var cost = curGradeConf.costs[i];
                    if (cost.cost_type == EGoodsType.GOODS_HERO)
                    {
                        int count = cost.cost_count;

                        var playerHeroCount = Bean<HeroMan>.Instance.GetHeroCount(x => x.cfgId == cost.cost_id &&
                            x.grade<=0 && 
                            x.level <= 1 && 
                            !Bean<HeroMan>.Instance.IsInTroopOrAssist(x));

                        if (count > playerHeroCount)
                        {
                            return false;
                        }

                        var hero = GetMostLowLevelHero(cost);
                        if (hero !=null && hero.level > 1)
                        {
                            heroes.Add(hero);
                        }
                    }
                }
            }

            return heroes.Count > 0;
        }

        /// <summary>
        /// Items and heroes open their own info views when tapped; other cost types do nothing here
        /// and rely on the icon tip instead.
        /// </summary>
        private void OpenCostItemInfo(ConfCost confCost)
        {
            switch (confCost.cost_type)
            {
                case EGoodsType.GOODS_ITEM:
                    ItemTool.OpenItemInfoOnly(confCost);
                    break;
                case EGoodsType.GOODS_HERO:
                    HeroTool.OpenHeroInfoDialog(confCost.cost_id);
                    break;
            }
        }

        /// <summary>
        /// The costs shown are the current grade's costs, which pay for the step to the next grade.
        /// Icons beyond the number of costs are hidden, and all icons are hidden once no next grade
        /// exists.
        /// </summary>
        private void RefreshCosts()
        {
            var curGradeConf = dataHero.ConfHeroGrade;
            var nextGradeConf = dataHero.NextConfHeroGrade;
            var iconsCount = cost_items != null ? cost_items.Length : 0;
            if (curGradeConf != null && nextGradeConf != null)// have more
            {
                var costs = curGradeConf.costs;

                for (int i = 0; i < iconsCount; ++i)
                {
                    var item = cost_items[i];
                    var valid = i < costs.Length;
                    item.SetActiveEx(valid);
                    if (valid)
                    {
                        var cost = costs[i];
                        var costCount = cost.cost_count;
                        long ownCount = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
                        // Clearing the click event first stops repeated refreshes from stacking
                        // several handlers on the same icon.
                        item.ResetClickEvent();
                        item.OnClickIcon += () => OpenCostItemInfo(cost);
                        // The tip is turned off for items and heroes, because their clicks open a
                        // dedicated info view instead.
                        item.Params.ShowTip = cost.cost_type != EGoodsType.GOODS_ITEM && cost.cost_type != EGoodsType.GOODS_HERO;
                        item.Show(cost).SetCount(ownCount, costCount);
                    }
                }
                // 需要等级
                string labelText = (dataHero.level < curGradeConf.need_lv) ? Locale.L("ui.hero.evolve.need.level.prompt", curGradeConf.need_lv) : string.Empty;
                evolveNeedLevel.SetTextEx(labelText);
            }
            else// no more
            {
                for (int i = 0; i < iconsCount; ++i)
                {
                    var item = cost_items[i];
                    item.SetActiveEx(false);
                }
                evolveNeedLevel.SetTextEx(string.Empty);
            }
        }

        /// <summary>
        /// Shows what the next grade unlocks. The talent text comes from TalentInfo, falls back to
        /// TeamAttrInfo, and then to a localized "no talent" string. The personal-attribute lines
        /// for grade + 1 fill evolve_descs from index 0.
        /// </summary>
        private void RefreshUnlockSkill()
        {
            unlocked_skill_obj.SetActive(false);

            //skill evolve
            if (dataHero.grade + 1 < dataHero.Conf.hero_grade_ids.Length)
            {
                    string talentStr = dataHero.TalentInfo[dataHero.grade+1][0];
                    if (string.IsNullOrEmpty(talentStr))
                        talentStr = dataHero.TeamAttrInfo[dataHero.grade+1][0];
                    if (string.IsNullOrEmpty(talentStr))
                        talentStr = Locale.L("ui.hero.evovle.no.talent.active");
                talent_desc.SetTextEx(talentStr);
                //personal attr evolve
                var personAttrInfo = dataHero.PersonalAttrInfo[dataHero.grade + 1];
                int count = personAttrInfo.Count;
                for (int i = 0; i < count; i++)
                {
                    UILabel label = evolve_descs[i];
                    label.SetTextEx(personAttrInfo[i]);
                    label.SetActiveEx(true);
                }
                // Hides every description label from index count onward, so lines left over from a
                // hero with more lines do not remain visible.
                EnablePersonalAttrInfo(false, count);
            }
            else
            {
                talent_desc.SetTextEx(string.Empty);
                EnablePersonalAttrInfo(false);
            }
        }

        /// <summary>
        /// With the default start_index of 0 this toggles every description label.
        /// </summary>
        private void EnablePersonalAttrInfo(bool enable, int start_index = 0)
        {
            int count = evolve_descs.Length;
            for(int i = start_index; i < count; ++i)
            {
                evolve_descs[i].SetActiveEx(enable);
            }
        }

        /// <summary>
        /// With both grade configs present, the row shows the current and next grade names. With
        /// only the current one (top grade), the same name appears twice and the max-evolve panel
        /// replaces the button. With no current config, nothing is changed.
        /// </summary>
        private void RefreshAttrs()
        {
            int grade = dataHero.grade;
            ConfHeroGrade curGradeConf = dataHero.ConfHeroGrade;
            ConfHeroGrade nextGradeConf = dataHero.NextConfHeroGrade;

            if (curGradeConf != null && nextGradeConf != null)
            {
                cur_attr.Attr1.SetTextEx(dataHero.GetColoredNameWithGrade(grade));
                cur_attr.Attr2.SetTextEx(dataHero.GetColoredNameWithGrade(grade + 1));
                ShowMaxEvolvePanel(false);
            }
            else if (curGradeConf != null)
            {
                cur_attr.Attr1.SetTextEx(dataHero.GetColoredNameWithGrade(grade));
                cur_attr.Attr2.SetTextEx(dataHero.GetColoredNameWithGrade(grade));
                ShowMaxEvolvePanel(true);
            }
        }

        /// <summary>
        /// The skill bar and evolve button are always the opposite of the max-evolve marker.
        /// </summary>
        public void ShowMaxEvolvePanel(bool state)
        {
            skillBar.SetActiveEx(!state);
            btnEvolve.SetActiveEx(!state);
            maxEvolve.SetActiveEx(state);
        }

        private void Relayout()
        {
            layout.Relayout();
        }

        /// <summary>
        /// With refreshAll false, the grade names and max panel are left as they were and only
        /// costs, unlock info and layout are refreshed. Relayout runs last so it measures the
        /// updated content.
        /// </summary>
        public void SetHero(long hero,bool refreshAll = true)
        {
            dataHero = Bean<HeroMan>.Instance.GetHeroFromUUID(hero);

            if (dataHero == null)
            {
                return;
            }

            if(refreshAll)
            {
                RefreshAttrs();
            }

            
            RefreshCosts();
            RefreshUnlockSkill();
            Relayout();
        }

        /// <summary>
        /// Refreshes only the grade-name row, for callers that need nothing else redrawn.
        /// </summary>
        public void RefreshAttrs(long hero)
        {
            dataHero = Bean<HeroMan>.Instance.GetHeroFromUUID(hero);

            if (dataHero == null)
            {
                return;
            }
            RefreshAttrs();
        }
    }
}
