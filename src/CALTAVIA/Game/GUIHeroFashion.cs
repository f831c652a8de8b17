/*
 * A window for browsing a hero's fashions and for strengthening and rebirthing them, with Info,
 * Strengthen and Gallery tabs whose panels it initializes, shows, hides and refreshes. It holds
 * the selected fashion and tab. OnClickTab and OnClickFashion change the selection and refresh the
 * intro, the tab indicator, the active panel and the background hero model. While shown, it
 * listens to the fashion manager's equip, reborn and strengthen events and to the attribute
 * tracker, and drops these subscriptions on hide. The handlers refresh the list and queue fly
 * labels, which GetLabelWorldPostion positions. Opening parameters arrive through Cmd, whose
 * action is applied on every refresh.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroFashion : GUIFlyAttrWnd
    {

        #region ----------- Data Type -----------

        /// <summary>
        /// Values double as indexes into TabButtons: OnInit casts each button index to a Tab, and
        /// RefreshIndicator reads TabButtons[(int)Tab.Strengthen].
        /// </summary>
        public enum Tab
        {
            Info = 0,
            Strengthen = 1,
            Gallery = 2,
        }

        public class OpenArgs
        {
            public Tab tab;
            public int fashion_id;
            public int gallery_id;

            /// <summary>
            /// Opens the Info tab with both ids set to 0.
            /// </summary>
            public static readonly OpenArgs Default = new OpenArgs
            {
                tab = Tab.Info,
                fashion_id = 0,
                gallery_id = 0,
            };
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency()
                : base(CmdID.CmdHeroFashionCommonCurrency)
            { }
        }

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdHeroFashion)
            { }

            /// <summary>
            /// When CmdHeroInfoDetailOnFashion is required, a detail info pane in Fashion mode is
            /// created; every other ID goes to the base class.
            /// </summary>
            public override CmdBase CreateRequiredCmd(CmdID required)
            {
                if (required == CmdID.CmdHeroInfoDetailOnFashion)
                    return new GUIHeroDetailInfoPane.Cmd(required, GUIHeroDetailInfoPane.Mode.Fashion);
                return base.CreateRequiredCmd(required);
            }

            /// <summary>
            /// May be null; the window's OnRefresh applies it only when it is set.
            /// </summary>
            public ICmdAction<GUIHeroFashion> action;
        }

        public class CmdActionOpen : ICmdAction<GUIHeroFashion>
        {
            public GUIHeroFashion.OpenArgs open_args;

            /// <summary>
            /// Forces the tab refresh even if the tab is already selected. For Info and Strengthen,
            /// it also selects entry 0 of the data provider and refreshes the intro, the list with
            /// the scroll flag set, and the indicator. For Gallery, it skips all of these.
            /// </summary>
            public void OnRefresh(GUIHeroFashion win)
            {
                win.OnClickTab(open_args.tab, true);
                if (open_args.tab != Tab.Gallery)
                {
                    win.FashionDataProvider_.SetSelected(0, true);
                    win.RefreshFashionIntro();
                    win.RefreshFashionList();
                    win.RefreshIndicator();
                }
            }
        }

        #endregion

        #region ---------- Life Time Cycle ------------

        /// <summary>
        /// Only two positions resolve: the level arrow and the per-row attribute arrows of the
        /// strengthen panel, with index choosing the AttributeChanges row. Every other position
        /// falls through to Vector3.zero.
        /// </summary>
        protected override UnityEngine.Vector3 GetLabelWorldPostion(LabelPosition pos, int index = 0)
        {

            switch (pos)
            {
                case LabelPosition.HeroFashionEquip:
                    break;

                case LabelPosition.HeroFashionReborn:
                    break;

                case LabelPosition.HeroFashionAttributes:
                    break;

                case LabelPosition.HeroFashionStrengthenLevel:
                    return StrengthenPanel.LevelChange.arrow.cachedTransform.position;

                case LabelPosition.HeroFashionStrengthenTalentAttributes:
                    break;

                case LabelPosition.HeroFashionStrengthenPersonalAttributes:
                    return StrengthenPanel.AttributeChanges[index].arrow.cachedTransform.position;
            }

            return Vector3.zero;
        }

        void OnHeroAttrTrackerFinished(HeroAttrTracker traker)
        {
            // Each changed attribute gets one label, indexed in enumeration order; for example, a
            // diff of -5 uses the reduce format with 5. The diffs are disposed once all labels are
            // queued.
            var diffs = traker.GetDiff();
            var enumer = diffs.GetEnumerator();
            int i = 0;
            while (enumer.MoveNext())
            {
                RealAttributeType attr_type = enumer.Current.Key;
                int diff = enumer.Current.Value;
                string descFormat = diff > 0 ? "ui.fly.hero.attr.add" : "ui.fly.hero.attr.reduce";
                string text = Locale.L(descFormat, Locale.L(attr_type.ToString()), System.Math.Abs(diff));
                AddFlyLabel(text, LabelType.Content, LabelPosition.HeroFashionAttributes, i++);
            }
            diffs.Dispose();
        }

        /// <summary>
        /// Does nothing unless the strengthen level changed. It compares the personal attribute
        /// sets of the old and new levels index by index. For example, a count going from 10 to 14
        /// yields an add label with 4. The label index i matches the AttributeChanges row that
        /// GetLabelWorldPostion uses for its arrow.
        /// </summary>
        void CreateAttributeDifferentialLabels(HeroFashionMan.CallbackArgs args)
        {
            if (args.StrengthenLevelChanged == false)
                return;
            var hero_fashion = Bean<HeroFashionMan>.Instance.GetFashion(args.newFashionId);
            ConfCommonAttrSetPack[] oldConfs, newConfs;
            oldConfs = hero_fashion.GetPersonalAttrs(args.oldStrengthenLevel);
            newConfs = hero_fashion.GetPersonalAttrs(args.newStrengthenLevel);
            // The loop is bounded by the new level's list; the old list is read at the same
            // indexes.
            int totol = newConfs.Length;
            for (int i = 0; i < totol; i++)
            {
                var oldConf = oldConfs[i];
                var newConf = newConfs[i];
                // Rows whose set IDs differ between levels are logged and skipped, so no label
                // compares two different attributes.
                if (oldConf.attrset_id != newConf.attrset_id)
                {
                    LogMan.Error("不同强化等级时，属性顺序不一致(ಥ _ ಥ)");
                    continue;
                }
                int diff = newConf.attrset_count - oldConf.attrset_count;
                // Unchanged attributes get no label.
                if (diff == 0)
                    continue;
                string descFormat = diff > 0 ? "ui.fly.hero.attr.add" : "ui.fly.hero.attr.reduce";
                string text = Locale.L(descFormat, newConf.AttrSetName, System.Math.Abs(diff));
                AddFlyLabel(text, LabelType.Content, LabelPosition.HeroFashionStrengthenPersonalAttributes, i);
            }
        }

        public void OnEquipDoneFlyText(HeroFashionMan.CallbackArgs args)
        {
            // Returns unless args is present and both fashion ids are non-negative.
            if (!(args != null && args.newFashionId >= 0 && args.oldFashionId >= 0))
                return;
            ClearAllFlyLabelAnimations();
            // The text depends on IsEquipping: equipping names the new fashion, and unequipping
            // names the old one.
            string text = Bean<HeroFashionMan>.Instance.IsEquipping
                ? Locale.L("ui.fly.hero.fashion.equip.on",
                Bean<HeroFashionMan>.Instance.GetFashion(args.newFashionId).Name)
                : Locale.L("ui.fly.hero.fashion.equip.off",
                Bean<HeroFashionMan>.Instance.GetFashion(args.oldFashionId).Name);
            AddFlyLabel(text, LabelType.Title, LabelPosition.HeroFashionEquip, 0);
            Bean<UITrackerMan>.Instance.StopTrackHeroAttr(Bean<HeroMan>.Instance.GetMain());
            PlayFlyLabelAnimations(OnEquipDoneFlyTextAnimation);
        }

        void OnEquipDoneFlyTextAnimation()
        {
        }

        public void OnRebornDoneFlyText(HeroFashionMan.CallbackArgs args)
        {
            ClearAllFlyLabelAnimations();
            // The title shows the old strengthen level and uses the first personal-attribute arrow
            // position; the per-attribute difference labels follow.
            AddFlyLabel(Locale.L("ui.fly.hero.fashion.reborn", args.oldStrengthenLevel),
            LabelType.Title,
            LabelPosition.HeroFashionStrengthenPersonalAttributes, 0);
            CreateAttributeDifferentialLabels(args);
            PlayFlyLabelAnimations(OnRebornDoneFlyTextAnimation);
        }

        void OnRebornDoneFlyTextAnimation()
        {
        }

        public void OnStrengthenDoneFlyText(HeroFashionMan.CallbackArgs args)
        {
            ClearAllFlyLabelAnimations();
            // The title sits at the level arrow; difference labels for changed attributes follow.
            AddFlyLabel(Locale.L("ui.fly.hero.fashion.strengthen"), LabelType.Title, LabelPosition.HeroFashionStrengthenLevel, 0);
            CreateAttributeDifferentialLabels(args);
            PlayFlyLabelAnimations(OnStrengthenDoneFlyTextAnimation);
        }

        /// <summary>
        /// Runs when the strengthen fly labels finish. If the strengthen panel is inactive, it does
        /// nothing. Otherwise it shakes the old and new value of every attribute row and of the
        /// level row, then refreshes the panel.
        /// </summary>
        void OnStrengthenDoneFlyTextAnimation()
        {
            if (!StrengthenPanel.gameObject.activeSelf)
                return;
            int totol = StrengthenPanel.AttributeChanges.Length;
            for (int i = 0; i < totol; i++)
            {
                ShakeLabel(StrengthenPanel.AttributeChanges[i].newVal);
                ShakeLabel(StrengthenPanel.AttributeChanges[i].oldVal);
            }
            ShakeLabel(StrengthenPanel.LevelChange.newVal);
            ShakeLabel(StrengthenPanel.LevelChange.oldVal);
            StrengthenPanel.OnRefresh();
        }
        protected override void OnPreloadBeforeShow(System.Collections.Generic.IList<IBundleLoadOperation> operations)
        {
            // Queues the HeroFashion background scene before the base preload adds its own
            // operations.
            UIBackgroundScene.PreloadBeforeShow(operations, UISceneModelSituation.HeroFashion);
            base.OnPreloadBeforeShow(operations);
        }

        /// <summary>
        /// Panels get this window as their parent. The data provider is filled once with every
        /// fashion.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            InfoPanel.OnInit(this);
            GalleryPanel.OnInit(this);
            StrengthenPanel.OnInit(this);

            RebornSprite_ = RebornButton.GetComponentInChildren<UISprite>();
            RebornButton.OnClick(OnClickReborn);

            for (int i = 0, imax = TabButtons.Length; i < imax; ++i)
            {
                // Copied into a local because a C# for-loop variable is shared by all closures;
                // without the copy, every button would see the final value of i.
                Tab tab = (Tab)i;
                TabButtons[i].Button.OnClick(() => OnClickTab(tab));
            }

            var fashions = Bean<HeroFashionMan>.Instance.AllFashions;
            FashionDataProvider_.Set(fashions);
        }

        /// <summary>
        /// Clears the click handlers registered in OnInit.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            RebornSprite_ = null;
            FashionDataProvider_ = null;

            RebornButton.ResetOnClick();

            for (int i = 0, imax = TabButtons.Length; i < imax; ++i)
            {
                TabButtons[i].Button.ResetOnClick();
            }

            base.OnBeforeDestroy();
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Each show resets the selection to the first fashion, so AllFashions must not be
            // empty here.
            SelectedFashion_ = Bean<HeroFashionMan>.Instance.AllFashions[0];

            InfoPanel.OnShow();
            GalleryPanel.OnShow();
            StrengthenPanel.OnShow();
            // These subscriptions are paired with the removals in OnHide; skipping either side
            // would leave handlers attached or missing across shows.
            Bean<HeroFashionMan>.Instance.OnEquipDone += OnEquipDone;
            Bean<HeroFashionMan>.Instance.OnRebornDone += OnRebornDone;
            Bean<HeroFashionMan>.Instance.OnStrengthenDone += OnStrengthenDone;
            Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished += OnHeroAttrTrackerFinished;

            // Loads the background scene, makes FashionView draggable and places the selected
            // fashion's hero in slot 0.
            UIBackgroundScene.LoadScene(this);
            UIBackgroundScene.AddDragEvent(FashionView, 0);
            ShowFashionHero();
        }

        void ShowFashionHero()
        {
            UIBackgroundScene.Instance.SetPlayer(0, SelectedFashion_.ConfHero,
                Client.Character.CharacterActionType.ACTION_SELECTION);
        }

        /// <summary>
        /// Undoes OnShow: it removes the drag, unloads the scene, unsubscribes, then hides the
        /// panels before the base hide.
        /// </summary>
        protected override void OnHide()
        {
            UIBackgroundScene.DelDragEvent(FashionView);
            UIBackgroundScene.UnloadScene();
            Bean<HeroFashionMan>.Instance.OnEquipDone -= OnEquipDone;
            Bean<HeroFashionMan>.Instance.OnRebornDone -= OnRebornDone;
            Bean<HeroFashionMan>.Instance.OnStrengthenDone -= OnStrengthenDone;
            Bean<UITrackerMan>.Instance.OnHeroAttrTrackerFinished -= OnHeroAttrTrackerFinished;

            InfoPanel.OnHide();
            GalleryPanel.OnHide();
            StrengthenPanel.OnHide();
            base.OnHide();
        }

        /// <summary>
        /// Re-applies the command's action, such as CmdActionOpen, on every refresh.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = this.GetCmd<Cmd>();
            var action = cmd != null ? cmd.action : null;
            if (action != null)
                action.OnRefresh(this);
        }

        /// <summary>
        /// Without force_refresh, clicking the current tab does nothing. Otherwise the tab decides
        /// what is visible. Gallery hides UIParts. Equip shows only on Info, and Reborn and Preview
        /// show only on Strengthen. For example, Strengthen keeps UIParts on, hides Equip, and
        /// shows Reborn, Preview and the strengthen panel.
        /// </summary>
        public void OnClickTab(Tab tab, bool force_refresh = false)
        {
            if (!force_refresh && SelectedTab_ == tab)
                return;
            // Assigned before the switch, so even an unknown value becomes the selected tab.
            SelectedTab_ = tab;
            switch (tab)
            {
                case Tab.Info:
                case Tab.Strengthen:
                case Tab.Gallery:
                    bool info_selected, gallery_selected, strengthen_selected;
                    info_selected = tab == Tab.Info;
                    gallery_selected = tab == Tab.Gallery;
                    strengthen_selected = tab == Tab.Strengthen;

                    SetUIPartsActive(!gallery_selected);
                    // With the & on two bools, this reduces to info_selected.
                    EquipButton.SetActiveEx(!gallery_selected & info_selected);
                    RebornButton.SetActiveEx(strengthen_selected);
                    PreviewButton.SetActiveEx(!gallery_selected & strengthen_selected);

                    InfoPanel.SetActive(info_selected);
                    GalleryPanel.SetActiveEx(gallery_selected);
                    StrengthenPanel.SetActiveEx(strengthen_selected);

                    int imax = TabButtons.Length;
                    for (int i = 0; i < imax; ++i)
                    {
                        GameObject go = TabButtons[i].Selected;
                        // Only the button whose index equals the tab shows its selected effect.
                        go.SetActiveEx(i == (int)tab);
                    }

                    RefreshTab(tab);
                    // Pending fly labels from the previous tab are dropped.
                    ClearAllFlyLabelAnimations();
                    break;

                default:
                    LogMan.Warning("OnClickTab: tab = {0}, unknown tab.", tab);
                    break;
            }
        }

        /// <summary>
        /// A fashion that is not rebornable shows a localized error instead of the confirm dialog.
        /// </summary>
        void OnClickReborn()
        {
            var fashion = SelectedFashion_;
            if (!fashion.Rebornable)
            {
                string strRejectFormat = Locale.L("ui.hero.fashion.main.reborn.reject.not.strengthened");
                UIUtils.ShowSystemErrorMessage(strRejectFormat);
                return;
            }

            ShowConfirmDialog();
        }

        /// <summary>
        /// Opens a bonus-list dialog with the rebirth bonuses and the configured reborn cost. The
        /// fashion is captured when the dialog opens, so changing the selection while it is open
        /// does not change which fashion is reborn.
        /// </summary>
        void ShowConfirmDialog()
        {
            var strCancel = Locale.L("ui.button.cancel");
            var strReborn = Locale.L("ui.furnace.confirm.reborn.ok");
            ConfCost cost = Config.herofashionconst.reborn_cost;
            var strTitle = Locale.L("ui.furnace.confirm.reborn.title");
            var fashion = SelectedFashion_;
            List<ConfBonus> confList = GUIFurnace.GetFashionRebornBonuses(fashion);
            Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(strTitle, strReborn, strCancel, confList, "", cost),
                new UINodeEventListener
                {
                    onNodeFinish = o =>
                    {
                        // A false result ends the dialog without committing.
                        if (!o.BoolenParam)
                            return;

                        // Checks the reborn cost and conditions again before committing; if the
                        // check fails, nothing is sent.
                        if (!CostOrConditionCheckTool.CheckCostAndCondition(cost, true, 1))
                            return;

                        // The outcome comes back through OnRebornDone.
                        Bean<HeroFashionMan>.Instance.CommitReborn(fashion.id);
                    }
                }, false, default(Vector3), false);
        }

        /// <summary>
        /// After an equip, only the list is refreshed, with the flag that FashionList.SetData
        /// receives cleared.
        /// </summary>
        void OnEquipDone(HeroFashionMan.CallbackArgs args)
        {
            RefreshFashionListNoScroll();
        }

        /// <summary>
        /// Refreshes the current tab, the list, the intro and the indicator, then starts the reborn
        /// fly text.
        /// </summary>
        void OnRebornDone(HeroFashionMan.CallbackArgs args)
        {
            RefreshTab(SelectedTab_);
            RefreshFashionListNoScroll();
            RefreshFashionIntro();
            RefreshIndicator();
            OnRebornDoneFlyText(args);
        }

        /// <summary>
        /// Refreshes the list, the intro and the indicator; the strengthen panel itself is
        /// refreshed by OnStrengthenDoneFlyTextAnimation.
        /// </summary>
        void OnStrengthenDone(HeroFashionMan.CallbackArgs args)
        {
            RefreshFashionListNoScroll();
            RefreshFashionIntro();
            RefreshIndicator();
        }

        void SetUIPartsActive(bool active)
        {
            int imax = UIParts.Length;
            for (int i = 0; i < imax; ++i)
                UIParts[i].SetActiveEx(active);
        }

        /// <summary>
        /// Shows the main hero's grade-colored name, the fashion name and the fashion's feature
        /// icon. It grays the reborn sprite when the fashion is not rebornable, and only if OnInit
        /// found a sprite.
        /// </summary>
        void RefreshFashionIntro()
        {
            DataHero hero = Bean<HeroMan>.Instance.GetMain();
            DataHeroFashion fashion = SelectedFashion_;
            FashionIntro.Position.SetSpriteEx(fashion.ConfHero.feature_icon_sprite);
            FashionIntro.HeroName.SetTextEx(hero.NameColoredWithGrade);
            FashionIntro.FashionName.SetTextEx(fashion.Name);
            if (RebornSprite_ != null)
                RebornSprite_.grayScale = !fashion.Rebornable;
        }

        /// <summary>
        /// The Strengthen tab's indicator is shown exactly when the selected fashion is
        /// strengthenable.
        /// </summary>
        void RefreshIndicator()
        {
            TabButton tb = TabButtons[(int)Tab.Strengthen];
            tb.Indicator.SetActiveEx(SelectedFashion_.Strengthenable);
        }

        /// <summary>
        /// Differs from RefreshFashionListNoScroll only in passing true as SetData's second
        /// argument; it is used by the open action.
        /// </summary>
        void RefreshFashionList()
        {
            FashionList.SetData(FashionDataProvider_, true);
        }

        void RefreshFashionListNoScroll()
        {
            FashionList.SetData(FashionDataProvider_, false);
        }

        void RefreshTab(Tab tab)
        {
            switch (tab)
            {
                case Tab.Info:
                    InfoPanel.OnRefresh();
                    break;

                case Tab.Gallery:
                    GalleryPanel.OnRefresh();
                    break;

                case Tab.Strengthen:
                    StrengthenPanel.OnRefresh();
                    break;
            }
        }

        /// <summary>
        /// Reselecting the same fashion does nothing. Otherwise the current tab, the intro, the
        /// indicator and the hero model follow the new selection, and pending fly labels are
        /// cleared.
        /// </summary>
        public void OnClickFashion(DataHeroFashion fashion)
        {
            if (SelectedFashion_ == fashion)
                return;
            SelectedFashion_ = fashion;
            RefreshTab(SelectedTab_);
            RefreshFashionIntro();
            RefreshIndicator();
            ShowFashionHero();
            ClearAllFlyLabelAnimations();
        }

        #endregion // Life Time Cycle
        #region ---------- Inspector Data Type -------------

        [System.Serializable]
        public class BriefIntro
        {
            public UISprite Position;
            public UILabel HeroName;
            public UILabel FashionName;
        }

        [System.Serializable]
        public class TabButton
        {
            public Collider Button;
            public GameObject Indicator;
            public GameObject Selected; // 已选效果
        }

        #endregion

        #region ----------- Inspector Data -----------
        public GUIHeroFashionInfoPanel InfoPanel;
        public GUIHeroFashionGalleryPanel GalleryPanel;
        public GUIHeroFashionStrengthenPanel StrengthenPanel;

        public TabButton[] TabButtons;
        public BriefIntro FashionIntro;

        public Collider FashionView;

        public UILabel EquipButton;

        public Collider RebornButton;

        public Collider PreviewButton;

        public UIListView FashionList;

        public GameObject[] UIParts;
        #endregion

        #region ---------- Private Data ------------
        private UISprite RebornSprite_;
        /// <summary>
        /// Set to -1, which matches no tab, so the first OnClickTab call never short-circuits.
        /// </summary>
        private Tab SelectedTab_ = (Tab)(-1);
        private UILayoutViewDataProvider FashionDataProvider_
            = new UILayoutViewSingleSelectableDataProvider();
        /// <summary>
        /// Null until the first OnShow; GetSelectedFashion covers the null case.
        /// </summary>
        private DataHeroFashion SelectedFashion_;
        #endregion

        /// <summary>
        /// Never returns null: with no selection, it logs a warning and returns
        /// DataHeroFashion.Dummy.
        /// </summary>
        public DataHeroFashion GetSelectedFashion()
        {
            if (SelectedFashion_ == null)
            {
                LogMan.Warning("there is no selected fashion, return dummy.");
            }
            return SelectedFashion_ ?? DataHeroFashion.Dummy;
        }
    }
}
