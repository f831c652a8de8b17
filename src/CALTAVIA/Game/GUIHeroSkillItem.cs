/*
 * Shows one hero skill in a list with its icon, the cost of its next level and a level-up button
 * that repeats while held. OnItemDataUpdated caches the level-up costs and upgrade error text
 * once, refreshes the icons and re-enables long presses. OnPressLevelUp registers OnClickLevelUp
 * with LongPressTool and OnReleaseLevelUp removes it. Each repeated click reuses the cached costs
 * and error text until the next data update.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroSkillItem : UIListItem
    {
        /// <summary>
        /// Resolved once for the class. RefreshSkillInfo compares the cached error text with it by
        /// string equality.
        /// </summary>
        private static readonly string CostNotEnough = Locale.L("ui.hero.skill.levelup.short.of.items");

        public UIUnifiedIcon SkillIcon;
        public UIUnifiedIcon CostIcon;

        public UILabel UnlockInfo;
        public Collider LevelUpButton;

        private HeroSkillData Data_ = null;
        //配置的升级消耗
        private ConfCost[] Costs_ = null;
        //是否已经满足升级条件
        private string UpgradeInfo_ = null;

        protected override void OnStart()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            LevelUpButton.OnPress(OnPressLevelUp);
            LevelUpButton.OnRelease(OnReleaseLevelUp);
        }

        public override bool IsRightItemForData(object d)
        {
            return d is HeroSkillData;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            if (d == null) return;

            Data_ = (HeroSkillData)d;
            Costs_ = Data_.GetLevelUpCosts();
            UpgradeInfo_ = Data_.GetUpgradeErrorInfo(Costs_);

            RefreshSkillInfo();
            EnableNextLongPressEvent();
        }

        void EnableNextLongPressEvent()
        {
            LongPressTool.EnableExecute(LevelUpButton.gameObject, true);
        }

        public void OnPressLevelUp()
        {
            var skill_point = Bean<RoleMan>.Instance.GetSkillPoint();//技能点数
            // The repeat count is the levels left, limited by skill points and raised to at least
            // 1. For example, 5 points at level 8 of 10 gives 2, and 0 points still gives 1.
            var needNumber = FFMathf.Max(1, FFMathf.Min(skill_point, Data_.Skill.max_level - Data_.SkillLevel));//需要的成长的等级
            LongPressTool.Register(LevelUpButton.gameObject, OnClickLevelUp, needNumber);
        }

        public void OnReleaseLevelUp()
        {
            LongPressTool.Unregister(LevelUpButton.gameObject);
        }

        public void OnClickLevelUp()
        {
            if (Data_ == null || Data_.Hero == null) return;

            //消耗检查
            if(!CostOrConditionCheckTool.CheckCostAndCondition(Costs_, true))
                return;

            //向上成长，也要检查技能是否可升级
            if(string.IsNullOrEmpty(UpgradeInfo_)) {
                // Commits only when the cached error text is empty; a failed cost check has
                // already returned above. Other upgrade errors are shown as a system message.
                Bean<HeroMan>.Instance.CommitSkillLevelUp(Data_.Hero.uuid, Data_.SlotIndex);
            } else {
                UIUtils.ShowSystemErrorMessage(UpgradeInfo_);
            }
        }

        private void RefreshSkillInfo()       
        {
            ConfSkill skillConfig = Data_.Skill;
            bool isUpgradable = Data_.IsUnlocked && string.IsNullOrEmpty(UpgradeInfo_);

            // Without configured costs, an error is logged and the icons and button are left
            // unchanged.
            if (Costs_ == null || Costs_.Length == 0) {
                LogMan.Error("＠策划, ！！！请！尽！快！修！复！配！置！！！, hero id = {0}, skill id = {1} 没有配消耗道具", Data_.Hero.Conf.id, skillConfig.id);
                return;
            }

            SkillIcon.Params.SetHasIndicator(isUpgradable).SetHasLock(!Data_.IsUnlocked);
            SkillIcon.ShowEx(Data_).SetDarken(!Data_.IsUnlocked).SetTextActive(UIUnifiedIcon.LabelUsage.Count, true, UIUnifiedIcon.Kth._1);
            // A shortage of items still shows the cost and the button. Other upgrade errors
            // replace them with the error text.
            if(isUpgradable || string.Equals(UpgradeInfo_, CostNotEnough)) {
                CostIcon.ShowEx(Costs_[0]);
                UnlockInfo.SetAlphaEx(0f);
                LevelUpButton.SetActiveEx(true);
            } else {
                CostIcon.Clear();
                UnlockInfo.SetTextEx(UpgradeInfo_);
                UnlockInfo.SetAlphaEx(1f);
                LevelUpButton.SetActiveEx(false);
            }
        }
    }
}
