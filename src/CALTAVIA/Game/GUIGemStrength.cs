/*
 * Runs the gem-strengthening window: it shows the gem held by the opening command, lets the player
 * fill a fixed number of food slots with other gems, and previews the resulting level, attributes,
 * cost and experience bar. Confirming sends the target and food uuids to ItemGemMan. The success
 * event then plays the bar and slot animations, shows fly labels and redraws everything. The
 * window can also step between the gems equipped on one hero and between heroes in the troop.
 * Shared state is the command's currentGem (through Target), foodList, cachedCost, the
 * levelBefore/expBefore snapshot and strengthenAnimations. OnInit must build foodList before
 * OnShow clears it, and RefreshNextState must fill cachedCost before a confirm checks it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    // GUI: 宝石强化界面
    public class GUIGemStrength : GUIFlyAttrWnd
    {
        /// <summary>
        /// Command that opens this window. Target reads and writes its currentGem, so switching
        /// gems inside the window changes the command itself.
        /// </summary>
        public class Cmd : CmdBase
        {
            public DataItemGem currentGem;

            public Cmd(DataItemGem gem)
                : base(CmdID.CmdGemStrength)
            {
                this.currentGem = gem;
            }
        }

        /// <summary>
        /// Currency-bar command with its own command id, preset to the default stamina layout.
        /// </summary>
        public class CmdGemStrengthCurrency : GUICommonCurrency.Cmd
        {
            public CmdGemStrengthCurrency()
                : base(CmdID.CmdGemStrengthCurrency)
            {
                info = GUICommonCurrency.LayoutDefaultStamina;
            }
        }

        public UIList optionalGemList;
        public UIGemOptionalIcon[] foodIcons;
        public GameObject btnLeft;
        public GameObject btnRight;
        public UIGemOptionalIcon gemTarget;
        public UILabel currentLevel;
        public GUIGemBaseAttribute currentAttributes;
        public GameObject nextStateRoot;
        public UILabel nextLevel;
        public GameObject maxNextLevel;
        public GUIGemBaseAttribute nextAttributes;
        public UILabel gemExpProgress;
        public UILabel gemExpAdd;
        public UISprite expBarFg;
        public UISprite expAdditionFg;
        public UIUnifiedIcon cost;
        public GameObject btnStrength;
        public GameObject btnAutoAddFood;
        public GameObject fullScreenCollider;
        public UISprite[] strengthenSprite;
        public GameObject successEffect;
        public GameObject maxRoot;
        public GameObject notMaxRoot;
        public UILabel maxLevel;
        /// <summary>
        /// Time value in seconds used by each food slot's fill animation and by the exp-bar
        /// segments. strengthEffect1 appears after strengthenTime - 0.5, which is 2.5 s at the
        /// default 3.
        /// </summary>
        public float strengthenTime = 3f;
        public GameObject strengthEffect1;
        /// <summary>
        /// Index 0 anchors the level-gain fly label and index 1 the attribute fly labels; see
        /// GetLabelWorldPostion.
        /// </summary>
        public Transform[] dummyPosition;
        public UIUnifiedIcon heroIcon;
        public GameObject upHeroArrow;
        public GameObject upArrowIndicator;
        public GameObject downHeroArrow;
        public GameObject downArrowIndicator;


        /// <summary>
        /// Proxy for the command's currentGem. It reads null and ignores writes when the window has
        /// no Cmd.
        /// </summary>
        private DataItemGem Target
        {
            get
            {

                var cmd = GetCmd<Cmd>();
                if (cmd != null)
                    return cmd.currentGem;
                return null;
            }
            set
            {
                var cmd = GetCmd<Cmd>();
                if (cmd != null)
                    cmd.currentGem = value;
            }
        }




        /// <summary>
        /// Troop slot of the hero wearing Target, or -1 when there is no Target. Callers treat any
        /// negative value as "not equipped".
        /// </summary>
        private int TroopIndex
        {
            get
            {
                DataItemGem gem = Target;
                if (gem != null)
                {
                    int troopIndex = (Bean<ItemGemMan>.Instance).GetEquipedGemHeroTroopIndex(gem.uuid);
                    return troopIndex;
                }
                return -1;
            }
        }

        /// <summary>
        /// Subscribes to the success event before the Cmd check, pairing with the unsubscribe in
        /// OnHide. It then resets the effects, food slots and animations and scrolls the list back
        /// to the start.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            (Bean<ItemGemMan>.Instance).OnGemStrengthenSuccess += OnGemStrengthenSuccess;

            var cmd = GetCmd<Cmd>();
            // Without a command there is no gem to strengthen, so the window closes itself.
            if (cmd == null)
            {
                this.Finish();
                return;
            }

            successEffect.SetActiveEx(false);
            strengthEffect1.SetActiveEx(false);

            // Needs foodList, which OnInit creates.
            ClearAllFood();
            // Besides stopping animations, this redraws the exp bar from the command's gem, so it
            // has to run after the Cmd check above.
            StopStrengthenAnimation();
            optionalGemList.ScrollTo(0);
        }

        protected override void OnHide()
        {
            base.OnHide();
            (Bean<ItemGemMan>.Instance).OnGemStrengthenSuccess -= OnGemStrengthenSuccess;
        }

        /// <summary>
        /// Builds one empty slot entry per levelup_max_gems, each showing its add button. foodIcons
        /// is indexed by the same counter, so it needs at least that many entries. All button
        /// handlers are wired here once.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            this.foodList = new List<UIGemOptionalIcon.ItemData>(Config.itemgemconst.levelup_max_gems);
            for (int i = 0; i < Config.itemgemconst.levelup_max_gems; ++i)
            {
                this.foodList.Add(new UIGemOptionalIcon.ItemData()
                {
                    gem = null,
                    OnAddClicked = this.OnAddClicked,
                    OnEraseClicked = this.OnEraseClicked,
                    showErase = false,
                    showAdd = true,
                    OnClicked = null
                });
                this.foodIcons[i].SetIconOnly(true);
            }
            this.gemTarget.SetIconOnly(true);
            UIEventUtils.OnClick(fullScreenCollider, StopStrengthenAnimation);
            UIEventUtils.OnClick(btnRight, OnRightClicked);
            UIEventUtils.OnClick(btnLeft, OnLeftClicked);
            UIEventUtils.OnClick(btnStrength, OnComformStrengthClicked);
            UIEventUtils.OnClick(btnAutoAddFood, OnAutoAddFoodClicked);
            UIEventUtils.OnClick(upHeroArrow, OnUpHeroClick);
            UIEventUtils.OnClick(downHeroArrow, OnDownHeroClick);
        }

        /// <summary>
        /// Moves Target to the next gem in the equipped list, wrapping at the end: with 3 gems and
        /// the current one at index 2, the next is index 0. Nothing happens when Target is not in
        /// the list (index -1).
        /// </summary>
        private void OnRightClicked()
        {
            int targetIndex = GetCurrentSelectedGemIndex();
            var source = optionalGemList.GetData();
            if (targetIndex >= 0 && source != null && source.Count > 0)
            {
                targetIndex = targetIndex + 1;
                if (targetIndex >= source.Count)
                {
                    targetIndex = 0;
                }
                Target = (source[targetIndex] as UIGemStrengthenEquipItem.ListItemData).gem;
                // Food chosen for the previous gem is dropped before the new gem is shown.
                ClearAllFood();
                RefreshAllInfos();
            }
        }

        /// <summary>
        /// Moves to the previous equipped gem, wrapping at the start: index 0 of 3 goes to index 2.
        /// </summary>
        private void OnLeftClicked()
        {
            int targetIndex = GetCurrentSelectedGemIndex();
            var source = optionalGemList.GetData();
            if (targetIndex >= 0 && source != null && source.Count > 0)
            {
                targetIndex = targetIndex - 1;
                if (targetIndex < 0)
                {
                    targetIndex = source.Count - 1;
                }
                Target = (source[targetIndex] as UIGemStrengthenEquipItem.ListItemData).gem;
                ClearAllFood();
                RefreshAllInfos();
            }
        }

        /// <summary>
        /// Linear search of the list data by uuid. Returns -1 when there is no Target, no data or
        /// no match.
        /// </summary>
        private int GetCurrentSelectedGemIndex()
        {
            var target = Target;
            var source = optionalGemList.GetData();
            if (source != null && target != null)
            {
                for (int i = 0; i < source.Count; ++i)
                {
                    var item = source[i] as UIGemStrengthenEquipItem.ListItemData;
                    if (item != null && item.gem.uuid == target.uuid)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gem slots per hero, used to scan every slot of a troop.
        /// </summary>
        private int TroopGemsCount
        {
            get
            {
                return Config.itemgemconst.hero_max_slots;
            }
        }

        /// <summary>
        /// Opens the food picker, passing the target gem and the uuids already placed in slots.
        /// </summary>
        private void OnAddClicked(UIGemOptionalIcon icon)
        {
            //  打开界面
            var uiMan = Bean<UIMan>.Instance;

            var cmd = new GUIGemStrengthFoodList.Cmd();
            cmd.target = Target;
            cmd.selected = GetCurrentSlotFoodIds();

            uiMan.NavigateShow(cmd);
        }

        /// <summary>
        /// Collects the uuids of the filled slots in slot order, skipping empty ones.
        /// </summary>
        private List<long> GetCurrentSlotFoodIds()
        {
            List<long> ids = new List<long>();
            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                if (foodList[i].gem != null)
                {
                    ids.Add(foodList[i].gem.uuid);
                }
            }
            return ids;
        }

        /// <summary>
        /// Empties slot idx, then recomputes the preview and exp bar. The refresh runs even when
        /// the icon's data is not slot data.
        /// </summary>
        private void OnEraseClicked(UIGemOptionalIcon icon, int idx)
        {
            // 清理
            if (icon != null && icon.DataItem != null && icon.DataItem.data != null)
            {
                var dataGem = icon.DataItem.data as UIGemOptionalIcon.ItemData;
                if (dataGem != null)
                {
                    SetFoodSlot(null, idx);
                }
                GUIGemStrength.Cmd cmd = GetCmd<GUIGemStrength.Cmd>();
                RefreshNextState(cmd);
                UpdateExpBar(cmd);
            }
        }



        /// <summary>
        /// Refreshes every section, then lets a tutorial step that waits for this page's show event
        /// go ahead.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();
            RefreshAllInfos();

            (Bean<TutorialMan>.Instance).TryTriggerAnyWaitUIEventTutorialStep("PageGemDevelopShow");
        }

        /// <summary>
        /// Cost of the current food selection. RefreshNextState rewrites it on every food change,
        /// and DoComfirmStrengthen checks it before committing, so it must be current when the
        /// player confirms.
        /// </summary>
        private ConfCost cachedCost = new ConfCost();
        /// <summary>
        /// Reused data source for optionalGemList. Its count also bounds the list refresh after a
        /// success.
        /// </summary>
        private ListProvider equipedListProvider = new ListProvider();

        /// <summary>
        /// Sums the food's provided exp and base exp, shows the exp gain and cost, and previews the
        /// next level and its attributes.
        /// </summary>
        private void RefreshNextState(GUIGemStrength.Cmd cmd)
        {
            int totalFoodExp = GetCurrentFoodTotalExp();
            int totalFoodBaseExp = GetCurrentFoodBaseExp();
            gemExpAdd.SetTextEx(totalFoodExp);

            cachedCost.cost_id = Config.itemgemconst.strength_cost_per_exp.cost_id;
            cachedCost.cost_type = Config.itemgemconst.strength_cost_per_exp.cost_type;
            // Cost scales with the food's base exp, not the provided exp. For example, a per-exp
            // count of 10 with food base exp 30 + 20 gives 500.
            cachedCost.cost_count = Config.itemgemconst.strength_cost_per_exp.cost_count * totalFoodBaseExp;

            cost.Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.CostCount;
            cost.ShowEx(cachedCost);

            // A gem at or above its cap has no next state, so the preview block is hidden.
            if (cmd.currentGem.Level >= cmd.currentGem.MaxLevel)
            {
                nextStateRoot.SetActiveEx(false);
            }
            else
            {
                nextStateRoot.SetActiveEx(true);
                int nextLevelValue = GemTool.GetExpStrengthLevelTo(cmd.currentGem, totalFoodExp);
                // The preview is always at least one level up. For a level 4 gem whose food is not
                // enough to level it, the preview still shows 5.
                if (nextLevelValue <= cmd.currentGem.Level)
                    nextLevelValue = cmd.currentGem.Level + 1;
                nextLevel.SetTextEx(nextLevelValue);
                nextAttributes.SetValues(cmd.currentGem.GemConf, nextLevelValue);
                // Marks the preview as the cap when it reaches MaxLevel.
                maxNextLevel.SetActive(nextLevelValue >= cmd.currentGem.MaxLevel);
            }
        }

        /// <summary>
        /// cmd is optional and falls back to the window's own command when omitted.
        /// </summary>
        private void UpdateExpBar(GUIGemStrength.Cmd cmd = null)
        {
            cmd = cmd ?? GetCmd<GUIGemStrength.Cmd>();
            var gem = cmd.currentGem;
            if (gem.Level >= gem.MaxLevel)
            {
                // At max level the bar is full and the text shows the requirement of the last
                // level (MaxLevel - 1) on both sides.
                int value = ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, gem.MaxLevel - 1);
                gemExpProgress.SetTextEx(string.Format("{0}/{1}", value, value));
                expBarFg.fillAmount = 1;
            }
            else
            {
                int totalFoodExp = GetCurrentFoodTotalExp();
                // This is the exp needed to finish the current level, not the exp held. With
                // level_exp 40, need 100 and food 80, the text reads "120/100", the base bar fills
                // 0.4 and the addition bar is clamped to 1.
                int currentExp = ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, gem.Level);
                gemExpProgress.SetTextEx(string.Format("{0}/{1}", gem.GemExtra.level_exp + totalFoodExp, currentExp));

                expBarFg.fillAmount = Mathf.Min(1, gem.GemExtra.level_exp / (float)currentExp);
                expAdditionFg.fillAmount = Mathf.Min(1, (totalFoodExp + gem.GemExtra.level_exp) / (float)currentExp);
            }
        }

        /// <summary>
        /// Draws the target icon, level, attributes and max/not-max roots, then rebuilds the list
        /// of gems equipped on the same hero.
        /// </summary>
        private void RefreshCurrentState(GUIGemStrength.Cmd cmd)
        {
            // update current info
            this.gemTarget.OnItemDataUpdated(0, new UIGemOptionalIcon.ItemData() { gem = cmd.currentGem });
            this.currentLevel.SetTextEx(cmd.currentGem.Level);
            currentAttributes.SetValues(cmd.currentGem);
            // Target reads the same command's currentGem, so this matches cmd.currentGem.
            bool isMax = Target.MaxLevel <= Target.Level;
            maxRoot.SetActiveEx(isMax);
            notMaxRoot.SetActiveEx(!isMax);
            maxLevel.SetTextEx(Target.Level);
            currentLevel.SetActiveEx(!isMax);

            int troopIndex = (Bean<ItemGemMan>.Instance).GetEquipedGemHeroTroopIndex(Target.uuid);
            if (troopIndex >= 0)
            {
                // update optional gem list
                using (var gemListPool = (Bean<ItemGemMan>.Instance).GetHeroEquipedGems(troopIndex))
                {
                    using (var listGemsData = TempList<UIGemStrengthenEquipItem.ListItemData>.Alloc())
                    {
                        for (int i = 0, imax = gemListPool.Count; i < imax; ++i)
                        {
                            // Uuids that do not resolve to a gem are skipped. The entry for the
                            // target is flagged as chosen.
                            DataItemGem gem = (Bean<ItemGemMan>.Instance).GetDataItemGem(gemListPool[i]);
                            if (gem != null)
                            {
                                listGemsData.Add(new UIGemStrengthenEquipItem.ListItemData()
                                {
                                    gem = gem,
                                    onClicked = OnChooseEquipedGem,
                                    choosed = gem.uuid == cmd.currentGem.uuid
                                });
                            }
                        }
                        // ToList copies the items because the temporary list is released when its
                        // using block ends, while the provider keeps its data.
                        equipedListProvider.Set(listGemsData.ToList(), null);
                        optionalGemList.SetData(equipedListProvider);
                    }
                }

                // The arrows appear only when the hero has two or more listed gems.
                bool showNextButton = equipedListProvider.Count > 1;
                btnLeft.SetActiveEx(showNextButton);
                btnRight.SetActiveEx(showNextButton);
            }
            else
            {
                // Target is not on any hero, so the list is emptied and the arrows are hidden.
                btnLeft.SetActiveEx(false);
                btnRight.SetActiveEx(false);
                equipedListProvider.Set(null, null);
                optionalGemList.SetData(equipedListProvider);
            }
        }


        /// <summary>
        /// Fills in the current state, the next-state preview and the exp bar only when a gem is
        /// set. The hero button is refreshed in every case.
        /// </summary>
        private void RefreshAllInfos()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd != null && cmd.currentGem != null)
            {
                RefreshCurrentState(cmd);
                RefreshNextState(cmd);
                UpdateExpBar(cmd);
            }
            RefreshHeroButton();
        }

        /// <summary>
        /// Hides the hero icon and arrows when Target is unequipped. Otherwise it shows the wearing
        /// hero and lights each arrow indicator when the neighbouring troop slot has a gem slot
        /// that can be strengthened.
        /// </summary>
        private void RefreshHeroButton()
        {
            int troop = this.TroopIndex;
            if (troop < 0)
            {
                heroIcon.SetActive(false);
                downHeroArrow.SetActiveEx(false);
                upHeroArrow.SetActiveEx(false);
            }
            else
            {
                heroIcon.SetActive(true);
                var hero = (Bean<HeroMan>.Instance).GetTroopHero(troop);
                heroIcon.Show(hero);
                int nextTroop = this.GetDownTroopIndex(troop);
                bool showIndicator = false;
                // The neighbour equals the current troop when no other hero has gems, and then the
                // indicator stays off.
                if (nextTroop != troop)
                {
                    // check gem can be strenghten for that hero
                    for (int i = 0; i < TroopGemsCount; ++i)
                    {
                        if (Bean<ItemGemMan>.Instance.IsSlotCouldStrengthen(nextTroop, i))
                        {
                            showIndicator = true;
                            break;
                        }
                    }
                }
                this.downArrowIndicator.SetActiveEx(showIndicator);

                showIndicator = false;
                int preTroop = this.GetUPTroopIndex(troop);
                if (preTroop != troop)
                {
                    // check gem can be strenghten for that hero
                    for (int i = 0; i < TroopGemsCount; ++i)
                    {
                        if (Bean<ItemGemMan>.Instance.IsSlotCouldStrengthen(preTroop, i))
                        {
                            showIndicator = true;
                            break;
                        }
                    }
                }
                this.upArrowIndicator.SetActiveEx(showIndicator);
            }
        }


        /// <summary>
        /// Steps backward through troop slots, wrapping, until it finds one with at least one
        /// equipped gem. It returns the start slot when that is the only one. The search needs some
        /// troop to have gems, which holds when it starts from the troop of an equipped Target.
        /// </summary>
        private int GetUPTroopIndex(int troopIndex)
        {
            troopIndex = GetValidateTroopIndex(troopIndex - 1);
            while (!HasGemOfTroopIndex(troopIndex))
            {
                troopIndex = GetValidateTroopIndex(troopIndex - 1);
            }
            return troopIndex;
        }

        /// <summary>
        /// Forward version of GetUPTroopIndex. With 5 heroes per troop, starting at 4 it checks 0,
        /// 1 and so on.
        /// </summary>
        private int GetDownTroopIndex(int troopIndex)
        {
            troopIndex = GetValidateTroopIndex(troopIndex + 1);
            while (!HasGemOfTroopIndex(troopIndex))
            {
                troopIndex = GetValidateTroopIndex(troopIndex + 1);
            }
            return troopIndex;
        }

        private int TroopHeroCount
        {
            get
            {
                return Config.heroconst.hero_count_per_troop;
            }
        }

        /// <summary>
        /// Wraps an index into [0, TroopHeroCount). With a count of 5, 5 becomes 0 and -1 becomes
        /// 4. Adding the count once covers only values down to -count.
        /// </summary>
        private int GetValidateTroopIndex(int troopIndex)
        {
            if (troopIndex >= TroopHeroCount)
            {
                troopIndex %= TroopHeroCount;
            }
            else if(troopIndex<0)
            {
                troopIndex += TroopHeroCount;
            }
            return troopIndex;
        }

        /// <summary>
        /// True when the hero at this troop slot wears at least one gem. The list is disposed on
        /// return.
        /// </summary>
        private bool HasGemOfTroopIndex(int troopIndex)
        {
            using (var gemListPool = (Bean<ItemGemMan>.Instance).GetHeroEquipedGems(troopIndex))
            {
                return gemListPool.Count > 0;
            }
        }

        /// <summary>
        /// Switches Target to the first filled slot of the next hero with gems and refreshes. Food
        /// slots are not cleared on this path. An error message is shown when no other hero has
        /// gems.
        /// </summary>
        private void OnDownHeroClick()
        {
            int troop = this.TroopIndex;
            int nextTroop = this.GetDownTroopIndex(troop);
            if (nextTroop != troop)
            {
                DataItemGem foundGem = null;
                for (int i = 0; i < TroopGemsCount; ++i)
                {
                    foundGem = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(nextTroop, i);
                    if (foundGem != null)
                    {
                        break;
                    }
                }
                Target = foundGem;
                RefreshAllInfos();
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.cant.find.hero"));
            }

        }

        /// <summary>
        /// Same as OnDownHeroClick, moving to the previous hero with gems.
        /// </summary>
        private void OnUpHeroClick()
        {
            int troop = this.TroopIndex;
            int preTroop = this.GetUPTroopIndex(troop);
            if (preTroop != troop)
            {
                DataItemGem foundGem = null;
                for (int i = 0; i < TroopGemsCount; ++i)
                {
                    foundGem = Bean<ItemGemMan>.Instance.GetEquipedGemFromSlot(preTroop, i);
                    if (foundGem != null)
                    {
                        break;
                    }
                }
                Target = foundGem;
                RefreshAllInfos();
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.treasure.cant.find.hero"));
            }
        }


        /// <summary>
        /// One entry per food slot, index-aligned with foodIcons and strengthenSprite. Entries are
        /// reused; only their fields change.
        /// </summary>
        private List<UIGemOptionalIcon.ItemData> foodList;
        private const float flashTime = 1f;

        /// <summary>
        /// Empties every slot, so every icon shows its add button.
        /// </summary>
        public void ClearAllFood()
        {
            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                SetFoodSlot(null, i);
            }
        }

        /// <summary>
        /// Indices outside the slot range are ignored. A gem fills the slot and shows erase; null
        /// empties it and shows add. The icon is redrawn either way.
        /// </summary>
        private void SetFoodSlot(DataItemGem gem, int idx)
        {
            if (idx < foodList.Count && idx >= 0)
            {
                var foodIcon = foodIcons[idx];
                if (gem != null)
                {
                    foodList[idx].gem = gem;
                    foodList[idx].showAdd = false;
                    foodList[idx].showErase = true;
                }
                else
                {
                    foodList[idx].gem = null;
                    foodList[idx].showAdd = true;
                    foodList[idx].showErase = false;
                }
                foodIcon.OnItemDataUpdated(idx, foodList[idx]);
            }
        }
        /// <summary>
        /// Fills the slots in order from food and empties the rest. Items past the slot count are
        /// ignored, and food must not be null. The preview and exp bar are then redrawn.
        /// </summary>
        public void ResetFoodList(IList<DataItemGem> food)
        {
            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                if (i < food.Count)
                {
                    SetFoodSlot(food[i], i);
                }
                else
                {
                    SetFoodSlot(null, i);
                }
            }

            var cmd = GetCmd<GUIGemStrength.Cmd>();
            RefreshNextState(cmd);
            UpdateExpBar(cmd);
        }
        /// <summary>强化可产生的经验</summary>
        private int GetCurrentFoodTotalExp()
        {
            int totalFoodExp = 0;
            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                if (foodList[i].gem != null)
                {
                    // Provided exp comes from GemTool and may differ from the base exp that drives
                    // the cost.
                    totalFoodExp += GemTool.GetItemExpProvide(foodList[i].gem);
                }
            }
            return totalFoodExp;
        }

        /// <summary>
        /// Sums the food gems' configured base exp, which RefreshNextState multiplies into the
        /// cost.
        /// </summary>
        private int GetCurrentFoodBaseExp()
        {
            int totalFoodBaseExp = 0;
            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                if (foodList[i].gem != null)
                {
                    totalFoodBaseExp += foodList[i].gem.GemConf.exp;
                }
            }
            return totalFoodBaseExp;
        }

        /// <summary>
        /// Asks for confirmation when any food gem is not an exp provider and its quality is at or
        /// above the warning threshold. Otherwise it goes straight to DoComfirmStrengthen(true).
        /// </summary>
        private void OnComformStrengthClicked()
        {
            bool foodInfoMore = foodList.Exists(x =>
            x.gem != null
            && !x.gem.IsExpProvider()
            && x.gem.Quality >= Config.itemgemconst.strengthen_warning_quality);

            if (foodInfoMore)
            {
                (Singleton<VirtualUIMan>.Instance).ShowYesNoMessageOverLockUI(Locale.L("ui.dialog.battle_confirm.caption"),
                Locale.L("ui.gem.strengthen.use.better"),
                Locale.L("ui.dialog.common.button.confirm"),
                 Locale.L("ui.dialog.common.button.cancel"), DoComfirmStrengthen);

            }
            else
            {
                DoComfirmStrengthen(true);
            }
        }

        /// <summary>
        /// Level and exp of Target just before committing. PlayStrengthenAnimation reads them after
        /// success to animate from the old state.
        /// </summary>
        int levelBefore;
        float expBefore;

        /// <summary>
        /// Dialog callback; false means the player cancelled. The snapshot is taken before the
        /// empty-food check, so an aborted attempt still overwrites it. The commit is sent only
        /// when the cost check on cachedCost passes.
        /// </summary>
        public void DoComfirmStrengthen(bool result)
        {
            if (!result) return;
            using (var t = TempList<long>.Alloc())
            {
                for (int i = 0, imax = foodList.Count; i < imax; ++i)
                {
                    if (foodList[i].gem != null)
                        t.Add(foodList[i].gem.uuid);
                }

                this.expBefore = Target.GemExtra.level_exp;
                this.levelBefore = Target.Level;

                if (t.Count == 0)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.strengthen.no.food"));
                    return;
                }

                if (CostOrConditionCheckTool.CheckCostAndCondition(cachedCost, true))
                {
                    (Bean<ItemGemMan>.Instance).CommitGemStrengthen(this.Target.uuid, t.ToList<long>());
                }
            }
        }

        /// <summary>
        /// The animation runs before ClearAllFood because it animates only the slots that still
        /// hold food.
        /// </summary>
        private void OnGemStrengthenSuccess(TaskGemStrengthen.Result r)
        {
            PlayStrengthenAnimation();
            ClearAllFood();

            this.ClearAllFlyLabelAnimations();

            var gemData = Bean<ItemGemMan>.Instance.GetDataItemGem(r.uuid);

            // On a level gain, fly labels are queued for resonance and attributes and the full
            // refresh is deferred to OnGemLevelUp. Without a level gain the window refreshes at
            // once.
            if (r.old_level < r.strengthen_level)
            {
                int troopIndex = Bean<ItemGemMan>.Instance.GetEquipedGemHeroTroopIndex(r.uuid);
                if (troopIndex >= 0)
                {
                    int resonanceLevel = Bean<ResonanceMan>.Instance.GetHeroGemStrengthenResonanceLevel(troopIndex);
                    // Resonance labels are added only when the hero's gem resonance level rose
                    // above the level reported before strengthening.
                    if (r.old_resonance < resonanceLevel)
                    {
                        // 共鸣激活
                        AddFlyLabel(Locale.L("ui.fly.hero.gem.strengthen.resonance.actived", resonanceLevel),
                        LabelType.Title, LabelPosition.None);
                        var confOld = Bean<ResonanceMan>.Instance.GetConfGemStrengthenResonance(r.old_resonance);
                        var conf = Bean<ResonanceMan>.Instance.GetConfGemStrengthenResonance(resonanceLevel);
                        if (confOld !=null)
                        {
                            // With an earlier resonance tier, the labels show the attribute
                            // difference from AttrsMinus. Without one, they show the new tier's
                            // full attributes.
                            using(var list = AttrsMinus(confOld.resonance_attrs,conf.resonance_attrs))
                            AddAttrLabels(list, "ui.fly.gem.resonance.attr", LabelPosition.None);
                        }
                        else
                            AddAttrLabels(conf.resonance_attrs, "ui.fly.gem.resonance.attr", LabelPosition.None);
                    }
                }


                // 加属性
                AddFlyLabel(Locale.L("ui.fly.gem.strengthen.level", r.strengthen_level - r.old_level),
                    LabelType.Title, LabelPosition.StrengthenLevel);
                // Each base attribute's gain is its value now minus its value at the old level; a
                // value of 120 against 100 shows 20.
                for (int i = 0, imax = gemData.GetBaseAttrCount(); i < imax; ++i)
                {
                    AddFlyLabel(Locale.L("ui.fly.gem.attribute", gemData.GetBaseAttrName(i), gemData.GemConf.attr_values[i].attr_set_pack.GetAttrSetValue(gemData.GetBaseAttrValue(i) - gemData.GetBaseAttrValue(i, r.old_level))),
                        LabelType.Content, LabelPosition.StrengthenAttributes);
                }

                // OnGemLevelUp, which shakes the labels and redraws, is passed as the callback.
                PlayFlyLabelAnimations(OnGemLevelUp);
            }
            else
            {
                RefreshAllInfos();
            }

            // Redraws each equipped-list item up to the provider's count. ItemAt may give null,
            // which is skipped.
            for (int i = 0, imax = equipedListProvider.Count; i < imax; ++i)
            {
                var listItem = (optionalGemList.ItemAt(i) as UIGemStrengthenEquipItem);
                if (listItem != null)
                {
                    listItem.RefreshInfos();
                }
            }
        }

        /// <summary>
        /// nextAttributes.attrValues is indexed with the length of currentAttributes.attrValues, so
        /// it must be at least as long.
        /// </summary>
        public void OnGemLevelUp()
        {
            ShakeLabel(currentLevel);
            ShakeLabel(nextLevel);
            ShakeLabel(maxLevel);
            for (int i = 0, imax = currentAttributes.attrValues.Length; i < imax; ++i)
            {
                ShakeLabel(currentAttributes.attrValues[i]);
                ShakeLabel(nextAttributes.attrValues[i]);
            }
            RefreshAllInfos();
        }

        /// <summary>
        /// Switches to a different gem picked from the equipped list, clearing the food. Clicking
        /// the current target does nothing.
        /// </summary>
        private void OnChooseEquipedGem(UIGemStrengthenEquipItem data)
        {
            if (data != null && data.DataItem != null)
            {
                var dataGem = data.DataItem.data as UIGemStrengthenEquipItem.ListItemData;
                if (dataGem != null && dataGem.gem != null && Target.uuid != dataGem.gem.uuid)
                {
                    Target = dataGem.gem;
                    ClearAllFood();
                    RefreshAllInfos();
                }
            }
        }

        /// <summary>
        /// Candidates are unequipped gems other than the target that are exp providers or have
        /// quality at or below min_strength_recommend, sorted by SortGemFood. Slots are filled in
        /// that order until the food gathered is enough for one level.
        /// </summary>
        private void OnAutoAddFoodClicked()
        {
            // 已经满级
            if (Target.Level == Target.MaxLevel) return;
            using (var t = (TempList<DataItemGem>.Alloc()))
            {
                var targetGem = Target;
                var gDict = (Bean<ItemGemMan>.Instance).GetGemEnumerator();
                while (gDict.MoveNext())
                {
                    var gem = (gDict.Current.Value as DataItemGem);
                    if (gem != null && !(Bean<ItemGemMan>.Instance).IsGemEquiped(gem.uuid)
                        && (gem.IsExpProvider() || gem.Quality <= Config.itemgemconst.min_strength_recommend)
                        && gem.uuid != targetGem.uuid)
                    {
                        t.Add(gem);
                    }
                }
                t.Sort(SortMan.SortGemFood);
                if (t.Count == 0)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.strengthen.less.recommend"));
                    return;
                }
                int totalExp = 0;
                for (int i = 0, imax = foodList.Count; i < imax; ++i)
                {
                    // The test runs before adding slot i's gem, so a slot is left empty once the
                    // earlier slots already reach the next level. If two gems are enough for a
                    // level 3 gem to reach 4, slots 0 and 1 are filled and the rest are emptied.
                    if (GemTool.GetExpStrengthLevelTo(targetGem, totalExp) >= targetGem.Level + 1 || i >= t.Count)
                    {
                        SetFoodSlot(null, i);
                    }
                    else
                    {
                        totalExp += GemTool.GetItemExpProvide(t[i]);
                        SetFoodSlot(t[i], i);
                    }
                }
            }

            var cmd = GetCmd<GUIGemStrength.Cmd>();
            RefreshNextState(cmd);
            UpdateExpBar(cmd);

        }

        /// <summary>
        /// Blocks input with fullScreenCollider and schedules the bar, effect and slot animations,
        /// tracking them in strengthenAnimations.
        /// </summary>
        private void PlayStrengthenAnimation()
        {
            fullScreenCollider.SetActiveEx(true);

            strengthenAnimations.Clear();
            DataItemGem gem = this.Target;
            int addLevel = gem.Level - levelBefore;
            // With strengthenTime 3 and a 2-level gain this is 1 + 3/3 = 2. Each level segment
            // uses it as its time value and multiples of it as the last argument, so the segments
            // are staggered one after another.
            float levelAnimationTimeScale = (1 + strengthenTime / (addLevel + 1));
            // 经验条动画
            if (addLevel > 0)
            {
                // The first segment fills from the old fraction to full: expBefore 40 with a need
                // of 100 starts at 0.4. When it finishes, the addition bar is cleared.
                int foodExp = ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, levelBefore);
                var animFill = new SpriteFillAmountAnimation(this.expBarFg, expBefore / foodExp, 1f, levelAnimationTimeScale, 0);
                animFill.AddAnimationListener(new AnimationEventListener()
                {
                    onFinish = (AnimationEvent o) =>
                    {
                        this.expAdditionFg.fillAmount = 0;
                    }
                });
                (Bean<UIMan>.Instance).animationMan.AddAnim(animFill);
                strengthenAnimations.Add(animFill);
                // One full 0-to-1 segment for each further level gained; addLevel 3 adds segments
                // for i = 1 and 2.
                for (int i = 1; i < addLevel; ++i)
                {
                    var animFill2 = new SpriteFillAmountAnimation(this.expBarFg, 0, 1f, levelAnimationTimeScale, levelAnimationTimeScale * i);
                    (Bean<UIMan>.Instance).animationMan.AddAnim(animFill2);
                    strengthenAnimations.Add(animFill2);
                }
                // The last segment grows from 0 to the new fraction. It is skipped when the gem is
                // now at max level.
                if (gem.Level < gem.MaxLevel)
                {
                    int levelExpMax = ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, gem.Level);
                    var animFill3 = new SpriteFillAmountAnimation(this.expBarFg, 0, gem.GemExtra.level_exp / (float)levelExpMax, levelAnimationTimeScale, levelAnimationTimeScale * addLevel);
                    (Bean<UIMan>.Instance).animationMan.AddAnim(animFill3);

                    strengthenAnimations.Add(animFill3);
                }
            }
            // 增加
            else
            {
                // No level gained: one segment from the old fraction to the new one, both measured
                // against the current level's requirement.
                int eLevelExpMax = ItemGemMan.GetItemStrengthExpNeedByLevel(gem.Qualification, gem.Level);
                var animFill = new SpriteFillAmountAnimation(this.expBarFg, expBefore / eLevelExpMax, gem.GemExtra.level_exp / (float)eLevelExpMax, levelAnimationTimeScale, 0);
                (Bean<UIMan>.Instance).animationMan.AddAnim(animFill);
                strengthenAnimations.Add(animFill);
            }
            // 强化动画
            var dummy = new EmptyAnimation(this.strengthenTime - 0.5f);
            dummy.AddAnimationListener(new AnimationEventListener()
            {
                onFinish = (AnimationEvent o) =>
                {
                    strengthEffect1.SetActiveEx(true);
                }
            });
            (Bean<UIMan>.Instance).animationMan.AddAnim(dummy);
            strengthenAnimations.Add(dummy);

            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                if (foodList[i].gem != null)
                {
                    // The copy makes each listener capture its own slot index rather than the
                    // shared loop variable.
                    int targetI = i;
                    var anim = new SpriteFillAmountAnimation(this.strengthenSprite[i], 0, 1, strengthenTime);
                    anim.AddAnimationListener(new AnimationEventListener()
                    {
                        onFinish = (AnimationEvent o) =>
                        {
                            this.strengthenSprite[targetI].fillAmount = 0;
                            successEffect.SetActiveEx(false);
                            // Switching the effect off and then on restarts it.
                            successEffect.SetActiveEx(true);
                            fullScreenCollider.SetActiveEx(false);

                            strengthEffect1.SetActiveEx(false);
                        }
                    });
                    (Bean<UIMan>.Instance).animationMan.AddAnim(anim);
                    strengthenAnimations.Add(anim);
                }
            }
        }

        /// <summary>
        /// Finishes and forgets every tracked animation, hides the effect, empties the slot
        /// sprites, redraws the exp bar from the command and releases the input blocker. Clicking
        /// fullScreenCollider calls it.
        /// </summary>
        private void StopStrengthenAnimation()
        {
            foreach (var o in strengthenAnimations)
            {
                if (o != null)
                    o.Finish();
            }
            strengthenAnimations.Clear();

            strengthEffect1.SetActiveEx(false);
            for (int i = 0, imax = foodList.Count; i < imax; ++i)
            {
                this.strengthenSprite[i].fillAmount = 0;
            }
            UpdateExpBar();
            this.fullScreenCollider.SetActiveEx(false);
        }
        /// <summary>
        /// Holds the animations started by PlayStrengthenAnimation so StopStrengthenAnimation can
        /// finish them.
        /// </summary>
        private HashSet<AnimationBase> strengthenAnimations = new HashSet<AnimationBase>();


        /// <summary>
        /// Maps tutorial aliases to the auto-add button, the strengthen button or the whole window.
        /// Any other alias gives null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnAutoAddFood")
            {
                return btnAutoAddFood;
            }
            else if (buttonAlias == "ClickBtnStrengthen")
            {
                return btnStrength;
            }

            else if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            return null;

        }

        #region Tutorial

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickBtnAutoAddFood")
            {
            }
            else if (buttonAlias == "ClickBtnStrengthen")
            {
            }
        }
        #endregion
        /// <summary>
        /// Level and attribute labels use the dummyPosition anchors. Every other position,
        /// including None, gives Vector3.zero.
        /// </summary>
        protected override Vector3 GetLabelWorldPostion(LabelPosition pos, int index)
        {
            switch (pos)
            {
                case LabelPosition.StrengthenLevel:
                    return dummyPosition[0].position;
                case LabelPosition.StrengthenAttributes:
                    return dummyPosition[1].position;
            }
            return Vector3.zero;
        }

    }
}
