/*
 * Drives the treasure development window with three tabs, strengthen, casting and refine, all
 * working on one selected treasure held in the window's Cmd. A Cmd carries an ICmdAction, and
 * OnRefresh runs it to call one of the RefreshTreasure* methods. Those go through RefreshCommon,
 * which stores the treasure, tab and food list in the Cmd and then redraws the matching panel, the
 * two equipped-slot icons, their red-dot hints and the hero icon. While shown, the window listens
 * to TreasureMan events and answers strengthen, refine and casting results with queued fly labels,
 * including resonance changes across the hero's two treasure slots, then shakes the panel labels.
 * Arrow buttons step to another troop hero through a HeroFinder filtered by the current tab, and
 * heroIndex remembers the last hero shown.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using CALTAVIA;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Window class that links the three tab panels, the slot row and the hero arrows to
    /// TreasureMan events and to the shared Cmd state.
    /// </summary>
    public class GUITreasureDevelop : GUIFlyAttrWnd
    {
        /// <summary>
        /// Tab identifiers; each DevelopPanel entry names one of these, and Cmd.state holds the
        /// active one.
        /// </summary>
        [Serializable]
        public enum DevelopTab
        {
            Strengthen,
            Casting,
            Refine,
        }

        /// <summary>
        /// One Panels entry per tab: GetPanel finds it by Tab, ShowPanel toggles Panel and
        /// ToggleIcon, ToggleHint drives the red dot, and ToggleButton receives the access-limited
        /// tab click.
        /// </summary>
        [Serializable]
        public class DevelopPanel
        {
            public DevelopTab Tab;
            public GUIView Panel;
            public UISprite ToggleHint;
            public UISprite ToggleIcon;
            public UnityEngine.Collider ToggleButton;
            public UnityEngine.GameObject[] SuccessAnims;
        }

        /// <summary>
        /// Window command holding the state every handler shares: the selected treasure, the active
        /// tab in state and the strengthen food list. Handlers read it through GetCmd, and most
        /// return early when it or its treasure is null.
        /// </summary>
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Run by OnRefresh each time the window refreshes; it decides which tab and treasure
            /// the window opens on.
            /// </summary>
            public ICmdAction<GUITreasureDevelop> action;
            public DataItemTreasure treasure;
            public List<DataItemTreasure> choosedFoodList;
            public DevelopTab state;

            public Cmd()
                : base(CmdID.CmdTreasureDevelop)
            {
            }

            public void SetAction(ICmdAction<GUITreasureDevelop> _action)
            {
                action = _action;
            }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdTreasureDevelopCommonCurrency)
            {
            }
        }

        /// <summary>
        /// Opens the strengthen tab on Treasure and passes the caller's food selection through.
        /// </summary>
        public class CmdActionTreasureStrength : ICmdAction<GUITreasureDevelop>
        {
            public DataItemTreasure Treasure;
            public List<DataItemTreasure> choosedFoodList;

            public void OnRefresh(GUITreasureDevelop win)
            {
                win.RefreshTreasureStrengthen(Treasure, choosedFoodList);
            }

        }

        /// <summary>
        /// Opens the casting tab on Treasure; casting has no food list.
        /// </summary>
        public class CmdActionTreasureCasting : ICmdAction<GUITreasureDevelop>
        {
            public DataItemTreasure Treasure;

            public void OnRefresh(GUITreasureDevelop win)
            {
                win.RefreshTreasureCasting(Treasure);
            }
        }

        /// <summary>
        /// Opens the refine tab on Treasure.
        /// </summary>
        public class CmdActionTreasureRefine : ICmdAction<GUITreasureDevelop>
        {
            public DataItemTreasure Treasure;

            public void OnRefresh(GUITreasureDevelop win)
            {
                win.RefreshTreasureRefine(Treasure);
            }
        }


        public GUITreasureStrengthenPanel strengthen_panel;
        public GUITreasureCastingPanel casting_panel;
        public GUITreasureRefinePanel refine_panel;
        /// <summary>
        /// Per-tab bundles; GetPanel scans this array linearly, so a tab without an entry yields
        /// null.
        /// </summary>
        public DevelopPanel[] Panels;

        #region variables handled in c#
        public UITransformStatus icon_transform_status;
        public UITransformStatus name_transform_status;

        public UIUnifiedIcon icon;
        public UIUnifiedIcon casting_icon;                                // 铸造结果图标
        public UILabel qualification_label;                               // 资质分数

        public GUITreasureDevelopSelectIcon select_single;                // 只有自己一个
        public GUITreasureDevelopSelectIcon select_icon_1;                // 装备了一个图标
        public GUITreasureDevelopSelectIcon select_icon_2;                // 一对图标
        public UnityEngine.Collider select_default_icon_1;                // 装备为空
        public UnityEngine.Collider select_default_icon_2;                // 装备为空
        public UnityEngine.Collider equipment;                            // 装备按钮
        public UnityEngine.GameObject[] refineSuccessAnis;                // 精炼成功时的动画
        public UnityEngine.GameObject[] strengthenSuccessAnis;            // 强化成功时的动画

        public UIUnifiedIcon heroIcon;                                    // 英雄图标
        public UnityEngine.Collider upArrow;
        public UnityEngine.Collider downArrow;
        public UnityEngine.GameObject upArrowHint;                        // 未找到可强化宝物提示, 点击第一个英雄的上箭头
        public UnityEngine.GameObject downArrowHint;                      // 提示是否为最后一个宝物, 从这往下就没有可强化宝物了

        #endregion

        /// <summary>
        /// Used as the delay for PlayFlyLabelAnimations after a strengthen, while refine passes 0.
        /// </summary>
        private const float strengthenAnimationTime = 2.0f;           // 强化动画持续时间

        /// <summary>
        /// Finds troop heroes around heroIndex that carry a treasure; it is built in OnInit from
        /// TreasureMan's position-index lookup.
        /// </summary>
        private EquipmentAndTreasureCommonTool.HeroFinder<DataItemTreasure> heroFinder;
        /// <summary>
        /// Troop index of the hero last shown by RefreshHeroIcon. It changes only when a hero
        /// exists at the new index, and FindHero starts its search from it.
        /// </summary>
        private int heroIndex;

        /// <summary>
        /// Callers turn these off and then on again, so a running effect is re-enabled and plays
        /// again.
        /// </summary>
        public void ShowRefineSuccessAnis(bool active)
        {
            for (int i = 0; i < refineSuccessAnis.Length; ++i)
            {
                refineSuccessAnis[i].SetActiveEx(active);
            }
        }

        public void ShowStrengthenSuccessAnis(bool active)
        {
            for (int i = 0; i < strengthenSuccessAnis.Length; ++i)
            {
                strengthenSuccessAnis[i].SetActiveEx(active);
            }
        }

        #region Operations

        /// <summary>
        /// The finder is built first because RefreshHeroIcon and the arrow clicks depend on it.
        /// </summary>
        protected override void OnInit()
        {
            heroFinder = new EquipmentAndTreasureCommonTool.HeroFinder<DataItemTreasure>(Bean<TreasureMan>.Instance.GetDataItemTreasureByPositionIndex, 2);

            InitView();
            InitEventHandler();
        }

        /// <summary>
        /// TreasureMan events are subscribed only while the window is visible. OnHide removes the
        /// same five handlers, so events never reach a hidden window.
        /// </summary>
        protected override void OnShow()
        {
            strengthen_panel.OnShow();
            casting_panel.OnShow();
            refine_panel.OnShow();

            MessengerOperator(true);
        }

        protected override void OnHide()
        {
            base.OnHide();
            strengthen_panel.OnHide();
            casting_panel.OnHide();
            refine_panel.OnHide();
            MessengerOperator(false);
        }

        #endregion

        #region Controller

        //===========
        //  Start
        //===========
        private void InitView()
        {
            strengthen_panel.OnInit();
            casting_panel.OnInit();
            refine_panel.OnInit();
        }

        private void InitEventHandler()
        {
            // Filled slot icons switch to the hero's other equipped treasure, and empty-slot
            // colliders open the picker for that slot. Indices 0 and 1 match the entries of
            // GetHeroEquippedTreasures.
            UIEventUtils.OnClick(select_icon_1, () => OnRefreshSelectTreasure(0));
            UIEventUtils.OnClick(select_icon_2, () => OnRefreshSelectTreasure(1));
            UIEventUtils.OnClick(select_default_icon_1, () => OnEquipTreasure(0));
            UIEventUtils.OnClick(select_default_icon_2, () => OnEquipTreasure(1));
            // Tab and equipment buttons use the access-limited click, and each one is given the
            // module id of its feature.
            UIEventUtils.OnAccessLimitedClick(GetPanel(DevelopTab.Strengthen).ToggleButton, global::CALTAVIA.ModuleName.MODULE_TREASURE_STRENGTHEN, OnTabStrengthenClicked);
            UIEventUtils.OnAccessLimitedClick(GetPanel(DevelopTab.Casting).ToggleButton, global::CALTAVIA.ModuleName.MODULE_TREASURE_CASTING, OnTabCastingClicked);
            UIEventUtils.OnAccessLimitedClick(GetPanel(DevelopTab.Refine).ToggleButton, global::CALTAVIA.ModuleName.MODULE_TREASURE_REFINE, OnTabRefineClicked);
            UIEventUtils.OnAccessLimitedClick(equipment, global::CALTAVIA.ModuleName.MODULE_EQUIP_STRENGTHEN, OnGoToEquipment);

            // 点击箭头换英雄机制
            UIEventUtils.OnClick(upArrow, () => OnClickShowHeroArrow(false));
            // The up arrow searches with isNextHero false and the down arrow with isNextHero true.
            UIEventUtils.OnClick(downArrow, () => OnClickShowHeroArrow(true));
        }

        /// <summary>
        /// Jumps to equipment strengthening for the current treasure's hero. It takes the first
        /// nonzero uuid in the hero's equipment list, so [0, 1234, 0] picks index 1, opens that
        /// item and hides the facade. If every entry is zero, it shows an error instead.
        /// </summary>
        private void OnGoToEquipment()
        {
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd == null || cmd.treasure == null) return;
            int heroindex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(cmd.treasure.uuid);
            List<long> equipments = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(heroindex);
            int index = -1;
            for (int i = 0; i < equipments.Count; ++i)
            {
                if (equipments[i] != 0)
                {
                    index = i;
                    break;
                }
            }

            if (index != -1)
            {
                EquipmentTool.OpenEquipmentStrengthen(equipments[index]);
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTreasureDevelopFacade, null);
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.equip.goto.equipment.null"));
            }
        }
        //
        //  Tab切换时候的过渡函数
        //
        private void TabCommon(DevelopTab tabType, System.Action diffAct)
        {
            // The refresh callback runs only when the tab actually changes, so clicking the active
            // tab redraws only the hero icon. With no Cmd, only the hero icon is refreshed.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.state != tabType)
                {
                    cmd.state = tabType;
                    diffAct();
                }
            }
            RefreshHeroIcon(heroIndex);
        }

        private void OnTabStrengthenClicked()
        {
            TabCommon(DevelopTab.Strengthen, OnRefreshDataTreasureStrengthen);
        }

        private void OnTabCastingClicked()
        {
            // A null or non-castable treasure blocks the casting tab with a message and leaves
            // state unchanged. If there is no Cmd, the check is skipped and TabCommon still runs.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure == null || !cmd.treasure.Castable)
                {
                    string msg = Locale.L("ui.treasure.casting.uncastable");
                    UIUtils.ShowSystemErrorMessage(msg);
                    return;
                }
            }

            TabCommon(DevelopTab.Casting, OnRefreshDataTreasureCasting);
        }

        private void OnTabRefineClicked()
        {
            TabCommon(DevelopTab.Refine, OnRefreshDataTreasureRefine);
        }

        //
        //  切换其他英雄装备
        //
        private void OnEquipTreasure(int equipIndex)
        {
            // Handles a click on an empty slot: it maps the treasure's hero and the slot index to
            // a position index, and opens the select window with that hero's level only when
            // nothing is equipped at that position.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure != null)
                {
                    int heroindex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(cmd.treasure.uuid);
                    int posindex = Bean<TreasureMan>.Instance.GetPosIndex(heroindex, equipIndex);
                    if (!Bean<TreasureMan>.Instance.IsEquippedOnPos(posindex))
                    {
                        TreasureTool.OpenSelectTreasureWindow(Bean<HeroMan>.Instance.GetTroopHero(heroindex).level, posindex);
                    }
                }
            }
        }

        // 刷新宝物
        private void OnRefreshSelectTreasure(int index)
        {
            // Switches editing to the other treasure worn by the same hero. Nothing happens if the
            // treasure is unequipped or the clicked slot already holds it. On the casting tab, a
            // non-castable target is rejected before cmd.treasure changes.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure != null)
                {
                    // Pending labels from the previous treasure are dropped before any redraw.
                    ClearAllFlyLabelAnimations();
                    if (Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(cmd.treasure.uuid))
                    {
                        int heroindex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(cmd.treasure.uuid);
                        List<long> list = Bean<TreasureMan>.Instance.GetHeroEquippedTreasures(heroindex);
                        if (list[index] != cmd.treasure.uuid)
                        {
                            var t = Bean<TreasureMan>.Instance.GetDataItemTreasure(list[index]);

                            if (!t.Castable && cmd.state == DevelopTab.Casting)
                            {
                                string msg = Locale.L("ui.treasure.casting.uncastable");
                                UIUtils.ShowSystemErrorMessage(msg);
                                return;
                            }

                            cmd.treasure = t;
                            switch (cmd.state)
                            {
                                case DevelopTab.Strengthen:
                                    OnRefreshDataTreasureStrengthen();
                                    // The strengthen panel is first redrawn with the old food
                                    // list, and only then is the list emptied.
                                    if (cmd.choosedFoodList != null) cmd.choosedFoodList.Clear();
                                    break;
                                case DevelopTab.Casting:
                                    OnRefreshDataTreasureCasting();
                                    break;
                                case DevelopTab.Refine:
                                    OnRefreshDataTreasureRefine();
                                    break;
                            }
                        }
                    }
                }
            }
        }

        //
        //  响应升级、换装备的操作
        //
        void MessengerOperator(bool addOrRemove){
            // true adds and false removes the same five TreasureMan handlers; calls must pair up,
            // or a handler would be attached twice.
            if (addOrRemove)
            {
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasurePutOn += OnTreasurePutOn;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureRefineSuccess += OnTreasureRefineSuccess;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureStrengthenSuccess += OnTreasureStrengthenSuccess;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureCastingComplete += OnTreasureCastingComplete;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureBatchCastingComplete += OnTreasureBatchCastingComplete;
            }
            else
            {
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasurePutOn -= OnTreasurePutOn;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureRefineSuccess -= OnTreasureRefineSuccess;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureStrengthenSuccess -= OnTreasureStrengthenSuccess;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureCastingComplete -= OnTreasureCastingComplete;
                Bean<global::CALTAVIA.TreasureMan>.Instance.OnTreasureBatchCastingComplete -= OnTreasureBatchCastingComplete;
            }            
        }

        private void OnTreasureRefineSuccess(long uuid, int oldLevel, int newLevel, int oldAttrExtraLevel)
        {
            // Refine result: refreshes the left icon, the hero icon and the slots first, then
            // stops if the treasure can no longer be looked up. It queues a title, an
            // extra-attribute line when the extra level changed, any resonance change, and one
            // line per refine attribute showing the gain from oldLevel to the new level. Once the
            // labels finish, the overload taking the treasure redraws the panel.
            RefreshRefineAndStrengthenLeftIcon();
            RefreshHeroIcon(heroIndex);
            OnRefreshSelectTreasures();

            var data = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
            if (data == null) return;

            ShowRefineSuccessAnis(false);
            ShowRefineSuccessAnis(true);

            ClearAllFlyLabelAnimations();
            AddFlyLabel(Locale.L("ui.fly.treasure.refine.level"), LabelType.Title, LabelPosition.RefineLevel);
            int newAttrExtraLevel = Bean<TreasureMan>.Instance.GetAttrExtraLevel(uuid);

            // An extra attribute is announced only when its level changed, and only the first
            // attribute of the new config is shown.
            bool foundNewAttrExtra = oldAttrExtraLevel != newAttrExtraLevel;
            if (foundNewAttrExtra)
            {
                var addConf = Bean<TreasureMan>.Instance.GetTreasureAttrsExtra(uuid, newAttrExtraLevel);
                AddFlyLabel(Locale.L("ui.fly.treasure.attr.refine.get", addConf.attrs[0].AttrSetName, addConf.attrs[0].AttrSetValue)
                    , LabelType.Content, LabelPosition.RefineExtraSkill);
            }

            // Resonance is checked as a one-step change from RefineLevel - 1 to RefineLevel, for
            // example 4 to 5.
            CheckRefineResonance(data, data.RefineLevel - 1, data.RefineLevel);

            // Attribute indices passed to TreasureMan are 1-based, while the label index i stays
            // 0-based for GetLabelWorldPostion.
            for (int i = 0, imax = data.TreasureConf.refine_attrs.Length; i < imax; ++i)
            {
                AddFlyLabel(Locale.L("ui.fly.equip.attribute", Bean<TreasureMan>.Instance.GetRefineAttrName(uuid, i + 1)
                    , Bean<TreasureMan>.Instance.GetRefineAttrAdditionValue(data.TreasureConf, oldLevel, data.RefineLevel, i + 1))
                    , LabelType.Content, LabelPosition.RefineAttributes, i);
            }

            PlayFlyLabelAnimations(() =>
            {
                OnTreasureRefineSuccess(data);
            }, 0);

            // Draws the panel at once with the previous level as the second argument; the delayed
            // callback later redraws it with -1.
            refine_panel.OnRefreshPanel(data, data.RefineLevel - 1, false);
        }

        private void CheckRefineResonance(DataItemTreasure treasure, int oldLv, int newLv)
        {
            // Checks whether the hero's refine resonance level changes. It fills a two-slot level
            // array from the hero's equipped treasures, using oldLv for this treasure's slot,
            // computes the resonance, then puts newLv in that slot and computes it again. For
            // example, slots at 3 and 4, with this one going from 4 to 5, compare [3,4] against
            // [3,5]. On a change it queues a title and one line per resonance attribute. An
            // unequipped treasure (index -1) adds nothing.
            int heroTroopIndex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(treasure.uuid);
            int idx = TreasureMan.GetTreasureIndex(treasure);

            if (heroTroopIndex > -1)
            {
                int[] lvs = new int[2];
                for (int i = 0; i < lvs.Length; ++i)
                {
                    int posIndex = Bean<TreasureMan>.Instance.GetPosIndex(heroTroopIndex, i);
                    var equipTreasure = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(posIndex);
                    // Empty slots are skipped and stay at 0 in the array.
                    if (equipTreasure == null)
                    {
                        continue;
                    }
                    // This treasure's own slot takes oldLv, so the first computation reflects the
                    // state before the change.
                    if (i == idx)
                    {
                        lvs[i] = oldLv;
                    }
                    else
                    {
                        lvs[i] = equipTreasure.RefineLevel;
                    }
                }

                int oldResonanceLevel = Bean<TreasureMan>.Instance.GetTreasureRefineResonanceLv(lvs);
                lvs[idx] = newLv;
                int newResonanceLevel = Bean<TreasureMan>.Instance.GetTreasureRefineResonanceLv(lvs);
                if (oldResonanceLevel != newResonanceLevel)
                {
                    AddFlyLabel(Locale.L("ui.fly.hero.treasure.refine.resonance.actived", newResonanceLevel), LabelType.Title);

                    var resonanceConf = Bean<ResonanceMan>.Instance.GetTreasureRefineResonanceConf(newResonanceLevel);
                    if (resonanceConf != null)
                    {
                        for (int i = 0, imax = resonanceConf.attrs.Length; i < imax; ++i)
                        {
                            var attr = resonanceConf.attrs[i];
                            AddFlyLabel(Locale.L("ui.fly.resonace.attr", attr.AttrSetName, attr.AttrSetValue), LabelType.Content);
                        }
                    }
                }

            }
        }

        private void CheckStrengthenResonance(DataItemTreasure treasure, int oldLv, int newLv)
        {
            // Same two-pass comparison as CheckRefineResonance, but it uses StrengthenLevel and
            // the strengthen resonance tables; empty slots stay at 0.
            int heroTroopIndex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(treasure.uuid);
            int idx = TreasureMan.GetTreasureIndex(treasure);
            
            if (heroTroopIndex > -1)
            {
                int[] lvs = new int[2];
                for (int i = 0; i < lvs.Length; ++i)
                {
                    int posIndex = Bean<TreasureMan>.Instance.GetPosIndex(heroTroopIndex, i);
                    var equipTreasure = Bean<TreasureMan>.Instance.GetDataTreasureOnPos(posIndex);
                    if (equipTreasure == null)
                    {
                        continue;
                    }
                    if (i == idx)
                    {
                        lvs[i] = oldLv;
                    }
                    else
                    {
                        lvs[i] = equipTreasure.StrengthenLevel;
                    }
                }

                int oldResonanceLevel = Bean<TreasureMan>.Instance.GetTreasureStrengthenResonanceLv(lvs);
                lvs[idx] = newLv;
                int newResonanceLevel = Bean<TreasureMan>.Instance.GetTreasureStrengthenResonanceLv(lvs);
                if (oldResonanceLevel != newResonanceLevel)
                {
                    AddFlyLabel(Locale.L("ui.fly.hero.treasure.strengthen.resonance.actived", newResonanceLevel), LabelType.Title);

                    var resonanceConf = Bean<ResonanceMan>.Instance.GetTreasureStrengthenResonanceConf(newResonanceLevel);
                    if (resonanceConf != null)
                    {
                        for (int i = 0, imax = resonanceConf.attrs.Length; i < imax; ++i)
                        {
                            var attr = resonanceConf.attrs[i];
                            AddFlyLabel(Locale.L("ui.fly.resonace.attr", attr.AttrSetName, attr.AttrSetValue), LabelType.Content);
                        }
                    }
                }

            }
        }

        private void OnTreasureRefineSuccess(DataItemTreasure treasure)
        {
            // Runs after the refine labels have played: it redraws the panel with -1, restarts the
            // panel's success effects and shakes the level and attribute labels.
            refine_panel.OnRefreshPanel(treasure, -1, true);

            refine_panel.ShowSuccessAnis(false);
            refine_panel.ShowSuccessAnis(true);

            ShakeLabel(refine_panel.refine_now_level);
            ShakeLabel(refine_panel.refine_target_level);
            ShakeLabel(refine_panel.attr_attr_target_value_1);
            ShakeLabel(refine_panel.attr_attr_target_value_2);
            ShakeLabel(refine_panel.attr_value_1);
            ShakeLabel(refine_panel.attr_value_2);
        }

        private void OnTreasureStrengthenSuccess(long uuid, int oldLevel, int oldResonanceLevel)
        {
            // Strengthen result, in the same order as refine, except that the level label shows
            // the difference. For example, old level 10 and new level 13 give 3. The labels play
            // for strengthenAnimationTime before the follow-up runs, and the resonance check
            // compares oldLevel with the current level.
            RefreshRefineAndStrengthenLeftIcon();
            RefreshHeroIcon(heroIndex);
            OnRefreshSelectTreasures();

            var treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid);
            if (treasure == null) return;

            ShowStrengthenSuccessAnis(false);
            strengthen_panel.ShowSuccessAnis(false);
            strengthen_panel.ShowSuccessAnis(true);

            ClearAllFlyLabelAnimations();
            int diffLevel = treasure.StrengthenLevel - oldLevel;
            CheckStrengthenResonance(treasure, oldLevel, treasure.StrengthenLevel);
            AddFlyLabel(Locale.L("ui.fly.treasure.strengthen.level", diffLevel), LabelType.Content, LabelPosition.StrengthenLevel);
            var conf = treasure.TreasureConf;
            for (int i = 0, imax = conf.strengthen_attrs.Length; i < imax; ++i)
            {
                AddFlyLabel(Locale.L("ui.fly.equip.attribute", Bean<TreasureMan>.Instance.GetStrengthenAttrName(uuid, i + 1)
                    , Bean<TreasureMan>.Instance.GetStrenthenAttrSpanValue(conf, oldLevel, treasure.StrengthenLevel, i + 1))
                    , LabelType.Content, LabelPosition.StrengthenAttributes, i);
            }
            
            PlayFlyLabelAnimations(() => 
            {
                OnTreasureStrengthenSuccess(treasure);
            }, strengthenAnimationTime);
            // Draws the panel at once with no food list and the old level; the delayed overload
            // then calls OnRefreshPanelAfterStrengthenSuccess.
            strengthen_panel.OnRefreshPanel(treasure, null, false, oldLevel);
        }

        private void OnTreasureStrengthenSuccess(DataItemTreasure treasure)
        {
            // Follow-up after the strengthen labels: it updates the panel, restarts the label
            // flash and shakes the level and attribute labels.
            strengthen_panel.OnRefreshPanelAfterStrengthenSuccess(treasure);
            strengthen_panel.ShowLabelFlashAnim(false);
            strengthen_panel.ShowLabelFlashAnim(true);

            ShakeLabel(strengthen_panel.lv_label);
            ShakeLabel(strengthen_panel.lv_add_lv);
            ShakeLabel(strengthen_panel.attr1_val);
            ShakeLabel(strengthen_panel.attr1_target_val);
            ShakeLabel(strengthen_panel.attr2_val);
            ShakeLabel(strengthen_panel.attr2_target_val);
        }

        private void OnTreasurePutOn()
        {
            // After a treasure is put on, the current tab is redrawn in full so the slots and
            // panels show the new equipment.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                switch (cmd.state)
                {
                    case DevelopTab.Strengthen:
                        OnRefreshDataTreasureStrengthen();
                        break;
                    case DevelopTab.Casting:
                        OnRefreshDataTreasureCasting();
                        break;
                    case DevelopTab.Refine:
                        OnRefreshDataTreasureRefine();
                        break;
                    default:
                        break;
                }
            }

        }

        protected override void OnBeforeDestroy()
        {
        }

        //
        //  Refresh
        //
        protected override void OnRefresh()
        {
            // With no Cmd nothing happens. Otherwise the action picks the tab and treasure, and
            // then a waiting tutorial step can react to the window being shown.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd == null) return;
            if (cmd.action != null)
            {
                cmd.action.OnRefresh(this);
            }

            Bean<global::CALTAVIA.Game.TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelTreasureDevelopShow");
        }

        // 开启铸造标签状态下转换图标未开启/开启状态
        private void ChangeTransformStatus(int index)
        {
            // Icon and name always receive the same status index, which is 0 or 1 in this class.
            icon_transform_status.SetStatus(index);
            name_transform_status.SetStatus(index);
        }

        private void RefreshRefineAndStrengthenLeftIcon()
        {
            // Fills the left icon for strengthen and refine. Custom1 shows the strengthen level,
            // Custom2 shows the refine level only when it is above 0 and is hidden at 0, and
            // qualification_label shows the score.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure != null)
                {
                    icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom1, true);
                    icon.Show(cmd.treasure.TreasureConf)
                        .SetName(Bean<TreasureMan>.Instance.GetTreasureName(cmd.treasure.uuid))
                        .SetText(UIUnifiedIcon.LabelUsage.Custom1, string.Format("Lv.{0}", cmd.treasure.StrengthenLevel));

                    if (cmd.treasure.RefineLevel > 0)
                    {
                        icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom2, true);
                        icon.SetText(UIUnifiedIcon.LabelUsage.Custom2, string.Format(Locale.L("ui.item.refineLevel"), cmd.treasure.RefineLevel));
                    }
                    else
                    {
                        icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom2, false);
                    }
                    
                    qualification_label.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(cmd.treasure));
                }
            }
        }

        private void OnRefreshDataTreasureCommon(DevelopTab type)
        {
            // Shared start of the strengthen and refine redraws: resets the transform status to 0,
            // drops pending fly labels, redraws the slots, shows the tab's panel and fills the
            // left icon.
            ChangeTransformStatus(0);
            ClearAllFlyLabelAnimations();

            OnRefreshSelectTreasures();
            ShowPanel(type);
            RefreshRefineAndStrengthenLeftIcon();
        }

        private void OnRefreshDataTreasureStrengthen()
        {
            OnRefreshDataTreasureCommon(DevelopTab.Strengthen);
            RefreshStrengthenPanel();
        }

        private void OnRefreshDataTreasureRefine()
        {
            OnRefreshDataTreasureCommon(DevelopTab.Refine);
            RefreshRefinePanel();
        }

        #region 加工流程
        /// <summary>
        /// 强化界面刷新
        /// </summary>
        private void RefreshStrengthenPanel()
        {
            // Hides effects left over from an earlier strengthen, then redraws the panel with the
            // Cmd's food list.
            strengthen_panel.ShowSuccessAnis(false);
            strengthen_panel.ShowLabelFlashAnim(false);
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure != null)
                {
                    strengthen_panel.OnRefreshPanel(cmd.treasure, cmd.choosedFoodList, false);
                }
            }
        } 

        /// <summary>
        /// 精炼界面刷新
        /// </summary>
        private void RefreshRefinePanel()
        {
            // Hides refine effects, then redraws the panel with -1 as the second argument.
            refine_panel.ShowSuccessAnis(false);

            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure != null)
                {
                    refine_panel.OnRefreshPanel(cmd.treasure, -1, true);
                }
            }
        }

        #endregion
        
        //
        //  铸造界面刷新
        //
        private void OnRefreshDataTreasureCasting()
        {
            // Casting redraw: unlike the other tabs, it fills the icon itself, shows the score as
            // the count, hides both custom labels and sets the transform status last.
            ClearAllFlyLabelAnimations();

            OnRefreshSelectTreasures();
            ShowPanel(DevelopTab.Casting);

            Cmd cmd = this.GetCmd<Cmd>();
            var treasure = cmd != null ? cmd.treasure : null;
            if (cmd != null && treasure != null)
            {
                // Re-reads the treasure by uuid, so both the icon and the Cmd hold the current
                // data.
                cmd.treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasure.uuid);
                treasure = cmd.treasure;
                icon.Show(treasure)
                    .SetName(treasure.NameWithColor)
                    .SetCount(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(treasure));

                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom1, false);
                icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom2, false);

                bool showAnim = treasure.Castable;

                // Target is read only after OnRefreshPanel has received the treasure, and
                // casting_icon shows it with its own score.
                casting_panel.OnRefreshPanel(treasure);
                var target = casting_panel.Target;
                casting_icon.Show(target)
                    .SetName(target.NameWithColor)
                    .SetCount(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(target));

                // Status 1 marks a castable treasure and 0 any other.
                ChangeTransformStatus(showAnim ? 1 : 0);
            }
        }

        /// <summary>
        /// 批量铸造完成后显示飘物
        /// </summary>
        private void OnTreasureBatchCastingComplete(List<ConfBonus> bonuses)
        {
            // Shows the received bonuses in a get-item dialog, then redraws the refine panel.
            DialogCreator.ShowGetItemDialog(bonuses);
            RefreshRefinePanel();
        }

        private void OnTreasureCastingComplete()
        {
            // A single cast has finished: this refreshes the hero icon and slots, reloads the
            // treasure by uuid, restarts the refine success effects and redraws the casting tab.
            RefreshHeroIcon(heroIndex);
            OnRefreshSelectTreasures();
            var cmd = this.GetCmd<Cmd>();
            var treasure = cmd.treasure;
            if (treasure != null)
            {
                cmd.treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(treasure.uuid);
            }

            ShowRefineSuccessAnis(false);
            ShowRefineSuccessAnis(true);

            OnRefreshDataTreasureCasting();
        }

        //
        //  Main of refreshing select treasures
        //
        private void OnRefreshSelectTreasures()
        {
            // Redraws the slot row and the tab red dots. For an equipped treasure, each filled
            // slot shows an icon, marked current if it holds this treasure, plus a hint for the
            // active tab; each empty slot shows its default collider. An unequipped treasure shows
            // only select_single. A tab's red dot lights when either slot passes that tab's check,
            // so slot 0 strengthenable and slot 1 not still lights Strengthen. For an unequipped
            // treasure all three dots stay off.
            Cmd cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.treasure != null)
                {
                    bool strengthen_btn_on = false;
                    bool refine_btn_on = false;
                    bool casting_btn_on = false;

                    // The equipment shortcut is visible only for an equipped treasure.
                    equipment.SetActiveEx(Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(cmd.treasure.uuid));
                    if (Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(cmd.treasure.uuid))
                    {
                        select_single.SetActiveEx(false);

                        int heroindex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(cmd.treasure.uuid);
                        List<long> list = Bean<TreasureMan>.Instance.GetHeroEquippedTreasures(heroindex);
                        if (list[0] != 0)
                        {
                            select_default_icon_1.SetActiveEx(false);
                            select_icon_1.SetActiveEx(true);
                            select_icon_1.SetTreasure(list[0], list[0] == cmd.treasure.uuid);

                            // refineable comes from CanTreasureStrengthen and drives the
                            // strengthen dot and hint; strengthenable comes from CanTreasureRefine
                            // and drives refine.
                            bool refineable = Bean<TreasureMan>.Instance.CanTreasureStrengthen(Bean<TreasureMan>.Instance.GetDataItemTreasure(list[0]));
                            if (refineable) strengthen_btn_on = true;
                            bool strengthenable = Bean<TreasureMan>.Instance.CanTreasureRefine(Bean<TreasureMan>.Instance.GetDataItemTreasure(list[0]));
                            if (strengthenable) refine_btn_on = true;
                            var t = Bean<TreasureMan>.Instance.GetDataItemTreasure(list[0]);
                            // The casting check uses CanCasting and treats a failed lookup as not
                            // castable.
                            bool castable = t != null && t.CanCasting;
                            if (castable) casting_btn_on = true;

                            switch (cmd.state)
                            {
                                case DevelopTab.Strengthen:
                                    select_icon_1.ShowHint(refineable);
                                    break;
                                case DevelopTab.Casting:
                                    select_icon_1.ShowHint(castable);
                                    break;
                                case DevelopTab.Refine:
                                    select_icon_1.ShowHint(strengthenable);
                                    break;
                            }
                        }
                        else
                        {
                            select_icon_1.SetActiveEx(false);
                            select_default_icon_1.SetActiveEx(true);
                        }

                        if (list[1] != 0)
                        {
                            select_icon_2.SetActiveEx(true);
                            select_default_icon_2.SetActiveEx(false);
                            select_icon_2.SetTreasure(list[1], list[1] == cmd.treasure.uuid);

                            // Same checks as slot 0; a dot already lit by slot 0 stays lit.
                            bool refineable = Bean<TreasureMan>.Instance.CanTreasureStrengthen(Bean<TreasureMan>.Instance.GetDataItemTreasure(list[1]));
                            if (refineable) strengthen_btn_on = true;
                            bool strengthenable = Bean<TreasureMan>.Instance.CanTreasureRefine(Bean<TreasureMan>.Instance.GetDataItemTreasure(list[1]));
                            if (strengthenable) refine_btn_on = true;
                            var t = Bean<TreasureMan>.Instance.GetDataItemTreasure(list[1]);
                            bool castable = t != null && t.CanCasting;
                            if (castable) casting_btn_on = true;

                            switch (cmd.state)
                            {
                                case DevelopTab.Strengthen:
                                    select_icon_2.ShowHint(refineable);
                                    break;
                                case DevelopTab.Casting:
                                    select_icon_2.ShowHint(castable);
                                    break;
                                case DevelopTab.Refine:
                                    select_icon_2.ShowHint(strengthenable);
                                    break;
                            }
                        }
                        else
                        {
                            select_icon_2.SetActiveEx(false);
                            select_default_icon_2.SetActiveEx(true);
                        }
                    }
                    else
                    {
                        select_icon_1.SetActiveEx(false);
                        select_icon_2.SetActiveEx(false);
                        select_default_icon_1.SetActiveEx(false);
                        select_default_icon_2.SetActiveEx(false);
                        select_single.SetActiveEx(true);
                        select_single.SetTreasure(cmd.treasure.uuid, true);
                    }

                    // 红点
                    ToggleHint(DevelopTab.Strengthen, strengthen_btn_on);
                    ToggleHint(DevelopTab.Refine, refine_btn_on);
                    ToggleHint(DevelopTab.Casting, casting_btn_on);
                }
            }
        }

        public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            // Maps tutorial aliases to buttons. WholeUI returns the window object, while unknown
            // aliases or missing panel buttons return null.
            if (buttonAlias == "ClickBtnStrengthen")
            {
                if (strengthen_panel != null && strengthen_panel.strengthen_btn != null)
                    return strengthen_panel.strengthen_btn.gameObject;
            }
            else if (buttonAlias == "ClickBtnRefine")
            {
                if (refine_panel != null && refine_panel.refine_btn != null)
                    return refine_panel.refine_btn.gameObject;
            }
            else if (buttonAlias == "ClickBtnAutoAdd")
            {
                if (strengthen_panel != null && strengthen_panel.auto_add_btn != null)
                    return strengthen_panel.auto_add_btn.gameObject;
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            // Only ClickBtnRefine performs an action, triggering the refine click on refine_panel.
            if (buttonAlias == "ClickBtnStrengthen")
            {

            }
            else if (buttonAlias == "ClickBtnRefine")
            {
                if (refine_panel != null)
                    refine_panel.OnClickRefine();
            }
            else if (buttonAlias == "ClickBtnAutoAdd")
            {
            }
        }

        protected override UnityEngine.Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            // Places fly labels. For attribute positions, index 0 picks the first arrow and any
            // other index the second. Refine arrows 0, 1 and 2 serve the level and the two
            // attributes. Unknown positions return the origin.
            switch (pos)
            {
                case LabelPosition.StrengthenLevel:
                    return strengthen_panel.lv_arrow.cachedTransform.position;
                case LabelPosition.StrengthenAttributes:
                    if (index == 0) return strengthen_panel.attr1_arrow.cachedTransform.position;
                    else return strengthen_panel.attr2_arrow.cachedTransform.position;
                case LabelPosition.RefineLevel:
                    return refine_panel.arrows[0].cachedTransform.position;
                case LabelPosition.RefineExtraSkill:
                    return refine_panel.attr_extra_btn.transform.position;
                case LabelPosition.RefineAttributes:
                    if (index == 0) return refine_panel.arrows[1].cachedTransform.position;
                    else return refine_panel.arrows[2].cachedTransform.position;
                default:
                    return UnityEngine.Vector3.zero;
            }
        }
        #endregion

        #region api

        public static void ClearFlyAttrAnimation()
        {
            // Static entry point for other code: it clears the fly labels only when the window
            // exists and is active.
            var win = Bean<CALTAVIA.Unity.UIMan>.Instance.GetWindow<GUITreasureDevelop>(WindowID.WinTreasureDevelop);
            if (win && win.GetActiveSelfEx())
            {
                win.ClearAllFlyLabelAnimations();
            }
        }
        #endregion

        #region 工具函数

        private DevelopPanel GetPanel(DevelopTab tab)
        {
            // Linear search by Tab; returns the first match, or null.
            for (int i = 0, imax = Panels.Length; i < imax; ++i)
            {
                var panel = Panels[i];
                if (panel.Tab == tab) return panel;
            }
            return null;
        }

        private void ShowPanel(DevelopTab tab)
        {
            // Shows only the chosen tab's panel and toggle icon and hides all the others.
            for (int i = 0, imax = Panels.Length; i < imax; ++i)
            {
                var panel = Panels[i];
                bool show = panel.Tab == tab;
                panel.Panel.SetActiveEx(show);
                panel.ToggleIcon.SetActiveEx(show);
            }
        }

        private void ToggleHint(DevelopTab tab, bool is_active)
        {
            var panel = GetPanel(tab);
            // A tab without a panel entry is ignored.
            if(panel != null) panel.ToggleHint.SetActiveEx(is_active);
        }

        /// <summary>
        /// 宝物强化
        /// </summary>
        private void RefreshTreasureStrengthen(DataItemTreasure treasure, List<DataItemTreasure> foodList)
        {
            // Entry point from CmdActionTreasureStrength; the food list is passed through so the
            // panel can show it.
            RefreshCommon(() =>
            {
                OnRefreshDataTreasureStrengthen();
            }, treasure, DevelopTab.Strengthen, foodList);
        }

        /// <summary>
        /// 宝物铸造, 没有食材
        /// </summary>
        private void RefreshTreasureCasting(DataItemTreasure treasure)
        {
            // Casting passes no food list, so RefreshCommon sets it to null.
            RefreshCommon(() =>
            {
                OnRefreshDataTreasureCasting();
            }, treasure, DevelopTab.Casting);
        }

        private void RefreshTreasureRefine(DataItemTreasure treasure)
        {
            RefreshCommon(() =>
            {
                OnRefreshDataTreasureRefine();
            }, treasure, DevelopTab.Refine);
        }

        private void RefreshCommon(System.Action refreshSub, DataItemTreasure treasure, DevelopTab tyep, List<DataItemTreasure> foodList = null)
        {
            // Writes the treasure, tab and food list into the Cmd before the tab redraw, because
            // the redraw reads them back through GetCmd. It then shows the treasure's hero, hides
            // both success effect groups, and shows the down arrow's parent only for an equipped
            // treasure. Both the Cmd and treasure must be non-null.
            Cmd cmd = this.GetCmd<Cmd>();
            cmd.treasure = treasure;
            cmd.state = tyep;
            cmd.choosedFoodList = foodList;

            refreshSub();
            // This local heroIndex shadows the field; RefreshHeroIcon stores it only if a troop
            // hero exists there.
            int heroIndex = Bean<TreasureMan>.Instance.GetEquippedHeroTroopIndex(treasure.uuid);
            RefreshHeroIcon(heroIndex);
            ShowRefineSuccessAnis(false);
            ShowStrengthenSuccessAnis(false);

            downArrow.transform.parent.gameObject.SetActive(Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(treasure.uuid));
        }

        private void RefreshHeroIcon(int heroIndex)
        {
            // An index with no troop hero leaves both the field and the icon unchanged.
            DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(heroIndex);

            if (hero != null)
            {
                this.heroIndex = heroIndex;

                heroIcon.Show(hero);
                long uuId = 0;

                // Each arrow hint lights when a hero passing the tab's judging filter exists in
                // that direction. The parameter only receives results here, because searches start
                // from the field just set.
                upArrowHint.SetActive(FindHero(ref heroIndex, ref uuId, false, true));
                downArrowHint.SetActive(FindHero(ref heroIndex, ref uuId, true, true));
            }
        }

        private void OnClickShowHeroArrow(bool isNextHero)
        {
            // Searches for a neighbouring hero without the judging condition and opens the
            // returned treasure uuid on the current tab, using casting for any tab other than
            // strengthen and refine. The strengthen food list is kept, and an error is shown when
            // no hero is found.
            int retHeroIndex = 0;
            long retHeroUUId = 0;
            bool findResult = FindHero(ref retHeroIndex, ref retHeroUUId, isNextHero, false);

            if (findResult)
            {
                var treasure = Bean<TreasureMan>.Instance.GetDataItemTreasure(retHeroUUId);
                var cmd = this.GetCmd<Cmd>();
                if (cmd.state == DevelopTab.Strengthen)
                {
                    RefreshTreasureStrengthen(treasure, cmd.choosedFoodList);
                }
                else if (cmd.state == DevelopTab.Refine)
                {
                    RefreshTreasureRefine(treasure);
                }
                else
                {
                    RefreshTreasureCasting(treasure);
                }
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.cant.find.hero"));
            }
        }

        private System.Func<DataItemTreasure, bool> GetFilter(bool needJudgingCondition)
        {
            // Strengthen and refine filter only when judging, and null means no filter. Casting
            // always filters: CanTreasureCast when judging, IsTreasureCastable otherwise.
            var cmd = this.GetCmd<Cmd>();
            if (cmd.state == DevelopTab.Strengthen)
            {
                if (needJudgingCondition)
                    return Bean<TreasureMan>.Instance.CanTreasureStrengthenWithJudgingMax;
                else
                    return null;
            }
            else if (cmd.state == DevelopTab.Refine)
            {
                if (needJudgingCondition)
                    return Bean<TreasureMan>.Instance.CanTreasureRefineWithJudgingMax;
                else
                    return null;
            }
            else
            {
                if (needJudgingCondition)
                    return Bean<TreasureMan>.Instance.CanTreasureCast;
                else
                    return Bean<TreasureMan>.Instance.IsTreasureCastable;
            }
        }

        private bool FindHero(ref int retHeroIndex, ref long uuId, bool isNextHero, bool needJudgingCondition)
        {
            // Searches from the stored heroIndex in the chosen direction, using the current
            // treasure's slot index, and writes the found hero index and treasure uuid into the
            // ref arguments.
            var currTreasure = GetCmd<Cmd>().treasure;
            return heroFinder.FindHero(isNextHero, heroIndex, ref retHeroIndex, ref uuId, TreasureMan.GetTreasureIndex(currTreasure), GetFilter(needJudgingCondition));
        }

        #endregion

    }
}
