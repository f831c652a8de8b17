/*
 * Drives the hero skill page: the skill list, the skill point counter with its recovery countdown,
 * and a level-up-to-top button. The button's look depends on module visibility, module unlock and
 * whether any skill can be upgraded. SetHero and the star-up and fashion-equip events all lead
 * into OnRefresh, which rebuilds the list, the point text and the button state in that order.
 * OnShow subscribes to the second tick for the countdown, OnInit and OnBeforeDestroy pair their
 * event subscriptions, and OnHide resets the button state. The button handler recomputes the state
 * before acting, so it never acts on a value from an earlier refresh.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroSkillPanelNew : GUIView
    {
        // 界面上半部分
        public UIList SkillList;
        public UILabel SkillPointCountLabel;
        public UILabel CountDownLabel;
        public Collider AddSkillPointButton;
        //技能升级到最高
        public GameObject BtnLevelUpToTop;
        public UISprite BtnLevelUpToTopBG;

        public GameObject SkillLevelUpDesc;

        private bool IsHeroChanged_ = true;
        private DataHero Hero_;
        private ListProvider SkillsProvider_ = new ListProvider();

        /// <summary>
        /// Bit set of LevelUpToTopBtnState flags kept as an int, so exact combinations can be
        /// compared in the switch and in the click handler.
        /// </summary>
        private int levelUpToTopBtnState = (int)LevelUpToTopBtnState.NORMAL;
        private enum LevelUpToTopBtnState
        {
            NORMAL = 0,
            /// <summary>
            /// Flags start at bit 1 (value 2), so VISIBLE, UNLOCKED and CANUPGRADE together are
            /// 2+4+8=14, while NORMAL, 0, means no flag is set.
            /// </summary>
            VISIBLE = (1 << 1),
            UNLOCKED = (1 << 2),
			CANUPGRADE = (1 << 3),
        }

        /// <summary>
        /// Static, so it is resolved once for the class; CanUpgrade compares error text against it
        /// so that a skill held back only by missing items still counts as upgradable.
        /// </summary>
        private static readonly string CostNotEnough = Locale.L("ui.hero.skill.levelup.short.of.items");

        /// <summary>
        /// Pairs with OnBeforeDestroy, which removes the star-up and fashion handlers; the button
        /// starts hidden until a refresh sets its state.
        /// </summary>
        public void OnInit()
        {
            UIEventUtils.OnClick(AddSkillPointButton, OnClickAddSkillPoint);

            HeroMan heroMan = Bean<HeroMan>.Instance;
            heroMan.OnHeroStarUpSuccess += OnHeroStarUpSuccess;

            HeroFashionMan fashionMan = Bean<HeroFashionMan>.Instance;
            fashionMan.OnEquipDone += OnHeroFashionEquipDone;

            //技能升级到最高
            UIEventUtils.OnClick(BtnLevelUpToTop, OnClickLevelUpToTop);
            BtnLevelUpToTop.SetActiveEx(false);
        }

        public void OnBeforeDestroy()
        {
            UIEventUtils.ResetOnClick(AddSkillPointButton);

            HeroMan heroMan = Bean<HeroMan>.Instance;
            heroMan.OnHeroStarUpSuccess -= OnHeroStarUpSuccess;

            HeroFashionMan fashionMan = Bean<HeroFashionMan>.Instance;
            fashionMan.OnEquipDone -= OnHeroFashionEquipDone;
        }

        private void OnHeroStarUpSuccess()
        {
            IsHeroChanged_ = true;
            OnRefresh(true);
        }

        private void OnHeroFashionEquipDone(HeroFashionMan.CallbackArgs args)
        {
            IsHeroChanged_ = true;
            OnRefresh(true);
        }

        public void SetHero(long hero_uuid, int skill_index = 0)
        {
            DataHero newHero = Bean<HeroMan>.Instance.GetHeroFromUUID(hero_uuid);
            // An unknown uuid is ignored and the current hero stays. The changed flag is true for
            // the first hero or a different uuid.
            if (null == newHero)
                return;

            IsHeroChanged_ = (Hero_ == null || Hero_.uuid != hero_uuid);
            Hero_ = newHero;

            OnRefresh(true);
        }

        /////////////////////////////////////////////////////////
        // Event Handler
        /////////////////////////////////////////////////////////
        #region Event Handlers
        private void OnClickAddSkillPoint()
        {
            ShopTool.AddSkillPoint();
        }

        private void OnClickLevelUpToTop()
        {
            RefreshLevelUpToTopBtnState();

            // Only the full combination, 14, submits anything; every other value goes to the
            // prompts below.
            if (levelUpToTopBtnState == (int)(LevelUpToTopBtnState.CANUPGRADE | LevelUpToTopBtnState.UNLOCKED | LevelUpToTopBtnState.VISIBLE)) 
            {
                List<int> skillIndices = new List<int>();
                List<HeroSkillData> allSkills = Hero_.AllSkillData;
				long heroUUid = 0;
				for (int index = 0; index < allSkills.Count; ++index) 
                {
                    // Skills that pass CanUpgrade but fail the item check are skipped, so only
                    // slots whose required items are on hand are sent.
                    if (CanUpgrade(allSkills[index]))
                    {
                        ConfCost[] costs = allSkills[index].GetLevelUpCosts();
                        //这里只检查所需物品够不够，资源够不够不管，没有那么多尖括号了
                        if(!CostOrConditionCheckTool.CheckCostAndCondition(costs, true, 1)){
                            continue;
                        }
                        skillIndices.Add(allSkills[index].SlotIndex);
                        // The uuid sent is taken from the last accepted skill.
                        heroUUid = allSkills[index].Hero.uuid;
                    }
                }
                // Nothing is committed when no skill passed.
                if(skillIndices.Count > 0){
					Bean<HeroMan>.Instance.CommitSkillLevelUpToTop(heroUUid, skillIndices, true);
                }
            }
            else {
                // Visible but locked, 2 or 10, shows the module-locked prompt even when a skill
                // could be upgraded.
                if (levelUpToTopBtnState == (int)LevelUpToTopBtnState.VISIBLE ||
                    levelUpToTopBtnState == (int)(LevelUpToTopBtnState.VISIBLE | LevelUpToTopBtnState.CANUPGRADE))
                {
                    Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_HERO_SKILL_LEVELUP);
                    return;
                }
                // Visible and unlocked with nothing upgradable, 6, shows the no-upgrade message;
                // any other value, such as 0, does nothing.
                if (levelUpToTopBtnState == (int)(LevelUpToTopBtnState.VISIBLE | LevelUpToTopBtnState.UNLOCKED))
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.develop.skill.no.upgrade"));
                }
            }
        } 
        #endregion


        /////////////////////////////////////////////////////////
        // Show & Hide
        /////////////////////////////////////////////////////////
        #region Show & Hide
        public void OnShow()
        {
            TimeMan timeMan = Bean<TimeMan>.Instance;
            timeMan.SecondTickEvent += OnSecondTick;
        }

        public void OnHide()
        {
            TimeMan timeMan = Bean<TimeMan>.Instance;
            timeMan.SecondTickEvent -= OnSecondTick;
            // Reset to NORMAL on hide; the next OnRefresh recomputes it.
            levelUpToTopBtnState = (int)LevelUpToTopBtnState.NORMAL;
        }

        private void OnSecondTick()
        {
            // 更新技能点恢复时间
            RefreshSkillPoint();
        }
        #endregion

        /////////////////////////////////////////////////////////
        // Refresh & dirty mark
        /////////////////////////////////////////////////////////
        #region Refresh & dirty mark
        public void OnRefresh(bool scroll = false)
        {
            RefreshSkills(scroll);

            RefreshSkillPoint();

            RefreshLevelUpToTopBtnState();
        }

        private void RefreshSkills(bool scroll)
        {
            // Without a hero the list keeps its last data.
            if (null == Hero_)		//隐藏界面可能引起为空，正确隐藏ui后可去掉。
                return;

            List<HeroSkillData> allSkillData = Hero_.AllSkillData;
            SkillsProvider_.Set(allSkillData, null);
            SkillList.SetData(SkillsProvider_, scroll);
            SkillList.UpdateCurrentItems();
        }

        private void RefreshSkillPoint()
        {
            // The counter reads current points against the configured maximum, for example 7 of
            // 20.
            int counts = Config.roleconst.MaxSkillPoint;
            int countNow = Bean<RoleMan>.Instance.GetSkillPoint();

            string skillPointCount = Locale.L("ui.develop.skill.upgrade.skill.point.count", countNow, counts);
            SkillPointCountLabel.SetTextEx(skillPointCount);

            DataRoleRun data = Bean<RoleMan>.Instance.GetRole();
            // The countdown text changes only when role data exists. Below the maximum it shows
            // nextUpdateSkillPointTime minus Now, formatted from milliseconds; at the maximum the
            // no-remaining text replaces it.
            if (data != null)
            {
                long now = Bean<TimeMan>.Instance.Now;
                string remainTimeSpan = TimeUtil.FormatTimeSpanDetailByMS(data.nextUpdateSkillPointTime - now);
				remainTimeSpan = countNow < counts ? Locale.L("ui.develop.skill.upgrade.skill.point.remain.times", remainTimeSpan) : Locale.L("ui.develop.skill.upgrade.skill.point.no.remain.times");
                CountDownLabel.SetTextEx(remainTimeSpan);
            }
        }

        private void RefreshLevelUpToTopBtnState()
        {
            // Rebuilt from 0 on each call, so flags from an earlier state cannot remain.
            levelUpToTopBtnState = (int)LevelUpToTopBtnState.NORMAL;
            if(Bean<ModuleMan>.Instance.IsModuleVisible(ModuleName.MODULE_SKILL_LEVELUPTOTOP))
            {
                levelUpToTopBtnState |= (int)LevelUpToTopBtnState.VISIBLE;
            }
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_SKILL_LEVELUPTOTOP))
            {
                levelUpToTopBtnState |= (int)LevelUpToTopBtnState.UNLOCKED;
            }
            if(CanShowLevelUpButton())
			{
				levelUpToTopBtnState |= (int)LevelUpToTopBtnState.CANUPGRADE;
			}
            // Only the exact combinations below have their own case; visible but locked shows the
            // darkened button whether or not a skill can be upgraded. E.g. UNLOCKED without
            // VISIBLE (4) goes to default and leaves the button's active state unchanged.
            switch (levelUpToTopBtnState)
            {
                case (int)LevelUpToTopBtnState.NORMAL:
                    BtnLevelUpToTop.SetActiveEx(false);
                    SkillLevelUpDesc.SetActiveEx(true);
                    break;
                case (int)LevelUpToTopBtnState.VISIBLE:
                case (int)(LevelUpToTopBtnState.VISIBLE | LevelUpToTopBtnState.CANUPGRADE):
                    BtnLevelUpToTop.SetActiveEx(true);
                    SkillLevelUpDesc.SetActiveEx(false);
                    BtnLevelUpToTopBG.SetDarkenEx(true);
                    break;
                case (int)(LevelUpToTopBtnState.VISIBLE | LevelUpToTopBtnState.UNLOCKED):
                    BtnLevelUpToTop.SetActiveEx(true);
                    SkillLevelUpDesc.SetActiveEx(false);
                    BtnLevelUpToTopBG.SetDarkenEx(true);
                    break;
                case  (int)(LevelUpToTopBtnState.VISIBLE | LevelUpToTopBtnState.UNLOCKED | LevelUpToTopBtnState.CANUPGRADE):
                    BtnLevelUpToTop.SetActiveEx(true);
                    SkillLevelUpDesc.SetActiveEx(false);
                    BtnLevelUpToTopBG.SetDarkenEx(false);
                    break;
                default:
                    BtnLevelUpToTopBG.SetDarkenEx(false);
                    SkillLevelUpDesc.SetActiveEx(false);
                    break;
            }
        }

        /// <summary>
        /// Returns true as soon as one skill passes CanUpgrade, and false with no hero or no
        /// skills.
        /// </summary>
        private bool CanShowLevelUpButton()
        {
            if (null == Hero_)
                return false;

            List<HeroSkillData> allSkillData = Hero_.AllSkillData;
            for (int index = 0; index < allSkillData.Count; ++index)
            {
                if (CanUpgrade(allSkillData[index]))
                {
                    return true;
                }
            }
            return false;
        }
        private bool CanUpgrade(HeroSkillData data)
        {
            ConfCost[] costs = data.GetLevelUpCosts();
            string errMsg = data.GetUpgradeErrorInfo(costs);
            // A skill counts as upgradable when it is unlocked with no error, or when its error is
            // exactly the short-of-items text, whatever its unlock state; the item check is then
            // done in the click handler.
            if ((data.IsUnlocked && string.IsNullOrEmpty(errMsg)) || errMsg.Equals(CostNotEnough))
            {
                return true;
            }
            else return false;
        }
        #endregion

    }
}
