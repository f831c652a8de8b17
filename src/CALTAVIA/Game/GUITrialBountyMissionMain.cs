/*
 * Drives the trial bounty mission board, which shows the remaining play count, a fixed row of
 * mission slots, the refresh button's free count or item cost, and the main role's experience bar.
 * OnInit caches the bounty mission module and the run-time trial data, and those caches feed every
 * later handler. OnShow subscribes to the module's data, count and cleanout events and then
 * redraws everything. OnHide removes those subscriptions and releases the placeholder marks that
 * OnPreloadBeforeShow put on the mission textures. Slot clicks arrive with a one-based index and
 * either start a cleanout or go to the mission's dungeon, and GetButton and DoTutorialStep map
 * tutorial aliases onto these controls.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
	/// <summary>
	/// A window that redraws entirely from TrialBountyMissionModule state, so any data or count
	/// change from the module leads to a full refresh of labels, slots and the experience bar.
	/// </summary>
	public class GUITrialBountyMissionMain : GUIWindow 
	{
		#region UI
        //剩余操作次数
        public UILabel canUseCount;
        //刷新
        public Collider refreshenButton;
        //赏金任务grid 列
        public GUITrialBountyMissionItemView[] missionItemArray;
        //返回
        public UIButton returnButton;

        public GUIBountyMissionDialog dialogUI;
        //刷新按钮标签
        public UILabel refreshenDesLabel;
        //刷新所需物品图标
        public UISprite refreshenItemIcon;
        //刷新字样
        public UILabel refreshenLabel;
        //添加赏金任务次数cd
        public UILabel canUseCountAddTimeCutDown;
        //购买赏金任务次数按钮
        public UIButton buyCountButton; 
        //进入商店
        public UIButton shopButton;
        //阵容切换
        public Collider changeFightTroop;
        //阵容当前经验
        public UISlider expSlider;
        //阵容当前经验值
        public UILabel expLab;
		#endregion
        //缓存数据
        DataTrialRun cachedData;
        /// <summary>
        /// Source of play counts, refresh rules and mission data; its events call back into this
        /// window only while it is shown.
        /// </summary>
        TrialBountyMissionModule cachedModel;
        UINodeEventListener cachedNodeListener;
        /// <summary>
        /// Receives the result of the buy-count Yes/No dialog and routes it to
        /// OnBuyCountDialogFinish.
        /// </summary>
        UINodeEventListener cachedListener;

        /// <summary>
        /// Both caches are filled here, once per window instance, before InitUI wires the buttons;
        /// the show, hide and click handlers all read them afterwards.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            cachedModel = Bean<TrialMan>.Instance.BountyMission as TrialBountyMissionModule;
            cachedData = Singleton<DataRun>.Instance.trials;
            InitUI();
        }
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);
            // Each name is queued for loading and also marked as a placeholder. OnHide unmarks the
            // names returned by a second call to the same method, so only names that call still
            // returns get released.
            List<string> trialBountyMissionIconList = cachedModel.GetPreLoadingTextureNames();
            for (int i = 0; i < trialBountyMissionIconList.Count; ++i)
            {
                operations.Add(Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(trialBountyMissionIconList[i]));
                Singleton<ResourceManAsync>.Instance.MarkForPlaceholder(trialBountyMissionIconList[i]);
            }
        }
        protected override void OnShow()
        {
            base.OnShow();
            // Handlers are added on every show and removed in OnHide, so pairing show with hide
            // keeps a single subscription per event.
            cachedModel.onDataChangedEvent += UpdateUIShow;
            cachedModel.onCountChanged += UpdateCountShow;
            cachedModel.onCleanoutProcessDataDone += OnCleanoutSuccess;
            UpdateAll();
            //赏金挑战教学
            bool triggerTutorial = Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_BOUNTYMISSION);
            // The waiting "PageBountyMissionShow" tutorial step is tried only when the forced
            // bounty mission tutorial did not fire.
            if (!triggerTutorial)
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageBountyMissionShow");
            }
        }
        protected override void OnHide()
        {
            base.OnHide();
            if(cachedModel.onDataChangedEvent != null)
            {
                cachedModel.onDataChangedEvent -= UpdateUIShow;
            }
            if(cachedModel.onCountChanged != null)
            {
                cachedModel.onCountChanged -= UpdateCountShow;
            }
            cachedModel.onCleanoutProcessDataDone -= OnCleanoutSuccess;

            List<string> trialBountyMissionIconList = cachedModel.GetPreLoadingTextureNames();
            // Each slot view gets its own OnHide before the texture placeholder marks are
            // released.
            for(int i = 0; i < missionItemArray.Length; ++i)
            {
                missionItemArray[i].OnHide();
            }
            for (int i = 0; i < trialBountyMissionIconList.Count; ++i)
            {
                Singleton<ResourceManAsync>.Instance.UnmarkForPlaceholder(trialBountyMissionIconList[i]);
            }
        }
        /// <summary>
        /// 更新某项任务
        /// </summary>
        /// <param name="index"></param>
        /// <param name="playEffect"></param>
        public void UpdateMissionItem(int index, bool playEffect = false)
        {
            // Nothing is drawn unless the view array has exactly the configured slot count. Index
            // -1 refreshes every slot, and 0 to count-1 refreshes one slot. For example, with 3
            // slots an index of 2 copies BountyMissionDataArray[2] into missionItemArray[2], while
            // -2 or 3 is logged and ignored. When playEffect is set, the refresh effect plays on
            // every slot whatever the index.
            if(missionItemArray == null || missionItemArray.Length != Config.roleconst.bounty_mission_default_num)
            {
                LogMan.Crash("UpdateMissionItem called but missionItemArray invalid!");
                return;
            }
            if(index < -1 || index >= Config.roleconst.bounty_mission_default_num)
            {
                LogMan.Crash("UpdateMissionItem called but index is error {0}!", index);
                return;
            }

            if(index == -1)
            {
                for(int i = 0; i < Config.roleconst.bounty_mission_default_num; ++i)
                {
                    missionItemArray[i].UpdateData(cachedModel.BountyMissionDataArray[i]);
                }
            }
            else
            {
                missionItemArray[index].UpdateData(cachedModel.BountyMissionDataArray[index]);
            }
            if (playEffect)
            {
                for (int i = 0; i < missionItemArray.Length; ++i)
                    missionItemArray[i].PlayRefreshEffect();
            }
        }

        /// <summary>
        /// Runs the same steps as UpdateUIShow(false), so the first draw after showing plays no
        /// refresh effect.
        /// </summary>
        private void UpdateAll()
        {
            //更新可玩次数
            UpdateCountShow();
            //更新任务栏
            UpdateMissionItem(-1);
            //更新现金值
            UpdateCashValue();
            //更新刷新按钮
            UpdateRefreshenShow();
            //更新时间
            OnUITickSeconds(true);
            UpdateExpBar();
        }

        /// <summary>
        /// The fill is the role's current exp divided by the exp entry for the main hero's level.
        /// For example, 150 exp against a level entry of 600 gives 0.25 and the label "150/600".
        /// The bar is left unchanged when there is no main hero or no config for that level.
        /// </summary>
        private void UpdateExpBar()
        {
            DataHero dataHero = Bean<HeroMan>.Instance.GetMain();
            if (dataHero == null)
            {
                return;
            }
            ConfRoleLevelExp configExp = Config.Get<ConfRoleLevelExp>(dataHero.level, true);
            if (configExp == null)
            {
                return;
            }
            DataRoleRun rastRun = Bean<RoleMan>.Instance.GetRole();
            float current = rastRun.exp;
            float total = configExp.exp;
            float pct = current / total;
            expSlider.SetSliderValueEx(pct);
            expLab.SetTextEx(string.Format("{0}/{1}", rastRun.exp, configExp.exp));
        }
		/// <summary>
		/// 设置可玩次数
		/// </summary>
        private void UpdateCountShow()
        {
            if(cachedModel == null)
            {
                return;
            }

            // Negative counts are clamped, so a count of -1 is shown as 0 of MaxCount.
            int playCount = Mathf.Max(0, cachedModel.CanPlayedCount);
            canUseCount.SetTextEx(Locale.L("ui_trial_bounty_mission_count", playCount, cachedModel.MaxCount));
        }
		
		/// <summary>
		/// 更新现金值显示
		/// </summary>
        private void UpdateCashValue()
        {
        }
        /// <summary>
        /// 更新刷新按钮
        /// </summary>
        private void UpdateRefreshenShow()
        {
            if(cachedModel == null)
            {
                return;
            }
            // A free refresh shows the remaining free refreshes against the configured maximum and
            // hides the item icon. Otherwise the label shows the configured item cost count and
            // the icon is shown.
            if(cachedModel.CanRefreshFree())
            {
                refreshenDesLabel.SetTextEx(Locale.L("ui_trial_bounty_mission_refreshen_count_show", cachedModel.CanUseFreeReshenCount, Config.roleconst.free_refresh_bounty_mission_max_count));
                refreshenItemIcon.SetActiveEx(false);
                refreshenLabel.SetTextEx(Locale.L("ui_trial_bounty_mission_refreshen_free"));
            }
            else
            {
                refreshenDesLabel.SetTextEx(Config.bountymissionconst.refresh_cost.cost_count);
                refreshenItemIcon.SetActiveEx(true);
                refreshenLabel.SetTextEx(Locale.L("ui_trial_bounty_mission_refreshen_use_item"));
            }
        }

        /// <summary>
        /// The shop button is hidden here. cachedListener must be wired before
        /// OnClickBuyCountButton passes it to the dialog.
        /// </summary>
        void InitUI()
        {
            InitLocale();
            InitUIEvent();
            cachedNodeListener = new UINodeEventListener();
            shopButton.SetActiveEx(false);
            cachedListener = new UINodeEventListener();
            cachedListener.onNodeFinish = OnBuyCountDialogFinish;
        }
        void InitLocale()
        {
        }
        void InitUIEvent()
        {
            //返回按钮
            UIEventUtils.OnClick(returnButton.gameObject, OnClickCloseButton);
            //刷新按钮
            UIEventUtils.OnClick(refreshenButton.gameObject, OnClickRefreshenButton);
            // Slot events are attached only when the array matches the configured slot count. Each
            // slot gets a one-based index (i + 1), which the go-to and cleanout handlers turn back
            // into array positions with index - 1.
            if(missionItemArray != null &&  missionItemArray.Length == Config.roleconst.bounty_mission_default_num)
            {
                for(int i = 0; i < Config.roleconst.bounty_mission_default_num; ++i)
                {
                    missionItemArray[i].AttachUIEvent(OnClickGoToButton, OnClickCleanoutButton, i + 1);
                }
            }
            buyCountButton.OnClick(OnClickBuyCountButton);
            changeFightTroop.OnClick(OnClickChangeTroopButton);
        }

        /// <summary>
        /// The reward dialog is shown first, then the board is redrawn without the refresh effect.
        /// </summary>
        void OnCleanoutSuccess(List<ConfBonus> bonuses)
        {
            DialogCreator.ShowGetItemDialog(bonuses);
            UpdateUIShow(false);
        }

        void UpdateUIShow(bool playEffect)
        {
            //更新可玩次数
            UpdateCountShow();
            //更新任务栏
            UpdateMissionItem(-1, playEffect);
            //更新现金值
            UpdateCashValue();
            //更新刷新按钮
            UpdateRefreshenShow();
            //更新时间
            OnUITickSeconds(true);
            UpdateExpBar();
        }
        /// <summary>
        /// Redraws with the refresh effect playing on all slots.
        /// </summary>
        void UpdateUIShow()
        {
            UpdateUIShow(true);
        }

        void OnUITickSeconds(bool countChange)
        {
            // Always hides the buy-count button and the countdown label, whatever countChange is.
            buyCountButton.SetActiveEx(false);
            canUseCountAddTimeCutDown.SetActiveEx(false);
        }
        /// <summary>
        /// Splits a second count into hours, minutes and seconds within one day, since whole days
        /// are dropped by the modulo 86400. For example, 90061 seconds becomes 3661, which gives 1
        /// hour, 1 minute and 1 second.
        /// </summary>
        class TimeCountDownShowData
        {
            public int Seconds
            {
                get{ return mSeconds;}
            }
            public int Minutes
            {
                get{ return mMinutes;}
            }
            public int Hours
            {
                get{ return mHours;}
            }

            int mSeconds;
            int mMinutes;
            int mHours;
            public void SetTotalSeconds(long totalSeconds)
            {
                int secondsOffset = (int)(totalSeconds % 86400);
                mHours = secondsOffset/ 3600;
                secondsOffset %= 3600;
                mMinutes = secondsOffset / 60;
                mSeconds = secondsOffset % 60;
            }
        }

		#region UI触发响应
        void OnClickCloseButton()
        {
            // Closes the window by hiding its navigation group rather than only this window.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTrialBountyMissionGroup, null);
        }
        void OnClickBuyCountButton()
        {
            // The confirm or cancel choice comes back through cachedListener to
            // OnBuyCountDialogFinish, and the dialog text includes the configured cash price.
            DialogCreator.ShowYesNoMessage(Locale.L("ui_trial_bounty_mission_buy_count_dialog_title"),
                Locale.L("ui_trial_bounty_mission_buy_count_dialog_content", Config.bountymissionconst.cost_cash_count),
                Locale.L("ui.common.button.sure"), Locale.L("ui.common.button.cancel"),
                cachedListener);
        }

        /// <summary>
        /// 切换阵法
        /// </summary>
        void OnClickChangeTroopButton()
        {
            HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack);
        }

        void OnBuyCountDialogFinish(UINodeEvent evt)
        {
            // Acts only on an event whose BoolenParam is true. Cash is checked locally against the
            // configured price before one extra count is requested, so a short balance shows an
            // error and sends no request.
            if(evt != null && evt.BoolenParam)
            {
                if(Bean<RoleMan>.Instance.Cash < Config.bountymissionconst.cost_cash_count)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.tip.not.enough.cash"));
                    return;
                }
                Bean<TrialMan>.Instance.RequestBountyMissionBuyCount(1);
            }
        }
        void OnClickRefreshenButton()
        {
            if (cachedModel == null)
            {
                return;
            }
            //没有次数无法刷新
            if (!(cachedModel.CanPlayedCount > 0))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui_trial_bounty_mission_cant_refresh"));
                return;
            }
            if (cachedModel != null)
                cachedModel.DoRefreshen();
        }
        void OnClickGoToButton(int index)
        {
            if(cachedModel != null)
            {
                // Valid indexes run from 1 to the data array length; 0, or length + 1 and above,
                // are logged and ignored.
                if(index > cachedData.bountyMissionArray.Length || index <= 0)
                {
                    LogMan.Crash("OnClickGoToButton called but index {0} is invalid.", index);
                    return;
                }
                int bountyMissionId = cachedData.bountyMissionArray[index - 1].bountyMissionId;
                ConfBountyMissionMainData configure = Config.Get<ConfBountyMissionMainData>(bountyMissionId, true);
                if(configure == null)
                {
                    LogMan.Crash("ConfBountyMissionMainData {0} cannot find!", bountyMissionId);
                    return;
                }
                //判断是否满足挑战条件
                TrialBountyMissionModule.CleanoutContionReason condResult = cachedModel.CheckCleanoutContitions(configure.cleanout_conditions, true);
                // When the cleanout conditions are met, the click is handed to the cleanout path,
                // which does its own checks, instead of entering the dungeon.
                if (condResult == TrialBountyMissionModule.CleanoutContionReason.CanCleanout)
                {
                    OnClickCleanoutButton(index);
                    return;
                }
                //如果可玩次数不够
                if (!cachedModel.CanPlay)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui_trial_bounty_mission_play_count_to_max"));
                    return;
                }

                if (!DungeonTool.CheckDungeonCostIsEnough(configure.dungeon_id, true))
                {
                    return;
                }
                cachedModel.DoGoTo(index, configure.dungeon_id);
            }
        }
        void OnClickCleanoutButton(int index)
        {
            if(cachedModel != null)
            {
                // With no plays left, the VIP count-add privilege check is run with the privilege
                // level inserted into its message, and no cleanout is sent.
                if (!cachedModel.CanPlay)
                {
                    int vipLevel = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.BOUNTY_MISSION_COUNT_ADD, 0);
                    CostOrConditionCheckTool.CheckVipPrivilege(ConfVIP.PrivilegeType.BOUNTY_MISSION_COUNT_ADD,
                     Locale.L("ui_bountymission_cleanout_vip_add", vipLevel),
                      Locale.L("ui_trial_bounty_mission_play_count_to_max"), 0);
                    return;
                }

                if(index > cachedData.bountyMissionArray.Length || index <= 0)
                {
                    LogMan.Crash("OnClickGoToButton called but index {0} is invalid.", index);
                    return;
                }
                int bountyMissionId = cachedData.bountyMissionArray[index - 1].bountyMissionId;
                ConfBountyMissionMainData configure = Config.Get<ConfBountyMissionMainData>(bountyMissionId, true);
                if(configure == null)
                {
                    LogMan.Crash("ConfBountyMissionMainData {0} cannot find!", bountyMissionId);
                    return;
                }
                //判断是否满足挑战条件
                TrialBountyMissionModule.CleanoutContionReason condResult =  cachedModel.CheckCleanoutContitions(configure.cleanout_conditions, false);
                // The conditions are checked with false here, unlike the go-to path. A role-level
                // failure shows the required level read from the same condition list.
                if(condResult == TrialBountyMissionModule.CleanoutContionReason.CannotBecauseOfRoleLevel)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui_bountymission_cleanout_open_level", TrialBountyMissionModule.GetContitionRoleLevel(configure.cleanout_conditions)));
                    return;
                }
                if (condResult == TrialBountyMissionModule.CleanoutContionReason.CannotBecauseOfLackOfCount)
                {
                    UIUtils.ShowSystemErrorMessage("坐等接口");
                    return;
                }
                if (!DungeonTool.CheckDungeonCostIsEnough(configure.dungeon_id, true))
                {
                    return;
                }
                // Only after the play count, index, config, conditions and dungeon cost checks all
                // pass is one cleanout requested for the slot's one-based index and dungeon.
                BountyMissionCleanoutController controller = new BountyMissionCleanoutController(index, configure.dungeon_id, 1);
                controller.Request();
            }
        }
		#endregion

        /// <summary>
        /// 引擎通用入口，根据按钮别名获取按钮对应的GameObject
        /// </summary>
        /// <param name="buttonAlias"></param>
        /// <param name="param">可选参数</param>
        /// <returns></returns>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            // Maps tutorial aliases to target objects. Both task aliases point at the first slot's
            // click button, "WholeUI" returns the window itself, and unknown aliases or an empty
            // slot array return null.
            if (buttonAlias == "IntroduceTenTimes")
            {
                return canUseCount != null ? canUseCount.gameObject : null;
            }
            else if (buttonAlias == "IntroduceRefreshArea")
            {
                return refreshenLabel != null ? refreshenLabel.gameObject : null;
            }
            else if (buttonAlias == "ClickFirstTaskGoButton")
            {
                if (missionItemArray != null && missionItemArray.Length > 0)
                {
                    return missionItemArray[0].clickButton != null ? missionItemArray[0].clickButton.gameObject : null;
                }
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject; 
            }
            else if (buttonAlias == "ClickStartButtonWithHigherStar")
            {
                if(missionItemArray != null && missionItemArray.Length > 0)
                {
                    return missionItemArray[0].clickButton != null ? missionItemArray[0].clickButton.gameObject : null;
                }
            }

            return null;
        }

        /// <summary>
        /// 让handler自动执行一步引导操作，设计调用时不通过触控，省掉手指移动效果
        /// </summary>
        /// <param name="buttonAlias"></param>
        /// <param name="param"></param>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            // Runs the same action a tap would. "IntroduceRefreshArea" goes through
            // OnClickRefreshenButton and its play-count check, the task aliases click the first
            // slot, and "IntroduceTenTimes" and "WholeUI" do nothing.
            if (buttonAlias == "IntroduceTenTimes")
            {
                //do nothing
            }
            else if (buttonAlias == "IntroduceRefreshArea")
            {
                OnClickRefreshenButton();
            }
            else if (buttonAlias == "ClickFirstTaskGoButton")
            {
                if (missionItemArray != null && missionItemArray.Length > 0)
                {
                    missionItemArray[0].OnClickButton();
                }
            }
            else if (buttonAlias == "ClickStartButtonWithHigherStar")
            {
                if (missionItemArray != null && missionItemArray.Length > 0)
                {
                    missionItemArray[0].OnClickButton();
                }
            }
        }


        #region NavigationCommandConfig
        /// <summary>
        /// Navigation command for the currency bar shown with this window, using the money-and-cash
        /// layout under the bounty mission currency command ID.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdTrialBountyMissionCommonCurrency)
            {
                this.info = GUICommonCurrency.LayoutMoneyAndCash;
            }
        }
        #endregion
    }
}
