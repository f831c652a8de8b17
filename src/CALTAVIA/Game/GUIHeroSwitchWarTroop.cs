/*
 * A window where the player rearranges which heroes sit in which battle positions, reads the
 * leader skill, and switches the main hero's outfit. CmdActionOpen.OnRefresh loads the troop for
 * one BattlePositionType into model.ModifiedWarTroop. Position 0 is the leader, and each entry is
 * read through GetTroopHero(value - 1). Drops, the quick switch and tutorial steps swap entries in
 * that array, and RefreshData then redraws the icons and leader text and raises the leader-changed
 * callback. Nothing is sent while editing: OnHide commits the array once, if the model reports a
 * change.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    public class GUIHeroSwitchWarTroop : GUIWindow
    {
        #region Cached

        public UnityEngine.GameObject btnClose;
        public UnityEngine.GameObject btnQuickSwitch;

        public UnityEngine.GameObject tutorialArea1;
        public UnityEngine.GameObject tutorialArea2;
        public UnityEngine.GameObject tutorialArea3;

        public UILabel LeaderSkillTitle;
        public UILabel LeaderSkillDescription;
        public UnityEngine.Collider LeaderSkillButton;
        public UnityEngine.Collider SwitchFashionButton;
        /// <summary>
        /// Indexed by the TabName value: 0 is the leader skill tab and 1 is the outfit tab.
        /// </summary>
        public UnityEngine.GameObject[] Tabs;

        public UIListView FashionListView;

        /// <summary>
        /// The array index is the position in the war troop. Index 0 is the leader position, and
        /// the drop and close checks keep it from being left empty.
        /// </summary>
        public GUIHeroSwitchWarTroopItem[] hero_items;

        // 全局的动画进度计数器
        private Unique.Counter _tutorialAnimCounter;
        // 偏移量动画系数
        private float deltaLength;
        // 指示手指的最开始的点
        private float deltaPosStart;
        // 指示手指的最终点
        private float deltaPosEnd;
        // 总偏移的长度
        private float deltaPosLength;
        // 上一次的动画进度标记
        private float lastCounterPoint;
        // 每次在OnLateUpdate中偏移的量
        private UnityEngine.Vector2 deltaVec;
        // 指示手指每次移动后偏移的量
        private UnityEngine.Vector3 deltaPos;
        // 备份手指的世界坐标，用于检测屏幕比例改变后移动，用于修正手指位置
        private UnityEngine.Vector3 backUpHandPos;

        // 备份两个需要引导的item索引
        private int tutorialParam1;
        /// <summary>
        /// The dragged and target positions for the slide tutorial, set from the packed tutorial
        /// param.
        /// </summary>
        private int tutorialParam2;

        #endregion //Cached

        #region Data
        /// <summary>
        /// Holds the edited troop array, the BattlePositionType and the hero count limit.
        /// CmdActionOpen.OnRefresh fills it before RefreshData reads ModifiedWarTroop.
        /// </summary>
        private readonly HeroSwitchWarTroopModel model = new HeroSwitchWarTroopModel();

        // 一个中间状态标志，在此状态下直接更新效果特效无需判断角色下标
        private bool CanActiveEffect_ = false;

        // 时装数据列表
        private UILayoutViewDataProvider FashionDataProvider_ = new UILayoutViewSingleSelectableDataProvider();

        // 时装数据暂存
        private List<DataHeroFashion> FashionData_ = new List<DataHeroFashion>();

        // 用于清掉残余的渐变显示（这个也不能存盘，不然会导致有时候删掉小动画的bug出不来）
        private bool showSlideTutorial = false;
        #endregion //Data

        #region Override
        /// <summary>
        /// Losing focus puts every item back in place and ends its drag state. Regaining focus does
        /// nothing.
        /// </summary>
        private void OnApplicationFocus(bool focus)
        {
            if (focus)
            {
                return;
            }

            ResetSlots();
        }

        private void SendLeaderChangedMessage()
        {
            // Passes the hero in position 0 to the callback. For example, an entry of 3 passes
            // GetTroopHero(2). An entry of 0, an unset array or a missing callback means no call
            // is made.
            var callback = Bean<HeroMan>.Instance.OnHeroWarTroopLearderChanged;
            int slot = 0;
            if (model.ModifiedWarTroop != null && model.ModifiedWarTroop.Length > 0)
            {
                slot = model.ModifiedWarTroop[0];
            }
            if (callback != null && slot > 0)
            {
                DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(slot - 1);
                callback(hero);
            }
        }

        private void ResetSlots()
        {
            var count = hero_items.Length;
            for (var i = 0; i < count; i++)
            {
                var item = hero_items[i];
                item.ResetPosition();
                item.EnterDrag(false);
            }
        }

        protected override void OnInit()
        {
            InitView();
            InitUIEvent();

            // The first list entry has only the main hero's uuid set, which the list items treat
            // as the default look. The entries from AllFashions follow it.
            FashionData_.Add(new DataHeroFashion() { uuid = Bean<HeroMan>.Instance.GetMainUUID() });
            FashionData_.AddRange(Bean<HeroFashionMan>.Instance.AllFashions);
            FashionDataProvider_.Set(FashionData_);

            FashionListView.SetData(FashionDataProvider_);
        }

        private void InitView()
        {
            LeaderSkillTitle.SetTextEx(Locale.L("ui.dungeon.troop.adjust.leader.skill.title"));
            foreach (var item in hero_items)
            {
                item.OnInit();
            }
        }

        private void InitUIEvent()
        {
            btnClose.OnClick(OnClickClose);
            btnQuickSwitch.OnClick(OnClickQuickSwitch);
            LeaderSkillButton.OnClick(OnClickLeaderSkillButton);
            SwitchFashionButton.OnClick(OnClickSwitchFashionButton);

            for (int i = 0, count = hero_items.Length; i < count; ++i)
            {
                // Copies i so each lambda captures its own position rather than the shared loop
                // variable, which ends at count.
                int i1 = i;
                hero_items[i].OnDrag(v => OnDragHeroItem(i1, v));
                hero_items[i].OnDrop(g => OnDropHeroItem(i1, g));
                hero_items[i].OnPress(p => OnPressHeroItem(i1, p));
                hero_items[i].OnRelease(OnReleaseHeroItem);
            }
        }

        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
        }

        protected override void OnRefresh()
        {
            // Without a Cmd the refresh does nothing. With one, its action, such as CmdActionOpen,
            // loads the model and redraws.
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }
            cmd.action?.OnRefresh(this);

            // The tutorial trigger for this panel runs 0.1 seconds after the refresh.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelHeroSwitchWarTroopShow");
            }, true);

            for (int i = 0, count = hero_items.Length; i < count; ++i)
            {
                var item = hero_items[i];
                // This runs after the action's redraw, so effects are switched off on every item
                // until a later RefreshData sets CanActiveEffect on filled items from
                // CanActiveEffect_.
                item.SetEffectActive(false);
                item.CanActiveEffect = false;
            }

            FashionListView.LayoutView.RefreshAll();
        }

        protected override void OnShow()
        {
            base.OnShow();
            var fashionMan = Bean<HeroFashionMan>.Instance;
            // Subscribed on show and removed on hide, so equip results update this window only
            // while it is visible.
            fashionMan.OnEquipDone += OnEquipDown;

            // The outfit tab starts hidden each time the window shows.
            HideTab(TabName.SwitchFashion);
        }

        protected override void OnHide()
        {
            var fashionMan = Bean<HeroFashionMan>.Instance;
            fashionMan.OnEquipDone -= OnEquipDown;

            showSlideTutorial = false;
            // The edited troop is committed here on hide. Dragging and swapping send nothing.
            SaveWarTroop();
        }

        #endregion //Override

        #region Item Drag Event

        private void OnPressHeroItem(int index, bool pressed)
        {
            var item = hero_items[index];
            if (pressed)
            {
                // A press enters drag mode. A release without a drop puts the item back.
                item.EnterDrag(true);
            }
            else
            {
                item.ResetPosition();
                item.EnterDrag(false);
            }
        }

        private void OnDragHeroItem(int index, UnityEngine.Vector2 delta)
        {
            var item = hero_items[index];
            // The pointer delta is scaled by the UI root's pixelSizeAdjustment before it moves the
            // item.
            item.ApplyPositionDelta(delta * Bean<UIMan>.Instance.GetRoot().Root.pixelSizeAdjustment);
        }

        private void OnDropHeroItem(int index, UnityEngine.GameObject drag)
        {
            if (drag == null)
            {
                LogMan.Warning("dragged item is null.");
                return;
            }

            var dragItem = drag.GetComponent<GUIHeroSwitchWarTroopItem>();
            if (dragItem == null)
            {
                LogMan.Warning("dragged item doesn't have [GUIHeroSwitchWarTroopItem]");
                return;
            }

            // index1 is the dragged item's position and index is the drop target. IndexOf gives -1
            // for an item not in hero_items, and SwitchHeroItem then ignores the drop.
            var index1 = System.Array.IndexOf(hero_items, dragItem);
            // An empty item dropped on the leader position is ignored. Below, dropping the leader
            // on an empty position is refused with a message. So a drag can never empty position
            // 0.
            if (index == 0 && dragItem.IsEmpty)
            {
                return;
            }

            var targetDropItem = hero_items[index];
            if (targetDropItem == null)
            {
                LogMan.Warning("targetDropItem is null.");
                return;
            }

            if (index1 == 0 && targetDropItem.IsEmpty)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.battle.array.leader.empty"));
                return;
            }
            
            SwitchHeroItem(index, index1);
            //打开标志位
            CanActiveEffect_ = index == 0 || index1 == 0;

            // RefreshData passes CanActiveEffect_ to filled items, so effects are allowed only
            // when the swap involved the leader position.
            RefreshData();
        }

        private void OnReleaseHeroItem()
        {
            // A release always redraws with effects off, even right after a drop.
            CanActiveEffect_ = false;
            RefreshData();
        }

        private void SwitchHeroItem(int index1, int index2)
        {
            // Out-of-range positions, such as -1, leave the troop unchanged.
            if (index1 < 0 || index1 >= model.ModifiedWarTroop.Length)
            {
                return;
            }

            if (index2 < 0 || index2 >= model.ModifiedWarTroop.Length)
            {
                return;
            }

            // Only the higher of the two positions is checked, as module BattleArraySlot1 plus
            // that position. For example, swapping 1 and 3 checks BattleArraySlot1 + 3. If that
            // module is locked, the unlock prompt is shown and nothing is swapped.
            int max = UnityEngine.Mathf.Max(index1, index2);
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked( ModuleName.BattleArraySlot1+max))
            {
                string message = Bean<ModuleMan>.Instance.FormatModuleUnlockShortPrompt(ModuleName.BattleArraySlot1+max, true);
                UIUtils.ShowSystemErrorMessage(message);
            }
            else
            {
                var tmp = model.ModifiedWarTroop[index1];
                model.ModifiedWarTroop[index1] = model.ModifiedWarTroop[index2];
                model.ModifiedWarTroop[index2] = tmp;                
            }
        }

        #endregion //Item Drag Event

        #region UI Event
        public override void OnClickLockBack()
        {
            base.OnClickLockBack();
            TryCloseWindow();
        }

        private void OnClickClose()
        {
            TryCloseWindow();
        }

        private void TryCloseWindow()
        {
            // Closing is refused while the leader position is empty.
            bool empty = hero_items[0].IsEmpty;
            if (empty)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.hero.battle.array.leader.empty"));
                return;
            }
            //先还原显示
            ResetSlots();
            //再关闭界面
            Finish();
        }


        private void OnClickQuickSwitch()
        {
            //               0       1       2       3       4
            //列表：         主       A       B       C       D
            //原始：队长(0)  ①(1)  ②(2)  ③(3)  ④(4)
            //设定：  上阵① ①     ④     ③     ②     ->
            //设定：  上阵② ③     ②     ①     ④     ->
            //再次点击再该回来

            SwitchHeroItem(1, 3);
            // Together with the swap above, this exchanges positions 1 and 3 and positions 2 and
            // 4, so pressing again restores the order. Each pair passes the unlock check on its
            // own, so a locked slot cancels only that pair.
            SwitchHeroItem(2, 4);
            RefreshData();
        }

        private void HideTabs()
        {
            int count = Tabs.Length;
            for (int i = 0; i < count; ++i)
            {
                Tabs[i].SetActiveEx(false);
            }
        }

        private void HideTab(TabName name)
        {
            // The enum value is the index into Tabs. Out-of-range indexes and null tabs are
            // ignored.
            int index = (int)name;
            int length = Tabs.Length;
            if (index < 0 || index >= length)
            {
                return;
            }

            var tab = Tabs[index];
            if (tab == null)
            {
                return;
            }

            tab.SetActiveEx(false);
        }

        private void ToggleTab(TabName name)
        {
            int index = (int)name;
            int length = Tabs.Length;
            if (index < 0 || index >= length)
            {
                return;
            }

            var tab = Tabs[index];
            if (tab == null)
            {
                return;
            }

            tab.SetActiveEx(!tab.activeSelf);
        }

        private void OnClickLeaderSkillButton()
        {
            ToggleTab(TabName.LeaderSkill);
        }

        private void OnClickSwitchFashionButton()
        {
            ToggleTab(TabName.SwitchFashion);
        }

        /// <summary>
        /// The order must match the Tabs array: LeaderSkill is index 0 and SwitchFashion is index
        /// 1.
        /// </summary>
        private enum TabName
        {
            LeaderSkill,
            SwitchFashion,
        }

        private void SaveWarTroop()
        {
            // Nothing is sent when the model reports no change.
            if (!model.IsWarTroopChanged())
            {
                return;
            }

            // A pooled list receives the edited positions and goes back to the pool right after
            // the commit call.
            var list = ObjectPool<List<int>>.Alloc();
            list.Clear();
            list.AddRange(model.ModifiedWarTroop);

            Bean<HeroMan>.Instance.CommitHeroWarTroopsSwitch(model.Type, list);

            ObjectPool<List<int>>.Dealloc(list);
        }

        #endregion

        #region View Update
        /// <summary>
        /// Icons, then the leader text, then the leader callback, all read from
        /// model.ModifiedWarTroop.
        /// </summary>
        private void RefreshData()
        {
            RefreshHeroIcons();
            RefreshLeaderSkillDescription();
            SendLeaderChangedMessage();
        }

        private void RefreshHeroIcons()
        {
            var count = hero_items.Length;
            for (var i = 0; i < count; i++)
            {
                var item = hero_items[i];
                // Entries are shifted by one: a value of 2 shows GetTroopHero(1). When no hero
                // comes back, for example for an entry of 0, the item is shown empty.
                var hero = Bean<HeroMan>.Instance.GetTroopHero(model.ModifiedWarTroop[i] - 1);
                item.SetEffectActive(false);
                if (hero != null)
                {
                    item.SlotIndex = i;
                    // Slots at or past a positive LimitHeroCount still show their hero but are marked
                    // as not taking part; 0 means no limit.
                    item.CanParticipate = model.LimitHeroCount <= 0 || i < model.LimitHeroCount;
                    item.CanActiveEffect = CanActiveEffect_;
                    item.SetHero(hero.uuid);
                    item.ResetPosition();
                }
                else
                {
                    item.SetEmpty();
                }
            }
        }

        private void RefreshLeaderSkillDescription()
        {
            var item = Bean<HeroMan>.Instance.GetTroopHero(model.ModifiedWarTroop[0] - 1);
            // Falls back to a no-description text when the leader position has no hero.
            var desc = item != null ? item.LeaderSkillDescription : Locale.L("ui.hero.leader_skill.no.description");
            LeaderSkillDescription.SetTextEx(desc);
        }

        private void OnEquipDown(HeroFashionMan.CallbackArgs args)
        {
            var id = args.newFashionId;
            // Fashion id 0 means the default look is back on, so no fashion is looked up and the
            // take-off message is shown.
            var dataFashion = id == 0 ? null : Bean<HeroFashionMan>.Instance.GetFashion(id);
            var message = id != 0
                        ? Locale.L("ui.dungeon.troop.adjust.puton.fashion", dataFashion.Name)
                        : Locale.L("ui.dungeon.troop.adjust.putoff.fashion");
            UIUtils.ShowSystemNormalMessage(message);

            // Icons and the outfit list are redrawn so the highlight follows the new EquippedId.
            RefreshData();
            FashionListView.LayoutView.RefreshAll();
        }
        #endregion
        /// <summary>
        /// Runs the slide tutorial each frame. It drags item tutorialParam1 toward tutorialParam2
        /// while the tutorial hand moves the same way, driven by a counter of length 1.0 advanced
        /// by frame time. At the end the item is released and the slide restarts.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            if (!showSlideTutorial)
            {
                return;
            }
            // 方向性修正部分，以屏幕比例为主
            var windowGUITutSpecial = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
            if (windowGUITutSpecial != null)
            {
                var nowHandPos = windowGUITutSpecial.GetHandWorldPos();
                // When the hand's world position has changed, the hand's start and end x are
                // recomputed from the two items' current positions.
                if (backUpHandPos.x != nowHandPos.x || backUpHandPos.y != nowHandPos.y)
                {
                    backUpHandPos = nowHandPos;
                    // 不知道为什么这里必须手动设置，写成属性get set会有问题
                    deltaPosStart = windowGUITutSpecial.GetHandRelatedLocalPosX(hero_items[tutorialParam1].transform.position);
                    deltaPosEnd = windowGUITutSpecial.GetHandRelatedLocalPosX(hero_items[tutorialParam2].transform.position);
                    deltaPosLength = deltaPosEnd - deltaPosStart;
                }
            }

            var cnow = _tutorialAnimCounter.CurrentNormalized;
            // The item gets only this frame's share of the distance. For example, deltaLength 300
            // and progress from 0.25 to 0.30 gives 15, which OnDragHeroItem then scales by
            // pixelSizeAdjustment. The hand instead gets an absolute x: the start plus progress
            // times length.
            deltaVec.x = (cnow - lastCounterPoint) * deltaLength;
            deltaPos.x = deltaPosStart + cnow * deltaPosLength;
            lastCounterPoint = cnow;

            OnDragHeroItem(tutorialParam1, deltaVec);
            _MoveTutorialHand(deltaPos);
            // On finishing, the release redraws and puts filled items back in place. Resetting the
            // counter and lastCounterPoint makes the slide repeat until FinishTutorialStep stops
            // it.
            if (_tutorialAnimCounter.IsExceed())
            {
                OnReleaseHeroItem();
                _tutorialAnimCounter.Reset();
                lastCounterPoint = 0f;
            }
            else
            {
                _tutorialAnimCounter.Increase(UnityEngine.Time.deltaTime);
            }
        }

        private static void _MoveTutorialHand(UnityEngine.Vector3 pos)                                                                                    
        {
            var windowGUITutSpecial = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
            if (windowGUITutSpecial != null)
            {
                windowGUITutSpecial.MoveHand(pos);
            }
        }

        #region Tutorial Interfaces
        public override void StartTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickHeroItem")
            {
                if (!this.gameObject.activeSelf)
                    return;

                backUpHandPos = UnityEngine.Vector3.zero;
                // The param packs two positions, the tens digit for the dragged item and the units
                // digit for the target. For example, 13 gives items 1 and 3. Each must be 0 to 4
                // and present in hero_items, or the step does not start.
                tutorialParam1 = param / 10;
                tutorialParam2 = param % 10;
                if (tutorialParam1 < 0 || tutorialParam1 > 4)
                    return;
                if (tutorialParam2 < 0 || tutorialParam2 > 4)
                    return;
                if (tutorialParam1 >= hero_items.Length || hero_items[tutorialParam1] == null)
                {
                    return;
                }
                if (tutorialParam2 >= hero_items.Length || hero_items[tutorialParam2] == null)
                {
                    return;
                }
                showSlideTutorial = true;
                deltaVec.x = 0f;
                deltaVec.y = 0f;
                // The target's x in the dragged item's local space. It is divided by
                // pixelSizeAdjustment below because OnDragHeroItem multiplies each delta by the
                // same factor.
                deltaLength = hero_items[tutorialParam1].transform.InverseTransformPoint(hero_items[tutorialParam2].transform.position).x;

                // 修正圆换算比例
                if (Bean<UIMan>.Instance.GetRoot().Root.pixelSizeAdjustment > 0f)
                    deltaLength /= Bean<UIMan>.Instance.GetRoot().Root.pixelSizeAdjustment;

                // 修正手指位置
                var windowGUITutSpecial = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
                if (windowGUITutSpecial != null)
                {
                    backUpHandPos = windowGUITutSpecial.GetHandWorldPos();
                    deltaPosStart = windowGUITutSpecial.GetHandRelatedLocalPosX(hero_items[tutorialParam1].transform.position);
                    deltaPosEnd = windowGUITutSpecial.GetHandRelatedLocalPosX(hero_items[tutorialParam2].transform.position);
                    deltaPosLength = deltaPosEnd - deltaPosStart;
                }

                // A fresh counter plus putting the dragged item into drag mode starts the
                // animation that _OnLateUpdate runs.
                _tutorialAnimCounter = new Unique.Counter(1.0f);
                lastCounterPoint = 0f;
                hero_items[tutorialParam1].EnterDrag(true);
            }
        }

        public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickQuickSwitch")
            {
                return btnQuickSwitch;
            }
            if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            if (buttonAlias == "IntroduceArea1")
            {
                return tutorialArea1;
            }
            if (buttonAlias == "IntroduceArea2")
            {
                return tutorialArea2;
            }
            if (buttonAlias == "ClickBtnClose")
            {
                return btnClose;
            }
            if (buttonAlias == "ClickHeroItem")
            {
                // This also overwrites tutorialParam1 with the tens digit. The highlight area
                // returned is tutorialArea3 for any valid item.
                tutorialParam1 = param / 10;
                if (tutorialParam1 > -1 && tutorialParam1 < hero_items.Length)
                {
                    if (hero_items[tutorialParam1] != null)
                    {
                        return tutorialArea3;
                    }
                }
                return null;
            }
            return null;
        }

        public override void FinishTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickHeroItem")
            {
                // Only a running slide is torn down: the drag ends, the items return to place, and
                // the hand stops moving.
                if (showSlideTutorial)
                {
                    showSlideTutorial = false;
                    OnReleaseHeroItem();
                    ResetSlots();
                    var windowGUITutSpecial = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
                    if (windowGUITutSpecial != null)
                    {
                        windowGUITutSpecial.StopHandMove();
                    }
                }
            }
        }
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickQuickSwitch")
            {
                OnClickQuickSwitch();
            }
            else if (buttonAlias == "ClickBtnClose")
            {
                OnClickClose();
            }
            else if (buttonAlias == "ClickHeroItem")
            {
                // Performs the swap the slide demonstrated, using the stored positions. The normal
                // unlock check still applies.
                SwitchHeroItem(tutorialParam1, tutorialParam2);
                RefreshData();
            }
        }
        #endregion //Tutorial Interfaces

        #region Cmd

        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroSwitchWarTroop> action;
            public Cmd() : base(CmdID.CmdHeroSwitchWarTroop)
            {
            }
        }

        public class CmdActionOpen : ICmdAction<GUIHeroSwitchWarTroop>
        {
            public BattlePositionType Type;
            /// <summary>
            /// 0 or less means no limit. A positive value below hero_count_per_troop also shows a
            /// notice when the window opens.
            /// </summary>
            public int LimitHeroCount;

            public void OnRefresh(GUIHeroSwitchWarTroop win)
            {
                win.model.Type = Type;
                win.model.LimitHeroCount = LimitHeroCount;
                // The ToArray result becomes the working array that every swap edits. The source
                // is disposed at the end of the using block.
                using (var originTroop = Bean<HeroMan>.Instance.GetTroopInBattleIndex(Type))
                {
                    // Expects exactly hero_count_per_troop entries, one per position.
                    Global.Assert(originTroop.Count == Config.heroconst.hero_count_per_troop
                        , $"GetTroopInBattleIndex:{Type} return bad result! Count:{originTroop.Count}");

                    win.model.ModifiedWarTroop = originTroop.ToArray();
                }

                win.RefreshData();

                if(0 < LimitHeroCount && LimitHeroCount < Config.heroconst.hero_count_per_troop)
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui.dungeon.hero.count.limit.message", LimitHeroCount));
                }
            }
        }

        #endregion //Cmd
    }
}
