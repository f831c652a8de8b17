/*
 * Draws one row of a one-key farming list for a single farm area: its name, head sprite, the hero
 * slot, the selectable farm durations and the visible assistant skills. The row and its owner
 * share an ItemData that holds the chosen hero and duration. The row writes these fields back as
 * it resolves the area's state, so the owner reads the current choice through that same object.
 * UpdateAll redraws from the area data and FillFarmStatus picks the status key and fills or clears
 * the hero and time. The click handlers change ItemData, redraw, then call onChangeTime. Assistant
 * slots follow the list of visible skills, not the raw config order.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIFarmOneKeyFarmItem : UILayoutViewItem {
        /// <summary>
        /// Supplied by the owner so the hero picker can leave out heroes already assigned to other
        /// rows; when it is null, no exclusion list is passed.
        /// </summary>
        public delegate List<int> GetFarmingHeroIdsFunc ();
        /// <summary>
        /// Row data shared by reference with the owner; the row changes heroId and time in place,
        /// so the owner sees every change without a copy.
        /// </summary>
        public class ItemData {
            public int areaId;
            public int heroId;
            /// <summary>
            /// Chosen duration in seconds, compared against farm_items[].duration; 0 means nothing
            /// is chosen.
            /// </summary>
            public int time;
            public Action onChangeTime;
            public GetFarmingHeroIdsFunc getFarmingHeroIds;

            /// <summary>
            /// Returns 0 unless the area exists, is FS_READY, and heroId resolves to a hero. The
            /// cost comes from the farm item whose duration equals time. If none matches, for
            /// example while time is still 0, the first farm item's cost is used, so farm_items
            /// needs at least one entry here.
            /// </summary>
            public int GetCostCount ()
            {
                var farmData = Bean<FarmMan>.Instance.GetFarmAreaData(areaId);
                if (farmData == null) return 0;
                if (farmData.State != DataFarmRun.FarmState.FS_READY) return 0;

                if (heroId > 0 && Bean<HeroMan>.Instance.GetHeroByCfgId(heroId, true) != null) {
                    var conf = farmData.Conf;

                    foreach (var farmItem in conf.farm_items) {
                        if (farmItem.duration == time) {
                            return farmItem.cost.cost_count;
                        }
                    }

                    return conf.farm_items [0].cost.cost_count;
                }
                else {
                    return 0;
                }
            }
        }

        public UITransformStatus status;
        public UIUnifiedIcon heroIcon;
        public UILabel areaName;

        public UIToggleItem[] timeSelection;
        public UILabel[] times;
        public GUICountdownLabel timeLeft;

        public UnityEngine.GameObject btnAdd;

        public UIUnifiedIcon[] farmSkills;
        public UISprite moogleIcon;

        public UILabel timeDuration;
        /// <summary>
        /// Filled and read only by OnItemRefresh; every other method looks the area up again.
        /// </summary>
        FarmAreaData farmAreaData = null;
        
        /// <summary>
        /// Keys passed to status.SetStatus to switch the row's layout; FillFarmStatus picks one for
        /// each group of farm states.
        /// </summary>
        const string statusIdel = "add";
        const string statusLocked = "unlock";
        const string statusWorking = "time";
        const string statusAdded = "hero";
        const string statusHarvest = "take";

        public override bool IsRightItemForData (object d, int level)
        {
            return base.IsRightItemForData(d, level);
        }

        protected override void OnItemDataUpdated (int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            var data = d as ItemData;
            if (data != null) {
                UpdateAll(data);
            }
        }

        /// <summary>
        /// Does nothing when the area can't be found. Slot i shows the i-th visible assistant,
        /// darkened until it is bought. Slots that have no visible assistant are not touched, so
        /// they keep whatever they last showed.
        /// </summary>
        private void UpdateAll (ItemData itemData)
        {
            FarmAreaData farmData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
            if (farmData != null) {
                ConfFarmArea conf = farmData.Conf;
                areaName.SetTextEx(conf.AreaName);
                moogleIcon.SetSpriteEx(conf.moogle_head);

                FillFarmStatus(farmData, itemData);
                
                //show assistant
                for (int i = 0; i < farmSkills.Length; i++){
                    ConfFarmArea.ConfFarmAssistant assistant = GetVisibleAssistFromIndex(i);
                    if (assistant != null)
                    {
                        farmSkills[i].Show(assistant);
                        if (farmData.IsSkillBought(assistant)) {
                            farmSkills[i].SetDarken(false);
                        }
                        else {
                            farmSkills[i].SetDarken(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a slot index to the index-th assistant that IsSkillVisible accepts, skipping hidden
        /// ones. Example: with assistants A, B, C where only A and C are visible, index 1 drops to
        /// 0 at A and to -1 at C, so C is returned. Returns null when the row has no ItemData or
        /// there are too few visible assistants.
        /// </summary>
        private ConfFarmArea.ConfFarmAssistant GetVisibleAssistFromIndex(int index)
        {
            var itemData = data as ItemData;
            if (itemData == null) return null;

            var farmData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
            var assistants = farmData.Conf.assistants;
            for (int i = 0; i < assistants.Length; i++)
            {
                if (Bean<FarmMan>.Instance.IsSkillVisible(assistants [i])) {
                    if (--index < 0)
                        return assistants [i];
                }
            }
            return null;
        }

        protected override void OnStart()
        {
            base.OnStart();

            for (int i = 0; i < timeSelection.Length; i++) {
              // Copies the loop index so each click handler keeps its own slot number instead of
              // sharing the single loop variable.
              int ii = i;
                timeSelection [i].OnClick(() => {
                    OnTimeSelect(ii);
                });
            }
            
            // Both the add button and the hero icon open the same picker.
            btnAdd.OnClick(OnHeroSelectClick);

            heroIcon.OnClickIcon += OnHeroSelectClick;

            for (int i = 0; i < farmSkills.Length; i++) {
                int ii = i;

                farmSkills [i].OnClick(() => OnSkillClick(ii));
            }
        }
        
        /// <summary>
        /// Uses the same visible-index mapping as UpdateAll, so the clicked slot matches the drawn
        /// one. A bought skill shows a tip. An unbought skill opens the buy view when FarmMan
        /// reports its restriction met; otherwise an error shows the restriction text.
        /// </summary>
        private void OnSkillClick (int index)
        {
            var itemData = data as ItemData;
            if (itemData != null) {
                var farmData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
                if (farmData != null) {
                    var assistant = GetVisibleAssistFromIndex(index);

                    
                    if (assistant != null) {
                        if (farmData.IsSkillBought(assistant))
                        {
                            Bean<UITipMan>.Instance.ShowFarmSkillTip(assistant, farmSkills[index].gameObject);                     
                        } 
                        else 
                        {
                            if (Bean<FarmMan>.Instance.IsBuyRestrictionIsMeet(assistant))
                            {
                                Bean<UIMan>.Instance.NavigateShow(new GUIFarmBuyFarmSkill.Cmd {
                                    areaId = itemData.areaId,
                                    data = assistant
                                });//购买技能
                            } else 
                            {
                                UIUtils.ShowSystemErrorMessage(  UIListFarmSkillItem.GetAssistantRestriction(assistant));

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the picker only while the area is FS_READY. The picker reports its result through
        /// OnFarmHeroSelect, and the owner's farming hero ids are passed as exclusions.
        /// </summary>
        private void OnHeroSelectClick ()
        {
            ItemData itemData = base.data as ItemData;
            if (itemData == null)
                return;
            FarmAreaData farmData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
            if (farmData == null) {
                return;
            }
            if (farmData.State != DataFarmRun.FarmState.FS_READY)
                return;
            
            Bean<UIMan>.Instance.NavigateShow(
                new GUIFarmHeroSelectList.Cmd(CmdID.CmdFarmOneKeyHeroSelectList) {
                    action = new GUIFarmHeroSelectList.CmdActionOpenFarmSelect {
                        areaId = itemData.areaId,
                        onHeroSelect = this.OnFarmHeroSelect,
                        heroExclude = itemData.getFarmingHeroIds == null ? null : itemData.getFarmingHeroIds()
                    }
                }
            );
        }

        /// <summary>
        /// Closes the picker by the same CmdID it was opened with. The row redraws before it
        /// notifies the owner, because SetSelectedTime may default time to the first duration and
        /// the owner should read that value.
        /// </summary>
        private void OnFarmHeroSelect (int heroCfgId)
        { 
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFarmOneKeyHeroSelectList);
            var itemData = data as ItemData;
            if (itemData != null) {
                itemData.heroId = heroCfgId;
                UpdateAll(itemData);
                if (itemData.onChangeTime != null) itemData.onChangeTime();
            }
        }

        /// <summary>
        /// farmAreaData is looked up once and kept for the life of the row; while the lookup
        /// returns null the row is not redrawn here.
        /// </summary>
        protected override void OnItemRefresh(int i, object d)
        {
            var itemData = d as ItemData;
            if (farmAreaData == null) {
                if (itemData != null) {
                    farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
                }
            }
            // Redraws only once the timer has run out while the state is at or past FS_FARMING,
            // which moves the row to its next state; the comparison depends on the declared order
            // of FarmState.
            if (itemData != null && farmAreaData != null && farmAreaData.GetTimeLeft() <= 0 
            && farmAreaData.State >= DataFarmRun.FarmState.FS_FARMING) {
                UpdateAll(itemData);
            }
        }

        /// <summary>
        /// Toggle i maps to farm_items[i], and an index past the end of farm_items is ignored. The
        /// owner is notified before the toggles and the duration label change.
        /// </summary>
        private void OnTimeSelect (int i)
        { 
            var itemData = data as ItemData;
            if (itemData != null) {
                var conf = Config.Get<ConfFarmArea>(itemData.areaId, true);
                if (conf != null) {
                    if (conf.farm_items.Length > i) {
                        itemData.time = conf.farm_items [i].duration;
                        if (itemData.onChangeTime != null) {
                            itemData.onChangeTime();
                        }
                        // Leaves exactly one toggle on, so the toggles work as an exclusive group.
                        for (var j = 0; j < this.timeSelection.Length; j++) {
                            timeSelection [j].value = j == i;
                        }

                        timeDuration.SetTextEx(Locale.L("ui.farm.time.suffix",
                            TimeUtil.SecondsToHours(conf.farm_items [i].duration)));
                    }
                }
            }
        }

        /// <summary>
        /// Keeps ItemData in step with the area state. Locked states clear the choice. FS_READY
        /// keeps a chosen hero only if that hero is found and is not farming. Farming and harvest
        /// states copy the area's hero and total seconds into ItemData. Any state not listed
        /// throws.
        /// </summary>
        private void FillFarmStatus (FarmAreaData farmData, ItemData itemData)
        {
            switch (farmData.State) {
                case DataFarmRun.FarmState.FS_NONE:
                case DataFarmRun.FarmState.FS_LOCKED:
                case DataFarmRun.FarmState.FS_UNCONQUER:
                    status.SetStatus(statusLocked);
                    itemData.heroId = 0;
                    itemData.time = 0;
                    break;
                
                case DataFarmRun.FarmState.FS_READY:
                    if (itemData.heroId != 0) {
                        DataHero user = Bean<HeroMan>.Instance.GetHeroByCfgId(itemData.heroId, false);
                        bool heroIsWorking = Bean<FarmMan>.Instance.IsHeroFarming(itemData.heroId);
                        // A hero that is now farming, or can no longer be found, is dropped and
                        // the row goes back to the empty slot.
                        if (user != null && !heroIsWorking) {
                            status.SetStatus(statusAdded);
                            this.heroIcon.ShowEx(user);
                            this.SetSelectedTime(itemData, farmData.Conf);

                        } else {
                            itemData.heroId = 0;
                            itemData.time = 0;
                            status.SetStatus(statusIdel);
                        }
                    } else {
                        status.SetStatus(statusIdel);
                    }
                    break;

                case DataFarmRun.FarmState.FS_FARMING:
                    status.SetStatus(statusWorking);
                    DataHero itemUnitedData = Bean<HeroMan>.Instance.GetHeroByCfgId(farmData.heroCfgId, false);
                    if (itemUnitedData != null) {
                        heroIcon.ShowEx(itemUnitedData);
                        itemData.heroId = itemUnitedData.cfgId;
                        itemData.time = Convert.ToInt32(farmData.totalSeconds);
                    } else {
                        // When no owned hero matches the area's hero id, ItemData is cleared and
                        // the icon falls back to the hero's config entry.
                        itemData.heroId = 0;
                        itemData.time = 0;
                        ConfHero hero1 = Bean<HeroMan>.Instance.GetHeroConfigById(farmData.heroCfgId);
                        heroIcon.ShowEx(hero1);
                    }

                    break;

                case DataFarmRun.FarmState.FS_HARVEST:
                case DataFarmRun.FarmState.FS_WORM:
                    status.SetStatus(statusHarvest);
                    DataHero harvestHero = Bean<HeroMan>.Instance.GetHeroByCfgId(farmData.heroCfgId, false);
                    if (harvestHero != null) {
                        heroIcon.ShowEx(harvestHero);
                        itemData.heroId = harvestHero.cfgId;
                        itemData.time = Convert.ToInt32(farmData.totalSeconds);

                    } else {
                        itemData.heroId = 0;
                        itemData.time = 0;

                        ConfHero hero2 = Bean<HeroMan>.Instance.GetHeroConfigById(farmData.heroCfgId);
                        heroIcon.ShowEx(hero2);
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

        }

        /// <summary>
        /// Labels each duration and turns on the toggle whose duration equals itemData.time;
        /// entries beyond the times or timeSelection arrays are skipped. When nothing matches,
        /// toggle 0 is selected and time takes the first duration. Example: with durations 3600 and
        /// 7200 and time 0, nothing matches, so toggle 0 turns on and time becomes 3600.
        /// </summary>
        private void SetSelectedTime (ItemData itemData, ConfFarmArea conf)
        {
            bool hitTime = false;
            for (int i = 0; i < conf.farm_items.Length; i++) {
                if (times.Length > i) {
                    times [i].SetTextEx (Locale.L ("ui.farm.time.suffix", TimeUtil.SecondsToHours (conf.farm_items [i].duration)));
                }

                if (timeSelection.Length > i) {
                    if (itemData.time == conf.farm_items [i].duration) {
                        hitTime = true;
                        timeSelection [i].value = true;
                    } else {
                        timeSelection [i].value = false;
                    }
                }
            }

            if (timeSelection.Length > 0 && !hitTime && conf.farm_items.Length > 0) {
                timeSelection [0].value = true;
                itemData.time = conf.farm_items [0].duration;
            }
            

            // Uses itemData.time after the fallback, so the label agrees with the selected toggle
            // whenever toggles exist.
            timeDuration.SetTextEx(Locale.L("ui.farm.time.suffix", TimeUtil.SecondsToHours(itemData.time)));
        }

        /// <summary>
        /// Stops the countdown when the row is disabled. On re-enable it restarts from the
        /// remaining time, but only while the area is farming.
        /// </summary>
        protected override void OnItemDisabled (bool disable)
        {
            base.OnItemDisabled(disable);
            if (disable) {
                timeLeft.End();
            } else {
                var itemData = data as ItemData;
                if (itemData != null) {
                    var farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
                    if (farmAreaData != null && farmAreaData.State == DataFarmRun.FarmState.FS_FARMING) {
                        timeLeft.Begin(farmAreaData.GetTimeLeft());
                    }
                }
            }
        }

        /// <summary>
        /// Only an area in FS_HARVEST commits a harvest on click, and the request lists just this
        /// row's area id.
        /// </summary>
        protected override void OnItemClick ()
        {
            base.OnItemClick();
            var itemData = data as ItemData;
            if (itemData != null) {
                var farmAreaData = Bean<FarmMan>.Instance.GetFarmAreaData(itemData.areaId);
                
                if (farmAreaData != null && farmAreaData.State == DataFarmRun.FarmState.FS_HARVEST) {
                    Bean<FarmMan>.Instance.CommitGetHarvests(new List<int>
                        {itemData.areaId});
                }
            }
        }
    }
}
