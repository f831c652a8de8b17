/*
 * A popup that shows details for one tech and lets the player upgrade it. The tech comes from the
 * techID in the Cmd that opens the popup. OnShow subscribes to the FactionResearchMan data-changed
 * and upgrade events, and OnHide unsubscribes and clears the cached techID and next-level config.
 * RefreshAll reads the command, the tech data and the config, then fills the name, icon,
 * description, level, factor values and the phase panel (locked, max, or cost). The upgrade click
 * checks every cost with ItemMan before committing. A data change re-runs RefreshAll, and an
 * upgrade of the shown tech plays a fly label.
 */
using System.Collections.Generic;
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityResearchTechInfo : GUIFlyAttrWnd
    {
        #region Cmd
        /// <summary>
        /// The navigation command for this popup. The tech node click fills techID before passing
        /// it to NavigateShow.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int techID;

            public Cmd()
                : base(CmdID.CmdFactionFacilityResearchTechInfo)
            {
            }
        }
        #endregion

        #region UI
        public UILabel labelTechName;
        public Collider btnClose;
        public UISprite spriteTech;
        public UILabel labelTechDescribe;

        public UITransformStatus statusAttribute;

        public UILabel titleLevel;
        public UILabel labelLevelFrom;
        public UILabel labelLevelTo;

        public UILabel labelFactorName;
        public UILabel labelFactorFrom;
        public UILabel labelFactorTo;

        public UITransformStatus statusPhase;

        public Collider btnUpgrade;
        public UILabel titleCost;
        public GUIIconMoney[] iconMoneys;

        public UILabel titleUnlockLimit;
        public UILabel labelLockOrMax;
        #endregion

        #region Logic
        private const string LocaleLevelTitle = "ui.faction.research.title.tech.level";
        private const string LocaleCostTitle = "ui.faction.research.title.tech.cost";
        private const string LocaleLimitTitle = "ui.faction.research.title.tech.unlock.limit";
        private const string LocaleLevelIsMax = "ui.faction.research.text.tech.is.max";
        private const string LocaleItemNotEnough = "ui.faction.research.error.item.not.enough";

        /// <summary>
        /// Both values are cached by RefreshAll. The upgrade click, RefreshFactorInfo and
        /// RefreshPhaseInfo read them. OnHide resets them.
        /// </summary>
        private int techID;
        private ConfFactionResearchTechLevel nextLevelConf;

        #region GUIWindow Methods
        protected override void OnInit()
        {
            RegisterUIEvents();
        }

        protected override void OnShow()
        {
            RegisterManEvents();
        }

        protected override void OnHide()
        {
            // The base hide runs first, then the manager handlers are removed so a hidden popup no
            // longer reacts to research events.
            base.OnHide();

            UnRegisterManEvents();

            techID = 0;
            nextLevelConf = null;
        }

        protected override void OnRefresh()
        {
            RefreshLocaleText();

            RefreshAll();
        }       
        #endregion

        #region Event handlers
        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnClose, OnClickBtnClose);
            UIEventUtils.OnClick(btnUpgrade, OnClickBtnUpgrade);
        }

        private void RegisterManEvents()
        {
            Bean<FactionResearchMan>.Instance.OnTechDataChanged += OnTechDataChanged;
            Bean<FactionResearchMan>.Instance.OnTechUpgrade += OnTechUpgrade;
        }

        private void UnRegisterManEvents()
        {
            Bean<FactionResearchMan>.Instance.OnTechDataChanged -= OnTechDataChanged;
            Bean<FactionResearchMan>.Instance.OnTechUpgrade -= OnTechUpgrade;
        }
        #endregion
        #region Data & UI
        /// <summary>
        /// 刷新本地化文字
        /// </summary>
        private void RefreshLocaleText()
        {
            titleLevel.text = Locale.L(LocaleLevelTitle);
            titleCost.text = Locale.L(LocaleCostTitle);
            titleUnlockLimit.text = Locale.L(LocaleLimitTitle);
        }

        /// <summary>
        /// 刷新界面组件
        /// </summary>
        private void RefreshAll()
        {
            var cmd = GetCmd<Cmd>();
            // With no command, no data or no config, the method returns early and the widgets keep
            // their previous contents.
            if (cmd == null) return;
            techID = cmd.techID;

            DataFactionTech dataTech = Bean<FactionResearchMan>.Instance.GetTechDataByID(techID);
            if (dataTech == null) return;

            ConfFactionResearchTech techConf = dataTech.TechConf;
            if (techConf == null) return;

            ConfFactionResearchTechLevel currentLevelConf = dataTech.CurrentLevelConf;
            nextLevelConf = dataTech.NextLevelConf;

            // Without either level config there is nothing to show for the levels or factors, so
            // the UI is left untouched.
            if (currentLevelConf == null && nextLevelConf == null)
            {
                return;
            }

            labelTechName.text = Locale.L(techConf.name);
            spriteTech.SetSpriteEx(techConf.icon_path);

            labelTechDescribe.text = Locale.L(techConf.description);

            // A maxed tech at level 7 uses status "2" and shows "7(Max)" with an empty target.
            // Otherwise level 3 shows "3" going to "4" under status "1".
            if (dataTech.IsMax)
            {
                statusAttribute.SetStatus("2", true);
                labelLevelFrom.text = dataTech.techLevel.ToString() + "(Max)";
                labelLevelTo.text = "";
            }
            else
            {
                statusAttribute.SetStatus("1", true);
                labelLevelFrom.text = dataTech.techLevel.ToString();
                labelLevelTo.text = (dataTech.techLevel + 1).ToString();
            }

            // Both helpers read the nextLevelConf field assigned above, so they must run after it.
            RefreshFactorInfo(techConf, currentLevelConf);
            RefreshPhaseInfo(dataTech, techConf);
        }

        /// <summary>
        /// 刷新属性加成信息
        /// </summary>
        /// <param name="techConf">科技配置</param>
        /// <param name="currentLevelConf">当前等级的配置</param>
        public void RefreshFactorInfo(ConfFactionResearchTech techConf, ConfFactionResearchTechLevel currentLevelConf)
        {
            // The manager builds the factor name and the before and after values from the tech
            // config and the current and next level configs.
            TechFactorInfo factorInfo = Bean<FactionResearchMan>.Instance.GetTechFactorInfo(techConf, currentLevelConf, nextLevelConf);
            
            labelFactorName.text = factorInfo.factorName + "：";
            labelFactorFrom.text= factorInfo.factorFrom;
            labelFactorTo.text = factorInfo.factorTo;
        }

        /// <summary>
        /// 刷新升级相关信息
        /// </summary>
        /// <param name="techData"></param>
        /// <param name="techConf"></param>
        public void RefreshPhaseInfo(DataFactionTech techData, ConfFactionResearchTech techConf)
        {
            // Locked is checked before max, so a locked tech always shows status "4" with its
            // unlock requirement text. A maxed tech shows status "3".
            if (!techData.isUnlock)
            {
                statusPhase.SetStatus("4", true);

                labelLockOrMax.text = Bean<FactionResearchMan>.Instance.GetTechUnlockStr(techData, techConf);
                return;
            }
            if (techData.IsMax)
            {
                statusPhase.SetStatus("3", true);

                labelLockOrMax.text = Locale.L(LocaleLevelIsMax);
                return;
            }

            ConfCost[] techCost = nextLevelConf.tech_cost;
            if (techCost.Length != 0)
            {
                // At most two cost icons are shown, and the phase status is named after that
                // count. Three costs give status "2" with the first two costs displayed. An empty
                // cost list leaves the phase status unchanged here.
                int costCount = Mathf.Min(techCost.Length, 2);
                statusPhase.SetStatus(costCount.ToString(), true);

                for (int i = 0; i < costCount; ++i)
                {
                    iconMoneys[i].SetDataCost(techCost[i]);
                }
            }
        }
        #endregion

        #region UI Event Handlers
        private void OnClickBtnClose()
        {
            Finish(null, false);
        }

        private void OnClickBtnUpgrade()
        {
            // Every cost is checked, including any beyond the two icons shown. The first cost that
            // falls short shows an error naming that cost in colour and stops the upgrade. The
            // upgrade is committed only when every cost is covered.
            int i = 0, iMax = nextLevelConf.tech_cost.Length;
            while (i < iMax)
            {
                if (!Bean<ItemMan>.Instance.CheckCostEnough(nextLevelConf.tech_cost[i], 1))
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L(LocaleItemNotEnough, nextLevelConf.tech_cost[i].NameWithColor));
                    return;
                }
                ++i;
            }
            Bean<FactionResearchMan>.Instance.CommitTechUpgrade(techID);
        }
        #endregion

        #region Man Event Handlers
        /// <summary>
        /// The list of newly unlocked techs is not used here. Any change simply redraws the whole
        /// popup.
        /// </summary>
        public void OnTechDataChanged(List<int> newUnlockTech)
        {
            RefreshAll();
        }

        public void OnTechUpgrade(int id, int level)
        {
            // Upgrade events for other techs are ignored.
            if (id != techID) return;

            DataFactionTech dataTech = Bean<FactionResearchMan>.Instance.GetTechDataByID(techID);
            if (dataTech == null) return;

            ConfFactionResearchTech techConf = dataTech.TechConf;
            if (techConf == null) return;

            ClearAllFlyLabelAnimations();
            // The fly label shows the tech name and the step it took, so an upgrade to level 4
            // shows 3 going to 4.
            AddFlyLabel(Locale.L("ui.fly.faction.tech.research.finish", Locale.L(techConf.name), level - 1, level), LabelType.Content);
            PlayFlyLabelAnimations();
        }
        #endregion

        #region GUIFlyAttrWindow Methods
        /// <summary>
        /// Every fly label position resolves to the zero vector.
        /// </summary>
        protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            return Vector3.zero;
        }
        #endregion
        #endregion
    }
}
