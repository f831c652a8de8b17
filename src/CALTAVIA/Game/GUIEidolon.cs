/*
 * Runs the eidolon main window. On show, it fills the scrollable eidolon list from EidolonMan,
 * subscribes to the manager's activation, unlock and upgrade events, and starts the 3D display; on
 * hide, it undoes each of those steps. The selected eidolon is kept in the window's Cmd. List
 * clicks and the activation and upgrade events store or pass an eidolon into Refresh, which sets
 * up each sub-panel with it and scrolls the list to it. Upgrades queue fly labels and hold back
 * the attribute refresh until OnLevelUpFinish, so the animation starts from the old values.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Unique.StageUnits;

namespace CALTAVIA.Game
{
    public class GUIEidolon : GUIFlyAttrWnd
    {
        /// <summary>
        /// Command object for this window; it carries the selected eidolon, which OnRefresh and the
        /// click handlers read through the Command property.
        /// </summary>
        public class Cmd : CmdBase
        {
            DataEidolon eidolon;

            public Cmd() : base(CmdID.CmdEidolonMain)
            { }

            public DataEidolon Eidolon
            { 
                // Falls back lazily to EidolonMan's DefaultEidolon when nothing has been selected,
                // so a window opened without a chosen eidolon still shows one; assigning null
                // brings the fallback back on the next read.
                get {
                    if (eidolon == null)
                        eidolon = Bean<EidolonMan>.Instance.DefaultEidolon;
                    return eidolon; 
                } 
                set { eidolon = value; }
            }
        }

        /// <summary>
        /// Currency bar command for this window; it selects the eidolon activation-coin layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdEidolonCommonCurrency)
            {
                info = GUICommonCurrency.LayoutEidolonActCoin;
            }
        }

        [SerializeField]
        UIList eidolonList;
        [SerializeField]
        UIPanel listWindow;
        [SerializeField]
        UIFlowLayout listLayout;
        [SerializeField]
        UnityEngine.Collider buttonCouple;
        [SerializeField]
        UnityEngine.Collider buttonIntrinsic;
        [SerializeField]
        UnityEngine.Collider buttonLevel;
        [SerializeField]
        UnityEngine.Collider buttonIntro;
        [SerializeField]
        UnityEngine.GameObject goIntrinsicPressed;
        [SerializeField]
        UnityEngine.GameObject goLevelPressed;
        [SerializeField]
        UnityEngine.GameObject goCoupleIndicator;
        [SerializeField]
        GUIEidolonSelection selection;
        [SerializeField]
        GUIEidolonDisplay3D display3D;
        [SerializeField]
        GUIEidolonIdentity identity;
        [SerializeField]
        GUIEidolonUnlockCondition unlockCond;
        [SerializeField]
        GUIEidolonLevelInfoPanel infoPanel;
        [SerializeField]
        GUIEidolonIntrinsicInfoPanel intrinsicInfoPanel;

        /// <summary>
        /// dataList is the list wrapped by dataProvider. Refresh finds the scroll position with
        /// dataList.IndexOf, so it compares the DataEidolon instances the manager hands out in its
        /// events against the ones GetAll returned here.
        /// </summary>
        ListProvider dataProvider = new ListProvider();
        List<DataEidolon> dataList = new List<DataEidolon>();
        ListEventListener eidolonListEventListener;

        FlowListSlider flowListSlider;

        Cmd Command { get { return GetCmd<Cmd>(); } }

        public GUIEidolon()
        {
            // The listener is built once so that the same instance can be added in OnShow and
            // removed in OnHide.
            eidolonListEventListener = new ListEventListener
            {
                onClickItem = OnClickEidolonListItem,
            };
        }

        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            base.OnPreloadBeforeShow(operations);
            // The 3D scene's bundles are queued with the window's own preload operations, so they
            // are in place before OnShow calls display3D.Show.
            display3D.PreloadBeforeShow(operations);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The slider wraps the list, its layout and its clipping panel; Refresh uses it to
            // scroll the list to the selected eidolon.
            flowListSlider = new FlowListSlider
            {
                List = eidolonList,
                ListLayout = listLayout,
                ListWindow = listWindow,
            };
            UIEventUtils.OnClick(buttonIntro, OnClickButtonIntro);
            UIEventUtils.OnClick(buttonCouple, OnClickButtonCouple);
            UIEventUtils.OnClick(buttonIntrinsic, OnClickButtonIntrinsic);
            UIEventUtils.OnClick(buttonLevel, OnClickButtonLevel);

            // The couple button is hidden when ModuleMan masks the couple feature. This is checked
            // once at init, not on every show.
            buttonCouple.SetActiveEx(!Bean<ModuleMan>.Instance.EidolonCoupleIsMask);
        }

        protected override void OnShow()
        {
            base.OnShow();

            if (infoPanel != null)
            {
                infoPanel.OnShow();
            }

            // Each subscription here has a matching removal in OnHide, so these handlers run only
            // while the window is shown.
            Bean<EidolonMan>.Instance.EidolonActivated += OnEidolonActivated;
            Bean<EidolonMan>.Instance.EidolonUnlocked += OnEidolonUnlocked;
            Bean<EidolonMan>.Instance.EidolonUpgrade += OnEidolonUpgrade;

            eidolonList.AddEventListener(eidolonListEventListener);
            
            // The list is rebuilt from scratch on every show, so eidolons unlocked since the last
            // show appear. The using block disposes the enumerator that GetAll returns.
            using (var enumerator = Bean<EidolonMan>.Instance.GetAll())
            {
                dataList.Clear();
                dataList.AddRange(enumerator);
                dataProvider.Set(dataList);
                eidolonList.SetData(dataProvider);
            }

            // Opens the level panel when at least one eidolon is operable and the intrinsic panel
            // otherwise; for example, a count of 0 opens the intrinsic panel.
            SwitchPanels(Bean<EidolonMan>.Instance.OperableEidolonsCount > 0);            
            // Attribute effect objects start hidden; only OnLevelUpFinish plays them after an
            // upgrade.
            foreach (var attrPack in infoPanel.AttrPacks.Attrs)
            {
                attrPack.EffectObject.SetActiveEx(false);
            }

            display3D.Show(this);

            // Tutorial steps waiting on "PageEidolonShow" are triggered only after the list, the
            // panels and the 3D scene are set up.
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageEidolonShow");
        }

        protected override void OnHide()
        {
            base.OnHide();

            if (infoPanel != null)
            {
                infoPanel.OnHide();
            }

            Bean<EidolonMan>.Instance.EidolonActivated -= OnEidolonActivated;
            Bean<EidolonMan>.Instance.EidolonUnlocked -= OnEidolonUnlocked;
            Bean<EidolonMan>.Instance.EidolonUpgrade -= OnEidolonUpgrade;

            eidolonList.RemoveEventListener(eidolonListEventListener);
            // Resets the scroll so the list starts at the first eidolon the next time the window
            // is shown.
            eidolonList.ScrollToIndex(0);

            if (display3D != null)
            {
                display3D.Hide();
            }
            if (intrinsicInfoPanel != null)
            {
                intrinsicInfoPanel.OnHide();
            }
        }

        protected override void OnRefresh()
        {
            // Cmd.Eidolon falls back to the default eidolon. A missing command is logged as a
            // crash and the refresh is skipped.
            var cmd = Command;
            if (cmd == null)
            {
                LogMan.Crash("GetCmd returned null.");
                return;
            }
            Refresh(cmd.Eidolon);
        }

        /// <summary>
        /// Clicking the eidolon that is already selected does nothing. Otherwise the choice is
        /// stored in Command, queued fly label animations are cleared so they do not play over the
        /// new eidolon, and every panel is refreshed.
        /// </summary>
        void OnClickEidolonListItem(EventBase evt)
        {
            var item = evt.ObjectParam as DataEidolon;
            if (item == null)
                return;
            if (item == Command.Eidolon)
                return;
            Command.Eidolon = item;
            ClearAllFlyLabelAnimations();
            Refresh(item);
        }


        void OnEidolonActivated(DataEidolon current)
        {
            if (current == null)
                return;
            Refresh(current);
        }

        /// <summary>
        /// Steps run in this order: infoPanel updates and locks its animation buttons, the
        /// selection switches to the unlocked eidolon, and the stage units are shown so the unlock
        /// animation can play.
        /// </summary>
        void OnEidolonUnlocked(DataEidolon eidolon)
        {
            // 先刷新英灵显示状态
            if (eidolon == null)
                return;
            if (infoPanel != null)
            {
                infoPanel.OnEidolonUnlocked(eidolon);
                infoPanel.ApplyAnimButtonLock();
            }

            // 选择这个英灵
            var cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                cmd.Eidolon = eidolon;
            }

            // 显示3D人物, 且播放解锁戏
            Singleton<StageUnitManager>.Instance.ShowAllUnitAfterTemporialHide();
            // This callback runs after the unlock animation: it releases the button lock, hides
            // the stage units again and refreshes the window.
            AnimPreloader.PreloadAndPlay(eidolon.Conf.anim_id, null, () => {
                if (infoPanel != null)
                {
                    infoPanel.ReleaseAnimButtonLock();
                }
                Singleton<StageUnitManager>.Instance.HideAllUnitTemporial();
                Refresh();
            });
        }

        /// <summary>
        /// If the eidolon has reached max level and unlocks another one, the selection jumps to
        /// that eidolon and no fly labels are queued. Otherwise the level-up title and one label
        /// per raised attribute are played, and OnLevelUpFinish runs when they end.
        /// </summary>
        void OnEidolonUpgrade(DataEidolon eidolon)
        {
            if (eidolon == null)
                return;

            if (infoPanel != null)
            {
                infoPanel.OnEidolonUpgrade(eidolon);
            }

            ClearAllFlyLabelAnimations();
            if (eidolon.IsLevelMax && eidolon.EidolonUnlockedByMe != null)
            {
                eidolon = eidolon.EidolonUnlockedByMe;
            }
            else
            {
                AddFlyLabel(Locale.L("ui.fly.eidolon.level.up"), LabelType.Title, LabelPosition.EidolonLevel);
                AddLevelUpAttrFlyLabels(eidolon);
                PlayFlyLabelAnimations(OnLevelUpFinish);
            }

            Command.Eidolon = eidolon;
            Refresh(eidolon, false); // 升级时不立即刷新属性信息，为了显示动画
            display3D.PlayUpgradeGfx();
        }

        /// <summary>
        /// Slot i of infoPanel's attribute rows is used for set pack i, so Attrs needs at least as
        /// many entries as CurrentSetPacks. For each pack with a positive count, it plays the row
        /// effect and shakes both value labels, then finally shows the new values.
        /// </summary>
        void OnLevelUpFinish()
        {
            // 属性改变后触发的相关效果
            for (int i = 0, size = Command.Eidolon.CurrentSetPacks.Length; i < size; ++i)
            {
                if (Command.Eidolon.CurrentSetPacks[i].attrset_count > 0)
                {
                    infoPanel.AttrPacks.Attrs[i].EffectObject.PlayEffectEx();
                    ShakeLabel(infoPanel.AttrPacks.Attrs[i].AttrCurrent);
                    ShakeLabel(infoPanel.AttrPacks.Attrs[i].AttrNext);
                }
            }

            infoPanel.RefreshAttrs();
        }

        void OnClickButtonIntro()
        {
            var cmd = Command;
            if (cmd == null || cmd.Eidolon == null || cmd.Eidolon.Conf == null)
                return;

            Anim.AnimController.Play(cmd.Eidolon.Conf.anim_id);
        }

        // 打开合击窗口
        void OnClickButtonCouple()
        {
            var cmd = Command;
            if (cmd == null || cmd.Eidolon == null)
                return;

            var cmdCouple = new GUIEidolonCouple.Cmd();
            // The couple window receives only the eidolon ID and is opened through UIMan
            // navigation.
            cmdCouple.EidolonId = cmd.Eidolon.ID;
            Bean<UIMan>.Instance.NavigateShow(cmdCouple);
        }

        void OnClickButtonIntrinsic()
        {
            SwitchPanels(false);
        }

        void OnClickButtonLevel()
        {
            SwitchPanels(true);
        }

        /// <summary>
        /// Queues one content label per set pack with a positive attrset_count. The index i is
        /// passed along so GetLabelWorldPostion can place each label on the matching attribute row.
        /// </summary>
        void AddLevelUpAttrFlyLabels(DataEidolon eidolon)
        {
            var setPacks = eidolon.CurrentSetPacks;
            for (int i = 0, size = setPacks.Length; i < size; ++i)
            {
                if (setPacks[i].attrset_count > 0)
                {
                    AddFlyLabel(Locale.L("ui.fly.eidolon.attributes", setPacks[i].AttrSetName, setPacks[i].AttrSetValue), LabelType.Content, LabelPosition.EidolonAttributes, i);
                }
            }
        }

        /// <summary>
        /// The two panels exclude each other: true shows infoPanel and the level tab's pressed
        /// state, and false shows intrinsicInfoPanel and the intrinsic tab's pressed state.
        /// </summary>
        void SwitchPanels(bool toLevel)
        {
            goIntrinsicPressed.SetActiveEx(!toLevel);
            goLevelPressed.SetActiveEx(toLevel);
            intrinsicInfoPanel.SetActiveEx(!toLevel);
            infoPanel.SetActiveEx(toLevel);
        }

        /// <summary>
        /// Each present sub-view is set up with the same eidolon. When refreshAttrs is false,
        /// infoPanel keeps its current attribute values for the upgrade animation.
        /// </summary>
        void Refresh(DataEidolon eidolon, bool refreshAttrs = true)
        {
            if (eidolon == null)
                return;
            if (identity != null)
            {
                identity.Setup(eidolon);
            }
            if (selection != null)
            {
                selection.Setup(eidolon);
            }
            if (display3D != null)
            {
                display3D.Setup(eidolon);
            }
            if (unlockCond != null)
            {
                unlockCond.Setup(eidolon);
            }
            if (infoPanel != null)
            {
                infoPanel.Setup(eidolon, refreshAttrs);
            }
            if (intrinsicInfoPanel != null)
            {
                intrinsicInfoPanel.Setup(eidolon);
            }
            if (eidolonList != null)
            {
                eidolonList.UpdateCurrentItems();
                // Redraws the visible items so the selection change shows, then scrolls to the
                // eidolon's position in dataList.
                flowListSlider.ScrollListToIndex(dataList.IndexOf(eidolon));
            }
            // The couple indicator depends on whether any couple is operable, not on the selected
            // eidolon.
            goCoupleIndicator.SetActiveEx(Bean<EidolonMan>.Instance.OperableCouplesCount > 0);
        }

        #region ITutorialManHelper

        /// <summary>
        /// Maps tutorial alias strings to the GameObject to highlight. Unknown aliases, or a
        /// matching panel that is absent, return null.
        /// </summary>
        public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnSummon")
            {
                if (selection != null)
                    return selection.ButtonSelect.gameObject;
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            else if (buttonAlias == "ClickBtnLevelUp")
            {
                if (infoPanel != null)
                    return infoPanel.GetLevelUpButton();
            }
            else if (buttonAlias == "ClickBtnCouple")
            {
                return buttonCouple != null ? buttonCouple.gameObject : null;
            }
            return null;
        }

        /// <summary>
        /// Performs the action behind a tutorial alias: summon activates the eidolon currently
        /// shown in display3D, and couple opens the couple window for the selected eidolon.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnSummon")
            {
                if (display3D != null)
                    display3D.OnClickBtnActivate();
            }
            else if (buttonAlias == "ClickBtnLevelUp")
            {
                if (infoPanel != null)
                {
                }
            }
            else if (buttonAlias == "ClickBtnCouple")
            {
                OnClickButtonCouple();
            }
        }

        #endregion

        protected override UnityEngine.Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            // Only EidolonAttributes labels have a position: the index picks the attribute row,
            // and that row's arrow transform gives the world position. Every other position
            // returns Vector3.zero.
            switch (pos)
            {
                case LabelPosition.EidolonAttributes:
                    return infoPanel.AttrPacks.Attrs[index].Arrow.cachedTransform.position;
            }
            return UnityEngine.Vector3.zero;
        }

        /// <summary>
        /// Lets other code cancel this window's fly label animations, but only when the window
        /// exists and is active.
        /// </summary>
        public static void ClearFlyAttrsAnim()
        {
            var window = Bean<UIMan>.Instance.GetWindow<GUIEidolon>(WindowID.WinEidolon);
            if (window != null && window.GetActiveSelfEx())
            {
                window.ClearAllFlyLabelAnimations();
            }
        }
    }
}
