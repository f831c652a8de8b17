/*
 * Window for raising a hero element's prestige level. OnRefresh reads the player's level and
 * points for Command.element. It lists the config levels inside the current grade's range and sets
 * the progress bar, level-up button and cost icon. While shown, it listens to CaptainMan's
 * level-changed event and reacts with a success window or a fly label, then refreshes. The click
 * handler reads nowPrestigeLevel, nowPrestige and confShow, so those fields must be filled by a
 * refresh before the button is used.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUICaptainElementPrestigeUpgrade : GUIFlyAttrWnd
    {
        /// <summary>
        /// Carries the element being upgraded and whether the troop has that element;
        /// TroopHasElement is copied into every list row.
        /// </summary>
        public class Cmd : CmdBase
        {
            public bool TroopHasElement;
            public HeroElement element = HeroElement.HERO_ELEMENT_NONE;

            public Cmd() : base(CmdID.CmdCaptainElementPrestigeUpgrade)
            {
            }
        }

        /// <summary>
        /// The command the window was opened with, cast to Cmd; RefreshInitData, RefreshLevelList
        /// and OnBtnLevelUp check it for null before use.
        /// </summary>
        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        public GameObject btnClose;
        public UILabel levelLabel;
        public UISprite elementSprite;
        public UILabel descLabel;
        public UIList uiList;
        public GameObject btnPrestigeProperty;
        public GameObject btnLevelUp;
        public UILabel levelUpLabel;
        public UIUnifiedIcon costIcon;
        public UISlider pointSlider;
        public UILabel totalPointLabel;

        /// <summary>
        /// nowPrestigeLevel also serves as the index into level_infos of the next level to reach.
        /// </summary>
        private int nowPrestigeLevel = 0;
        private int nowPrestige = 0;
        /// <summary>
        /// Starts true, so if no ConfPrestigeUpgrade exists for the element on the first refresh,
        /// the window shows the max-level state; later refreshes without config keep the previous
        /// value.
        /// </summary>
        private bool reachedMaxLevel = true;
        private ConfPrestigeLevelInfo confShow = null;
        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnClose, OnClickBtnClose);
            UIEventUtils.OnClick(btnLevelUp, OnBtnLevelUp);
            UIEventUtils.OnClick(btnPrestigeProperty, OnBtnPrestigeProperty);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Subscribed in OnShow and removed in OnHide, so the handler runs only while the
            // window is visible and is never added twice across show/hide cycles.
            Bean<CaptainMan>.Instance.OnElementPrestigeLevelChanged += OnElementPrestigeLeveledUp;
        }
        protected override void OnHide()
        {
            base.OnHide();
            Bean<CaptainMan>.Instance.OnElementPrestigeLevelChanged -= OnElementPrestigeLeveledUp;
        }
        /// <summary>
        /// RefreshInitData must run first, because the other two read the level and point fields it
        /// sets.
        /// </summary>
        protected override void OnRefresh()
        {
            RefreshInitData();
            RefreshLevelList();
            RefreshLevelInfo();
        }
        private void RefreshInitData()
        {
            if (Command != null)
            {
                nowPrestigeLevel = Bean<RoleMan>.Instance.GetPrestigeLevel(Command.element);
                nowPrestige = Bean<RoleMan>.Instance.GetPrestige(Command.element);
                Bean<CaptainMan>.Instance.RecomputeTempAttrSetPacksForUngradeShow(Command.element);
            }
        }
        private void RefreshLevelList()
        {
            List<GUICaptainElementPrestigeUpgradeListItem.AttrDisplayData> pairs = new List<GUICaptainElementPrestigeUpgradeListItem.AttrDisplayData>();
            // Placeholder values; the out call below always overwrites them.
            int curMinLevel = 1;
            int curMaxLevel = 1;
            CaptainTool.GetElementPrestigeGradeLevelMinMax(nowPrestigeLevel, out curMinLevel, out curMaxLevel);
            if (Command != null)
            {
                ConfPrestigeUpgrade confP = Config.Get<ConfPrestigeUpgrade>((int)(Command.element), false);
                if (confP != null)
                {
                    for (int i = 0; i < confP.level_infos.Length; ++i)
                    {
                        // Keeps only non-null levels inside the current grade's range, e.g. with a
                        // range of 6..10, levels 6 through 10 become rows.
                        if (confP.level_infos[i] != null && confP.level_infos[i].level >= curMinLevel && confP.level_infos[i].level <= curMaxLevel)
                        {
                            pairs.Add(new GUICaptainElementPrestigeUpgradeListItem.AttrDisplayData()
                            {
                                Conf = confP.level_infos[i],
                                element = Command.element,
                                troopElementSatisfied = Command.TroopHasElement,
                            });
                        }
                    }
                }
            }
            if (uiList != null)
            {
                // Scrolls to the top after replacing the data, so each rebuild starts at the first
                // row.
                uiList.SetData(new ListProvider(pairs), true);
                uiList.ScrollTo(0);
            }
        }
        private void RefreshLevelInfo()
        {
            levelLabel.SetTextEx(CaptainTool.ForElementPrestigeLevelToGradeLevel(Command.element, nowPrestigeLevel));
            elementSprite.SetSpriteEx(CaptainTool.HeroElementSprite(Command.element));
            ConfPrestigeUpgrade confP = Config.Get<ConfPrestigeUpgrade>((int)(Command.element), false);
            if (confP != null)
            {
                // Example: with 10 entries, level 10 is out of range and means max level; level 3
                // shows level_infos[3] as the next target.
                if (nowPrestigeLevel >= confP.level_infos.Length)
                {
                    confShow = null;
                    reachedMaxLevel = true;
                }
                else
                {
                    reachedMaxLevel = false;
                    confShow = confP.level_infos[nowPrestigeLevel];
                }
            }
            if (reachedMaxLevel)
            {
                btnLevelUp.SetActiveEx(false);
                costIcon.SetActiveEx(false);
                totalPointLabel.SetTextEx( Locale.L("ui.captain.element.prestige.level.max"));
                pointSlider.SetSliderValueEx(1);
            }
            else
            {
                btnLevelUp.SetActiveEx(true);
                if (confShow != null)
                {
                    // Both calls come from the same comparison, so the button is either enabled
                    // and normal or disabled and darkened.
                    btnLevelUp.SetButtonEnabledEx(nowPrestige >= confShow.point);
                    btnLevelUp.SetDarkenEx(nowPrestige < confShow.point);
                    // The guard avoids a modulo by zero. With prestige_grade_include_level 5,
                    // target level 10 gives 10 % 5 == 0 and shows the grade-up text; level 7 shows
                    // the ordinary level-up text.
                    if(Config.captainconst.prestige_grade_include_level > 0 && (confShow.level % Config.captainconst.prestige_grade_include_level == 0))
                    {
                        levelUpLabel.SetTextEx(Locale.L("ui.captain.element.prestige.upgrade"));
                    }
                    else
                    {
                        levelUpLabel.SetTextEx(Locale.L("ui.captain.element.prestige.level.up"));
                    }
                    
                    if (confShow.costs != null && confShow.costs.Length > 0)
                    {
                        // Only the first cost is displayed, and only once there are enough points.
                        costIcon.SetActiveEx(nowPrestige >= confShow.point);
                        costIcon.Show(confShow.costs[0]).SetCount(confShow.costs[0].cost_count);
                    }
                    else
                    {
                        costIcon.SetActiveEx(false);
                    }
                    totalPointLabel.SetTextEx(string.Format("{0}/{1}", nowPrestige, confShow.point));
                    // The divisor is clamped to 1 when point is zero or less. Example: 30 of 120
                    // points gives 0.25.
                    float ratio = (float)nowPrestige / (float)((confShow.point > 0) ? confShow.point : 1);
                    pointSlider.SetSliderValueEx(ratio);
                }
                else
                {
                    btnLevelUp.SetButtonEnabledEx(false);
                    btnLevelUp.SetDarkenEx(true);
                    costIcon.SetActiveEx(false);
                    totalPointLabel.SetTextEx("");
                    pointSlider.SetSliderValueEx(0);
                }
            }
        }
        /// <summary>
        /// Does nothing at max level (confShow null). With too few points it shows an error;
        /// otherwise it commits only if CheckCostAndCondition passes. The new level arrives later
        /// through OnElementPrestigeLevelChanged.
        /// </summary>
        private void OnBtnLevelUp()
        {
            if(confShow != null)
            {
                if(nowPrestige < confShow.point)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.captain.element.prestige.not.enough"));
                }
                else if(CostOrConditionCheckTool.CheckCostAndCondition(confShow.costs , true , 1))
                {
                    if(Command != null)
                        Bean<CaptainMan>.Instance.CommitCaptainPrestigeLevelUpgrade(Command.element);
                }
            }
        }
        private void OnClickBtnClose()
        {
            Finish();
        }

        private void OnBtnPrestigeProperty()
        {
            if(Command.element != HeroElement.HERO_ELEMENT_NONE)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUICaptainElementPrestigeShow.Cmd() { heroElement = Command.element }, null);
            }
        }

        private void OnElementPrestigeLeveledUp()
        {
            // nowPrestigeLevel still holds the old level here because OnRefresh runs afterwards,
            // so +1 is the new level. With grade size 5, going 4→5 opens the success window, while
            // 5→6 plays a fly label.
            if (Config.captainconst.prestige_grade_include_level > 0 && (nowPrestigeLevel + 1) % Config.captainconst.prestige_grade_include_level == 0)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUICaptainUpgradeSuccess.Cmd() { element = Command.element, prestigeLevel = nowPrestigeLevel + 1 }, null);
            }
            else
            {
                ClearAllFlyLabelAnimations();
                AddFlyLabel(Locale.L("ui.fly.captain.prestige.level.upsuccess"), LabelType.Content, LabelPosition.None, 0);
                PlayFlyLabelAnimations();
            }
            // Rereads the level and points, so the list and progress reflect the new level.
            OnRefresh();

            if (GUIHeroFightPowerIndicator.Instance != null) GUIHeroFightPowerIndicator.Instance.RefreshValue();
        }

        /// <summary>
        /// Adds one fly label per attribute set of confShow with a positive count, using the loop
        /// index as the label index.
        /// </summary>
        private void AddAttrChangeFlyLabels()
        {
            if(confShow != null)
            {
                if(confShow.attr_sets != null)
                {
                    for(int i=0; i< confShow.attr_sets.Length; ++i)
                    {
                        if(confShow.attr_sets[i].attrset_count > 0)
                            AddFlyLabel(Locale.L("ui.fly.captain.attributes", confShow.attr_sets[i].AttrSetName, confShow.attr_sets[i].AttrSetValue), LabelType.Content, LabelPosition.None, i);
                    }
                }
            }
        }

        /// <summary>
        /// Every fly label is placed at the world origin, whatever the position or index.
        /// </summary>
        protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            return Vector3.zero;
        }
    }
}
