/*
 * Shows the details of one treasure in a window whose content is chosen by the action object on
 * its command. Whoever opens the window puts an ICmdAction on Cmd. OnRefresh runs that action,
 * which copies its treasure (and slot) into the shared Cmd and calls one of four refresh methods.
 * Those methods set the icon, score and level labels, choose which action buttons show, and decide
 * whether the detail pane or the obtain-way list is visible. Owned treasures (from the bag or a
 * hero slot) use DataItemTreasure and show upgrade buttons, while config-only views use
 * ConfItemTreasure and show info/obtain toggles instead.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using UnityEngine;

    //宝物信息界面
    public class GUITreasureInfo : GUIWindow {
        /// <summary>
        /// Command state read by every handler: action picks the display mode, treasure holds an
        /// owned item for the bag and hero-slot views, confTreasure holds config for the obtain-way
        /// and info views, and pos is the hero slot used by exchange, put-off and the hints.
        /// </summary>
        public class Cmd : CmdBase {
            public ICmdAction<GUITreasureInfo> action;
            public DataItemTreasure treasure;
            public ConfItemTreasure confTreasure;
            public int pos;
            public int state = 0;

            public Cmd() : base(CmdID.CmdTreasureInfo) {
            }
        }

        private Cmd Command {
            get { return GetCmd<Cmd>(); }
        }

        /// <summary>
        /// Opens an owned treasure seen from the bag, so it has no slot; the swap and take-off
        /// buttons stay hidden and the upgrade hints are cleared.
        /// </summary>
        public class CmdActionOpenInBag : ICmdAction<GUITreasureInfo> {
            public DataItemTreasure Treasure;

            public void OnRefresh(GUITreasureInfo win) {
                var cmd = win.GetCmd<Cmd>();
                // Writes into the shared Cmd before refreshing, because the refresh method reads
                // the treasure from Cmd and not from this action.
                cmd.treasure = Treasure;
                win.OnRefreshDataTreasureFromBag();
                win.HideHint();
            }
        }

        /// <summary>
        /// Opens a treasure worn in a hero slot; Pos is kept so that exchange, put-off and the
        /// better-quality hint all refer to that slot.
        /// </summary>
        public class CmdActionOpenInHeroTroop : ICmdAction<GUITreasureInfo> {
            public DataItemTreasure Treasure;
            public int Pos;

            public void OnRefresh(GUITreasureInfo win) {
                var cmd = win.GetCmd<Cmd>();
                cmd.treasure = Treasure;
                cmd.pos = Pos;
                // A null treasure logs an error and closes the window instead of refreshing, so
                // the refresh and hint code, which dereference cmd.treasure, never run without
                // one.
                if (Treasure == null) {
                    LogMan.Error("是不是用了控制台清除道具，你说~！");
                    win.Finish();
                    return;
                }
                win.OnRefreshDataTreasureFromHeroTroop();
                // Only this mode turns the hints on; the other three actions clear them.
                win.ShowHint();
            }
        }

        /// <summary>
        /// Shows a treasure known only by its config, with the obtain-way tab selected.
        /// </summary>
        public class CmdActionOpenWithObtainWay : ICmdAction<GUITreasureInfo> {
            public ConfItemTreasure Treasure;

            public void OnRefresh(GUITreasureInfo win) {
                var cmd = win.GetCmd<Cmd>();
                cmd.confTreasure = Treasure;
                win.OnRefreshDataTreasureWithObtainWay();
                win.HideHint();
            }
        }

        /// <summary>
        /// Same as the obtain-way mode, except that the info tab ends up selected.
        /// </summary>
        public class CmdActionOpenWithInfo : ICmdAction<GUITreasureInfo> {
            public ConfItemTreasure Treasure;

            public void OnRefresh(GUITreasureInfo win) {
                var cmd = win.GetCmd<Cmd>();
                cmd.confTreasure = Treasure;
                win.OnRefreshDataTreasureWithInfo();
                win.HideHint();
            }
        }

        /// <summary>
        /// InitView must run before any refresh, because every refresh method uses detailPane and
        /// it is only assigned there.
        /// </summary>
        protected override void OnInit() {
            InitView();
            InitEventHandler();
        }

        private void InitView() {
            // Creates the detail panel from a prefab under detail_info_obj and resets its local
            // transform, so it sits at the parent's origin with no rotation and unit scale.
            var go = Instantiate(detail_info_prefab);
            go.transform.parent = detail_info_obj.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            detailPane = go.GetComponent<GUITreasureInfoDetailPanel>();
            // The panel is initialised right after creation, before any SetTreasure call can reach
            // it.
            detailPane.OnInit();
        }

        private void InitEventHandler() {
            close_btn.OnClick(OnCloseWindow);
            exchange_btn.OnClick(OnChangeTreasure);
            put_off_btn.OnClick(OnPutOffTreasure);
            info_toggle.OnClick(OnShowInfo);
            obtain_toggle.OnClick(OnShowObtainWays);
            // The three upgrade buttons register through OnAccessLimitedClick with a module name
            // instead of a plain OnClick.
            strengthen_btn.OnAccessLimitedClick(ModuleName.MODULE_TREASURE_STRENGTHEN, OnShowStrengthen);
            casting_btn.OnAccessLimitedClick(ModuleName.MODULE_TREASURE_CASTING, OnShowCasting);
            refine_btn.OnAccessLimitedClick(ModuleName.MODULE_TREASURE_REFINE, OnShowRefine);
        }

        private void OnCloseWindow() {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
        }

        /// <summary>
        /// Finds which troop hero wears the shown treasure, then opens the selection window with
        /// that hero's level and the slot in cmd.pos. This window closes in every case.
        /// </summary>
        private void OnChangeTreasure() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                var heroIdx = Bean<TreasureMan>.Instance.GetEquippedHeroIndex(cmd.treasure.uuid);
                TreasureTool.OpenSelectTreasureWindow(Bean<HeroMan>.Instance.GetTroopHero(heroIdx).level, cmd.pos);
            }
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
        }

        /// <summary>
        /// Asks TreasureMan to take the treasure off slot cmd.pos, then closes the window.
        /// </summary>
        private void OnPutOffTreasure() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                Bean<TreasureMan>.Instance.CommitPutOffTreasure(cmd.treasure.uuid, cmd.pos);
            }
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
        }

        /// <summary>
        /// Hides the list and this window first, then opens the strengthen screen for the shown
        /// treasure.
        /// </summary>
        private void OnShowStrengthen() {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureList);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                TreasureTool.OpenTreasureStrengthen(cmd.treasure);
            }
        }

        /// <summary>
        /// Unlike strengthen and refine, casting checks the treasure first. A missing treasure only
        /// logs a warning, and a non-castable one shows a localized error; in both cases the
        /// windows stay open. Only a castable treasure hides the list and this window and then
        /// opens casting.
        /// </summary>
        private void OnShowCasting() {
            var cmd = GetCmd<Cmd>();
            if (cmd == null) {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
            }
            var dataItem = cmd.treasure;
            if (dataItem == null) {
                LogMan.Warning("treasure is null.");
                return;
            }
            if (!dataItem.Castable) {
                var waring = Locale.L("ui.treasure.casting.uncastable");
                UIUtils.ShowSystemErrorMessage(waring);
                return;
            }

            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureList);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
            TreasureTool.OpenTreasureCasting(cmd.treasure);
        }

        /// <summary>
        /// Same order as strengthen: both windows are hidden, then refine opens for the current
        /// treasure.
        /// </summary>
        private void OnShowRefine() {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureList);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasureInfo);
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                TreasureTool.OpenTreasureRefine(cmd.treasure);
            }
        }

        /// <summary>
        /// Fills the view for a bag treasure. Levels show as current/max, so strengthen level 3
        /// with a maximum of 20 reads "3/20". Exchange and put-off are hidden because there is no
        /// slot. The upgrade buttons appear only when the config allows equipping, and casting is
        /// darkened, not hidden, when the treasure cannot be cast. The detail pane shows, while the
        /// toggles and obtain list are hidden.
        /// </summary>
        private void OnRefreshDataTreasureFromBag() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                icon.Show(cmd.treasure.TreasureConf).SetName(Bean<TreasureMan>.Instance.GetTreasureName(cmd.treasure.uuid), UIUnifiedIcon.Kth._1);
                score_label.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(cmd.treasure));
                SetLevelDescActive(true);
                strengthen_label.SetTextEx(string.Format("{0}/{1}", cmd.treasure.StrengthenLevel, cmd.treasure.TreasureConf.strengthen_max_level));
                refine_label.SetTextEx(string.Format("{0}/{1}", cmd.treasure.RefineLevel, cmd.treasure.TreasureConf.refine_max_level));
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                var can_equip = cmd.treasure.TreasureConf.can_equip;
                strengthen_btn.SetActiveEx(can_equip);
                casting_btn.SetActiveEx(can_equip);
                casting_btn.SetDarkenEx(!cmd.treasure.Castable);
                refine_btn.SetActiveEx(can_equip);
                //detail
                detailPane.SetActiveEx(true);
                detailPane.SetTreasureDataItem(cmd.treasure);
                //bottom buttons
                info_toggle.SetActiveEx(false);
                obtain_toggle.SetActiveEx(false);
                obtain_list.SetActiveEx(false);
                noApproachInfo.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Same as the bag view, except put-off and exchange are shown because the treasure sits in
        /// slot cmd.pos.
        /// </summary>
        private void OnRefreshDataTreasureFromHeroTroop() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                icon.Show(cmd.treasure.TreasureConf).SetName(Bean<TreasureMan>.Instance.GetTreasureName(cmd.treasure.uuid), UIUnifiedIcon.Kth._1);
                score_label.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(cmd.treasure));
                SetLevelDescActive(true);
                strengthen_label.SetTextEx(string.Format("{0}/{1}", cmd.treasure.StrengthenLevel, cmd.treasure.TreasureConf.strengthen_max_level));
                refine_label.SetTextEx(string.Format("{0}/{1}", cmd.treasure.RefineLevel, cmd.treasure.TreasureConf.refine_max_level));
                put_off_btn.SetActiveEx(true);
                exchange_btn.SetActiveEx(true);
                var can_equip = cmd.treasure.TreasureConf.can_equip;
                strengthen_btn.SetActiveEx(can_equip);
                casting_btn.SetActiveEx(can_equip);
                casting_btn.SetDarkenEx(!cmd.treasure.Castable);
                refine_btn.SetActiveEx(can_equip);
                //detail
                detailPane.SetActiveEx(true);
                detailPane.SetTreasureDataItem(cmd.treasure);
                //bottom buttons
                info_toggle.SetActiveEx(false);
                obtain_toggle.SetActiveEx(false);
                obtain_list.SetActiveEx(false);
                noApproachInfo.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Config-only view. Name and score come from the ConfItemTreasure overloads, the level
        /// labels and all action buttons are hidden, and both toggles appear. The obtain list is
        /// filled first, then OnShowObtainWays selects that tab and hides the detail pane.
        /// </summary>
        private void OnRefreshDataTreasureWithObtainWay() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                icon.Show(cmd.confTreasure).SetName(Bean<TreasureMan>.Instance.GetTreasureName(cmd.confTreasure), UIUnifiedIcon.Kth._1);
                score_label.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(cmd.confTreasure));
                SetLevelDescActive(false); 
                //actions btns
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                strengthen_btn.SetActiveEx(false);
                casting_btn.SetActiveEx(false);
                refine_btn.SetActiveEx(false);
                //detail
                detailPane.SetTreasureConfItem(cmd.confTreasure);
                //bottom buttons
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                OnSetObtainWays();
                OnShowObtainWays();
            }
        }

        /// <summary>
        /// Runs the same steps as the obtain-way view and then OnShowInfo, so the list is still
        /// filled but the info tab and detail pane end up visible.
        /// </summary>
        private void OnRefreshDataTreasureWithInfo() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                icon.Show(cmd.confTreasure).SetName(Bean<TreasureMan>.Instance.GetTreasureName(cmd.confTreasure), UIUnifiedIcon.Kth._1);
                score_label.SetTextEx(Bean<WearablesGradingMan>.Instance.CalcTreasureScore(cmd.confTreasure));
                SetLevelDescActive(false);
                //actions btns
                put_off_btn.SetActiveEx(false);
                exchange_btn.SetActiveEx(false);
                strengthen_btn.SetActiveEx(false);
                casting_btn.SetActiveEx(false);
                refine_btn.SetActiveEx(false);
                //detail
                detailPane.SetTreasureConfItem(cmd.confTreasure);
                //bottom buttons
                info_toggle.SetActiveEx(true);
                obtain_toggle.SetActiveEx(true);
                OnSetObtainWays();
                OnShowObtainWays();
                OnShowInfo();
            }
        }

        /// <summary>
        /// Shows or hides the two level values and the two level labels together.
        /// </summary>
        private void SetLevelDescActive(bool active) {
            strengthen_label.SetActiveEx(active);
            refine_label.SetActiveEx(active);
            strengthen_level_label.SetActiveEx(active);
            refine_level_label.SetActiveEx(active);
        }

        /// <summary>
        /// Keeps the two toggles exclusive by setting both values, and swaps the detail pane for
        /// the obtain list; OnShowInfo does the reverse.
        /// </summary>
        private void OnShowObtainWays() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                obtain_toggle.value = true;
                info_toggle.value = false;
                detailPane.SetActiveEx(false);
                obtain_list.SetActiveEx(true);
            }
        }

        private void HideHint() {
            hint_change.SetActiveEx(false);
            hint_strengthen.SetActiveEx(false);
            hint_refine.SetActiveEx(false);
            hint_casting.SetActiveEx(false);
        }

        /// <summary>
        /// Each hint reflects one check: a higher-quality treasure available for slot cmd.pos,
        /// refine or strengthen possible via TreasureMan, or the treasure's own CanCasting flag.
        /// </summary>
        private void ShowHint() {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            hint_change.SetActiveEx(Bean<TreasureMan>.Instance.HasHighQualityTreasureInPos(cmd.pos, cmd.treasure.Quality));
            hint_refine.SetActiveEx(Bean<TreasureMan>.Instance.CanTreasureRefine(cmd.treasure, true));
            hint_strengthen.SetActiveEx(Bean<TreasureMan>.Instance.CanTreasureStrengthen(cmd.treasure, true));
            hint_casting.SetActiveEx(cmd.treasure.CanCasting);
        }

        /// <summary>
        /// When the config lists obtain-way ids, the list is built by ItemMan with this window's
        /// command id. Otherwise the no-approach label shows and the list is cleared. A null id
        /// array and an empty one both count as none.
        /// </summary>
        private void OnSetObtainWays() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                if (cmd.confTreasure.obtain_way_ids != null && cmd.confTreasure.obtain_way_ids.Length > 0) {
                    noApproachInfo.SetActiveEx(false);
                    var ways = Bean<ItemMan>.Instance.GetObtainWays(cmd.confTreasure, CmdID.CmdTreasureInfo);
                    obtain_list.SetData(new ListProvider(ways), true);
                } else {
                    noApproachInfo.SetActiveEx(true);
                    obtain_list.SetData(null, true);
                }
            }
        }

        private void OnShowInfo() {
            var cmd = GetCmd<Cmd>();
            if (cmd != null) {
                obtain_toggle.value = false;
                info_toggle.value = true;
                detailPane.SetActiveEx(true);
                obtain_list.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Dispatches to the mode chosen by the opener through cmd.action; a null action leaves the
        /// view unchanged. The tutorial trigger runs after every refresh that has a Cmd.
        /// </summary>
        protected override void OnRefresh() {
            var cmd = GetCmd<Cmd>();
            if (cmd == null) return;
            cmd.action?.OnRefresh(this);
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelTreasureInfoShow");
        }

        /// <summary>
        /// Maps the tutorial aliases to the strengthen or refine button. Unknown aliases, or a
        /// button that is not set, give null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param) {
            if (buttonAlias == "ClickBtnStrengthen") {
                if (strengthen_btn != null)
                    return strengthen_btn.gameObject;
            } else if (buttonAlias == "ClickBtnRefine") {
                if (refine_btn != null)
                    return refine_btn.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Runs the same handlers a click would, for the two aliases GetButton knows; any other
        /// alias does nothing.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param) {
            if (buttonAlias == "ClickBtnStrengthen") {
                OnShowStrengthen();
            } else if (buttonAlias == "ClickBtnRefine") {
                OnShowRefine();
            }
        }

        /**
         * ui
         */
        public UIUnifiedIcon icon;
        public UILabel score_label;
        public UILabel strengthen_label;
        public UILabel refine_label;
        public UILabel strengthen_level_label;
        public UILabel refine_level_label;
        public GameObject detail_info_obj;
        public GameObject detail_info_prefab;
        /// <summary>
        /// Assigned by InitView from the instantiated prefab.
        /// </summary>
        private GUITreasureInfoDetailPanel detailPane;

        /// <summary>
        /// The buttons are Colliders; their clicks are bound in InitEventHandler.
        /// </summary>
        public Collider close_btn;
        public Collider exchange_btn;
        public Collider put_off_btn;
        public Collider strengthen_btn;
        public Collider casting_btn;
        public Collider refine_btn;
        public UIToggle info_toggle;
        public UIToggle obtain_toggle;
        public UIList obtain_list;
        public UILabel noApproachInfo;
        public GameObject hint_change;
        public GameObject hint_refine;
        public GameObject hint_casting;
        public GameObject hint_strengthen;
    }
}
