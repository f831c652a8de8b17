/*
 * Drives one main-town menu button from a ModuleEntrance. OnItemDataUpdated picks the label and
 * icon, wires the click, decides whether the entry is a group and starts any countdown.
 * OnItemRefresh updates the new-count badge, the per-module effect prefab, the first-new marker
 * and the double-award flag. A running countdown registers a TimeMan wait action that puts the
 * award text in place when it expires; timeActionAdded tracks that registration so it is removed
 * on rebind and on disable. Update polls the charge gift bag timer every frame.
 */
using UnityEngine;
using System;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainTownMenuItem : UILayoutViewItem
    {
        #region UI References
        public UISprite btnSprite;
        public UILabel btnNameLabel;
        public UINewIndicator btnNewIndicator;
        public GUICountdownLabel btnTimelabel;
        public GameObject groupMenu;
        public GameObject tutorialArea;
        public GameObject doubleAwards;
        public GameObject effect;
        #endregion
        #region Internal Variables
        /// <summary>
        /// Set on each bind: true when the new data names a different module than the previous
        /// bind, which tells SetGfx that an existing effect must be rebuilt rather than kept.
        /// </summary>
        private bool hasChanged = false;
        private static SpritePool fortuneSpritePool;
        /// <summary>
        /// Static and lazily created, so every menu item shares one pool for its first-new marker
        /// sprites.
        /// </summary>
        private static SpritePool SpritePoolInstance
        {
            get
            {
                if (fortuneSpritePool == null) fortuneSpritePool = new SpritePool();
                return fortuneSpritePool;
            }
        }
        //obj for first charge entry obj
        private SpriteObject firstNewObj;

        /// <summary>
        /// Ignores the label's default text and shows only TimeUtil's brief format of the remaining
        /// span.
        /// </summary>
        private class CountdownCustomizer : GUICountdownLabel.PostCustomizer
        {
            public override string Customize(string remainingTimeText, TimeSpan remaining)
            {
                return TimeUtil.FormatTimeSpanBrief(remaining);
            }
        }
        #endregion

        /// <summary>
        /// Module of the last bind; compared on the next bind for hasChanged, and used by the
        /// appeal subscription, click routing and charge polling.
        /// </summary>
        private ModuleName module;

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            // Data that is not a ModuleEntrance returns here after the base call, so the earlier
            // label, click and countdown stay in place.
            menuData = d as ModuleEntrance;
            if (menuData == null) return;
            if (module != menuData.module)
            {
                hasChanged = true;
            }
            else
            {
                hasChanged = false;
            }
            module = menuData.module;
            // Items are rebound with new data, so the old handler is cleared before a new one is
            // added; the lambda captures this bind's menuData.
            CacheGameObject.ResetOnClick();
            CacheGameObject.OnAccessLimitedClick(menuData.module, () => OnClickButton(menuData));
            btnNameLabel.SetActiveEx(true);
            effect.SetActiveEx(menuData.module == ModuleName.MODULE_NAME_ACTIVITY_APPEAL);
            // The entry's own name and icon are used only when both are set; otherwise the
            // access-control config supplies them, and a module found in neither is logged as a
            // crash with the previous text and icon left showing.
            if (menuData.name != null && menuData.icon != null)
            {
                btnNameLabel.SetTextEx(menuData.name);
                btnSprite.SetSpriteEx(menuData.icon);
            }
            else if (Config.accesscontrols.ContainsKey(menuData.module))
            {
                var conf = Config.accesscontrols[menuData.module];
                btnNameLabel.SetTextEx(Locale.L(conf.name));
                btnSprite.SetSpriteEx(conf.icon);
            }
            else
            {
                LogMan.Crash("Cannot find access config of {0}", menuData.module);
            }

            // The OTHERS module opens its own window on click, so it is never a group; any other
            // module with at least one sub-module is, and shows groupMenu.
            groupEntry = menuData.module != ModuleName.MODULE_NAME_OTHERS && menuData.subModules != null &&
                menuData.subModules.Length != 0;
            groupMenu.SetActiveEx(groupEntry);
            // Runs before the charge update and may hide the name label in favour of the
            // countdown.
            OnRefreshLeftTime(menuData.module, menuData.id);

            UpdateChargePertainedItems(menuData.module);
        }

        /// <summary>
        /// Subscribes to appeal refreshes only when the bound module is the appeal module;
        /// OnDealloc removes the handler under the same test.
        /// </summary>
        protected override void OnAlloc()
        {
            if (module == ModuleName.MODULE_NAME_ACTIVITY_APPEAL)
            {
                ActivityAppealMan activityAppealMan = Bean<ActivityAppealMan>.Instance;
                activityAppealMan.RefreshAppeal += OnRefreshAppeal;
            }
        }

        protected override void OnDealloc()
        {
            if (module == ModuleName.MODULE_NAME_ACTIVITY_APPEAL)
            {
                ActivityAppealMan activityAppealMan = Bean<ActivityAppealMan>.Instance;
                activityAppealMan.RefreshAppeal -= OnRefreshAppeal;
            }
        }

        /// <summary>
        /// A null current appeal leaves the label text unchanged.
        /// </summary>
        private void OnRefreshAppeal()
        {
            if (module == ModuleName.MODULE_NAME_ACTIVITY_APPEAL)
            {
                ActivityAppeal appeal = Bean<ActivityAppealMan>.Instance.CurrentAppeal;
                if (null != appeal)
                {
                    btnNameLabel.SetTextEx(appeal.AppealText);
                }
            }
        }
        /// <summary>
        /// Works out the remaining seconds for modules that show a countdown; -1 means none. Second
        /// login reads item 1 of a four-value Lua result, online awards item 0, and time-limited
        /// charge item 0 in milliseconds divided by 1000. Those three clamp negatives to 0. Daily
        /// gift and surprise shop pass their value through, so a negative hides the time label.
        /// Example: 90500 ms gives 90.5 s, and the int cast gives 90.
        /// </summary>
        private void OnRefreshLeftTime(ModuleName moduleName, int id)
        {
            double time = -1;
            if (moduleName == ModuleName.MODULE_NAME_SECOND_LOGIN)
            {
                var rets = Singleton<VirtualLuaMan>.Instance
                    .CallStaticLuaFunc("FF.ActivityMan", "GetFortuneSecondAwardedIndexAndRestTime");
                if (rets != null && rets.Length == 4)
                {
                    var leftTime = (double)rets[1];
                    time = leftTime > 0 ? leftTime : 0;
                }
            }
            else if (moduleName == ModuleName.MODULE_NAME_ONLINE_AWARDS)
            {
                var rets = Singleton<VirtualLuaMan>.Instance
                    .CallStaticLuaFunc("FF.ActivityMan", "GetFortuneOnlineAwardStatus", id);
                if (rets != null && rets.Length != 0 && rets[0] != null)
                {
                    var leftTime = (double)rets[0];
                    time = leftTime > 0 ? leftTime : 0;
                }
            }
            else if (moduleName == ModuleName.MODULE_TIME_LIMITED_CHARGE)
            {
                var rets = Singleton<VirtualLuaMan>.Instance
                    .CallStaticLuaFunc("FF.ActivityMan", "GetActivityRemainTime", id);
                if (rets != null && rets.Length != 0)
                {
                    var leftTime = (double)rets[0] / 1000;
                    time = leftTime > 0 ? leftTime : 0;
                }
            }
            else if (moduleName == ModuleName.MODULE_NAME_DAILYGIFT)
            {
                time = Bean<GeneralGiftMan>.Instance.GetDailyGiftRemainTime();
            }
            else if (moduleName == ModuleName.MODULE_NAME_SURPRISE_SHOP)
            {
                time = (double)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.SurpriseShopMan", "GetSurpriseShopTimeleft", new object[] { });
                time = time / 1000;
            }
            // The cast truncates toward zero, so 0.7 s becomes 0 and shows the award text at once
            // instead of a countdown.
            OnRefreshLeftTimeLabels((int)time);
        }

        /// <summary>
        /// Called when the wait action expires: stops the countdown, sets the award text as idle
        /// text and recomputes the new-count badge from menuData.
        /// </summary>
        void OnTimeLabelWait()
        {
            btnTimelabel.End();
            btnTimelabel.SetIdleText(Locale.L("ui.maintown.system.countdown.award"));

            if (menuData != null)
            {
                menuData.numOfNew = UINewIndicator.NumOfNew(menuData);
                btnNewIndicator.SetNum(menuData.numOfNew);
            }
        }

        /// <summary>
        /// Any earlier wait action is removed first, passing whether one was registered, so a
        /// rebind never leaves two pending. A positive time runs the countdown and hides the name;
        /// zero shows the award text on the name label; a negative time only hides the time label.
        /// </summary>
        private void OnRefreshLeftTimeLabels(int time)
        {
            Bean<TimeMan>.Instance.RemoveWaitTimeAction(OnTimeLabelWait, timeActionAdded);
            timeActionAdded = false;
            if (time > 0)
            {
                btnNameLabel.SetActiveEx(false);
                btnTimelabel.SetActiveEx(true);
                btnTimelabel.On = true;
                btnTimelabel.ForceBegin(time);
                btnTimelabel.Customizer = new CountdownCustomizer();
                timeActionAdded = true;
                LogMan.Log("AddWaitTimeAction");
                Bean<TimeMan>.Instance.AddWaitTimeAction(time, OnTimeLabelWait);
            }
            else if (time == 0)
            {
                btnTimelabel.End();
                btnTimelabel.SetActiveEx(false);
                btnNameLabel.SetActiveEx(true);
                btnNameLabel.SetTextEx(Locale.L("ui.maintown.system.countdown.award"));
            }
            else
            {
                btnTimelabel.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Refresh updates badge, effect, first-new marker and double-award flag from the data,
        /// without rebinding the click or the countdown.
        /// </summary>
        protected override void OnItemRefresh(int i, object d)
        {
            base.OnItemRefresh(i, d);
            var mo = d as ModuleEntrance;
            if (mo != null)
            {
                btnNewIndicator.SetNum(mo.numOfNew);
                SetGfx(mo);
                SetFirstNew(mo.module);
                doubleAwards.SetActiveEx(DoubleAwardTool.CheckDoubleAwardStatus(mo.module));
            }
        }

        /// <summary>
        /// Hides the "more" window first, so a click inside it also closes it. Branches are tested
        /// in order: appeal, OTHERS, time-limited charge, daily gift, group, unlocked, locked. The
        /// branch is chosen by the module field, but ids and sub-modules come from the captured
        /// entry.
        /// </summary>
        private void OnClickButton(ModuleEntrance menuData)
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainTownMenuMore);
            if (module == ModuleName.MODULE_NAME_ACTIVITY_APPEAL)
            {
                ActivityAppeal appeal = Bean<ActivityAppealMan>.Instance.CurrentAppeal;
                if (null != appeal) appeal.Direct();
            }
            else if (module == ModuleName.MODULE_NAME_OTHERS)
            {
                Bean<UIMan>.Instance.NavigateShow(
                    new GUIMainTownMenuMore.Cmd(menuData.subModules), null, false, CacheTransform.position
                    );
            }
            else if (module == ModuleName.MODULE_TIME_LIMITED_CHARGE)
            {
                CmdUniversal cmd = new CmdUniversal(CmdID.CmdFortuneTimeLimitedCharge);
                cmd.Set("id", menuData.id);
                Bean<UIMan>.Instance.NavigateShow(cmd, null, false, CacheTransform.position);
            }
            else if (module == ModuleName.MODULE_NAME_DAILYGIFT)
            {
                Bean<GeneralGiftMan>.Instance.ShowWindow(GeneralGiftMan.GiftTypeEnum.DaylyGift, true);
            }
            else if (groupEntry)
            {
                if (Bean<HomeLandSceneMan>.Instance.IsInHomeLand())
                {
                    // A group toggles its sub-menu in whichever menu window is current, the
                    // homeland menu or the main-town menu.
                    Bean<UIMan>.Instance.UpdateCmd<GUIHomeLandMenu.Cmd>((cmd) => cmd.ToggleSubMenu(menuData));
                }
                else
                {
                    Bean<UIMan>.Instance.UpdateCmd<GUIMainTownMenu.Cmd>((cmd) => cmd.ToggleSubMenu(menuData));
                }
            }
            else if (Bean<ModuleMan>.Instance.IsModuleUnlocked(menuData.module))
            {
                // While the tutorial forbids leaving the main town, the click does nothing.
                if (Bean<TutorialMan>.Instance.MainTownButtonCannotJumpOut()) return;
                JumpTool.OpenModule(menuData.module, menuData.id);
            }
            else
            {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(menuData.module);
            }
        }

        void Update()
        {
            UpdateChargePertainedContents();
        }

        /// <summary>
        /// Drops the pending wait action so OnTimeLabelWait does not run while the item is
        /// disabled.
        /// </summary>
        void OnDisable()
        {
            Bean<TimeMan>.Instance.RemoveWaitTimeAction(OnTimeLabelWait, timeActionAdded);
            timeActionAdded = false;
        }

        /// <summary>
        /// Releases the effect and returns the marker sprite to the pool; OnDisable normally clears
        /// the wait action first, so the log only reports one still registered.
        /// </summary>
        void OnDestroy()
        {
            DestroyGfx();
            if (firstNewObj != null)
            {
                SpritePoolInstance.DestroySprite(firstNewObj);
                firstNewObj = null;
            }
            if (timeActionAdded)
            {
                LogMan.Log("WatiTimeAction hasn't been removed");
            }
        }

        /// <summary>
        /// Effect instance parented under btnSprite; null when none is shown.
        /// </summary>
        private GameObject gfx = null;
        private string gfxpath = null;
        private ModuleEntrance menuData;
        private bool groupEntry;
        /// <summary>
        /// True while an async clone is pending; SetGfx returns early meanwhile, so only one
        /// request is in flight.
        /// </summary>
        private bool startclone;

        /// <summary>
        /// Scans the icon effect configs and takes the first whose module matches. With no config,
        /// or a red-dot-only config and numOfNew of 0 or less, the effect is destroyed. Example:
        /// activewithreddot true and numOfNew 0 destroys it; numOfNew 3 keeps or creates it. An
        /// existing effect for an unchanged module is kept.
        /// </summary>
        private void SetGfx(ModuleEntrance menudata)
        {
            if (startclone)
                return;
            //Get config from ModuleName
            ObjectDictionary<int, ConfSystemIconGfx> confs = Config.ReadFullDict<ConfSystemIconGfx>();
            var confCount = confs.Values.GetEnumerator();
            ConfSystemIconGfx conf = null;
            while (confCount.MoveNext())
            {
                if (confCount.Current != null && module == confCount.Current.module)
                {
                    conf = confCount.Current;
                    break;
                }
            }
            if (conf == null || (conf.activewithreddot && !(0 < menudata.numOfNew)))
            {
                DestroyGfx();
                return;
            }
            //if already create the game object and the module is same, no need to create gameobject again.
            if (!hasChanged && null != gfx)
                return;

            if (null != gfx)
            {
                // Immediate destruction, so the old instance is gone before the clone arrives.
                GameObject.DestroyImmediate(gfx);
                gfx = null;
            }

            gfxpath = conf.gfxpath;
            startclone = true;
            Singleton<ResourceManAsync>.Instance.CloneWithReference(gfxpath, SetGfxPosition);
        }

        /// <summary>
        /// Clone callback: if an effect already exists it is kept and go is not attached. If
        /// btnSprite was destroyed meanwhile, nothing is attached. Parenting with
        /// worldPositionStays false keeps the prefab's local offset relative to the sprite.
        /// </summary>
        private void SetGfxPosition(GameObject go)
        {
            if (null == go)
                return;
            startclone = false;
            //prevent the situation that the same game object coming back from the seaber, do initionlize.
            if (null != gfx)
                return;
            gfx = go;
            //if the button sprite has been destoryed.
            if (null == btnSprite)
            {
                DestroyGfx();
                return;
            }
            gfx.transform.SetParent(btnSprite.transform, false);
        }

        /// <summary>
        /// Returns the previous marker to the pool on every refresh, then allocates a new one only
        /// for the main fortune module while both first-new flags are true.
        /// </summary>
        private void SetFirstNew(ModuleName module)
        {
            if (firstNewObj != null) SpritePoolInstance.Dealloc(firstNewObj);
            if (!ModuleUtils.IsModuleMainFortune(module) || !Bean<ModuleMan>.Instance.IfFirstMainFortuneNew() ||
                !Bean<ModuleMan>.Instance.IfFirstMainFortuneForChargeNew())
            {
                firstNewObj = null;
                return;
            }
            // get conf
            ConfFortuneConst fortuneConf = Config.fortuneconst;

            // init entry obj
            firstNewObj = SpritePoolInstance.Alloc();
            // Each display property is set after Alloc, so the marker looks the same whatever
            // state the pooled sprite is in.
            firstNewObj.Sprite.type = UIBasicSprite.Type.Simple;
            firstNewObj.Sprite.flip = UIBasicSprite.Flip.Nothing;
            firstNewObj.Sprite.color = Color.white;
            firstNewObj.Sprite.depth = 100;
            firstNewObj.Sprite.grayScale = false;
            firstNewObj.SetSprite(fortuneConf.firstnewconst.firstNewSprite);
            firstNewObj.Node.SetParentExAndResetLocal(tutorialArea.transform);
            firstNewObj.Node.SetActiveEx(true);
            firstNewObj.Sprite.width = fortuneConf.firstnewconst.width;
            firstNewObj.Sprite.height = fortuneConf.firstnewconst.height;
            firstNewObj.Node.transform.localPosition = new Vector3(fortuneConf.firstnewconst.localX,
                fortuneConf.firstnewconst.localY);
        }

        /// <summary>
        /// Deactivated first because Destroy takes effect only at the end of the frame, so the
        /// effect disappears at once.
        /// </summary>
        private void DestroyGfx()
        {
            if (null != gfx)
            {
                gfx.SetActive(false);
                GameObject.Destroy(gfx);
            }
            gfx = null;
            gfxpath = null;
        }

        private bool timeActionAdded = false;

        /// <summary>
        /// Shows the gift bag countdown only when time remains and the bag has a nonzero time-limit
        /// type; Begin is called either way.
        /// </summary>
        private void UpdateChargePertainedItems(ModuleName moduleName)
        {
            if (moduleName == ModuleName.MODUEL_NAME_CHARGE_GIFT_BAG)
            {
                var conf = Bean<ChargeMan>.Instance.RecommendGiftbag;
                var left = Bean<ChargeMan>.Instance.GetRecommendGiftBagRemainedTime();
                btnTimelabel.On = (left > 0) && ((int)conf.timeLimitType != 0);
                btnTimelabel.Begin(left);
            }
        }

        /// <summary>
        /// Runs every frame for the gift bag entry. Once the remaining time goes negative, the
        /// label setup is reapplied. Example: left -1 makes On false.
        /// </summary>
        private void UpdateChargePertainedContents()
        {
            if (module == ModuleName.MODUEL_NAME_CHARGE_GIFT_BAG)
            {
                var left = Bean<ChargeMan>.Instance.GetRecommendGiftBagRemainedTime();
                if (left < 0)
                {
                    UpdateChargePertainedItems(module);
                }
            }
        }
    }
}
