/*
 * Drives the troop screen, which shows either the player's own heroes or another player's. It can
 * switch between the hero detail pane and the assist pane, and it shows red-dot hints, relation
 * counts, floating attribute-change labels and tutorial hooks. OnRefresh takes a command action,
 * stores its TroopDataProvider in RemoteHeroData_ and HeroMan, then lets the action refresh the
 * slot toggles, the selected hero, the slot icons and the indicators. Selection and assist mode
 * live in a static HeroTroopModel, so they survive closing and reopening the window. Equipment,
 * gem, treasure and troop-switch events stay subscribed from OnInit until OnBeforeDestroy. Each
 * one refreshes the view and plays floating labels by diffing against values saved in
 * _flyAttrTracker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;
using Client.Character;

// 上阵界面
namespace CALTAVIA.Game
{
    public class GUIHeroTroop : GUIFlyAttrWnd
    {
        /// <summary>
        /// Child objects hidden together with the info pane while the destiny entrance animation
        /// plays, so the lists below do not show over it.
        /// </summary>
        public GameObject[] subNodes;
        public Collider heroDisplay;
        /// <summary>
        /// One placeholder per troop position. InitView puts a GUIHeroSlot under each one, and the
        /// index in this array is the troop index used everywhere else.
        /// </summary>
        public GameObject[] heroIcons;
        public GameObject btnHeroAssist;
        public UINewIndicator assists_indicator;
        public GameObject btnHeroInfo;
        public GUIHeroTroopInfoPane infoPane;

        /// <summary>
        /// Keeps snapshots of hero attributes, relation counts and resonance flags taken before a
        /// change. CheckAndPlayFlyAttr compares them with current data to build the floating
        /// labels.
        /// </summary>
        private TroopModifyAttrTracker _flyAttrTracker = new TroopModifyAttrTracker();
        /// <summary>
        /// Set when attributes were snapshotted before leaving for another window, for example the
        /// hero select list. OnRefresh then plays the floating labels once on return and clears the
        /// flag.
        /// </summary>
        private bool savedHeroData = false;

        /// <summary>
        /// Token returned by UIMan when the detail window is hidden temporarily. Disposing it
        /// brings the window back, so it must be kept until the sub-nodes are shown again.
        /// </summary>
        private IDisposable tempHide;
        /// <summary>
        /// True from the start of the destiny animation until OnFinishDestinyAnim. While it is
        /// true, floating labels and the info pane stay suppressed.
        /// </summary>
        private bool IsPlayDestinyAnim;
        /// <summary>
        /// Provider for the troop currently shown, either the player's own or a remote player's.
        /// OnRefresh fills it from CmdGUIHeroTroopAction. Several paths fall back to
        /// SelfTroopDataProvider.Default when it is null.
        /// </summary>
        private TroopDataProvider RemoteHeroData_;
        /// <summary>
        /// One reusable command for the simple-mode hero detail window shown beside the troop list.
        /// It is navigated to on show and whenever the view leaves the assist pane.
        /// </summary>
        private GUIHeroDetailInfoPane.Cmd cmdInfo = new GUIHeroDetailInfoPane.Cmd(CmdID.CmdHeroInfoDetailOnTroop, GUIHeroDetailInfoPane.Mode.Simple);
        /// <summary>
        /// Reused for every quick-strengthen event rather than allocated each time. Its fields are
        /// overwritten just before it is passed to PlayFlyTextAnimation.
        /// </summary>
        private readonly TroopModifyAttrTracker.EquipQuickStrengthen quickStrengthenParam = new TroopModifyAttrTracker.EquipQuickStrengthen();
        private int currentHeroSelect { get { return model.SelectedHeroIndex; } }
        /// <summary>
        /// Equipment or treasure slot index remembered by some tutorial lookups in GetButton, so a
        /// later tutorial step can target the same icon. It is reset to -1 (meaning none) in
        /// OnShow.
        /// </summary>
        private int backupGetButtonIndex = -1; //用来给点装备，点神秘符文用

        #region 播放入场预览特效时，下面的列表也先不显示
        /// <summary>
        /// Read and cleared only in OnHeroTroopsSwitch. When it is true at a successful troop
        /// switch, the destiny entrance animation plays once.
        /// </summary>
        public static bool IsDestinyWillActive { get; set; }

        /// <summary>
        /// Hiding also hides the info pane and temporarily hides the detail-on-troop window,
        /// keeping the token in tempHide. Showing again disposes that token so the detail window
        /// returns. A show call without a token only re-activates the nodes.
        /// </summary>
        private void SetSubNodesVisible(bool state)
        {
            int count = subNodes.Length;
            infoPane.gameObject.SetActiveEx(state);

            for (int i = 0; i < count; ++i)
            {
                GameObject node = subNodes[i];
                node.SetActiveEx(state);
            }

            if (state && tempHide != null)
            {
                tempHide.Dispose();
                tempHide = null;
            }
            else if (!state)
            {
                tempHide = Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdHeroInfoDetailOnTroop, true);
            }
        }

        //播放动画结束
        private void OnFinishDestinyAnim()
        {
            SetSubNodesVisible(true);
            IsPlayDestinyAnim = false;
            PlayFlyTextAnimation();
        }
        #endregion

        #region UI初始化和移除
        /// <summary>
        /// InitView must run first because InitEventHandler reads heroSlots, which InitView
        /// creates.
        /// </summary>
        protected override void OnInit()
        {
            InitView();
            InitEventHandler();
        }

        /// <summary>
        /// Builds heroSlots by taking the GUIHeroSlot found under heroIcons[0] as a template and
        /// cloning it under each other icon. With five icons that gives the original plus four
        /// copies. If no template is found, the array keeps its null entries. The null check keeps
        /// the slots from being rebuilt if InitView runs again.
        /// </summary>
        void InitView()
        {
            infoPane.OnInit();
            _flyAttrTracker.Init();

            if (heroSlots == null)
            {
                heroSlots = new GUIHeroSlot[heroIcons.Length];
                GUIHeroSlot template = heroIcons[0].GetComponentInChildrenEx<GUIHeroSlot>(ErrorBehaviour.LogError, ErrorBehaviour.LogWarn, false);
                if (template != null)
                {
                    heroSlots[0] = template;
                    for (int i = 1; i < heroIcons.Length; ++i)
                    {
                        GameObject slotObject = Instantiate(template.gameObject);
                        // Passing false keeps the clone's local position, rotation and scale, so
                        // it sits under the new icon the same way the template sits under the
                        // first.
                        slotObject.transform.SetParent(heroIcons[i].transform, false);
                        heroSlots[i] = slotObject.GetComponentEx<GUIHeroSlot>(ErrorBehaviour.LogError);
                    }
                }
            }
        }

        private GUIHeroSlot[] heroSlots;
        /// <summary>
        /// Treasure put-on and put-off reuse the equipment handlers because both need the same
        /// refresh. Every subscription here must have a matching removal in DelEventHandler, or
        /// destroyed windows would keep receiving events.
        /// </summary>
        void AddEventHandler()
        {
            HeroMan.Instance.OnHeroTroopsSwitch += OnHeroTroopsSwitch;

            ItemGemMan.Instance.OnGemPutOn += OnGemPutOn;
            ItemGemMan.Instance.OnGemPutOff += OnGemPutOff;

            TreasureMan.Instance.OnTreasurePutOn += OnEquipmentPutOn;
            TreasureMan.Instance.OnTreasurePutOff += OnEquipmentPutOff;

            EquipmentMan.Instance.OnEquipmentPutOn += OnEquipmentPutOn;
            EquipmentMan.Instance.OnEquipmentPutOff += OnEquipmentPutOff;
            EquipmentMan.Instance.OnEquipmentStrengthen += OnEquipmentStrengthen;
            EquipmentMan.Instance.OnEquipmentPutOnBatch += OnEquipmentPutOnBatch;

            EquipmentMan.Instance.OnEquipmentQuickStrengthen += OnEquipmentQuickStrengthen;

            HeroMan.Instance.OnHeroOneKeyPutOn += OnHeroOneKeyPutOn;
            HeroMan.Instance.OnHeroOneKeyPutOff += OnHeroOneKeyPutOff;
        }

        void DelEventHandler()
        {
            HeroMan.Instance.OnHeroTroopsSwitch -= OnHeroTroopsSwitch;

            ItemGemMan.Instance.OnGemPutOn -= OnGemPutOn;
            ItemGemMan.Instance.OnGemPutOff -= OnGemPutOff;

            TreasureMan.Instance.OnTreasurePutOn -= OnEquipmentPutOn;
            TreasureMan.Instance.OnTreasurePutOff -= OnEquipmentPutOff;

            EquipmentMan.Instance.OnEquipmentPutOn -= OnEquipmentPutOn;
            EquipmentMan.Instance.OnEquipmentPutOff -= OnEquipmentPutOff;
            EquipmentMan.Instance.OnEquipmentStrengthen -= OnEquipmentStrengthen;
            EquipmentMan.Instance.OnEquipmentPutOnBatch -= OnEquipmentPutOnBatch;

            EquipmentMan.Instance.OnEquipmentQuickStrengthen -= OnEquipmentQuickStrengthen;

            HeroMan.Instance.OnHeroOneKeyPutOn -= OnHeroOneKeyPutOn;
            HeroMan.Instance.OnHeroOneKeyPutOff -= OnHeroOneKeyPutOff;
        }

        void InitEventHandler()
        {
            int count = heroSlots.Length;

            btnHeroAssist.OnClick(OnClickHeroAssist);
            btnHeroInfo.OnClick(OnClickHeroTroop);

            AddEventHandler();
        }

        /// <summary>
        /// Clears the shared remote troop reference so HeroMan does not keep pointing at another
        /// player's data after the window is gone, then drops all manager subscriptions.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            HeroMan.Instance.RemoteHeroData = null;
            DelEventHandler();
        }
        #endregion

        /// <summary>
        /// Queues asset loads before the window appears: the hero scene, each cached troop hero and
        /// the info pane. Each part can be turned off through ConsolePagePerformance. The base
        /// class adds its own operations last.
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            if (!ConsolePagePerformance.DisableHeroSceneModel)
                HeroSceneModel.PreloadBeforeShow(operations, UISceneModelSituation.Hero);

            if (!ConsolePagePerformance.DisableHeroPreload)
            {
                List<DataHero> heros = HeroMan.Instance.GetTroopCache(false);
                for (int i = 0; i < heros.Count; i++)
                {
                    HeroPreloader.PreloadUIHero(heros[i], operations);
                }
            }

            if (!ConsolePagePerformance.DisableHeroPanePreload)
            {
                GUIHeroTroopInfoPane.PreloadBeforeShow(operations);
            }

            base.OnPreloadBeforeShow(operations);
        }

        /// <summary>
        /// Resets the tutorial slot memory. When the troop view is showing and the remembered slot
        /// is now empty, selection moves to the main hero's index. It also sets up the 3D hero
        /// scene and drag input, and rebinds every slot icon's click.
        /// </summary>
        protected override void OnShow()
        {
            backupGetButtonIndex = -1;
            if (!model.IsInAssistPane && HeroMan.Instance.GetTroopHero(model.SelectedHeroIndex) == null)
                model.SelectedHeroIndex = HeroMan.Instance.GetMainIndex(); 
            if (!model.IsInAssistPane)
                Bean<UIMan>.Instance.NavigateShow(cmdInfo, null, true);

            btnHeroAssist.SetActiveByModuleEx(ModuleName.MODULE_HERO_ASSIST);
            HeroSceneModel.LoadScene(this);
            HeroSceneModel.SwitchToTroop();
            HeroSceneModel.AddDragEvent(heroDisplay);

            infoPane.OnShow();

            int count = heroIcons.Length;
            for (int i = 0; i < count; ++i)
            {
                // A per-iteration copy, so each click lambda captures its own slot index instead
                // of the final loop value.
                int index = i;
                heroIcons[index].ResetOnClick();

                // For the player's own troop (or when no provider is set), clicks go through the
                // module access check for MODULE_HERO_FIRST plus the index; slot 2, for example,
                // checks MODULE_HERO_FIRST + 2. A remote troop binds a plain click.
                TroopDataProvider data = HeroMan.Instance.RemoteHeroData;
                bool isLocal = data == null || data.IsHostData;
                if (isLocal)
                    heroIcons[index].OnAccessLimitedClick(ModuleName.MODULE_HERO_FIRST + index, () => OnClickHeroIcon(index));
                else
                    heroIcons[index].OnClick(() => OnClickHeroIcon(index));
            }

            var cmd = Bean<UIMan>.Instance.GetCmd<CmdCommonCurrency>(CmdID.CmdHeroTroopCommonCurrency);
            if (cmd != null)
                cmd.onClickBack = OnClickBack;

            // The tutorial "PageTroopShow" event is fired after a 0.2 second delay rather than
            // immediately in OnShow.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.2f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTroopShow");
            }, true);
        }

        /// <summary>
        /// Back button handler on the currency bar. In assist mode, forbidClosing keeps the window
        /// open and the view returns to the troop pane. Otherwise the remote troop reference is
        /// cleared and the info pane's operations are disabled while the window closes.
        /// </summary>
        private void OnClickBack()
        {
            var cmd = Bean<UIMan>.Instance.GetCmd<CmdCommonCurrency>(CmdID.CmdHeroTroopCommonCurrency);
            if (cmd != null)
                cmd.forbidClosing = model.IsInAssistPane;

            if (model.IsInAssistPane)
            {
                OnClickHeroTroop();
            }
            else
            {
                HeroMan.Instance.RemoteHeroData = null;
                infoPane.EnableOperatables(false);
            }
        }

        /// <summary>
        /// Undoes OnShow: stops slot effects, removes the drag binding, unloads the hero scene,
        /// cancels delayed actions, closes the destiny animation window and unbinds the back
        /// callback and the icon clicks.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            infoPane.OnHide();

            HideDynamicEffects();
            HeroSceneModel.DelDragEvent(heroDisplay);
            HeroSceneModel.UnloadScene();

            DelayExecuteTool.RemoveAll();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTroopDestinyAnim, null, true);

            CmdCommonCurrency cmd = Bean<UIMan>.Instance.GetCmd<CmdCommonCurrency>(CmdID.CmdHeroTroopCommonCurrency);
            if (cmd != null)
                cmd.onClickBack = null;

            int count = heroIcons.Length;
            for (int i = 0; i < count; ++i)
            {
                heroIcons[i].ResetOnClick();
            }
        }

        protected override void OnHideStarted()
        {
            base.OnHideStarted();
            infoPane.OnHideStart();
        }

        /// <summary>
        /// Treats a missing heroSlots array as zero slots, so hiding before InitView has built the
        /// slots does nothing.
        /// </summary>
        void HideDynamicEffects()
        {
            int count = heroSlots != null ? heroSlots.Length : 0;
            for (int i = 0; i < count; ++i)
            {
                heroSlots[i].HideEffect();
            }
        }

        private void OnHeroOneKeyPutOn(TaskHeroOneKeyPutOn.Result r)
        {
        }

        private void OnHeroOneKeyPutOff(TaskHeroOneKeyPutOff.Result r)
        {
        }

        /// <summary>
        /// The cost is negated so the money label shows a deduction; money 500 becomes moneyCost
        /// -500. The state is refreshed before the labels are built so the tracker compares against
        /// the new values. The info pane then plays its own effect on the strengthened slots.
        /// </summary>
        private void OnEquipmentQuickStrengthen(long money, int criticalCount, int superCriticalCount, List<int> strengthened_indices)
        {
            RefreshSelectedHero(false, false);
            RefreshTroopIndicators();

            quickStrengthenParam.moneyCost = -money;
            quickStrengthenParam.superCriticalCount = superCriticalCount;
            quickStrengthenParam.criticalCount = criticalCount;
            PlayFlyTextAnimation(quickStrengthenParam);

            infoPane.PlayEquipmentQuickStrengthenSuccessEffect(strengthened_indices);
        }

        /// <summary>
        /// Equipment and treasure put-on share this handler. After refreshing, it fires the
        /// "EquipPutOnOver" tutorial event before playing the floating labels.
        /// </summary>
        private void OnEquipmentPutOn()
        {
            RefreshSelectedHero(false, false);
            RefreshTroopIndicators();
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("EquipPutOnOver");
	        PlayFlyTextAnimation();
        }

        private void OnGemPutOn()
        {
            RefreshSelectedHero(false, false);
            RefreshTroopIndicators();
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("GemPutOnOver");
            PlayFlyTextAnimation();
        }

        private void OnGemPutOff()
        {
            RefreshSelectedHero(false, false);
            RefreshTroopIndicators();
            PlayFlyTextAnimation();
        }

        private void OnEquipmentPutOff()
        {
            RefreshSelectedHero(false, false);
            RefreshTroopIndicators();
            PlayFlyTextAnimation();
        }

        private void OnEquipmentStrengthen()
        {
            RefreshSelectedHero(false, false);
            PlayFlyTextAnimation();
        }

        private void OnEquipmentPutOnBatch()
        {
            RefreshSelectedHero(false, false);
            RefreshTroopIndicators();
            PlayFlyTextAnimation();
        }

        /// <summary>
        /// On a successful switch, if a destiny activation is pending, it consumes the flag, hides
        /// the sub-nodes and opens the destiny animation window. OnFinishDestinyAnim runs when that
        /// window finishes. The troop is then redrawn from the remote or own provider. Relation
        /// counts are not recomputed here.
        /// </summary>
        private void OnHeroTroopsSwitch(TaskHeroTroopsSwitch.Result r)
        {
            if (r.success && IsDestinyWillActive)
            {
                IsDestinyWillActive = false;
                IsPlayDestinyAnim = true;

                //切换血脉后播放入场预览特效
                SetSubNodesVisible(false);

                GUIFightDestinyAnim.Cmd cmdFinishAnim = new GUIFightDestinyAnim.Cmd(CmdID.CmdHeroTroopDestinyAnim);
                UINodeEventListener listener = new UINodeEventListener { onNodeFinish = e => { OnFinishDestinyAnim(); } };
                Bean<UIMan>.Instance.NavigateShow(cmdFinishAnim, listener, true);
            }

            RefreshTroopMembers(RemoteHeroData_ ?? SelfTroopDataProvider.Default);
            RefreshTroopIndicators(false);
            // In assist mode only the assist window's provider is updated; the selected hero
            // detail is refreshed silently, with no sound or action, only in the troop view.
            if (model.IsInAssistPane)
                Bean<UIMan>.Instance.UpdateCmd<GUIHeroAssistsPane.Cmd>(CmdID.CmdHeroTroopAssists, cmd => cmd.troopDataProvider = RemoteHeroData_);
            else
                RefreshSelectedHero(false, false);

	        // Floating labels wait for OnFinishDestinyAnim when the animation started above.
	        if (!IsPlayDestinyAnim)
		        PlayFlyTextAnimation();
        }

        /// <summary>
        /// In assist mode, a click opens the relation detail for that position's hero, or shows an
        /// error message when the hero has no active relations. In the troop view, a click selects
        /// the slot; locked slots of one's own troop are ignored. If the slot is empty and the
        /// troop is the player's own, the hero select list opens after attributes are saved for the
        /// floating labels.
        /// </summary>
        private void OnClickHeroIcon(int index)
        {
            if (model.IsInAssistPane)
            {
                // 在“助战英雄”列表中选择无效
                if (index < 0)
                    return; // ignore

                // Reads the slot from RemoteHeroData_ directly; the disposable troop list is
                // released when the block ends.
                using (var troop = RemoteHeroData_.GetTroop(true))
                {
                    // 已经没有对应的位置
                    if (index >= troop.Count)
                        return;
                    DataHero hero = troop[index];

                    HeroRelationData[] relations = HeroUtils.GetRelations(hero, true, true);
                    int relationCount = (relations != null ? relations.Length : 0);
                    if (relationCount > 0)
                        // 为助战英雄显示“缘分详情”
                        HeroTool.OpenHeroRelationInfoDialog(hero, HeroRelationInfo.TroopAssist);
                    else
                        // 缘分没有激活
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.assist.no_relation.info"));
                }
            }
            else
            {
                //自己的阵容时，未解锁的位置不响应点击
                bool canClick = !HeroMan.Instance.IsHostHeroData || HeroMan.Instance.IsTroopSlotUnlocked(index);
                if (!canClick)
                    return;

                // The selection is written before the refresh calls because those calls read it
                // from the model.
                model.SelectedHeroIndex = index;

                RefreshTroopOrAssistPaneSelection();

                if (!RefreshSelectedHero())
                {
                    if (HeroMan.Instance.IsHostHeroData)
                    {
                        HeroTool.OpenHeroSelectList(model.SelectedHeroIndex);
                        savedHeroData = true;
                        // savedHeroData and this snapshot together make OnRefresh play the
                        // floating labels after the select list returns.
                        _flyAttrTracker.Save(index); // 保留属性值，为了播放飞字特效
                    }
                }
            }
        }

        /// <summary>
        /// Enters assist mode only when the shown troop's main hero level reaches the module unlock
        /// level; for example, unlock 30 with a level-25 main hero shows a prompt instead. With no
        /// provider the level counts as 0. Entering sets SelectedHeroIndex to -1, so no slot stays
        /// highlighted.
        /// </summary>
        private void OnClickHeroAssist()
        {
            //检查助战功能是否解锁
            ModuleName module = ModuleName.MODULE_HERO_ASSIST;
            int unlock_level = ModuleMan.Instance.GetModuleUnlockedLevel(module, 1);
            // 如果助战功能没有解锁，主角实际等级不足
            int player_real_level = (RemoteHeroData_ != null ? RemoteHeroData_.GetMainHero().level : 0);
            if (player_real_level >= unlock_level)
            {
                //显示
                model.SelectedHeroIndex = -1;
                model.IsInAssistPane = true;
                btnHeroInfo.SetActiveEx(true);
                btnHeroAssist.SetActiveEx(false);
                Bean<UIMan>.Instance.UpdateCmd<GUIHeroAssistsPane.Cmd>(CmdID.CmdHeroTroopAssists, cmd => cmd.troopDataProvider = RemoteHeroData_);
                RefreshTroopOrAssistPaneSelection();
                RefreshTroopIndicators();
            }
            else
            {
                // The unlock prompt is worded differently for the player's own troop and for a
                // visited troop.
                if (HeroMan.Instance.IsHostHeroData)
                {
                    //设置提示,如果是主角自己的阵容则加战斗功能解锁提示
                    UIUtils.ShowSystemErrorMessage(ModuleMan.Instance.FormatModuleUnlockPrompt(module, true));
                }
                else
                {
                    //如果进入他人阵容，则显示锁定提示
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.assist.remote.locked"));
                }
            }
        }

        /// <summary>
        /// The assist flag is cleared before OnClickHeroIcon(0), so that call takes the troop-view
        /// branch and selects the first slot.
        /// </summary>
        private void OnClickHeroTroop()
        {
            model.IsInAssistPane = false;
            btnHeroInfo.SetActiveEx(false);
            btnHeroAssist.SetActiveEx(true);
            RefreshTroopIndicators();
            OnClickHeroIcon(0);
        }

        /// <summary>
        /// Applies the current mode. In assist mode index -1 clears every slot toggle, the detail
        /// window is replaced by the assist window and the 3D hero is hidden. In the troop view the
        /// opposite happens. The info pane is hidden in assist mode and while the destiny animation
        /// plays.
        /// </summary>
        private void RefreshTroopOrAssistPaneSelection()
        {
            bool assist = model.IsInAssistPane;
            int index = (assist ? -1 : model.SelectedHeroIndex);

            ChangeHeroToggle(index);
            infoPane.SetActiveEx(!assist && !IsPlayDestinyAnim);
            if (assist)
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroInfoDetailOnTroop, null, false);
                Bean<UIMan>.Instance.NavigateShow(new GUIHeroAssistsPane.Cmd(RemoteHeroData_), null, false);
                HeroSceneModel.HideHero();
            }
            else
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdHeroTroopAssists, null, false);
                Bean<UIMan>.Instance.NavigateShow(cmdInfo, null, true);
            }
        }

        /// <summary>
        /// Refreshes using RemoteHeroData_; a null provider falls back to the player's own troop in
        /// the overload below.
        /// </summary>
        private bool RefreshSelectedHero(bool playSelectionSound = true, bool playSelectionAction = true)
        {
            return RefreshSelectedHero(RemoteHeroData_, playSelectionSound, playSelectionAction);
        }

        /// <summary>
        /// Returns true only when a hero sits at the selected index and the info pane was filled.
        /// It returns false for a missing model, a negative index (assist mode), an index beyond
        /// the troop size or an empty slot. OnClickHeroIcon uses false to open the hero select
        /// list.
        /// </summary>
        private bool RefreshSelectedHero(TroopDataProvider troopDataProvider, bool playSelectionSound = true, bool playSelectionAction = true)
        {
            if (model == null || model.SelectedHeroIndex < 0)
                return false;

            if (troopDataProvider == null)
            {
                LogMan.Warning("RefreshSelectedHero: troopDataProvider is null, use self data instead ...");
            }
            TroopDataProvider tdp = troopDataProvider ?? SelfTroopDataProvider.Default;

            using (var troop = tdp.GetTroop(true))
            {
                if (troop == null || model.SelectedHeroIndex >= troop.Count)
                    return false;
                DataHero hero = troop[model.SelectedHeroIndex];
                if (hero != null)
                {
                    HeroSceneModel.SetPlayHeroSelectionSound(playSelectionSound);
                    HeroSceneModel.SetPlayHeroSelectionAction(playSelectionAction);

                    infoPane.RefreshSelectedHero(hero, model.SelectedHeroIndex, tdp);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets the toggle of exactly the slot equal to index; an index of -1 or past the end
        /// leaves every toggle off.
        /// </summary>
        private void ChangeHeroToggle(int index)
        {
            int count = heroSlots.Length;
            for (int i = 0; i < count; ++i)
            {
                heroSlots[i].SetSelectedToggle(i == index);
            }
        }

        /// <summary>
        /// Static and shared by all instances of this window, so the selected slot and assist mode
        /// persist across openings. Command actions write into it directly.
        /// </summary>
        private static readonly HeroTroopModel model = new HeroTroopModel();

        #region 上阵纵向列表icon
        /// <summary>
        /// Fills each slot from the given troop up to hero_count_per_troop. Precondition: both the
        /// troop list and heroSlots have at least that many entries.
        /// </summary>
        private void RefreshTroopMembers(TroopDataProvider troopDataProvider)
        {
            using (var troop = troopDataProvider.GetTroop(true))
            {
                int count = Config.heroconst.hero_count_per_troop;
                for (int i = 0; i < count; ++i)
                {
                    heroSlots[i].SetSlotData(troop[i], i);
                }
            }
        }

        /// <summary>
        /// Writes "active/total" into label slot 1, for example 2 of 5 relations active. A hero
        /// with no relations (total 0) gets an empty label.
        /// </summary>
        private void SetHeroRelationCount(UIUnifiedIcon hero_icon, int active_count, int total_count)
        {
            //"已激活(ACTIVE_COUNT/TOTAL_COUNT)";
            string text = (total_count == 0 ? string.Empty : Locale.L("ui.hero.assist.hero.active.relation.count", active_count, total_count));
            hero_icon.SetDescription(text, UIUnifiedIcon.Kth._1);
        }

        /// <summary>
        /// Uses label slot 2. The destiny text is shown only when hero.IsMainHero is false, and it
        /// reads active or inactive from HeroMan using the hero's uuid.
        /// </summary>
        private void SetHeroDestinyText(UIUnifiedIcon hero_icon, DataHero hero)
        {
            UIUnifiedIcon.LabelUsage usage = UIUnifiedIcon.LabelUsage.Description;
            UIUnifiedIcon.Kth kth = UIUnifiedIcon.Kth._2;

            bool is_main = !hero.IsMainHero;
            hero_icon.SetTextActive(usage, is_main, kth);
            if (!is_main) return;

            string text;
            if (HeroMan.Instance.IsHeroDestinyActive(hero.uuid))
                text = Locale.L("ui.hero.assist.hero.active.destiny");
            else
                text = Locale.L("ui.hero.assist.hero.deactive.destiny");
            hero_icon.SetDescription(text, kth);
        }

        /// <summary>
        /// Loops over the smaller of the slot count and hero_count_per_troop. Heroes come from
        /// HeroMan.GetTroopHero, not from RemoteHeroData_. Relation and destiny labels appear only
        /// in assist mode for the player's own troop when the slot has a hero. Passing false skips
        /// recomputing the relation count text.
        /// </summary>
        public void RefreshTroopIndicators(bool refreshTroopRelationCount = true)
        {
            // 设置英雄头像下的指示器和缘分属性描述
            int active_slot_count = Config.heroconst.hero_count_per_troop;
            active_slot_count = Math.Min(heroSlots.Length, active_slot_count);
            for (int i = 0; i < active_slot_count; ++i)
            {
                // 这里要重新处理红点，不能支持之前的刷新策略
                UINewIndicator hero_indicator = heroSlots[i].indicator;
                bool is_host_hero_data = HeroMan.Instance.IsHostHeroData;
                var hero_icon = heroSlots[i].portrait.icon;
                DataHero hero = HeroMan.Instance.GetTroopHero(i);
                bool is_show_relation = (model.IsInAssistPane && is_host_hero_data && (hero != null));
                // 显示缘分数和英雄血脉

                hero_icon.SetTextActive(UIUnifiedIcon.LabelUsage.Description, is_show_relation, UIUnifiedIcon.Kth._1);
                hero_icon.SetTextActive(UIUnifiedIcon.LabelUsage.Description, is_show_relation, UIUnifiedIcon.Kth._2);

                // 助战或者访问他人阵容时不显示英雄红点
                if (model.IsInAssistPane || !is_host_hero_data)
                {
                    hero_indicator.SetNum(0);
                    if (is_show_relation && refreshTroopRelationCount)
                    {
                        HeroRelationData[] relations = HeroUtils.GetRelations(hero, false);
                        int count = relations.Length;
                        int active_count = 0;
                        for (int k = 0; k < count; ++k)
                            active_count += (relations[k].IsActive ? 1 : 0);
                        SetHeroRelationCount(hero_icon, active_count, count);
                    }
                    if (is_show_relation)
                    {
                        SetHeroDestinyText(hero_icon, hero);
                    }
                }
                else
                {
                    // In the troop view the slot's dot is 0 or 1. It is 1 as soon as any listed
                    // check passes, and the checks stop at the first true one. An empty slot is
                    // always 0.
                    int total = 0;
                    bool active = hero != null && (
                                                      HeroMan.Instance.CanHeroLevelUp(hero.uuid) ||
                                                      HeroMan.Instance.CanHeroEvolve(hero.uuid) ||
                                                      HeroUtils.GetUpgradableSkillIndex(hero) >= 0 ||
                                                      EquipmentMan.Instance.HasIndicatorForTroopSlot(i) ||
                                                      TreasureMan.Instance.HasIndicatorForTroopSlot(i) ||
                                                      ItemGemMan.Instance.HasTroopIndexHasHeroAndCouldEquipGem(i) ||
                                                      EquipmentTool.CanQuickStrengthen(i) ||
                                                      HeroTool.CanHeroStarUp(hero) ||
                                                      HeroMan.Instance.LuaTroopHeroIndicatorByTroopIndex(i)
                                                  );
                    total += (active ? 1 : 0);
                    hero_indicator.SetNumEx(total);
                }
            }

            // 上阵界面的助战按钮红点
            bool exist_usable_slots = HeroMan.Instance.HasAvailableAssistSlot();
            assists_indicator.SetNumEx(HeroMan.Instance.IsHostHeroData && exist_usable_slots ? 1 : 0);
        }
        #endregion

        /// <summary>
        /// Does nothing unless the window command carries an action. A CmdGUIHeroTroopAction also
        /// supplies the troop provider, which is stored here and in HeroMan before the action
        /// refreshes the window. The assist window then gets the same provider, and the two mode
        /// buttons are set so that only the one leading to the other view is shown.
        /// </summary>
        protected override void OnRefresh()
        {
            GUIHeroTroop.Cmd cmd = GetCmd<GUIHeroTroop.Cmd>();
            ICmdAction<GUIHeroTroop> action = cmd != null ? cmd.action : null;
            if (action == null)
                return;

            //记录对方阵容和自己阵容，这样不用再到heroman里面遍历了
            //ps：这里的赋值是为了兼容以前的代码处理，以前HeroMan.Instance有缓存对方阵型，不用重新选中，而现在必须重新传，这样就没有问题。
            CmdGUIHeroTroopAction taction = action as CmdGUIHeroTroopAction;
            if (taction != null)
            {
                RemoteHeroData_ = taction.TroopDataProvider;
                HeroMan.Instance.RemoteHeroData = RemoteHeroData_;
            }
            action.OnRefresh(this);

            Bean<UIMan>.Instance.UpdateCmd<GUIHeroAssistsPane.Cmd>(CmdID.CmdHeroTroopAssists, c => c.troopDataProvider = RemoteHeroData_);

            // 根据标志设置当前是主阵容界面还是助战界面
            btnHeroInfo.SetActiveEx(model.IsInAssistPane);
            btnHeroAssist.SetActiveEx(!model.IsInAssistPane);

            // Plays the labels saved before leaving for another window, then always clears the
            // flag so they play at most once.
            if (savedHeroData && !IsPlayDestinyAnim) // 防止播放动画时播放飞字动画
            {
                PlayFlyTextAnimation();
            }
            savedHeroData = false;
        }

        #region （功能3）数值变化飞字效果 -- 处理刷新
        /// <summary>
        /// Gives the world start point of a floating label. Relation labels come from the detail
        /// pane only for the selected hero; other indices get Vector3.zero. When the pane is
        /// hidden, as in assist mode, they start at that slot's transform. Positions not handled
        /// here return Vector3.zero.
        /// </summary>
        protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            switch (pos)
            {
                case LabelPosition.HeroAttributes:
                    return GUIHeroDetailInfoPane.GetLabelWorldPosition(pos, index);
                case LabelPosition.HeroRelation:
                    if (infoPane.GetActiveSelfEx())
                    {
                        if (index == currentHeroSelect)
                            return GUIHeroDetailInfoPane.GetLabelWorldPosition(pos, index);
                        else
                            return Vector3.zero;
                    }
                    else
                    {
                        return heroSlots[index].CacheTransform.position;
                    }
                case LabelPosition.SuperWeaponGifts:
                    return GUIHeroDetailInfoPane.GetLabelWorldPosition(pos, index);
                case LabelPosition.EquipmentResonance:
                    return infoPane.btnEquipmentResonance.transform.position;
                case LabelPosition.GemResonance:
                    return infoPane.btnGemResonance.transform.position;
                case LabelPosition.GradingScore:
                    return infoPane.wearablesGrading.LabelScore.transform.position;
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Snapshots the selected hero's values and flags that labels are pending for the next
        /// OnRefresh.
        /// </summary>
        void SaveAttributes()
        {
            savedHeroData = true; // 保存缘分以便用于显示飞字动画
            _flyAttrTracker.Save(currentHeroSelect);
        }

        // 竞技场战斗胜利返回的这种情况，比较特殊，战斗之前没有上阵界面，会自动保存属性
        // 还有培养保存能力值
        public static void SaveAllAttributes()
        {
            GUIHeroTroop win = Bean<UIMan>.Instance.GetWindow<GUIHeroTroop>(WindowID.WinHeroTroop);
            if (win != null && win.IsVisible)
            {
                win.SaveAttributes();
            }
        }

        /// <summary>
        /// The Unity null check skips windows that are already destroyed. Labels are added in
        /// display order: quick-strengthen title, tracked attribute changes, critical and
        /// super-critical counts (only when above 0), then money. The animation plays only when the
        /// tracker reports a nonzero change, starting from the old values and switching to the new
        /// ones through FillHeroInfoWithNewData.
        /// </summary>
        public void CheckAndPlayFlyAttr(TroopModifyAttrTracker.EquipQuickStrengthen strengthenParam)
        {
            if (this == null || !IsVisible) return;
            ClearAllFlyLabelAnimations();
            if (strengthenParam != null)
            {
                AddFlyLabel(Locale.L("ui.fly.equip.quick.strengthen.finish"), LabelType.Title, LabelPosition.None);
            }
            TroopModifyAttrTracker.ChangeType status = _flyAttrTracker.AddAllFlyLables(this);
            if (strengthenParam != null)
            {
                if (strengthenParam.criticalCount > 0)
                    AddFlyLabel(Locale.L("ui.fly.equip.quick.strengthen.critical", strengthenParam.criticalCount), LabelType.Content, LabelPosition.None);
                if (strengthenParam.superCriticalCount > 0)
                    AddFlyLabel(Locale.L("ui.fly.equip.quick.strengthen.super.critical", strengthenParam.superCriticalCount), LabelType.Content, LabelPosition.None);
                AddFlyLabel(Locale.L("ui.fly.equip.quick.strengthen.money", strengthenParam.moneyCost), LabelType.Content, LabelPosition.None);
            }
            if (status != 0)
            {
                FillHeroInfoWithOldData();
                const float waitPlayTimer = 0f;
                PlayFlyLabelAnimations(FillHeroInfoWithNewData, waitPlayTimer);
            }
            savedHeroData = false;
        }

        /// <summary>
        /// Puts the panel back to pre-change values before labels fly. With the info pane visible
        /// it delegates to the pane. With the assist window active, slots whose active relation
        /// count has fallen below the snapshot get their label rewritten and shaken. For example, a
        /// snapshot of 3 with 2 active now shows 2/total.
        /// </summary>
        public void FillHeroInfoWithOldData()
        {
            if (infoPane.GetActiveSelfEx()) infoPane.FillHeroInfoWithOldData(_flyAttrTracker, currentHeroSelect);
            else if (Bean<UIMan>.Instance.GetCmdActivity(CmdID.CmdHeroTroopAssists))
            {
                //如果角色上阵数大于等于我们的要播放的缘分时，就找到对应的缘分数，化过去
                //也有上阵小于我们要播放的缘分时，这种时候是不显示缘分的化，过去就是从0开始
                int heroIndex = 0;
                int count = Math.Min(heroSlots.Length, TroopModifyAttrTracker.HeroCountPerTroop);
                while (heroIndex < count)
                {
                    DataHero hero = HeroMan.Instance.GetTroopHero(heroIndex);
                    if (hero != null)
                    {
                        int heroRelationCount = HeroMan.Instance.GetHeroRelationActivedCount(hero);
                        // Assumes heroRelations holds an entry for each troop index below
                        // HeroCountPerTroop.
                        if (heroRelationCount < _flyAttrTracker.heroRelations[heroIndex].Count)
                        {
                            HeroRelationData[] relations = HeroUtils.GetRelations(hero, false);
                            int count2 = relations.Length;
                            int active_count = 0;
                            for (int k = 0; k < count2; ++k)
                                active_count += (relations[k].IsActive ? 1 : 0);
                            UIUnifiedIcon heroIcon = heroSlots[heroIndex].portrait.icon;
                            SetHeroRelationCount(heroIcon, active_count, count2);
                            GUIFlyAttrWnd.ShakeLabel(heroIcon.LabelSlots[0].Label, 0);
                        }
                    }
                    heroIndex++;
                }
            }
        }

        /// <summary>
        /// Called when the label animation ends. In the troop view it fills the pane with the new
        /// values and shakes the gem and equipment resonance buttons when the tracker flagged them.
        /// In assist mode it rewrites and shakes relation labels that rose above the snapshot, for
        /// example from 2 to 3.
        /// </summary>
        public void FillHeroInfoWithNewData()
        {
            if (currentHeroSelect >= 0 && infoPane.GetActiveSelfEx())
            {
                infoPane.FillHeroInfoWithNewData(_flyAttrTracker, currentHeroSelect);
                if (_flyAttrTracker.lastCheckGemResonance)
                {
                    GUIFlyAttrWnd.ShakeTransform(infoPane.btnGemResonance.transform);
                }
                if (_flyAttrTracker.lastCheckEquipResonance)
                {
                    GUIFlyAttrWnd.ShakeTransform(infoPane.btnEquipmentResonance.transform);
                }
            }
            else if (model.IsInAssistPane)
            {
                int heroIndex = 0;
                int count = Math.Min(heroSlots.Length, TroopModifyAttrTracker.HeroCountPerTroop);
                while (heroIndex < count)
                {
                    DataHero hero = HeroMan.Instance.GetTroopHero(heroIndex);
                    if (hero != null)
                    {
                        int heroRelationCount = HeroMan.Instance.GetHeroRelationActivedCount(hero);
                        if (heroRelationCount > _flyAttrTracker.heroRelations[heroIndex].Count)
                        {
                            HeroRelationData[] relations = HeroUtils.GetRelations(hero, false);
                            int count2 = relations.Length;
                            int active_count = 0;
                            for (int k = 0; k < count2; ++k)
                                active_count += (relations[k].IsActive ? 1 : 0);
                            UIUnifiedIcon heroIcon = heroSlots[heroIndex].portrait.icon;
                            SetHeroRelationCount(heroIcon, active_count, count2);
                            GUIFlyAttrWnd.ShakeLabel(heroIcon.LabelSlots[0].Label, 0);
                        }
                    }
                    heroIndex++;
                }
            }
        }

        /// <summary>
        /// Static so managers and handlers can trigger labels without a window reference. It checks
        /// that the object is active rather than IsVisible, unlike SaveAllAttributes.
        /// </summary>
        public static void PlayFlyTextAnimation(TroopModifyAttrTracker.EquipQuickStrengthen quickStrengthenParam = null)
        {
            GUIHeroTroop win = Bean<UIMan>.Instance.GetWindow<GUIHeroTroop>(WindowID.WinHeroTroop);
            if (win != null && win.GetActiveSelfEx())
            {
                win.CheckAndPlayFlyAttr(quickStrengthenParam);
            }
        }
        #endregion

        /// <summary>
        /// Returns null for any invalid index, including the -1 that the search helpers return when
        /// nothing matches, so tutorial lookups simply find no button.
        /// </summary>
        private GameObject GetHeroIconGameObject(int index)
        {
            if (heroSlots == null || index < 0 || index >= heroSlots.Length
                || heroSlots[index].portrait == null || heroSlots[index].portrait.icon == null)
                return null;

            return heroSlots[index].portrait.icon.gameObject;
        }

        public GameObject GetEquipmentIconGameObject(int index, GameObject[] icons)
        {
            if (icons == null || index < 0 || index >= icons.Length || icons[index] == null)
                return null;

            return icons[index];
        }

        public GameObject GetEquipmentIconGameObject(int index, GUIView[] icons)
        {
            if (icons == null || index < 0 || index >= icons.Length || icons[index] == null)
                return null;

            return icons[index].gameObject;
        }

        public GameObject GetEquipmentIconGameObject(int index, UIUnifiedIcon[] icons)
        {
            if (icons == null || index < 0 || index >= icons.Length || icons[index] == null)
                return null;

            return icons[index].gameObject;
        }

        /// <summary>
        /// Returns, for a troop index, the item ids in each of that hero's equipment positions; an
        /// id above 0 means the position is occupied.
        /// </summary>
        private delegate IList<long> GetEquipmentsFunction(int heroIndex);

        /// <summary>
        /// Returns the first troop index whose list holds at least one id above 0. A null list
        /// counts as -1 and is skipped. For example, lists [0,0] and [0,17] give index 1.
        /// </summary>
        private int GetFirstSatisfiedHeroSlotIndex(GetEquipmentsFunction f)
        {
            //遍历英雄，看是否符合条件，符合条件的返回index
            int heroCount = Config.heroconst.hero_count_per_troop;
            for (int i = 0; i < heroCount; ++i)
            {
                IList<long> heroEids = f(i);
                int eidCount = heroEids != null ? heroEids.Count(x => x > 0) : -1;
                if (eidCount > 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Finds the first hero with any item, then returns the first occupied position in that
        /// hero's list. For ids [0,0,17,0] it returns 2.
        /// </summary>
        private int GetFirstSatisfiedEquipmentSlotIndex(GetEquipmentsFunction f)
        {
            int heroIndex = GetFirstSatisfiedHeroSlotIndex(f);
            if (heroIndex >= 0)
            {
                //遍历装备，看是否符合条件，符合条件的返回index
                IList<long> heroEids = f(heroIndex);
                int satisfiedIndex = heroEids != null ? heroEids.FindIndex(x => x > 0) : -1;
                return satisfiedIndex;
            }
            return -1;
        }

        /// <summary>
        /// Skips position 0 and counts occupied positions until the rank-th one. For uuids
        /// [9,0,5,0,8], rank 1 gives 2 and rank 2 gives 4. If there are too few heroes it returns
        /// -1.
        /// </summary>
        private int GetFristNotMainRoleIndex(int rank)
        {
            //不考虑主角所在的第一个位置
            List<long> eids = HeroMan.Instance.GetTroopHeroUUIDs();
            int countFind = 0;
            for (int i = 1; i < eids.Count; ++i)
            {
                if (eids[i] > 0)
                {
                    if (++countFind == rank)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// This and the scans below walk the troop's hero uuids, skip empty positions (uuid 0 or
        /// less) and return the first index that the given manager check accepts, or -1.
        /// </summary>
        private int GetFirstTroopIndexWhichHasHeroAndCanEquipAnyEquipment()
        {
            //遍历英雄，看是否符合条件，符合条件的返回index
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (EquipmentMan.Instance.HasTroopIndexHasHeroAndCanEquipHighQualityEquipments(i))
                    return i;
            }
            return -1;
        }

        private int GetFirstTroopIndexWhichHasHeroAndRedEquipment()
        {
            //查询带有红色装备的英雄
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (EquipmentMan.Instance.HasTroopIndexHasHeroAndHasEquipmentCanAlchemized(i))
                    return i;
            }
            return -1;
        }

        private int GetFirstTroopIndexWhichHasHeroAndEquipment()
        {
            //查询穿戴了装备的英雄
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (EquipmentMan.Instance.HasTroopIndexHasHeroAndHasEquipmentEquiped(i))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Calls a static Lua function and reads its first return value as the answer. A null or
        /// empty result means false. A first value that is not a bool makes the cast throw.
        /// </summary>
        private bool HasEquipedSuperWeaponByTroopIndex(int index)
        {
            object[] result = VirtualLuaMan.Instance.CallStaticLuaFunc("CALTAVIA.SuperWeaponMan", "HasEquipedSuperWeaponByTroopIndex", index);
            if (result != null && result.Length > 0)
            {
                return (bool)result[0];
            }
            return false;
        }

        private int GetFirstTroopIndexWhichHasHeroAndHasNotEquipSuperWeapon()
        {
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (!HasEquipedSuperWeaponByTroopIndex(i))
                    return i;
            }
            return -1;
        }

        private int GetFirstTroopIndexWhichHasHeroAndCanEquipAnyTreasure()
        {
            //遍历英雄，看是否符合条件，符合条件的返回index
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (TreasureMan.Instance.HasTroopIndexHasHeroAndCanEquipHighQualityTreasures(i))
                    return i;
            }
            return -1;
        }

        private int GetFirstTroopIndexWhichHasHeroAndEquipmentIcomEmpty(int pos)
        {
            //遍历英雄，判断是否有英雄上阵，并且英雄装备对应pos位置是空的
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (EquipmentMan.Instance.HasTroopIndexHasHeroAndHasEmptyEquipIcon(i, pos))
                    return i;
            }
            return -1;
        }

        private int GetFirstTroopIndexWhichHasHeroAndEquipmentIcomNotEmpty(int pos)
        {
            //遍历英雄，判断是否有英雄上阵，并且英雄装备对应pos位置不是空的
            List<long> heroeis = HeroMan.Instance.GetTroopHeroUUIDs();
            int heroCount = heroeis.Count;
            for (int i = 0; i < heroCount; ++i)
            {
                if (heroeis[i] <= 0) continue;
                if (EquipmentMan.Instance.HasTroopIndexHasHeroAndHasNotEmptyEquipIcon(i, pos))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The hero is chosen by GetFirstTroopIndexWhichHasHeroAndCanEquipAnyEquipment, not by f; f
        /// only provides that hero's ids. Positions are 0-based here but 1-based for the manager.
        /// For ids [12,0,0], position index 1 is checked as equipment position 2, and the first
        /// empty position with high-quality gear is returned.
        /// </summary>
        private int GetFirstSatisfiedEmptyEquipmentSlotIndex(GetEquipmentsFunction f)
        {
            int heroIndex = GetFirstTroopIndexWhichHasHeroAndCanEquipAnyEquipment();
            if (heroIndex >= 0)
            {
                //遍历位置，判断是否为空，为空的话判断是否有可穿戴的高品质装备
                IList<long> heroEids = f(heroIndex);
                int satisfiedIndex = -1;
                if (heroEids != null)
                {
                    for (int i = 0, icount = heroEids.Count; i < icount; ++i)
                    {
                        if (heroEids[i] > 0)
                            continue;
                        if (EquipmentMan.Instance.HasHighQualityEquipmentInEquipmentPos(i + 1, -1, true))
                        {
                            satisfiedIndex = i;
                            break;
                        }
                    }
                }
                return satisfiedIndex;
            }
            return -1;
        }

        /// <summary>
        /// Returns the first occupied position of the chosen hero whose equipment reports
        /// CanAlchemy, or -1.
        /// </summary>
        private int GetFirstSatisfiedRedEquipmentSlotIndex(GetEquipmentsFunction f)
        {
            int heroIndex = GetFirstTroopIndexWhichHasHeroAndRedEquipment();
            if (heroIndex >= 0)
            {
                IList<long> heroEids = f(heroIndex);
                int satisfiedIndex = -1;
                if (heroEids != null)
                {
                    for (int i = 0, icount = heroEids.Count; i < icount; ++i)
                    {
                        if (heroEids[i] > 0)
                        {
                            DataItemEquipment equip = EquipmentMan.Instance.GetDataItemEquipment(heroEids[i]);
                            if (equip != null && equip.CanAlchemy)
                            {
                                satisfiedIndex = i;
                                break;
                            }
                        }
                    }
                }
                return satisfiedIndex;
            }
            return -1;
        }

        /// <summary>
        /// Same scan as for empty equipment positions, but using the treasure manager and the
        /// chosen hero's treasure ids.
        /// </summary>
        private int GetFirstSatisfiedEmptyTreasureSlotIndex(GetEquipmentsFunction f)
        {
            int heroIndex = GetFirstTroopIndexWhichHasHeroAndCanEquipAnyTreasure();
            if (heroIndex >= 0)
            {
                //遍历位置，判断是否为空，为空的话判断是否有可穿戴的高品质宝物
                IList<long> heroEids = f(heroIndex);
                int satisfiedIndex = -1;
                if (heroEids != null)
                {
                    for (int i = 0, icount = heroEids.Count; i < icount; ++i)
                    {
                        if (heroEids[i] > 0)
                            continue;
                        if (TreasureMan.Instance.HasHighQualityTreasureInEquipmentPos(i + 1, -1, true))
                        {
                            satisfiedIndex = i;
                            break;
                        }
                    }
                }
                return satisfiedIndex;
            }
            return -1;
        }

        /// <summary>
        /// Maps a tutorial alias to the object to highlight. For the slot list, param is 1-based,
        /// so 1 means slot 0. Aliases handled by the info pane are forwarded to it. Some lookups
        /// store their result in backupGetButtonIndex so that later "has equip/treasure" steps
        /// point at the same position even after the item state changes.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickPageTroopLeftList")
            {
                return GetHeroIconGameObject(param - 1);
            }
            else if (buttonAlias == "ClickFirstHeroWhichEquipsTreasure")
            {
                return GetHeroIconGameObject(GetFirstSatisfiedHeroSlotIndex(TreasureMan.Instance.GetHeroEquippedTreasures));
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquip")
            {
                return GetHeroIconGameObject(GetFirstSatisfiedHeroSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments));
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquipWeapon")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndEquipmentIcomNotEmpty(1));
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquipIconCanEquip")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndCanEquipAnyEquipment());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasRedEquipmentIcon")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndRedEquipment());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquipmentIcon")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndEquipment());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasTreasureIconCanEquip")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndCanEquipAnyTreasure());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasNoSuperWeapon")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndHasNotEquipSuperWeapon());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasIconEmpty")
            {
                return GetHeroIconGameObject(GetFirstTroopIndexWhichHasHeroAndEquipmentIcomEmpty(param));
            }
            else if (buttonAlias == "ClickFirstTroopNotMainRoleHero")
            {
                return GetHeroIconGameObject(GetFristNotMainRoleIndex(1));
            }
            else if (buttonAlias == "ClickSecondTroopNotMainRoleHero")
            {
                return GetHeroIconGameObject(GetFristNotMainRoleIndex(2));
            }
            else if (buttonAlias == "ClickThirdTroopNotMainRoleHero")
            {
                return GetHeroIconGameObject(GetFristNotMainRoleIndex(3));
            }
            else if (buttonAlias == "ClickBtnAssist")
            {
                return btnHeroAssist;
            }
            if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            else if (buttonAlias == "ClickHeroInfoPanelModel" || buttonAlias == "ClickEquipmentIcon"
                || buttonAlias == "ClickTreasureIcon" || buttonAlias == "ClickBtnGem"
                || buttonAlias == "ClickGemSlot" || buttonAlias == "ClickBtnQuickStrengthen" || buttonAlias == "ClickSuperWeaponSlot" || buttonAlias == "ClickBtnOneKeyPutOn")
            {
                return infoPane != null ? infoPane.GetButton(buttonAlias, param) : null;
            }
            else if (buttonAlias == "ClickFirstIconWhichHasEquip")
            {
                // Reuses the remembered position, which may be one a previous "can equip" step
                // just filled; otherwise it searches afresh without remembering.
                if (backupGetButtonIndex > -1)
                {
                    return GetEquipmentIconGameObject(backupGetButtonIndex, infoPane.equipmentIcons);
                }
                else
                {
                    int firstIndex = GetFirstSatisfiedEquipmentSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments);
                    return GetEquipmentIconGameObject(firstIndex, infoPane.equipmentIcons);
                }
            }
            else if (buttonAlias == "ClickFirstIconWhichHasRedEquip")
            {
                int firstIndex;
                if (backupGetButtonIndex > -1)
                {
                    return GetEquipmentIconGameObject(backupGetButtonIndex, infoPane.equipmentIcons);
                }
                else
                {
                    firstIndex = GetFirstSatisfiedRedEquipmentSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments);
                    backupGetButtonIndex = firstIndex;
                    return GetEquipmentIconGameObject(firstIndex, infoPane.equipmentIcons);
                }
            }
            else if (buttonAlias == "ClickFirstIconWhichHasTreasure")
            {
                if (backupGetButtonIndex > -1)
                {
                    return GetEquipmentIconGameObject(backupGetButtonIndex, infoPane.TreasureSlots);
                }
                else
                {
                    int firstIndex = GetFirstSatisfiedEquipmentSlotIndex(TreasureMan.Instance.GetHeroEquippedTreasures);
                    return GetEquipmentIconGameObject(firstIndex, infoPane.TreasureSlots);
                }
            }
            else if (buttonAlias == "ClickFirstEquipIconWhichCanEquip")
            {
                // Remembered so the following step can target this position after something is
                // equipped into it, when a fresh search would no longer find it empty.
                var firstIndex = GetFirstSatisfiedEmptyEquipmentSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments);
                backupGetButtonIndex = firstIndex;
                return GetEquipmentIconGameObject(firstIndex, infoPane.equipmentIcons);
            }
            else if (buttonAlias == "ClickFirstTreasureIconWhichCanEquip")
            {
                var firstIndex = GetFirstSatisfiedEmptyTreasureSlotIndex(TreasureMan.Instance.GetHeroEquippedTreasures);
                backupGetButtonIndex = firstIndex;
                return GetEquipmentIconGameObject(firstIndex, infoPane.TreasureSlots);
            }
            else if (buttonAlias == "ClickFirstIconWhichHasGem")
            {
                var firstIndex = GetFirstSatisfiedEquipmentSlotIndex(ItemGemMan.Instance.GetHeroEquipedGemsWithEmpty);
                return GetEquipmentIconGameObject(firstIndex, infoPane.gemIcons);
            }
            return null;
        }

        /// <summary>
        /// Performs the click that GetButton highlights for the same alias. It uses the same
        /// searches and 1-based params, and reuses backupGetButtonIndex for the "has equip/red
        /// equip/treasure" aliases, so the element clicked matches the one shown.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickPageTroopLeftList")
            {
                OnClickHeroIcon(param - 1);
            }
            else if (buttonAlias == "ClickFirstHeroWhichEquipsTreasure")
            {
                OnClickHeroIcon(GetFirstSatisfiedHeroSlotIndex(TreasureMan.Instance.GetHeroEquippedTreasures));
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquip")
            {
                OnClickHeroIcon(GetFirstSatisfiedHeroSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments));
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquipIconCanEquip")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndCanEquipAnyEquipment());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasTreasureIconCanEquip")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndCanEquipAnyTreasure());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasRedEquipmentIcon")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndRedEquipment());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquipmentIcon")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndEquipment());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasNoSuperWeapon")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndHasNotEquipSuperWeapon());
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasIconEmpty")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndEquipmentIcomEmpty(param));
            }
            else if (buttonAlias == "ClickFirstHeroWhichHasEquipWeapon")
            {
                OnClickHeroIcon(GetFirstTroopIndexWhichHasHeroAndEquipmentIcomNotEmpty(1));
            }
            else if (buttonAlias == "ClickFirstTroopNotMainRoleHero")
            {
                OnClickHeroIcon(GetFristNotMainRoleIndex(1));
            }
            else if (buttonAlias == "ClickSecondTroopNotMainRoleHero")
            {
                OnClickHeroIcon(GetFristNotMainRoleIndex(2));
            }
            else if (buttonAlias == "ClickThirdTroopNotMainRoleHero")
            {
                OnClickHeroIcon(GetFristNotMainRoleIndex(3));
            }
            else if (buttonAlias == "ClickHeroInfoPanelModel")
            {
                if (infoPane != null)
                    infoPane.OnClickHeroModel();
            }
            else if (buttonAlias == "ClickBtnAssist")
            {
                OnClickHeroAssist();
            }
            else if (buttonAlias == "ClickBtnAssistResonance")
            {
            }
            else if (buttonAlias == "ClickEquipmentIcon")
            {
                if (infoPane != null)
                    infoPane.OnClickEquipmentIcon(param - 1);
            }
            else if (buttonAlias == "ClickGemSlot")
            {
                if (infoPane != null)
                    infoPane.OnClickGemIcon(param - 1);
            }
            else if (buttonAlias == "ClickSuperWeaponSlot")
            {
                if (infoPane != null)
                    infoPane.TutorialClickSuperWeaponSlot();
            }
            else if (buttonAlias == "ClickBtnGem")
            {
                if (infoPane != null)
                   infoPane.OnClickGems();
            }
            else if (buttonAlias == "ClickBtnQuickStrengthen")
            {
                if (infoPane != null)
                   infoPane.OnClickQuickStrengthen();
            }
            else if (buttonAlias == "ClickTreasureIcon")
            {
                if (infoPane != null)
                   infoPane.OnClickTreasureIcon(param - 1);
            }
            else if (buttonAlias == "ClickFirstIconWhichHasEquip")
            {
                if (backupGetButtonIndex > -1)
                {
                    infoPane.OnClickEquipmentIcon(backupGetButtonIndex);
                }
                else
                {
                    var firstIndex = GetFirstSatisfiedEquipmentSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments);
                    infoPane.OnClickEquipmentIcon(firstIndex);
                }
            }
            else if (buttonAlias == "ClickFirstIconWhichHasRedEquip")
            {
                if (backupGetButtonIndex > -1)
                {
                    infoPane.OnClickEquipmentIcon(backupGetButtonIndex);
                }
                else
                {
                    var firstIndex = GetFirstSatisfiedRedEquipmentSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments);
                    infoPane.OnClickEquipmentIcon(firstIndex);
                }
            }
            else if (buttonAlias == "ClickFirstIconWhichHasTreasure")
            {
                if (backupGetButtonIndex > -1)
                {
                    infoPane.OnClickTreasureIcon(backupGetButtonIndex);
                }
                else
                {
                    var firstIndex = GetFirstSatisfiedEquipmentSlotIndex(TreasureMan.Instance.GetHeroEquippedTreasures);
                    infoPane.OnClickTreasureIcon(firstIndex);
                }
            }
            else if (buttonAlias == "ClickFirstIconWhichHasGem")
            {
                var firstIndex = GetFirstSatisfiedEquipmentSlotIndex(ItemGemMan.Instance.GetHeroEquipedGemsWithEmpty);
                infoPane.OnClickGemIcon(firstIndex);
            }
            else if (buttonAlias == "ClickFirstEquipIconWhichCanEquip")
            {
                var firstIndex = GetFirstSatisfiedEmptyEquipmentSlotIndex(EquipmentMan.Instance.GetHeroEquippedEquipments);
                infoPane.OnClickEquipmentIcon(firstIndex);
            }
            else if (buttonAlias == "ClickFirstTreasureIconWhichCanEquip")
            {
                var firstIndex = GetFirstSatisfiedEmptyTreasureSlotIndex(TreasureMan.Instance.GetHeroEquippedTreasures);
                infoPane.OnClickTreasureIcon(firstIndex);
            }
        }

        #region 二级类
        /// <summary>
        /// Window command; its action decides how OnRefresh sets up the view.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroTroop> action;

            public Cmd()
                : base(CmdID.CmdHeroTroop)
            {
            }
        }

        /// <summary>
        /// The currency bar layout is chosen when the command is built: the default layout for the
        /// player's own troop, the remote fight-power layout otherwise.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdHeroTroopCommonCurrency)
            {
                info = HeroMan.Instance.IsHostHeroData ? GUICommonCurrency.LayoutDefault : GUICommonCurrency.LayoutRemoteFightPower;
            }
        }

        //有好几重action，这个是切UI回来用的action
        public abstract class CmdGUIHeroTroopAction : ICmdAction<GUIHeroTroop>
        {
            public TroopDataProvider TroopDataProvider { get; protected set; }

            protected CmdGUIHeroTroopAction()
            {
            }

            public abstract void OnRefresh(GUIHeroTroop win);
        }

        /// <summary>
        /// Opens with the given provider and keeps the current selection and mode. The constructor
        /// already publishes the provider to HeroMan.
        /// </summary>
        public class CmdActionOpen : CmdGUIHeroTroopAction
        {
            public CmdActionOpen(TroopDataProvider troopDataProvider)
            {
                this.TroopDataProvider = troopDataProvider;
                HeroMan.Instance.RemoteHeroData = this.TroopDataProvider;
            }

            public override void OnRefresh(GUIHeroTroop win)
            {
                win.RefreshTroopOrAssistPaneSelection();
                win.RefreshSelectedHero(TroopDataProvider);
                win.RefreshTroopMembers(TroopDataProvider);
                win.RefreshTroopIndicators();
            }
        }

        /// <summary>
        /// Opens on SelectedHeroIndex from the player's own troop, and a negative index opens
        /// assist mode. On first refresh it replaces itself in the command with a CmdActionOpen, so
        /// returning from a sub-window keeps the current selection instead of applying this index
        /// again. It also turns off the detail view of the info pane.
        /// </summary>
        public class CmdActionOpenWithMainHero : CmdGUIHeroTroopAction
        {
            public int SelectedHeroIndex = 0;

            public CmdActionOpenWithMainHero()
            {
                this.TroopDataProvider = SelfTroopDataProvider.Default;
                HeroMan.Instance.RemoteHeroData = this.TroopDataProvider;
            }

            public override void OnRefresh(GUIHeroTroop win)
            {
                //存一下助战的，要不返回上一层的时候会切助战界面，功能4有类似逻辑，收到也不要删除功能4的这段代码
                Cmd cmdBase = win.GetCmd<Cmd>();
                if (cmdBase != null)
                    cmdBase.action = new CmdActionOpen(TroopDataProvider);

                win.infoPane.model.IsShowDetail = false; 
                HeroTroopModel tmodel = GUIHeroTroop.model;
                if (tmodel != null)
                {
                    tmodel.SelectedHeroIndex = SelectedHeroIndex;
                    tmodel.IsInAssistPane = (SelectedHeroIndex < 0);
                }
                win.RefreshTroopOrAssistPaneSelection();
                win.RefreshSelectedHero(TroopDataProvider);
                win.RefreshTroopMembers(TroopDataProvider);
                win.RefreshTroopIndicators();
            }
        }

        /// <summary>
        /// The base constructor first publishes the player's own provider, then this one replaces
        /// it with the remote player's troop. If slot 0 is empty, selection moves to the first slot
        /// holding the main hero. If none is found, it stays 0.
        /// </summary>
        public class CmdActionOpenOtherPlayer : CmdActionOpenWithMainHero
        {
            public CmdActionOpenOtherPlayer(DataRemotePlayerExtendedTroop player)
                : base()
            {
                this.TroopDataProvider = new RemotePlayerTroopDataProvider(player);
                HeroMan.Instance.RemoteHeroData = this.TroopDataProvider;
                using (var troop = this.TroopDataProvider.GetTroop(true))
                {
                    if (troop[SelectedHeroIndex] != null)
                        return;
                    int count = Config.heroconst.hero_count_per_troop;
                    for (int i = 0; i < count; ++i)
                    {
                        if (troop[i] != null && troop[i].IsMainHero)
                        {
                            SelectedHeroIndex = i;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
