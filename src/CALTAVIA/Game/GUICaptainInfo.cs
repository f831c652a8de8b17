/*
 * Shows one captain's details and lets the player level it up, upgrade its grade or reborn it. The
 * left side holds the name, description labels, hero model and prestige, and a head list of
 * captains that share the selected captain's hero element. The right side shows grade, level and
 * experience, plus one of three areas: level-up materials, grade-upgrade costs and conditions, or
 * a max-level notice. OnShow subscribes to CaptainMan, HeroMan and ItemMan events and OnHide
 * removes the same handlers. Each server result reloads `captain` by id, writes it into
 * listdata[chooseIndex] and Command, then redraws and queues fly labels anchored by
 * GetLabelWorldPostion.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUICaptainInfo : GUIFlyAttrWnd
	{
        /// <summary>
        /// Open command for this window. OnShow takes `captain` as the selected captain, and the
        /// list handlers write the current selection back into it.
        /// </summary>
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Set by whoever opens the window. RefreshCaptainList reads its HeroElement to build
            /// the head list, so the list stays empty while this is null.
            /// </summary>
            public DataCaptain captain = null;
            public Cmd() : base(CmdID.CmdCaptainInfoMain) { }
        }

        /// <summary>
        /// Currency command bound to this window's own CmdID, so the common currency bar can be
        /// driven for the captain screen.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdCaptainInfoCommonCurrency) {}
        }

        #region sub item text

        public UILabel captainNameLabel;

        /// <summary>
        /// Filled from ConfCaptainUpgrade infos for obtained captains or ungot_infos otherwise;
        /// labels beyond the config's entries are blanked.
        /// </summary>
        public UILabel[] descLabels;

        public GUIHeroModel hero_model;

        public UnityEngine.GameObject prestigeArea;
        public UILabel prestigeTitleLabel;
        public UILabel prestigeLabel;

        /// <summary>
        /// Head list of captains sharing the selected captain's hero element; its data is listdata
        /// and clicks go to OnClickCaptainListItem.
        /// </summary>
        public UIList captainHeadList;

        public GUICaptainInfoUngotArea captainUngotArea;
        public UnityEngine.GameObject captainGrowUpArea;

        public UnityEngine.GameObject btnReborn;
        public UnityEngine.GameObject btnRebornExplain;

        public UnityEngine.GameObject btnEvolveEffect;

        public UILabel gradeTitleLabel;

        public UILabel levelNumLabel;

        public UISlider expSlider;
        public UILabel expLabel;

        public UISprite frameSprite;
        /// <summary>
        /// Grade frame effects; RefreshGrowUpBaseInfo deactivates every entry on each refresh.
        /// </summary>
        public UnityEngine.GameObject[] frameEffects;

        public UnityEngine.GameObject levelUpArea;
        public GUICaptainAttrPack attrPack;
        /// <summary>
        /// Level-up material slots. RefreshLevelUpOpArea gives each slot one item config, and the
        /// tutorial hooks search these slots for an owned material.
        /// </summary>
        public GUICaptainLevelUpItem[] itemCaptainIcons;

        public UnityEngine.GameObject canUpgradeArea;
        public UnityEngine.Collider btnUpgrade;
        public UnityEngine.GameObject upgradePrestigeGo;
        public UILabel upgradePrestigeLabel;
        /// <summary>
        /// One icon per upgrade cost of the next grade; icons beyond the config's cost count are
        /// hidden.
        /// </summary>
        public UIUnifiedIcon[] upgradeCostIcons;
        /// <summary>
        /// One widget per upgrade condition index of the next grade, refreshed in
        /// RefreshUpgradeOpArea.
        /// </summary>
        public GUICaptainEvolveConditionText[] upgradeConditions;

        public UnityEngine.GameObject cannotUpgradeArea;

        public UnityEngine.GameObject tutorialArea1;
        public UnityEngine.GameObject tutorialArea2;

        #endregion

        /// <summary>
        /// Resolves the world anchor for a fly label. For CaptainAttributes, index is the attribute
        /// row in attrPack, which matches the pack index passed by AddAttrChangeFlyLabels and
        /// RefreshGrowUpNowAttr.
        /// </summary>
        protected override UnityEngine.Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            switch (pos)
            {
                case LabelPosition.CaptainAttributes:
                    // Guards the row lookup: an index outside attrPack.attrs, or a row without an
                    // arrow, falls through to Vector3.zero.
                    if (attrPack != null && attrPack.attrs != null && index > -1 && index < attrPack.attrs.Length && attrPack.attrs[index].arrow != null)
                    {
                        return attrPack.attrs[index].arrow.cachedTransform.position;
                    }
                    break;
                case LabelPosition.CaptainLevel:
                    if (levelNumLabel != null) return levelNumLabel.cachedTransform.position;
                    break;
                case LabelPosition.CaptainGrade:
                    if (gradeTitleLabel != null) return gradeTitleLabel.cachedTransform.position;
                    break;
                case LabelPosition.CaptainPrestige:
                    return prestigeLabel.cachedTransform.position;
            }
            // Fallback when the target widget for the requested position is not assigned.
            return UnityEngine.Vector3.zero;
        }

        /// <summary>
        /// Cached in OnInit; the event subscriptions in OnShow and OnHide go through this
        /// reference.
        /// </summary>
        private CaptainMan captainMan;
        /// <summary>
        /// Created once in OnInit so that the same instance can be added in OnShow and removed in
        /// OnHide.
        /// </summary>
        private ListEventListener leftCaptainListEventListener;
        /// <summary>
        /// Captains currently shown in the head list. chooseIndex is the selected captain's slot,
        /// and every result handler overwrites that slot with reloaded data.
        /// </summary>
        private List<DataCaptain> listdata = new List<DataCaptain>();
        private DataCaptain captain;
        private DataCaptain backupCaptain;
        private int chooseIndex = 0;
        /// <summary>
        /// World position of the clicked material, used as the start point of the experience fly
        /// icon in OnCaptainLevelUp.
        /// </summary>
        private Vector3 levelUpIconPosition;
        /// <summary>
        /// Item config from the last level-up request; its exp value goes into the fly icon text.
        /// </summary>
        private ConfItemCaptain lastCaptainItem;
        /// <summary>
        /// Role prestige captured just before a direct grade-upgrade commit; FlyTextAfterGradeUp
        /// shows the difference from the current value.
        /// </summary>
        private int oldPrestige = 0;

        /// <summary>
        /// Queues one fly label for each attribute pack that the captain's current grade or level
        /// adds, using the `captain` field. A pack with count 0 gets no label but keeps its index,
        /// so label N is always anchored to attribute row N.
        /// </summary>
        private void AddAttrChangeFlyLabels(DataCaptain dataCaptain)
        {
            using (TempList<ConfCommonAttrSetPack> attrs = CaptainTool.CaptainAttrsAddedOnlyForNowGradeOrLevel(captain))
            {
                if (attrs != null)
                {
                    // DEBUG:
                    if (attrs.Count > 4)
                    {
                        // Debug trace that logs each pack's id and count when more than four packs
                        // arrive.
                        string msg = "Captain Info AddAttrChangeFlyLabels: attrs.count " + attrs.Count;
                        for (int pack_index = 0, pack_count = attrs.Count; pack_index < pack_count; ++pack_index)
                        {
                            msg += string.Format(" {0} {1} {2} ", pack_index, attrs[pack_index].attrset_id, attrs[pack_index].attrset_count);
                        }
                        LogMan.Log(msg);
                    }

                    // add fly labels
                    for (int pack_index = 0, pack_count = attrs.Count; pack_index < pack_count; ++pack_index)
                    {
                        // Skips packs that add nothing, so only real gains fly.
                        if (attrs[pack_index].attrset_count > 0)
                            AddFlyLabel(
                                Locale.L("ui.fly.captain.attributes", attrs[pack_index].AttrSetName, attrs[pack_index].AttrSetValue),
                                LabelType.Content,
                                LabelPosition.CaptainAttributes,
                                pack_index
                                );
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the fly label animations end. It shakes the prestige label, writes the new
        /// prestige and shakes the attribute rows that gained value.
        /// </summary>
        private void RefreshAfterFlyLabels()
        {
            GUIFlyAttrWnd.ShakeLabel(prestigeLabel, 0.0f);
            RefreshPrestige();

            RefreshGrowUpNowAttr(true);
        }

        /// <summary>
        /// Material slot that sent the last level-up request; OnCaptainLevelUp releases it or
        /// pushes its long-press event.
        /// </summary>
        private GUICaptainLevelUpItem lastCaptainLevelUpItem = null;

        /// <summary>
        /// Runs once from OnShow after the evolve scene returns to this window. It clears
        /// OnShowUpgradeFinish first, so a later show does not replay the texts.
        /// </summary>
        private void FlyTextAfterGradeUp()
        {
            OnShowUpgradeFinish = null;

            AddFlyLabel(
                    Locale.L("ui.fly.captain.prestige.level.upgrade", CaptainTool.CaptainGradeTitle(captain != null ? captain.grade : 1, false)),
                    LabelType.Title,
                    LabelPosition.CaptainGrade,
                    0
                    );
            AddAttrChangeFlyLabels(captain);

            
            // Adds a prestige label only when prestige changed. For example, oldPrestige 120 and
            // current 150 shows +30.
            if (oldPrestige != Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE))
                AddFlyLabel(
                    Locale.L("ui.fly.captain.prestige", 
                        Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE) - oldPrestige, 
                        CaptainTool.HeroElementName((HeroElement)(captain != null ? captain.HeroElement : (int)HeroElement.HERO_ELEMENT_SHUI))),
                    LabelType.Content,
                    LabelPosition.CaptainPrestige,
                    0
                    );

            // Prestige text and attribute rows are written only after the animations finish, via
            // RefreshAfterFlyLabels.
            PlayFlyLabelAnimations(RefreshAfterFlyLabels, 0.0f);
            // Matches the Pause in the direct-upgrade path of OnClickBtnUpgrade.
            GUIHeroFightPowerIndicator.Instance.Resume();
        }

        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        /// <summary>
        /// One-time setup. It caches CaptainMan, binds the button clicks and builds the list
        /// listener that OnShow and OnHide attach and detach.
        /// </summary>
        protected override void OnInit()
		{
            captainMan = Bean<CaptainMan>.Instance;

            UIEventUtils.OnClick(btnReborn, OnClickBtnReborn);
            UIEventUtils.OnClick(btnRebornExplain, OnShowRebornExplain);

            UIEventUtils.OnClick(btnUpgrade, OnClickBtnUpgrade);
            UIEventUtils.OnClick(btnEvolveEffect, OnClickBtnEvolveEffect);
            UIEventUtils.OnClick(upgradePrestigeGo, OnClickBtnEvolveEffectSpecial);

            if(null != captainUngotArea) captainUngotArea.OnInit();

            leftCaptainListEventListener = new ListEventListener()
            {
                onClickItem = OnClickCaptainListItem,
            };
        }

        /// <summary>
        /// Attaches all listeners, adopts the command's captain, rebuilds the list, fires the
        /// page-show tutorial trigger, and then runs any deferred grade-up texts.
        /// </summary>
        protected override void OnShow ()
        {
            base.OnShow();

            // events
            if (captainHeadList != null)
                captainHeadList.AddEventListener(leftCaptainListEventListener);

            captainMan.OnCaptainChange += OnCaptainChange;
            captainMan.OnCaptainLevelUp += OnCaptainLevelUp;
            captainMan.OnCaptainUpgrade += OnCaptainUpgrade;
            captainMan.OnCaptainReborn += OnCaptainReborn;

            Bean<HeroMan>.Instance.OnHeroExchange += OnHeroExchange;
            // Item pack changes reuse OnCaptainChange, so material counts and cost labels are
            // redrawn when the bag changes.
            Bean<ItemMan>.Instance.OnItemPackChanged += OnCaptainChange;

            if (Command != null && Command.captain != null)
            {
                captain = Command.captain;
                // Recorded so that RefreshCaptainList can find the selected captain's slot and set
                // chooseIndex.
                captainMan.CaptainIdForCaptainInfo = Command.captain.CaptainId;
            }

            RefreshCaptainList();

            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageCaptainInfoShow");
            // Set by OnCaptainUpgrade while the evolve scene is shown; its presence means this
            // show is the return from that scene.
            if (OnShowUpgradeFinish != null) OnShowUpgradeFinish();
        }

        /// <summary>
        /// Mirrors OnShow by removing each handler it added, then destroys the hero model.
        /// </summary>
        protected override void OnHide ()
        {
		    base.OnHide();

            // events
            if (captainHeadList != null)
                captainHeadList.RemoveEventListener(leftCaptainListEventListener);

            Bean<HeroMan>.Instance.OnHeroExchange -= OnHeroExchange;
            captainMan.OnCaptainReborn -= OnCaptainReborn;

            captainMan.OnCaptainChange -= OnCaptainChange;
            captainMan.OnCaptainLevelUp -= OnCaptainLevelUp;
            captainMan.OnCaptainUpgrade -= OnCaptainUpgrade;

            Bean<ItemMan>.Instance.OnItemPackChanged -= OnCaptainChange;

            if (hero_model != null) hero_model.Destroy();
		}

		/// <summary>
		/// Redraws the left-side base info, then picks and fills the right-side area.
		/// </summary>
		protected override void OnRefresh()
		{
           RefreshCaptainBaseInfo();
            RefreshRightPart();
        }

        #region 点击

        private void OnShowRebornExplain()
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.captain.explain.reborn"));
        }

        /// <summary>
        /// Switches the selection to the clicked captain. Events that carry no DataCaptain, and
        /// clicks on the captain already shown, are ignored.
        /// </summary>
        private void OnClickCaptainListItem(ListEvent evt)
        {
            if (!(evt.ObjectParam is DataCaptain)) return;
            if (captain != null && captain.CaptainId == (evt.ObjectParam as DataCaptain).CaptainId) return;

            captain = evt.ObjectParam as DataCaptain;
            if (Command != null) Command.captain = captain;
            // The event index becomes chooseIndex, so later result handlers write reloaded data
            // into the correct listdata slot.
            captainMan.CaptainIdForCaptainInfo = captain.CaptainId;
            chooseIndex = evt.index;

            RefreshCaptainListItems();
            OnRefresh();
        }

        /// <summary>
        /// Shows a confirm dialog that lists what reborn returns, with its cash cost. On confirm it
        /// commits the reborn, and the result arrives through OnCaptainReborn. No dialog opens when
        /// no bonus list is returned.
        /// </summary>
        private void OnClickBtnReborn()
        {
            var title = Locale.L("ui.captain.reborn.confirm.title");
            var commitButtonName = Locale.L("ui.captain.reborn.confirm.yes");
            var cancelButtonName = Locale.L("ui.button.cancel");
            var nodrop = CaptainUITool.GetBonusesOfCaptainReborn(captain);
            var listener = new UINodeEventListener()
            {
                onNodeFinish = o =>
                {
                    if (o.BoolenParam)
                    {
                        Bean<CaptainMan>.Instance.CommitCaptainReborn(captain.uuid);
                    }
                }
            };

            // The extra explanation appears only when reborn would lower the prestige level.
            string gainExplain = CaptainTool.DoesDataCaptainRebornDecreasePrestigeLevel(captain) ? Locale.L("ui.captain.reborn.confirm.explain") : "";
            if (nodrop != null) Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(title, commitButtonName, cancelButtonName, nodrop, gainExplain,
                CaptainTool.CaptainRebornCostCash(captain)),
                listener, false, Vector3.zero);
        }

        /// <summary>
        /// Checks, in order, the role prestige against the next grade's requirement, the costs, and
        /// the upgrade conditions. It then either opens the hero confirm page or commits the
        /// upgrade directly.
        /// </summary>
        public void OnClickBtnUpgrade()
        {
            if (captain == null) return;

            int roleprestige = Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE);
            // Requirement for the next grade. For example, at grade 2 the need for grade 3 is
            // compared, and prestige 80 against a need of 100 stops with an error.
            int upgradeprestigeneed = CaptainTool.UpgradePrestigeNeed(captain.grade + 1);
            if(roleprestige < upgradeprestigeneed)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.captain.upgrade.prestige.not.enough"));
                return;
            }

            // hero cost check
            if (!CostOrConditionCheckTool.CheckCostAndCondition(CaptainTool.CaptainUpgradeCosts(captain))) return;
            if (!CaptainTool.CaptainUpgradeConditionsSatisfied(captain))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.captain.upgrade.condition.not.satisfied"));
                return;
            }

            List<DataHero> confirmHeroes;
            // When heroes must be confirmed, the confirm page carries the upgrade forward;
            // oldPrestige is not recorded and the indicator is not paused on this path.
            if (CaptainTool.IsUpgradeNeedHeroConfirm(captain, out confirmHeroes))
            {
                // 跳转到确认页面，玩家确认后会继续执行升级动作
                Bean<UIMan>.Instance.NavigateShow(new GUICaptainUpgradeConfirm.Cmd()
                {
                    ConfirmHeroes = confirmHeroes,
                    CaptainUuid = captain.uuid,
                    CaptainGrade = captain.grade + 1
                },
                null);
            }
            else
            {
                // 不需要确认，直接执行升级
                oldPrestige = roleprestige;
                // Paused until FlyTextAfterGradeUp resumes it after the evolve scene.
                GUIHeroFightPowerIndicator.Instance.Pause();
                Bean<CaptainMan>.Instance.CommitCaptainUpgrade(captain.uuid, captain.grade + 1);
            }
        }

        /// <summary>
        /// Opens the evolve effect dialog without locating the current grade.
        /// </summary>
        private void OnClickBtnEvolveEffect()
        {
            if (captain != null)
            {
                // show upgrade conditions and effects dialog
                Bean<UIMan>.Instance.NavigateShow(
                    new GUICaptainEvolveEffectShow.Cmd() { captainId = captain.CaptainId, locateCurrent = false },
                    null
                    );
            }
        }

        /// <summary>
        /// Same dialog as the evolve effect button, but with locateCurrent set so it positions on
        /// the current grade.
        /// </summary>
        private void OnClickBtnEvolveEffectSpecial()
        {
            if (captain != null)
            {
                // show updated upgrade conditions and effects dialog
                Bean<UIMan>.Instance.NavigateShow(
                    new GUICaptainEvolveEffectShow.Cmd() { captainId = captain.CaptainId, locateCurrent = true },
                    null
                    );
            }
        }

        /// <summary>
        /// Called from a material slot. It clears the last-item state first, so an early return
        /// leaves no stale item. It then does nothing when the captain is ready for a grade
        /// upgrade, because the level is capped. Otherwise it records the item and click position
        /// and commits one unit at the current level.
        /// </summary>
        public void TryCaptainLevelUp(GUICaptainLevelUpItem levelUpItem, ConfItemCaptain confItem, Vector3 position)
        {
            lastCaptainLevelUpItem = null;
            lastCaptainItem = null;
            if (captain == null || confItem == null) return;

            if (CaptainTool.CaptainCanUpgrade(captain)) return;

            lastCaptainItem = confItem;
            lastCaptainLevelUpItem = levelUpItem;
            levelUpIconPosition = position;

            Bean<CaptainMan>.Instance.CommitCaptainLevelUp(captain.uuid, captain.level, confItem.id, 1);
        }
        #endregion

        #region on listeners

        /// <summary>
        /// Shared by captain changes and item pack changes; both simply redraw the whole window.
        /// </summary>
        private void OnCaptainChange ()
		{
			OnRefresh();
		}

		/// <summary>
		/// Reloads the selected captain after a hero exchange, keeps listdata and Command in step
		/// with it, and redraws.
		/// </summary>
		private void OnHeroExchange (TaskHeroExchange.Result r)
		{
            captain = captainMan.GetDataCaptain(captain.CaptainId);
            listdata[chooseIndex] = captain;
            if (Command != null) Command.captain = captain;
            RefreshCaptainListItems();
			OnRefresh();
		}

		/// <summary>
		/// Handles level-up results only for the captain being shown, matched by uuid.
		/// </summary>
		private void OnCaptainLevelUp (TaskCaptainLevelUp.Result r)
		{
            if (captain != null && captain.uuid == r.uuid)
            {
                captain = captainMan.GetDataCaptain(captain.CaptainId);
                listdata[chooseIndex] = captain;
                if (Command != null) Command.captain = captain;
                RefreshCaptainListItems();

                // Skips rebuilding the hero model and the prestige text; prestige is written by
                // RefreshAfterFlyLabels after the labels fly.
                RefreshCaptainBaseInfo(true, false);
                if (hero_model != null) hero_model.ShowGfx(GfxEffectType.LevelUpSuccessEffect);

                // Fly texts and attrs update
                if (r.old_level != r.level)
                {
                    // Drops any labels still pending, so quick consecutive level-ups do not stack
                    // animations.
                    ClearAllFlyLabelAnimations();
                    AddFlyLabel(
                        Locale.L("ui.fly.captain.level", r.level - r.old_level),
                        LabelType.Title,
                        LabelPosition.CaptainLevel,
                        0
                        );

                    // prestige
                    if (r.old_prestige != Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE))
                        AddFlyLabel(
                            Locale.L("ui.fly.captain.prestige", 
                                Bean<RoleMan>.Instance.GetPrestige(HeroElement.HERO_ELEMENT_NONE) - r.old_prestige, 
                                CaptainTool.HeroElementName((HeroElement)(captain != null ? captain.HeroElement : (int)HeroElement.HERO_ELEMENT_SHUI))),
                            LabelType.Content,
                            LabelPosition.CaptainPrestige,
                            0);

                    AddAttrChangeFlyLabels(captain);

                    // play animations
                    PlayFlyLabelAnimations(RefreshAfterFlyLabels, 0.0f);
                }

                // gfxs
                if (CaptainTool.CaptainCanUpgrade(captain))
                {
                    // level up to max grade
                    if (expSlider != null)
                    {
                        Vector3 targetPos = expSlider.transform.position;
                        // 播放动画，等动画播放完以后，重新刷新经验条
                        Bean<UIMan>.Instance.UpdateCmd<GUICaptainDynamicInfo.Cmd>(cmd => cmd.ShowLevelUpFlyIcon(levelUpIconPosition,
                            targetPos, 0.4f, lastCaptainItem, Locale.L("ui.common.bonus.name.exp") + " +" + lastCaptainItem.exp));

                        // Releases the material slot, because level-up can no longer continue at
                        // this grade.
                        if (lastCaptainLevelUpItem != null) lastCaptainLevelUpItem.OnReleaseItem();
                        // set timer to wait gfx play over
                        Bean<TimeMan>.Instance.AddWaitTimeAction(0.4f, () =>
                        {
                            // Passes false so the attribute rows are left for
                            // RefreshAfterFlyLabels to update with shaking.
                            RefreshCaptainGrowUpArea(false);
                        }, true);
                    }
                }
                else
                {
                    // gain some EXP-then refresh
                    RefreshCaptainGrowUpArea(false);
                    if (expSlider != null)
                    {
                        Vector3 targetPos = expSlider.transform.position;
                        Bean<UIMan>.Instance.UpdateCmd<GUICaptainDynamicInfo.Cmd>(cmd => cmd.ShowLevelUpFlyIcon(levelUpIconPosition,
                            targetPos, 0.4f, lastCaptainItem, Locale.L("ui.common.bonus.name.exp") + " +" + lastCaptainItem.exp));
                    }

                    // Hands control back to the slot so its long-press handling can go on.
                    if (lastCaptainLevelUpItem != null) lastCaptainLevelUpItem.PushLongPressEvent();
                }
            }
		}

        /// <summary>
        /// Reloads the captain after a grade upgrade, opens the evolve scene, and arms
        /// FlyTextAfterGradeUp to run when this window is shown again.
        /// </summary>
        private void OnCaptainUpgrade(TaskCaptainUpgrade.Result r)
        {
            captain = captainMan.GetDataCaptain(captain.CaptainId);
            listdata[chooseIndex] = captain;
            if (Command != null) Command.captain = captain;

            // show upgrade animation and back to captain info
            if (captain != null)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUICaptainEvolveScene.Cmd(captain), null);
                // Assigned after the navigation; OnShow invokes it and FlyTextAfterGradeUp clears
                // it.
                OnShowUpgradeFinish = FlyTextAfterGradeUp;
            }
        }

        /// <summary>
        /// One-shot action run at the end of OnShow.
        /// </summary>
        private System.Action OnShowUpgradeFinish = null;

        /// <summary>
        /// Reloads the captain after a reborn and redraws the list, base info and grow-up area,
        /// without passing through RefreshRightPart.
        /// </summary>
        private void OnCaptainReborn()
        {
            captain = captainMan.GetDataCaptain(captain.CaptainId);
            listdata[chooseIndex] = captain;
            if (Command != null) Command.captain = captain;
            RefreshCaptainListItems();
            RefreshCaptainBaseInfo();
            RefreshCaptainGrowUpArea();
        }

        #endregion


        #region real refreshing

        /// <summary>
        /// Rebuilds listdata from the captains that share Command.captain's hero element.
        /// chooseIndex becomes the slot whose id matches CaptainIdForCaptainInfo, and keeps its
        /// previous value if none match.
        /// </summary>
        private void RefreshCaptainList()
        {
            if (captainHeadList != null && Command.captain != null)
            {
                using (var captainList = captainMan.GetHeroElementRelatedCaptains(Command.captain.HeroElement))
                {
                    listdata.Clear();
                    for (int i = 0, imax = captainList.Count; i < imax; ++i)
                    {
                        listdata.Add(captainList[i]);

                        // A later duplicate id would win, because the loop keeps overwriting
                        // chooseIndex.
                        if (captainList[i] != null && captainList[i].CaptainId == captainMan.CaptainIdForCaptainInfo) chooseIndex = i;
                    }

                    captainHeadList.SetData(new ListProvider(listdata));
                }
            }
        }

        /// <summary>
        /// Redraws the visible list items from the current listdata without rebuilding the
        /// provider.
        /// </summary>
        private void RefreshCaptainListItems ()
		{
			if (captainHeadList != null)
			{
                captainHeadList.UpdateCurrentItems();
			}
		}

        /// <summary>
        /// Writes the element-specific prestige title and the prestige this captain contributes.
        /// </summary>
        private void RefreshPrestige ()
        {
            prestigeTitleLabel.SetTextEx(Locale.L("ui.captain.prestige.offer", CaptainTool.HeroElementName((HeroElement)captain.HeroElement)));
            prestigeLabel.SetTextEx(CaptainTool.PrestigeAddedFromCaptain(captain));
        }

        /// <summary>
        /// needRefreshHeroModel and refreshPrestige let the level-up path skip the model rebuild
        /// and defer the prestige text.
        /// </summary>
        private void RefreshCaptainBaseInfo (bool needRefreshHeroModel = true, bool refreshPrestige = true)
        {
            // prestige
            if(refreshPrestige) RefreshPrestige();

            captainNameLabel.SetTextEx(captain.DataHeroNameWithColor);
            var grow_obtain = captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED;
            // Reborn is enabled only for an obtained captain with some progress. Grade 0, level 0
            // and exp 0 leaves the button visible but disabled.
            var reborn_available = grow_obtain && (captain.grade != 0 || captain.level != 0 || captain.exp != 0);
            btnReborn.SetButtonEnabledEx(reborn_available);
            btnReborn.SetActiveEx(captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED);
            // The explanation button appears exactly when the reborn button is shown but disabled.
            btnRebornExplain.SetActiveEx(captain.CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED && !reborn_available);

            if (descLabels != null)
            {
                var upgrade_conf = Config.Get<ConfCaptainUpgrade>(captain.CaptainId);
                if (upgrade_conf != null)
                {
                    if (grow_obtain)
                    {
                        int ninfocount = upgrade_conf.infos != null ? upgrade_conf.infos.Length : 0;
                        for (int i = 0, imax = descLabels.Length; i < imax; ++i)
                        {
                            if (i < ninfocount)
                            {
                                // Each config entry is a locale key that is localized before
                                // display.
                                descLabels[i].SetTextEx(Locale.L(upgrade_conf.infos[i]));
                            }
                            else
                            {
                                // Labels past the config entries are blanked. For example, three
                                // labels and two infos leaves the third label empty.
                                descLabels[i].SetTextEx("");
                            }
                        }
                    }
                    else if (!grow_obtain)
                    {
                        int nungotinfocount = upgrade_conf.ungot_infos != null ? upgrade_conf.ungot_infos.Length : 0;
                        for (int i = 0, imax = descLabels.Length; i < imax; ++i)
                        {
                            if (i < nungotinfocount)
                            {
                                descLabels[i].SetTextEx(Locale.L(upgrade_conf.ungot_infos[i]));
                            }
                            else
                            {
                                descLabels[i].SetTextEx("");
                            }
                        }
                    }
                }
            }

            if (hero_model != null && needRefreshHeroModel)
            {
                // Turns off the selection action and sound so that redrawing the model does not
                // replay them.
                hero_model.PlaySelectionAction = false;
                hero_model.PlaySelectionSound = false;
                hero_model.ShowHero(captain.Hero, true);
            }
        }

        /// <summary>
        /// Hides both areas when nothing is selected. Unobtained captains get the ungot area; every
        /// other status gets the grow-up area.
        /// </summary>
        private void RefreshRightPart()
        {
            if (captain == null)
            {
                captainGrowUpArea.SetActiveEx(false);
                captainUngotArea.SetActiveEx(false);
            }
            else 
            {
                if (captain.CaptainStatus == CaptainStatus.CAPTAIN_UNOBTAINED)
                {
                    captainGrowUpArea.SetActiveEx(false);
                    captainUngotArea.SetActiveEx(true);

                    RefreshCaptainUngotArea();
                }
                else 
                {
                    captainGrowUpArea.SetActiveEx(true);
                    captainUngotArea.SetActiveEx(false);

                    RefreshCaptainGrowUpArea();
                }
            }
        }

        private void RefreshCaptainUngotArea()
        {
            if(captainUngotArea != null) captainUngotArea.Refresh(captain);
        }

        /// <summary>
        /// Base grade, level and exp first, then the attribute rows and the bottom operation area.
        /// </summary>
        private void RefreshCaptainGrowUpArea(bool refreshGrowUpNowAttr = true)
        {
            RefreshGrowUpBaseInfo();

            RefreshCaptainNextAttrAndGrowUpArea(refreshGrowUpNowAttr);
        }

        private void RefreshCaptainNextAttrAndGrowUpArea(bool refreshGrowUpNowAttr = true)
        {
            if(refreshGrowUpNowAttr) RefreshGrowUpNowAttr();

            RefreshGrowUpNextAttr();

            RefreshGrowUpBottomPart();
        }

        /// <summary>
        /// Writes the grade title and frame, then the level text and experience bar.
        /// </summary>
        private void RefreshGrowUpBaseInfo()
        {

            gradeTitleLabel.SetTextEx(CaptainTool.CaptainGradeTitle(captain.grade, false));
            frameSprite.SetSpriteEx(CaptainTool.CaptainGradeIcon(captain.grade));

            int gradeEffectIndex = -1;
            if (frameEffects != null)
            {
                // The grade's effect index is looked up here, and then all frame effects are
                // switched off.
                gradeEffectIndex = CaptainTool.CaptainGradeEffectIndex(captain.grade);
                for (int i = 0, imax = frameEffects.Length; i < imax; ++i)
                {
                    frameEffects[i].SetActiveEx(false);
                }
            }

            // False when the level has reached the cap for the current grade.
            bool notMaxLv = CaptainTool.CaptainNotReachMaxLevelCurrentGrade(captain);

            if(notMaxLv)
            {
                levelNumLabel.SetTextEx(StringConstants.Level + captain.level);
                long captainLvExp = captain.exp;
                int captainNextLvExp = CaptainTool.LevelUpExpNeed(captain.CaptainId, captain.grade, captain.level);
                expLabel.SetTextEx(string.Format("{0}/{1}", captainLvExp, captainNextLvExp));
                // Bar fill as a fraction. Exp 30 of 120 gives 0.25, and a need of 0 gives 0 to
                // avoid dividing by zero.
                float sliderValue = captainNextLvExp > 0 ? (float)captainLvExp / (float)captainNextLvExp : 0.0f;
                expSlider.SetSliderValueEx(sliderValue);
            }
            else 
            {
                // At the grade's level cap the bar is shown full and the numeric text is cleared.
                levelNumLabel.SetTextEx(StringConstants.Level + captain.level);
                expLabel.SetTextEx("");
                expSlider.SetSliderValueEx(1.0f);
            }
        }

        /// <summary>
        /// Fills attrPack with the current attribute values, and with current plus next-step gains
        /// as the next values. It does nothing while the window is inactive. With
        /// shakeLabelWhenDiff, it plays an effect and shakes the rows that the current grade or
        /// level raised.
        /// </summary>
        private void RefreshGrowUpNowAttr(bool shakeLabelWhenDiff = false)
        {
            if (!this.GetActiveSelfEx()) return;

            if (attrPack != null)
            {
                // 现在影响属性等级提升的都是后天加成所得
                var postintrans0 = CaptainTool.CaptianAttrsAddedNow(captain);
                var postintrans1 = CaptainTool.CaptainAttrsAddedOnlyForNextGradeOrLevel(captain);
                // Merging gives the totals the captain would have after the next grade or level,
                // shown as the next column.
                var allpacks = AttributesTool.MergeAttrPacks(postintrans0.ToArray(), postintrans1.ToArray());

                attrPack.Setup(postintrans0.ToArray(), allpacks);

                // shake label
                if (shakeLabelWhenDiff)
                {
                    // Uses the same pack list and indexing as AddAttrChangeFlyLabels, so the
                    // shaken rows match the flown labels.
                    var addattrpacks = CaptainTool.CaptainAttrsAddedOnlyForNowGradeOrLevel(captain).ToArray();
                    for (int i = 0, imax = addattrpacks.Length; i < imax; ++i)
                    {
                        if (addattrpacks[i].attrset_count > 0)
                        {
                            if (attrPack != null && attrPack.attrs != null &&
                                0 <= i && i < attrPack.attrs.Length && null != attrPack.attrs[i])
                            {
                                UIUtils.PlayEffectEx(attrPack.attrs[i].effect);
                                GUIFlyAttrWnd.ShakeLabel(attrPack.attrs[i].attrCurrent);
                                GUIFlyAttrWnd.ShakeLabel(attrPack.attrs[i].attrNext);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Activates exactly one of three areas: the max notice when grade and level are both max,
        /// the upgrade area when upgradable, and otherwise the level-up area.
        /// </summary>
        private void RefreshGrowUpNextAttr()
        {
            if(CaptainTool.CaptainGradeAndLevelMax(captain))
            {
                canUpgradeArea.SetActiveEx(false);
                levelUpArea.SetActiveEx(false);
                cannotUpgradeArea.SetActiveEx(true);
            }
            else
            if (CaptainTool.CaptainCanUpgrade(captain))
            {
                canUpgradeArea.SetActiveEx(true);
                levelUpArea.SetActiveEx(false);
                cannotUpgradeArea.SetActiveEx(false);
            }
            else
            {
                canUpgradeArea.SetActiveEx(false);
                levelUpArea.SetActiveEx(true);
                cannotUpgradeArea.SetActiveEx(false);

            }
        }

        /// <summary>
        /// Follows the same three-way decision as RefreshGrowUpNextAttr. The max case has nothing
        /// to fill.
        /// </summary>
        private void RefreshGrowUpBottomPart()
        {
            if (CaptainTool.CaptainGradeAndLevelMax(captain))
            {

            }
            else if (CaptainTool.CaptainCanUpgrade(captain))
            {
                // Process upgrade UI
                RefreshUpgradeOpArea();
            }
            else
            {
                // Process level up op UI
                RefreshLevelUpOpArea();
            }
        }

        /// <summary>
        /// Fills the upgrade conditions, the next grade's attribute text and the cost icons from
        /// the next grade's config.
        /// </summary>
        private void RefreshUpgradeOpArea()
        {
            // Check conditions
            if (upgradeConditions != null)
            {
                for (int i = 0, imax = upgradeConditions.Length; i < imax; ++i)
                {
                    if (upgradeConditions[i] != null)
                        upgradeConditions[i].Refresh(CaptainTool.GetCaptianUpgradeCondition(captain, captain.grade + 1, i));
                }
            }

            // get upgraded attr
            var nextgrade = CaptainTool.GetConfGrade(captain.CaptainId, captain.grade + 1);
            if (nextgrade != null)
            {
                upgradePrestigeGo.SetActiveEx(true);

                // Huge grades that have their own evolve description show it; all other grades
                // list the attributes gained.
                if (captainMan.IsCaptainGradeHuge(captain.grade + 1) && !string.IsNullOrEmpty(nextgrade.huge_grade_evolve_desc))
                    upgradePrestigeLabel.SetTextEx(Locale.L("ui.captain.upgrade.attrs.show", Locale.L(nextgrade.huge_grade_evolve_desc)));
                else
                    upgradePrestigeLabel.SetTextEx(Locale.L("ui.captain.upgrade.attrs.show", CaptainTool.FormatCaptianUpgradeAttrsCanGet(captain.CaptainId, captain.grade + 1, false)));

                for (int i = 0, imax = upgradeCostIcons.Length; i < imax; ++i)
                {
                    var iconUpgrade = upgradeCostIcons[i];

                    // Cost icons beyond the config's upgrade_costs are hidden, and so are null
                    // cost entries.
                    if (i < nextgrade.upgrade_costs.Length)
                    {
                        var cost = nextgrade.upgrade_costs[i];
                        if (cost != null)
                        {
                            var owned = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost.cost_type, cost.cost_id);
                            var enough = owned >= cost.cost_count;
                            string label = "";
                            if (enough)
                            {
                                label = string.Format("{0}/{1}", owned, cost.cost_count);
                            }
                            else
                            {
                                // Shortfall shown in red with an NGUI color tag. For example,
                                // owned 3 against 5 gives "[ff0000]3[-]/5".
                                label = string.Format("[ff0000]{0}[-]/{1}", owned, cost.cost_count);
                            }

                            iconUpgrade.SetActiveEx(true);
                            iconUpgrade.Params.HasInfoDialog = false;
                            if (cost.cost_type == EGoodsType.GOODS_ITEM)
                            {
                                iconUpgrade.Params.ShowTip = false;
                                // Clears earlier handlers before adding one, so repeated refreshes
                                // do not stack clicks. The lambda captures the loop-local `cost`,
                                // so each icon opens its own item.
                                iconUpgrade.ResetClickEvent();
                                iconUpgrade.OnClickIcon += (() => ItemTool.OpenItemInfoOnly(cost));
                            }
                            else
                            {
                                iconUpgrade.Params.ShowTip = true;
                            }
                            iconUpgrade.Show(cost);
                            iconUpgrade.SetText(UIUnifiedIcon.LabelUsage.Custom0, label);
                        }
                        else
                        {
                            iconUpgrade.SetActiveEx(false);
                        }
                    }
                    else
                    {
                        iconUpgrade.SetActiveEx(false);
                    }
                }
            }
            else
            {
                // No config for the next grade: the attribute text and all cost icons are hidden.
                upgradePrestigeGo.SetActiveEx(false);

                for (int i = 0, imax = upgradeCostIcons.Length; i < imax; ++i)
                {
                    var iconUpgrade = upgradeCostIcons[i];
                    iconUpgrade.SetActiveEx(false);
                }
            }
        }

        /// <summary>
        /// Gives each material slot one captain item config for the captain's hero element and
        /// hides the surplus slots. Slots with none owned are darkened.
        /// </summary>
        private void RefreshLevelUpOpArea()
        {
            using (var captainItemList = Bean<CaptainMan>.Instance.GetHeroElementRelatedCaptainItemConfs(captain.HeroElement))
            {
                for (int i = 0, imax = itemCaptainIcons.Length; i < imax; ++i)
                {
                    var iconCaptainItem = itemCaptainIcons[i];

                    if (i < captainItemList.Count)
                    {
                        iconCaptainItem.SetActiveEx(true);

                        int itemcounthave = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, captainItemList[i].id);
                        iconCaptainItem.DataUpdate(captainItemList[i], itemcounthave, this, captain);
                        iconCaptainItem.SetDarkenEx(itemcounthave == 0);
                    }
                    else
                    {
                        iconCaptainItem.SetActiveEx(false);
                    }
                }
            }
        }

        /// <summary>
        /// Tutorial lookup. For ClickFirstLevelUpMaterialOwned it returns the first active material
        /// slot with a positive OwedCount, or null when there is none.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstLevelUpMaterialOwned")
            {
                if (itemCaptainIcons != null)
                {
                    for (int i = 0; i < itemCaptainIcons.Length; ++i)
                    {
                        if (itemCaptainIcons[i] != null && NGUITools.GetActive(itemCaptainIcons[i].gameObject) && itemCaptainIcons[i].OwedCount() > 0)
                        {
                            return itemCaptainIcons[i].gameObject;
                        }
                    }
                }
            }
            else if (buttonAlias == "IntroduceArea1")
            {
                return tutorialArea1;
            }
            else if (buttonAlias == "IntroduceArea2")
            {
                return tutorialArea2;
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        /// <summary>
        /// Performs the tutorial step by clicking the same slot that GetButton would return for
        /// that alias.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstLevelUpMaterialOwned")
            {
                if (itemCaptainIcons != null)
                {
                    for (int i = 0; i < itemCaptainIcons.Length; ++i)
                    {
                        if (itemCaptainIcons[i] != null && NGUITools.GetActive(itemCaptainIcons[i].gameObject) && itemCaptainIcons[i].OwedCount() > 0)
                        {
                            itemCaptainIcons[i].OnClick();
                            break;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
