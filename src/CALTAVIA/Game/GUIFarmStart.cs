/*
 * A farm-area start window shows one area's state and lets the player pick a duration, a hero and
 * an assistant skill, then start farming or collect the harvest. The navigation Cmd carries the
 * area id, chosen hero and skill index, while a private cache holds the area data, the durations
 * offered and the last reward count. RefreshAllInfo is the central rebuild: it reloads the area
 * from FarmMan and then fills either the farming/harvest layout or the ready layout. Farm and role
 * events hooked in OnShow and removed in OnHide trigger that rebuild, and the per-frame Update
 * keeps the countdown and rewards current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFarmStart : GUIWindow
    {
        #region cmd

        /// <summary>
        /// Navigation command that opens this window; its fields are the window's only store for
        /// the area, the selected hero and the selected skill.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int areaId;
            public int heroCfgId;
            /// <summary>
            /// Index into the area config's full assistants array, not into the filtered list that
            /// is displayed.
            /// </summary>
            public int chooseSkillIndex;

            public Cmd() : base(CmdID.CmdFarmStart)
            {
            }
        }

        /// <summary>
        /// Currency bar command shown with this window, preset to the default stamina layout.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdFarmStartCommonCurrency)
            {
                info = GUICommonCurrency.LayoutDefaultStamina;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Reads the area id from the Cmd; without a Cmd it logs a crash and returns 0, which
        /// OnStartFarmClicked's "&gt; 0" check treats as no area.
        /// </summary>
        private int areaId
        {
            get
            {
                var cmd = GetCmd<Cmd>();
                if (cmd == null)
                {
                    LogMan.Crash("the GUIFarmStart's  cmd is null");
                    return 0;
                }
                return cmd.areaId;
            }
        }
        
        #endregion
        
        #region gui file binding objects   

        public UILabel areaName;
        public UILabel awardsTitle;
        public UILabel[] timeLabels;
        public UILabel[] selectedTimeLabels;
        public UIToggle[] timeToggles;
        public UIUnifiedIcon hero;
        public GameObject heroRoot;
        public UILabel timeLeft;
        public UIList bonusList;
        public UIList assistantList;
        public UILabel assistantName;
        public UILabel assistantDesc;

        public GameObject farmingRoot;
        public GameObject heroPlus;
        
        public GameObject btnStartFarm;
        public GameObject btnHeroSelect;
        public GameObject btnGetRewards;

        public UIUnifiedIcon startCost;
        
        public UILabel heroFragmentDrop;

        public GUIMoogleModel moogleModel;

        public GameObject notHeroTips;
        
        public GameObject tutorialArea1;
        public GameObject tutorialArea2;
        public GameObject tutorialArea3;
        
        
        #endregion
        
        #region cache

        /// <summary>
        /// Per-show state, emptied by Clear in OnHide; CurrentSelect is the one value that survives
        /// it.
        /// </summary>
        private class FarmAreaCacheData
        {
          
            /// <summary>
            /// Last reward count Update has seen; when the live count differs, the reward list is
            /// rebuilt.
            /// </summary>
            public int rewardsCount = 0;
            public int friendHelpCount = 0;
            /// <summary>
            /// Static, so the selected duration index is shared by every instance and is not reset
            /// by Clear.
            /// </summary>
            private static int _currentSelect = 0;
            
            public int CurrentSelect
            {
                get { return _currentSelect; }
                set
                {
                    _currentSelect = value;
                }
            }
            
            /// <summary>
            /// Friend-help entries for the area, loaded only in the farming or harvest state; their
            /// count multiplies the help bonus in RefillFarmingBonus.
            /// </summary>
            public List<DataFarmRun.FriendHelpInfos.HelpInfo> helpInfos = null;
            public FarmAreaData areaData = null;
            /// <summary>
            /// Durations in config order, rebuilt only in the ready state, so CurrentSelect indexes
            /// straight into it when farming starts.
            /// </summary>
            public List<int> allDurations = new List<int>();
            
            public void Clear()
            {
                rewardsCount = 0;
                friendHelpCount = 0;
                helpInfos = null;
                areaData = null;
                allDurations.Clear();
            }
        }
        private FarmAreaCacheData cachedData;

        public List<DataFarmRun.FriendHelpInfos.HelpInfo> CachedHelpInfos
        {
            get { return cachedData.helpInfos; }
        }

        /// <summary>
        /// Hero config id stored in the Cmd; 0 means no hero chosen. The setter does nothing when
        /// there is no Cmd.
        /// </summary>
        public int currentHeroSelect
        {
            get
            {
                var cmd = GetCmd<Cmd>();
                if (cmd != null)
                {
                    return cmd.heroCfgId;
                }
                return 0;
            }
            set
            {
                var cmd = GetCmd<Cmd>();
                if (null != cmd)
                {
                    cmd.heroCfgId = value;
                }
            }
        }

        //当前选择
        public int currentSkillSelect
        {
            get
            {
                var cmd = GetCmd<Cmd>();
                if (cmd != null)
                {
                    return cmd.chooseSkillIndex;
                }
                return 0;
            }
            set
            {
                var cmd = GetCmd<Cmd>();
                if (null != cmd)
                {
                    cmd.chooseSkillIndex = value;
                }
            }
        }
        
        #endregion
        
        #region cycle functions
        /// <summary>
        /// Builds the cache before anything reads it and wires the buttons once for the window's
        /// lifetime.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            cachedData = new FarmAreaCacheData();

            // init click buttons bindings
            for (var i = 0; i < timeToggles.Length; ++i)
            {
                // Copies the loop index so that each toggle's lambda keeps its own value rather
                // than sharing the single loop variable.
                var idx = i;
                UIEventUtils.OnClick(timeToggles[i], () => { OnTimeToggleClicked(idx); });
            }
            
            UIEventUtils.OnClick(btnHeroSelect, OnHeroSelectClicked);
            UIEventUtils.OnClick(btnStartFarm, OnStartFarmClicked);
            UIEventUtils.OnClick(btnGetRewards, OnGetRewardsClicked);
        }

        /// <summary>
        /// Harvest is committed only in the harvest state, as a one-element id list; in any other
        /// state the not-ready message is shown instead.
        /// </summary>
        private void OnGetRewardsClicked()
        {
            if (null != cachedData && null != cachedData.areaData)
            {
                if (DataFarmRun.FarmState.FS_HARVEST == cachedData.areaData.State)
                {
                    using (var tl = TempList<int>.Alloc())
                    {
                        tl.Add(cachedData.areaData.id);
                        Bean<FarmMan>.Instance.CommitGetHarvests(tl.ToList());
                    }
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.not.reach.time"));
                }
            }

        }


        /// <summary>
        /// Stores the chosen duration index, then recalculates the cost and the fragment estimate
        /// that depend on it.
        /// </summary>
        private void OnTimeToggleClicked(int idx)
        {
            cachedData.CurrentSelect = idx;
            ResetCost(cachedData.areaData);
            RefreshHeroFragment();
        }

        /// <summary>
        /// Starts farming only if there is an area, a hero, the area is ready and the cost and
        /// conditions pass; without a hero, an error message is shown.
        /// </summary>
        private void OnStartFarmClicked()
        {
            if (areaId > 0)
            {
                if (currentHeroSelect > 0)
                {
                    var data = Bean<FarmMan>.Instance.GetFarmAreaData(areaId);
                    if (null != data && DataFarmRun.FarmState.FS_READY == data.State)
                    {
                        if (CostOrConditionCheckTool.CheckCostAndCondition(GetCost(data, cachedData.CurrentSelect), true, 1))
                        {
                            // Area and hero ids are copied to locals before the window group is
                            // hidden and the start request is sent.
                            var id = areaId;
                            var heroId = currentHeroSelect;
                            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdFarmStartGroup, null, false);
                            Bean<FarmMan>.Instance.CommitStartFarming(id, heroId,
                                cachedData.allDurations[cachedData.CurrentSelect]);
                        }
                    }
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.need.a.hero"));
                }
            }
            
        }

        /// <summary>
        /// Hero selection opens only while the area is ready; the list calls back into
        /// OnFarmHeroSelect.
        /// </summary>
        private void OnHeroSelectClicked()
        {
            var data = cachedData.areaData;
            if (null != data && DataFarmRun.FarmState.FS_READY == data.State)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIFarmHeroSelectList.Cmd
                {
                    action = new GUIFarmHeroSelectList.CmdActionOpenFarmSelect
                    {
                        areaId = areaId,
                        onHeroSelect = OnFarmHeroSelect
                    }
                });
            }
        }
        
        /// <summary>
        /// Closes the hero list, stores the choice in the Cmd and refreshes the window so the cost,
        /// awards and hero icon reflect it.
        /// </summary>
        private void OnFarmHeroSelect(int heroCfgId)
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFarmHeroSelectList);
            currentHeroSelect = heroCfgId;
            Refresh();
        }

        /// <summary>
        /// Shows the fixed fragment drop plus the bonus. While farming, the item is the one whose
        /// duration equals the run's totalSeconds; otherwise it is the item at the selected toggle
        /// index.
        /// </summary>
        private void RefreshHeroFragment()
        {
            if (null != cachedData.areaData)
            {
                ConfFarmArea.ConfFarmItem itemSelected = null;
                if (DataFarmRun.FarmState.FS_FARMING == cachedData.areaData.State)
                {
                    var seconds = cachedData.areaData.totalSeconds;
                    for (int i = 0; i < cachedData.areaData.Conf.farm_items.Length; ++i)
                    {
                        if (cachedData.areaData.Conf.farm_items[i].duration == seconds)
                        {
                            itemSelected = cachedData.areaData.Conf.farm_items[i];
                            break;
                        }
                    }
                }
                else
                {
                    itemSelected = cachedData.areaData.Conf.farm_items[cachedData.CurrentSelect];
                }
                
                var constVal = itemSelected.hero_fragments_drop;
                var upFloat = GetFragmentUpfloat(itemSelected, cachedData.CurrentSelect);
                heroFragmentDrop.SetTextEx(Locale.L("ui.farm.get.hero.fragments", constVal + upFloat));
                
            }
        }

        /// <summary>
        /// Adds extra_hero_fragments[itemIndex] from each bought assistant to the
        /// hero_extra_fragments of every star tier the hero has reached. Tiers add up: with a
        /// 4-star hero and tiers at min 3 (+2) and min 5 (+4), only +2 is added. With no hero or no
        /// item, the result is 0.
        /// </summary>
        private int GetFragmentUpfloat(ConfFarmArea.ConfFarmItem selection, int itemIndex)
        {
            if (currentHeroSelect > 0 && null != selection)
            {
                var addup = 0;
                foreach (var farmAssistant in cachedData.areaData.Conf.assistants)
                {
                    if (cachedData.areaData.IsSkillBought(farmAssistant))
                    {
                        // Assistants whose extra array is missing or too short for this index add
                        // nothing.
                        if (null != farmAssistant.extra_hero_fragments &&
                            farmAssistant.extra_hero_fragments.Length > itemIndex)
                            addup += farmAssistant.extra_hero_fragments[itemIndex];
                    }
                }

                var hero = Bean<HeroMan>.Instance.GetHeroByCfgId(currentHeroSelect);
                if (null != hero && null != selection.hero_star_fragments)
                {
                    foreach (var heroStarFragment in selection.hero_star_fragments)
                    {
                        if (heroStarFragment.hero_min_star <= hero.Star)
                        {
                            addup += heroStarFragment.hero_extra_fragments;
                        }
                    }
                }
                
                return addup;
            }
            return 0;
        }

        /// <summary>
        /// Subscriptions made here must match the removals in OnHide one for one, or handlers would
        /// keep firing after the window closes.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            Bean<FarmMan>.Instance.OnFarmStateChanges += RefreshAllInfo;
            Bean<FarmMan>.Instance.OnFarmHelpInfoChanges += RefreshAllInfo;
            Bean<RoleMan>.Instance.OnRoleStatusChange += OnStaminaChanged;
            Bean<FarmMan>.Instance.OnFarmSkillBuySuccess += OnFarmSkillBuySuccess;
            moogleModel.OnHide();
        }

        /// <summary>
        /// Removes the handlers added in OnShow and clears the cache; CurrentSelect and the Cmd
        /// fields are kept.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            Bean<FarmMan>.Instance.OnFarmStateChanges -= RefreshAllInfo;
            Bean<FarmMan>.Instance.OnFarmHelpInfoChanges -= RefreshAllInfo;
            Bean<RoleMan>.Instance.OnRoleStatusChange -= OnStaminaChanged;
            Bean<FarmMan>.Instance.OnFarmSkillBuySuccess -= OnFarmSkillBuySuccess;
            cachedData.Clear();
            moogleModel.OnHide();
        }

        /// <summary>
        /// After the full rebuild, the list entry for the same area and assistant id receives the
        /// buy-success notice; the search stops at the first matching item.
        /// </summary>
        private void OnFarmSkillBuySuccess(int areaId, int skillId)
        {
            RefreshAllInfo();

            // try refresh skill item
            var provider = assistantList.GetData();
            if (provider != null)
            {
                for (int i = 0; i < provider.Count; ++i)
                {
                    var itemData = provider[i] as UIListFarmSkillItem.FarmSkillData;
                    if (itemData != null)
                    {
                        if (itemData.areaId == areaId)
                        {
                            if (itemData.conf.assistant_id == skillId)
                            {
                                var item = assistantList.ItemAt(i);
                                if (item != null)
                                {
                                    var skillItem = item as UIListFarmSkillItem;
                                    if (skillItem)
                                    {
                                        skillItem.OnSkillBuySuccess();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Without a Cmd, the window logs a crash and closes itself. The tutorial event fires in
        /// both cases.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();

            var cmd = GetCmd<Cmd>();
            if (null != cmd)
            {
                RefreshAllInfo();
            }
            else
            {
                LogMan.Crash("the farm start need a GUIFarmStart.Cmd plz check the codes");
                Finish(null, false);
            }
            Bean<CALTAVIA.Game.TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFarmStartShow");
        }

        /// <summary>
        /// Layout for a running or finished run: the hero comes from the run data rather than the
        /// Cmd, the start button is hidden and the collect button is shown.
        /// </summary>
        private void FillFarmingData(FarmAreaData data)
        {
            farmingRoot.SetActiveEx(true);
            heroPlus.SetActiveEx(false);
            heroRoot.SetActiveEx(true);
         
            notHeroTips.SetActiveEx(false);

            ConfHero conf = Config.Get<ConfHero>(data.heroCfgId);
            hero.ShowEx(conf);

            awardsTitle.SetTextEx(Locale.L("ui.farm.awards.this.get"));

            timeLeft.SetActiveEx(true);
            btnStartFarm.SetActiveEx(false);
            
            
            btnGetRewards.SetActiveEx(true);
            // While still farming, the collect button is darkened and its press scaling is off; in
            // harvest it looks and reacts normally.
            if (DataFarmRun.FarmState.FS_FARMING == data.State)
            {
                btnGetRewards.SetDarkenEx(true);
                btnGetRewards.SetButtonScaleEnableEx(false);
            }
            else
            {
                btnGetRewards.SetDarkenEx(false);
                btnGetRewards.SetButtonScaleEnableEx(true);
            }
            RefillFarmingBonus(data);
        }

        /// <summary>
        /// The config must have exactly as many duration items as there are toggles. During a run,
        /// every toggle is disabled and only the one matching the run's totalSeconds is switched
        /// on. In the ready state, the toggles are enabled and allDurations is rebuilt.
        /// </summary>
        private void RefreshTimeToggles(FarmAreaData data)
        {
            var items = data.Conf.farm_items;
            Global.Assert(items.Length == timeToggles.Length,
                "@数值大哥，这里的时间需要是固定长度的，因为ui是固定长度的" + timeToggles.Length + "but the configration is" + items.Length);
            if (DataFarmRun.FarmState.FS_FARMING == data.State || DataFarmRun.FarmState.FS_HARVEST == data.State)
            {
                for (int i = 0, size = items.Length; i < size; ++i)
                {
                    var uiButton = timeToggles[i].GetComponent<UIButton>();
                    var collider = timeToggles[i].GetComponent<Collider>();
                    collider.enabled = false;
                    var labelString = Locale.L("ui.farm.time.suffix", TimeUtil.SecondsToHours(items[i].duration));
                    timeLabels[i].SetTextEx(labelString);
                    selectedTimeLabels[i].SetTextEx(labelString);
                    if (data.Conf.farm_items[i].duration == data.totalSeconds)
                    {
                        timeToggles[i].value = true;
                    }
                    uiButton.isEnabled = false;
                }
            }
            else
            {
                var cmd = GetCmd<Cmd>();
                Global.Assert(null != cmd);
                cachedData.allDurations.Clear();
                for (int i = 0, size = data.Conf.farm_items.Length; i < size; ++i)
                {
                    var uiButton = timeToggles[i].GetComponent<UIButton>();
                    var collider = timeToggles[i].GetComponent<Collider>();
                    collider.enabled = true;
                    var labelString = Locale.L("ui.farm.time.suffix", TimeUtil.SecondsToHours(items[i].duration));
                    timeLabels[i].SetTextEx(labelString);
                    selectedTimeLabels[i].SetTextEx(labelString);
                    cachedData.allDurations.Add(items[i].duration);
                    
                    uiButton.isEnabled = true;
                }
            }
        }

        /// <summary>
        /// One provider instance is reused by both the farming and ready award fills.
        /// </summary>
        ListProvider bonusProvider = new ListProvider();

        /// <summary>
        /// Merges current awards that share a type and id, for example item 5 x3 and item 5 x4
        /// become one entry of 7. It then appends one friend-help entry whose count is the help
        /// bonus count times the number of helpers (10 each with 3 helpers gives 30).
        /// </summary>
        private void RefillFarmingBonus(FarmAreaData data)
        {
            using (var tmp = data.GetCurrentAwards())
            {
                using (var cache = TempList<UIListFarmAwardIconItem.FarmAwardData>.Alloc())
                {
                    for (int i = 0, size = tmp.Count; i < size; ++i)
                    {
                        var bonus = tmp[i];
                        ConfBonus current;
                        var existing = cache.Find(x =>
                            (int) x.bonus.bonus_type == bonus.bonus_type && x.bonus.bonus_id == bonus.bonus_id);
                        if (existing != null)
                        {
                            current = existing.bonus;
                            // The merged entry's ConfBonus was created below for this list, so
                            // adding to it changes only this display data.
                            current.bonus_count += bonus.bonus_count;
                        }
                        else
                        {
                            var itemData = new UIListFarmAwardIconItem.FarmAwardData
                            {
                                bonus = new ConfBonus
                                {
                                    bonus_count = bonus.bonus_count,
                                    bonus_id = bonus.bonus_id,
                                    bonus_type = (EGoodsType) bonus.bonus_type, 
                                },
                                isFriendsHelp = false,
                                showCount = true,
                            };
                            cache.Add(itemData);
                        }
                    }

                    if (null != cachedData.helpInfos && cachedData.helpInfos.Count > 0)
                    {
                        var item = new UIListFarmAwardIconItem.FarmAwardData
                        {
                            bonus = new ConfBonus
                            {
                                bonus_count =
                                    DataFarmRun.FriendHelpInfos.HelpInfo.HelpBonus.bonus_count *
                                    cachedData.helpInfos.Count,
                                bonus_id = DataFarmRun.FriendHelpInfos.HelpInfo.HelpBonus.bonus_id,
                                bonus_type = DataFarmRun.FriendHelpInfos.HelpInfo.HelpBonus.bonus_type
                            },
                            isFriendsHelp = true,
                            showCount = true,
                        };
                        cache.Add(item);
                    }

                    bonusProvider.Set(cache.ToList());
                    bonusList.SetData(bonusProvider, true);
                }
            }
        }

        /// <summary>
        /// The cost icon shows the price for the current duration index, main cost only.
        /// </summary>
        private void ResetCost(FarmAreaData data)
        {
            startCost.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.CostCount;
            startCost.Params.OnlyMain = true;
            startCost.ShowEx(GetCost(data, cachedData.CurrentSelect));
        }

        /// <summary>
        /// Subtracts a percentage from the base cost, made up of the benefit of each FAT_COST
        /// assistant in activedAssistants. With cost 200 and a 25% benefit, the result is 200 -
        /// 5000/100 = 150. Integer division rounds the discount down: with cost 7 and 10%, the
        /// discount is 70/100 = 0, so the cost stays 7. The index must lie within farm_items.
        /// </summary>
        public ConfCost GetCost(FarmAreaData data, int curSel)
        {
            Global.Assert(curSel >= 0 && curSel < data.Conf.farm_items.Length);
            int adjust = 0;
            for (int i = 0; i < data.Conf.assistants.Length; ++i)
            {
                if (data.activedAssistants.Contains(data.Conf.assistants[i].assistant_id))
                {
                    if (data.Conf.assistants[i].type ==
                        ConfFarmArea.FarmAssistantType.FAT_COST)
                    {
                        adjust += data.Conf.assistants[i].benefit;
                    }
                }
            }

            int c = data.Conf.farm_items[curSel].cost.cost_count;
            return new ConfCost()
            {
                cost_type = data.Conf.farm_items[curSel].cost.cost_type,
                cost_id = data.Conf.farm_items[curSel].cost.cost_id,
                cost_count = c - (c * adjust) / 100
            };
        }

        /// <summary>
        /// Layout before a run: shows cost, chosen hero or the hero prompt, and possible awards
        /// with counts hidden.
        /// </summary>
        private void FillReadyData(FarmAreaData data)
        {
            farmingRoot.SetActiveEx(false);
            btnStartFarm.SetActiveEx(true);
            timeLeft.SetActiveEx(false);
            btnGetRewards.SetActiveEx(false);
            
            ResetCost(data);

            if (currentHeroSelect > 0)
            {
                var hero = Config.Get<ConfHero>(currentHeroSelect);
                heroRoot.SetActiveEx(true);
                this.hero.ShowEx(hero);
                heroPlus.SetActiveEx(false);
                notHeroTips.SetActiveEx(false);
            }
            else
            {
                notHeroTips.SetActiveEx(true);
                heroRoot.SetActiveEx(false);
                heroPlus.SetActiveEx(true);
            }

            awardsTitle.SetTextEx(Locale.L("ui.farm.awards.will.get"));

            using (var tl = TempList<UIListFarmAwardIconItem.FarmAwardData>.Alloc())
            {
                // Each configured award is shown as the first entry of its drop table.
                foreach (var item in data.Conf.awards)
                {
                    tl.Add(new UIListFarmAwardIconItem.FarmAwardData()
                    {
                        bonus = Config.Get<ConfRandomDropAward>(item.drop_id).awards[0].bonus,
                        isFriendsHelp = false,
                        showCount = false,
                    });
                }

                for (int i = 0; i < data.Conf.assistants.Length; ++i)
                {
                    if (data.IsSkillBought(data.Conf.assistants[i]))
                    {
                        if (null != data.Conf.assistants[i].extra_awards)
                        {
                            foreach (var extraItem in data.Conf.assistants[i].extra_awards)
                            {
                                // Extra awards of bought assistants are added only when their
                                // drop_id is above 0.
                                if (extraItem.drop_id > 0)
                                {
                                    tl.Add(new UIListFarmAwardIconItem.FarmAwardData()
                                    {
                                        bonus = Config.Get<ConfRandomDropAward>(extraItem.drop_id).awards[0].bonus,
                                        isFriendsHelp = false,
                                        showCount = false,
                                    });
                                }
                            }
                        }
                    }
                }

                // If a hero is chosen, that hero's related fragment item is added as a possible
                // award.
                if (currentHeroSelect > 0)
                {
                    var relatedFragment = HeroUtils.GetHeroRelatedFragment(currentHeroSelect);
                    tl.Add(new UIListFarmAwardIconItem.FarmAwardData
                    {
                        bonus = new ConfBonus
                        {
                            bonus_type = EGoodsType.GOODS_ITEM,
                            bonus_id = relatedFragment.id
                        }
                    });
                }

                bonusProvider.Set(tl.ToList());
                bonusList.SetData(bonusProvider, true);
            }
        }

        /// <summary>
        /// Sets the helper's name and a randomly chosen line, so the line can change on each
        /// refresh; the description is hidden when there are no lines.
        /// </summary>
        private void FillFarmAssistant(FarmAreaData data)
        {
            assistantName.SetTextEx(Locale.L(data.Conf.moogle_name));
            if (null != data.Conf.moogle_say && data.Conf.moogle_say.Length > 0)
            {
                assistantDesc.SetActiveEx(true);
                assistantDesc.SetTextEx(Locale.L(Rand.RandomSelect(data.Conf.moogle_say)));
            }
            else
            {
                assistantDesc.SetActiveEx(false);
            }

            RefreshSkillInfo(data);
        }

        private bool IsSkillVisible(ConfFarmArea.ConfFarmAssistant assistant)
        {
            return Bean<FarmMan>.Instance.IsSkillVisible(assistant);
        }
        
        private readonly ListProvider assistantProvider = new ListProvider();

        /// <summary>
        /// Lists only the visible assistants, but marks chosen by comparing the config index i with
        /// currentSkillSelect, so that selection keeps pointing at the config entry.
        /// </summary>
        public void RefreshSkillInfo(FarmAreaData data)
        {
            using (var tl = TempList<UIListFarmSkillItem.FarmSkillData>.Alloc())
            {
                for (int i = 0, size = data.Conf.assistants.Length; i < size; ++i)
                {
                    var equipment = data.Conf.assistants[i];
                    var selection = currentSkillSelect;
                    if (IsSkillVisible(data.Conf.assistants[i]))
                    {
                        tl.Add(new UIListFarmSkillItem.FarmSkillData
                        {
                            areaId = data.id,
                            conf = equipment,
                            chosen = i == selection,
                            onClick = OnSkillClicked
                        });
                    }
                }

                assistantProvider.Set(tl.ToList());
                assistantList.SetData(assistantProvider, true);
            }
        }

        /// <summary>
        /// Stores the config index of the clicked assistant; the loop does not break, so with
        /// duplicate ids the last match wins. It then rebuilds the list.
        /// </summary>
        protected void OnSkillClicked(ConfFarmArea.ConfFarmAssistant conf)
        {
            var skills = cachedData.areaData.Conf.assistants;
            for (int i = 0, size = skills.Length; i < size; ++i)
            {
                if (skills[i].assistant_id == conf.assistant_id)
                    currentSkillSelect = i;
            }

            RefreshSkillInfo(cachedData.areaData);
        }

        /// <summary>
        /// Runs each frame. While farming, it updates the countdown and rebuilds the rewards when
        /// their count changes. In harvest, it does the same reward check, shows the collect button
        /// and hides the timer.
        /// </summary>
        private void Update()
        {
            if (null != cachedData.areaData)
            {
                if (DataFarmRun.FarmState.FS_FARMING == cachedData.areaData.State)
                {
                    RefreshTime();
                    var rewardsCount = cachedData.areaData.GetFarmRewardCount();
                    if (cachedData.rewardsCount != rewardsCount)
                    {
                        cachedData.rewardsCount = rewardsCount;
                        RefillFarmingBonus(cachedData.areaData);
                    }
                }
                else if(DataFarmRun.FarmState.FS_HARVEST == cachedData.areaData.State)
                {
                    var rewardsCount = cachedData.areaData.GetFarmRewardCount();
                    if(cachedData.rewardsCount != rewardsCount){
                        cachedData.rewardsCount = rewardsCount;
                        RefillFarmingBonus(cachedData.areaData);
                    }
                    btnGetRewards.SetActiveEx(true);
                    timeLeft.SetActiveEx(false);
                }
            }
        }
        private void RefreshTime()
        {
            timeLeft.SetTextEx(TimeUtil.FormatTimeSpanDetailSecondSignificant(cachedData.areaData.GetTimeLeft()));
        }
        #endregion

        /// <summary>
        /// Full rebuild from FarmMan's current area data. rewardsCount is reset to 0 so Update
        /// rebuilds the rewards on its next change check. Toggles are refreshed before the fragment
        /// estimate so allDurations matches the config.
        /// </summary>
        private void RefreshAllInfo()
        {
            var data = Bean<FarmMan>.Instance.GetFarmAreaData(areaId);
            Global.Assert(null != data, "the area data is null " + areaId);
            
            moogleModel.PlayLoopMoogleAction(data.Conf.moogle_model, GUIMoogleModel.Action.Exploring);
       
            areaName.SetTextEx(data.Conf.AreaName);
            
            cachedData.areaData = data;
            cachedData.rewardsCount = 0;
            RefreshTimeToggles(data);
            RefreshHeroFragment();
            
            if (DataFarmRun.FarmState.FS_FARMING == data.State || DataFarmRun.FarmState.FS_HARVEST == data.State)
            {
                cachedData.helpInfos = Bean<FarmMan>.Instance.GetFarmFriendsHelpInfos(data.id);
                FillFarmingData(data);
            }
            else
            {
                // In the ready state, the toggle for the remembered duration index is switched on
                // again before the ready layout reads the cost.
                timeToggles[cachedData.CurrentSelect].value = true;
                FillReadyData(data);

            }
            FillFarmAssistant(data);
        }
        
        #region guide related

        /// <summary>
        /// Maps tutorial aliases to the objects they point at; "WholeUI" returns the whole window,
        /// and an unknown alias gives null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if ("ClickBtnHeroSelect" == buttonAlias)
            {
                return btnHeroSelect;
            }
            else if ("ClickBtnFarmStart" == buttonAlias)
            {
                return btnStartFarm;
            }
            else if ("IntroduceArea1" == buttonAlias)
                return tutorialArea1;
            else if ("IntroduceArea2" == buttonAlias)
                return tutorialArea2;
            else if ("IntroduceArea3" == buttonAlias)
                return tutorialArea3;
            else if ("WholeUI" == buttonAlias)
            {
                return gameObject;
            }

            return null;
        }

        /// <summary>
        /// Of all the aliases, only the hero-select step has an action, and it behaves like a
        /// player press.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if ("ClickBtnHeroSelect" == buttonAlias)
            {
                OnHeroSelectClicked();
            }
        }

        #endregion

        /// <summary>
        /// A role status change can change what the player can afford, so the cost icon is
        /// refreshed.
        /// </summary>
        private void OnStaminaChanged()
        {
            if(null != cachedData)
                ResetCost(cachedData.areaData);
        }
    }
}
