/*
 * Runs a gem compose panel where the player fills a fixed number of candidate slots with gems of
 * one qualification. Gems come from a sorted list of composable, unequipped gems, and
 * auto-recommend can fill the slots too. The filled slots are then committed through ItemGemMan.
 * cachedCandidateDatas holds the slot state and SetCandidateSlot copies it into the parent
 * command, so OnShow can rebuild the slots and list when the panel reopens. Compose checks slot
 * count, bag space and qualification, may confirm returned bonuses, then commits. The success
 * events that ItemGemMan raises play timed effects under a UI lock and open a result window.
 * OnInit must run before OnShow.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA.Game
{
    public class GUIGemComposePanel : GUIView
    {
        /// <summary>
        /// Number of slots a compose consumes, read from config; every loop over candidateSlots,
        /// cachedCandidateDatas and composeDisappearEffects uses it as the bound, so those arrays
        /// need at least this many entries.
        /// </summary>
        public static int ComposeFoodCount
        {
            get
            {
                return Config.itemgemconst.gem_synth_count;
            }
        }

        public UIList candidateList;
        public UIGemOptionalIcon[] candidateSlots;

        public UnityEngine.GameObject btnCompose;
        public UnityEngine.GameObject btnAutoRecommend;

        public UnityEngine.Transform resultDummy;
        public UnityEngine.GameObject[] composeDisappearEffects;

        public UILabel levelRestrict;

        /// <summary>
        /// One entry per slot, created once in OnInit; SetCandidateSlot mutates these entries in
        /// place instead of replacing them.
        /// </summary>
        private List<UIGemOptionalIcon.ItemData> cachedCandidateDatas;

        /// <summary>
        /// Looping glow and one-shot flash for the compose result, cloned under resultDummy by
        /// ResetDestEffect for the current target quality and destroyed in OnHide.
        /// </summary>
        private UnityEngine.GameObject keepShineEff;
        private UnityEngine.GameObject flashEff;
        private GUIGemCompose parent;

        public float gemBreakTimeInterval = 0.5f;
        public float resultFlashTime = 0.8f;

        public UnityEngine.GameObject btnQuickCompose;

        public UILabel composeTips;
        public UnityEngine.GameObject criticalEffect;

        /// <summary>
        /// Target quality whose effects are currently loaded; -1 means none, so the next
        /// ResetDestEffect always reloads.
        /// </summary>
        private int currentQuality = -1;

        /// <summary>
        /// Command reads through parent, so SetCandidateSlot and OnShow only work after this has
        /// stored it.
        /// </summary>
        public void OnInit(GUIGemCompose win)
        {
            cachedCandidateDatas = new List<UIGemOptionalIcon.ItemData>();
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                cachedCandidateDatas.Add(new UIGemOptionalIcon.ItemData()
                {
                    gem = null,
                    OnAddClicked = null,
                    OnEraseClicked = OnEraseCandidateSlot,
                    OnClicked = null,
                });
                candidateSlots[i].SetIconOnly(true);
            }
            UIEventUtils.OnClick(btnAutoRecommend, OnAutoRecommendClicked);
            UIEventUtils.OnClick(btnCompose, OnComposeClicked);
            UIEventUtils.OnClick(btnQuickCompose, this.OnGemQuickComposeClicked);

            parent = win;
        }

        /// <summary>
        /// The parent window's command, which keeps the chosen slot uuids between hide and show.
        /// </summary>
        GUIGemCompose.Cmd Command { get { return parent.Command; } }

        void OnGemQuickComposeClicked()
        {
            // The quick-compose option window opens only when VIPMan reports the privilege open;
            // otherwise nothing happens here.
            bool isOpen = Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.GEM_QUICK_COMPOSE, true);
            if (isOpen)
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIGemComposeOption.Cmd(), null, false);
            }
        }

        /// <summary>
        /// Data behind candidateList; after RefreshCandidateList its order is the SortMan order,
        /// which the early breaks in GetAllCandidateByQualification and GetFirstFitCandidates
        /// depend on.
        /// </summary>
        ListProvider provider = new ListProvider();

        public void OnShow()
        {
            // initEvent stops a second subscription when OnShow runs again without an OnHide in
            // between.
            if (!initEvent)
            {
                Bean<ItemGemMan>.Instance.OnGemComposeSuccess += OnGemComposeSuccess;
                Bean<ItemGemMan>.Instance.OnGemQuickComposeSuccess += OnGemQuickComposeSuccess;
                initEvent = true;
            }
            
            GUIGemCompose.Cmd cmd = Command;
            // Without a command, no slots are restored and the list is not built.
            if (cmd == null) return;

            // Restores each slot from the stored uuids; slots past the end of the stored array are
            // cleared, and every disappear effect is hidden.
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                if (cmd.composeCandidate != null && i < cmd.composeCandidate.Length)
                {
                    DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(cmd.composeCandidate[i]);
                    SetCandidateSlot(gem, i);
                }
                else
                {
                    SetCandidateSlot(null, i);
                }
                
                composeDisappearEffects[i].SetActiveEx(false);
            }
            criticalEffect.SetActiveEx(false);
            // Tips and effects are updated once after all slots are set rather than per slot.
            OnSetCandidate();

            // The list is built after the slots so each row's choosen flag matches the restored
            // slots.
            RefreshCandidateList();

            // Scrolls the list to the first stored candidate so the restored selection is in view.
            if (cmd.composeCandidate != null 
                && cmd.composeCandidate.Length > 0)
            {
                DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(cmd.composeCandidate[0]);
                if(gem != null)
                    ScrollTo(gem);
            }
        }

        /// <summary>
        /// Linear search for the row holding the same uuid; the offset assumes every row has the
        /// height of the first prototype, e.g. row 5 with height 100 scrolls to 500.
        /// </summary>
        void ScrollTo(DataItemGem gem)
        {
            IDataProvider provider = candidateList.GetData();
            if(provider != null)
            {
                for(int i =0, imax = provider.Count; i < imax; ++i)
                {
                    UIGemComposeListItem.ItemData itemData = provider[i] as UIGemComposeListItem.ItemData;
                    if(itemData != null
                        && itemData.gem != null
                        && itemData.gem.uuid == gem.uuid)
                    {
                        candidateList.ScrollTo(i * candidateList.itemProtos[0].Height);
                        break;
                    }
                }
            }
        }

        bool initEvent = false;

        /// <summary>
        /// Unsubscribes and destroys the effect clones; resetting currentQuality makes the next
        /// OnSetCandidate load fresh effects. Slot choices are not cleared and stay in Command.
        /// </summary>
        public void OnHide()
        {
            Bean<ItemGemMan>.Instance.OnGemComposeSuccess -= OnGemComposeSuccess;
            Bean<ItemGemMan>.Instance.OnGemQuickComposeSuccess -= OnGemQuickComposeSuccess;
            initEvent = false;
            
            if (keepShineEff)
            {
                GameObjectUtil.Destroy(keepShineEff);
                keepShineEff = null;
            }

            if (flashEff)
            {
                GameObjectUtil.Destroy(flashEff);
                flashEff = null;
            }

            currentQuality = -1;
        }

        void OnGemComposeSuccess(TaskGemCompose.Result r)
        {
             // The list is rebuilt first so the consumed gems leave it; the animation then empties
             // the slots one by one.
             RefreshCandidateList();
            if (r != null)
            {
                if (r.new_gem_uuids != null)
                {
                    PlayComposeSuccessAnimation(r.new_gem_uuids);
                }
            }
        }

        void OnGemQuickComposeSuccess(List<ConfBonus> r, bool critical)
        {
            // Quick compose does not use the slots, so they are emptied at once.
            ClearCandidateSlots();
            RefreshCandidateList();

            if (critical)
            {
                // Switching off then on restarts the effect even if it is still active from an
                // earlier play.
                criticalEffect.SetActiveEx(false);
                criticalEffect.SetActiveEx(true);

                // On a critical result the bonus window waits 1.5 s with the UI locked while
                // criticalEffect plays; the same key unlocks it.
                Bean<UIMan>.Instance.SetUILocked(true, "compose_effect_show", true);
                Bean<TimeMan>.Instance.AddWaitTimeAction(1.5f, () =>
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIGetBonus.Cmd() { sortedBonus = r });
                    Bean<UIMan>.Instance.SetUILocked(false, "compose_effect_show", true);
                });
            }
            else
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIGetBonus.Cmd() { sortedBonus = r });
            }
            
           
        }

        void ClearCandidateSlots()
        {
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                SetCandidateSlot(null, i);
            }
            OnSetCandidate();
        }

        /// <summary>
        /// Checks run in order: all slots filled, bag space, then the high-qualification warning; a
        /// failing check stops before anything is committed.
        /// </summary>
        void OnComposeClicked()
        {
            if (!CheckCountValidate())
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIShortOfGem.Cmd());
                return;
            }

            if (ItemTool.CheckGemPackageIsFull(false, new CmdID[] { CmdID.CmdGemComposeGroup }, 0))
            {
                return;
            }

            if (CheckQualificationValidate())
            {
                OnQualificationConfirm();
            }
            else
            {
                // Slot 0 is non-null here because CheckCountValidate already passed.
                int quality = cachedCandidateDatas[0].gem.Qualification;
                string msg = Locale.L("ui.gem.compose.qualification.warning",
                    GemTool.GetComposeGemTypeNameFromQualification(quality),
                    GemTool.GetComposeGemTypeNameFromQualification(quality + 1));
                string title = Locale.L("ui.gem.compose.qualification.toohigh.title");
                string composeString = Locale.L("ui.equip.fragment.item.btn.compose");
                string cancelString = Locale.L("ui.common.button.cancel");

                DialogCreator.ShowYesNoMessageOverLockUI(
                    title,
                    msg,
                    composeString,
                    cancelString,
                    param =>
                    {
                        if (param)
                        {
                            OnQualificationConfirm();
                        }
                    });
            }
        }

        /// <summary>
        /// When the slotted gems would return items for their strengthening exp, those items are
        /// shown in a list dialog and the compose is committed only if the player confirms;
        /// otherwise it is committed directly.
        /// </summary>
        void OnQualificationConfirm()
        {
            List<ConfBonus> bonus = GetComposeReturnBonus();
            if (bonus == null || bonus.Count == 0)
            {
                OnComposeDoubleComfirm();
            }
            else
            {
                string title = Locale.L("ui.gem.compose.confirm.title");
                string composeString = Locale.L("ui.equip.fragment.item.btn.compose");
                string cancelString = Locale.L("ui.common.button.cancel");

                UINodeEventListener onNodeFinish = new UINodeEventListener()
                {
                    onNodeFinish = (o) =>
                    {
                        if (o.BoolenParam)
                        {
                            OnComposeDoubleComfirm();
                        }
                    }
                };
                Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(title, composeString, cancelString, bonus, "", null), onNodeFinish);
            }

        }

        /// <summary>
        /// Sums the total strengthening exp of every slotted gem, converts it into return items
        /// through GemTool and merges them through FurnaceMan; returns null when nothing comes
        /// back.
        /// </summary>
        List<ConfBonus> GetComposeReturnBonus()
        {
            int exp = 0;
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                exp += ItemGemMan.GetGemTotalStrengthExp(cachedCandidateDatas[i].gem);
            }

            List<ConfBonus> bonus = GemTool.GetComposeReturnFromExp(exp);
            if (bonus != null && bonus.Count > 0)
            {
                FurnaceMan.MergeGemDogFood(bonus);
                return bonus;
            }

            return null;
        }

        /// <summary>
        /// Sends the slot uuids in slot order; every slot is non-null because OnComposeClicked
        /// checked the count first.
        /// </summary>
        void OnComposeDoubleComfirm()
        {
            using (var cachedUuids = TempList<long>.Alloc())
            {
                for (int i = 0; i < ComposeFoodCount; ++i)
                {
                    cachedUuids.Add(cachedCandidateDatas[i].gem.uuid);
                }
                // ToList copies the uuids out because the TempList is released at the end of the
                // using block.
                Bean<ItemGemMan>.Instance.CommitGemCompose(cachedUuids.ToList());
            }
        }

        bool CheckCountValidate()
        {
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                if (cachedCandidateDatas[i].gem == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false, meaning a warning is needed, when slot 0 is at or above the config
        /// threshold; since all slots share one qualification, slot 0 stands for all. With a
        /// threshold of 5, a qualification-5 gem gives false and shows the dialog.
        /// </summary>
        bool CheckQualificationValidate()
        {
            if (cachedCandidateDatas != null && cachedCandidateDatas.Count > 0)
            {
                if (cachedCandidateDatas[0].gem != null
                    && cachedCandidateDatas[0].gem.Qualification >= Config.itemgemconst.gem_compose_confirm_qualification)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the role-level restriction text, then lists every gem that is composable, not
        /// equipped and below the quality cap (a cap of 0 or less means none), marking rows already
        /// in a slot as choosen. With qualityRestrict 4, qualification 3 is listed and 4 is not.
        /// </summary>
        void RefreshCandidateList()
        {
            using (var itemDatas = TempList<UIGemComposeListItem.ItemData>.Alloc())
            {
                int roleLevelRestrict, qualityRestrict;
                string restrictString = string.Empty;
                if (Bean<ItemGemMan>.Instance.GetRoleLevelComposeRestrict(out roleLevelRestrict, out qualityRestrict, out restrictString))
                {
                    levelRestrict.SetTextEx(restrictString);
                }
                else
                {
                    levelRestrict.SetTextEx(string.Empty);
                }

                var enumerator = Bean<ItemGemMan>.Instance.GetGemEnumerator();
                while (enumerator.MoveNext())
                {
                    DataItemGem gem = enumerator.Current.Value as DataItemGem;
                    if (gem.IsComposeAble()
                        && !Bean<ItemGemMan>.Instance.IsGemEquiped(gem.uuid)
                        && (qualityRestrict <= 0 || gem.Qualification < qualityRestrict))
                    {
                        itemDatas.Add(new UIGemComposeListItem.ItemData()
                        {
                            gem = gem,
                            choosen = cachedCandidateDatas.Exists(d => d.gem != null && d.gem.uuid == gem.uuid),
                            OnIconClick = OnShowCandidateInfo,
                            OnSelect = OnCandidateSelected
                        });
                    }
                }
                itemDatas.Sort(Sort);
                
                // ToList copies the rows because the TempList is released when the using block
                // ends.
                provider.Set(itemDatas.ToList(), null);

                candidateList.SetData(provider, true);
            }
        }

        static int Sort(UIGemComposeListItem.ItemData left, UIGemComposeListItem.ItemData right)
        {
            return SortMan.SortGemComposeList(left.gem, right.gem);
        }

        void OnShowCandidateInfo(UIGemComposeListItem icon)
        {
            var data = (icon.DataItem.data as UIGemComposeListItem.ItemData);
            if (data != null)
            {
                GemTool.OpenGemInfoFromBag(data.gem.uuid);
            }
        }

        /// <summary>
        /// choosen holds the state the row has just switched to: true asks to add the gem to a
        /// slot, false asks to remove it.
        /// </summary>
        void OnCandidateSelected(UIGemComposeListItem icon)
        {
            var itemData = icon.DataItem.data as UIGemComposeListItem.ItemData;
            if (itemData != null)
            {
                if (itemData.choosen)
                {
                    // All slots are full, so the selection is rejected and the row is set back to
                    // unchosen.
                    if (!cachedCandidateDatas.Exists(d => d.gem == null))
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.compose.more.than.max"));
                        itemData.choosen = false;
                        icon.OnItemDataUpdated(icon.DataItem.index, itemData);
                        return;
                    }

                    // Every slotted gem must share one qualification; a gem of another
                    // qualification is rejected the same way.
                    if (cachedCandidateDatas.Exists(d => d.gem != null && d.gem.Qualification != itemData.gem.Qualification))
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.gem.compose.same.quality"));
                        itemData.choosen = false;
                        icon.OnItemDataUpdated(icon.DataItem.index, itemData);
                        return;
                    }

                    // Fills the first empty slot, so gaps left by erased slots are filled before
                    // later slots.
                    for (int i = 0, imax = cachedCandidateDatas.Count; i < imax; ++i)
                    {
                        if (cachedCandidateDatas[i].gem == null)
                        {
                            SetCandidateSlot(itemData.gem, i);
                            break;
                        }
                    }
                }
                else
                {
                    // Empties every slot that holds this gem's uuid.
                    for (int i = 0, imax = cachedCandidateDatas.Count; i < imax; ++i)
                    {
                        if (cachedCandidateDatas[i].gem != null && cachedCandidateDatas[i].gem.uuid == itemData.gem.uuid)
                        {
                            SetCandidateSlot(null, i);
                        }
                    }
                }

                OnSetCandidate();
            }
        }

        /// <summary>
        /// The first filled slot sets the qualification to recommend. With one set, up to a full
        /// set of that qualification is taken from the list. If there are too few, the player is
        /// asked before gems of another qualification are used. With all slots empty, the first
        /// qualification that has a full set is used directly.
        /// </summary>
        void OnAutoRecommendClicked()
        {
            int qualification = 0;
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                if (cachedCandidateDatas[i].gem != null)
                {
                    qualification = cachedCandidateDatas[i].gem.Qualification;
                    break;
                }
            }

            if (qualification > 0)
            {
                // A full result replaces every slot, earlier picks included; those picks can
                // appear in it because the list is not filtered by choosen.
                using (var elements = GetAllCandidateByQualification(qualification, ComposeFoodCount))
                {
                    if (elements.Count < ComposeFoodCount)
                    {
                        using (var others = GetFirstFitCandidates(ComposeFoodCount))
                        {
                            if (others.Count < ComposeFoodCount)
                            {
                                // 如果没有足够的Gem用于合成，提示石头不足
                                Bean<UIMan>.Instance.NavigateShow(new GUIShortOfGem.Cmd());
                            }
                            else
                            {
                                string sure = Locale.L("ui.common.button.sure"),
                                    cancel = Locale.L("ui.common.button.cancel"),
                                    info = Locale.L("ui.gem.compose.recommend.other.gem");
                                Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI(string.Empty, info, sure, cancel, OnConfirmRecommendAnyGem);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ComposeFoodCount; ++i)
                        {
                            SetCandidateSlot(elements[i].gem, i);
                        }
                        OnSetCandidate();
                        RefreshCandidateListSelectState();
                    }
                }
            }
            else
            {
                using (var elements = GetFirstFitCandidates(ComposeFoodCount))
                {
                    if (elements.Count < ComposeFoodCount)
                    {
                        // 如果没有足够的Gem用于合成，提示石头不足
                        Bean<UIMan>.Instance.NavigateShow(new GUIShortOfGem.Cmd());
                    }
                    else
                    {
                        OnConfirmRecommendAnyGem(true);
                    }
                }
            }
        }

        /// <summary>
        /// Re-syncs every row's choosen flag with the slots and redraws the rows for which ItemAt
        /// returns an item.
        /// </summary>
        void RefreshCandidateListSelectState()
        {
            for (int i = 0, imax = provider.Count; i < imax; ++i)
            {
                UIGemComposeListItem.ItemData data = provider[i] as UIGemComposeListItem.ItemData;
                if (data != null)
                {
                    data.choosen = cachedCandidateDatas.Exists(x => x.gem.uuid == data.gem.uuid);
                    var uiItem = candidateList.ItemAt(i);
                    if (uiItem != null)
                    {
                        uiItem.OnItemDataUpdated(i, data);
                    }
                }
            }
        }

        /// <summary>
        /// Fills all slots from GetFirstFitCandidates; both callers reach this only after that
        /// search found a full set.
        /// </summary>
        public void OnConfirmRecommendAnyGem(bool confirmed)
        {
            if (confirmed)
            {
                using (var elements = GetFirstFitCandidates(ComposeFoodCount))
                {
                    for (int i = 0; i < ComposeFoodCount; ++i)
                    {
                        SetCandidateSlot(elements[i].gem, i);
                    }
                    OnSetCandidate();
                    RefreshCandidateListSelectState();
                }
            }

        }

        /// <summary>
        /// Walks the list in sort order, collecting up to maxLength gems of exactly this
        /// qualification; it stops at the first higher qualification, relying on ascending
        /// qualification order.
        /// </summary>
        TempList<UIGemComposeListItem.ItemData> GetAllCandidateByQualification(int qualification, int maxLength)
        {
            TempList<UIGemComposeListItem.ItemData> ret = TempList<UIGemComposeListItem.ItemData>.Alloc();
            for (int i = 0, imax = provider.Count; i < imax; ++i)
            {
                UIGemComposeListItem.ItemData data = provider[i] as UIGemComposeListItem.ItemData;
                if (data == null || data.gem == null)
                {
                    continue;
                }

                if (data.gem.Qualification == qualification)
                {
                    ret.Add(data);
                    if (ret.Count >= maxLength)
                    {
                        break;
                    }
                }
                else if (data.gem.Qualification > qualification)
                {
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the first qualification in list order with maxLength gems. For qualifications
        /// [1,2,2,2,3] and maxLength 3: takes 1, then the higher 2 clears it and starts over, two
        /// more 2s reach 3 and it returns the three 2s. If no group fills, the last group is
        /// returned short, and callers check Count.
        /// </summary>
        TempList<UIGemComposeListItem.ItemData> GetFirstFitCandidates(int maxLength)
        {
            TempList<UIGemComposeListItem.ItemData> ret = TempList<UIGemComposeListItem.ItemData>.Alloc();
            int curQualification = -1;
            for (int i = 0, imax = provider.Count; i < imax; ++i)
            {
                UIGemComposeListItem.ItemData data = provider[i] as UIGemComposeListItem.ItemData;
                if (data == null || data.gem == null)
                {
                    continue;
                }

                if (curQualification == -1)
                    curQualification = data.gem.Qualification;

                if (data.gem.Qualification == curQualification)
                {
                    ret.Add(data);
                    if (maxLength <= ret.Count)
                    {
                        break;
                    }
                }
                else if (data.gem.Qualification > curQualification)
                {
                    ret.Clear();
                    ret.Add(data);
                    curQualification = data.gem.Qualification;
                }
            }
            return ret;
        }

        /// <summary>
        /// Clears the choosen flag of the list row with the erased gem's uuid and redraws it, then
        /// empties the slot at the index the icon passes.
        /// </summary>
        void OnEraseCandidateSlot(UIGemOptionalIcon candidateIcon, int index)
        {
            UIGemOptionalIcon.ItemData data = candidateIcon.DataItem.data as UIGemOptionalIcon.ItemData;
            if (data != null && data.gem != null)
            {
                for (int i = 0, imax = provider.Count; i < imax; ++i)
                {
                    if (provider[i] != null)
                    {
                        UIGemComposeListItem.ItemData composeData =
                        provider[i] as UIGemComposeListItem.ItemData;
                        if (composeData != null
                            && composeData.gem != null
                            && composeData.gem.uuid == data.gem.uuid)
                        {
                            composeData.choosen = false;
                            var uiItem = candidateList.ItemAt(i);
                            if (uiItem != null)
                                uiItem.OnItemDataUpdated(i, composeData);
                            break;
                        }
                    }
                }
                SetCandidateSlot(null, index);
                OnSetCandidate();
            }
        }

        /// <summary>
        /// The only writer of slot state: sets gem and the add/erase toggles, redraws the slot icon
        /// and stores the uuid, or 0 when empty, in Command. An index outside the slot range is
        /// ignored.
        /// </summary>
        void SetCandidateSlot(DataItemGem gem, int index)
        {
            if (index >= 0 && index < ComposeFoodCount)
            {
                var icon = candidateSlots[index];
                if (gem != null)
                {
                    cachedCandidateDatas[index].gem = gem;
                    cachedCandidateDatas[index].showAdd = false;
                    cachedCandidateDatas[index].showErase = true;
                }
                else
                {
                    cachedCandidateDatas[index].gem = null;
                    cachedCandidateDatas[index].showAdd = true;
                    cachedCandidateDatas[index].showErase = false;
                }

                icon.OnItemDataUpdated(index, cachedCandidateDatas[index]);
                Command.SetComposeSlot(index, gem != null ? gem.uuid : 0);
            }
        }

        public void OnSetCandidate()
        {
            // The qualification comes from the first filled slot; with none filled it stays -1 and
            // the default tip is shown with the glow hidden.
            int qualification = -1;
            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                if (cachedCandidateDatas[i].gem != null)
                {
                    qualification = cachedCandidateDatas[i].gem.Qualification;
                    break;
                }
            }

            if (qualification > 0)
            {
                // The tip names the slotted gem type and the type one qualification above, which
                // the compose produces.
                string tipString = Locale.L("gem.compose.select", 
                    GemTool.GetComposeGemTypeNameFromQualification(qualification), 
                    GemTool.GetComposeGemTypeNameFromQualification(qualification + 1));
                composeTips.SetTextEx(tipString);

                ResetDestEffect(qualification);

                keepShineEff.SetActiveEx(true);
            }
            else
            {
                composeTips.SetTextEx(Locale.L("gem.compose.no.select"));
                keepShineEff.SetActiveEx(false);
            }
            // The flash is always hidden here; only the success animation plays it.
            flashEff.SetActiveEx(false);
        }

        /// <summary>
        /// Target quality is qualification + 1, and effects reload only when it changes, e.g.
        /// slotting a 3 then another 3 loads the quality-4 effects once.
        /// </summary>
        private void ResetDestEffect(int quality)
        {
            quality++;

            if (currentQuality == quality)
                return;

            currentQuality = quality;

            if(keepShineEff)
                GameObjectUtil.Destroy(keepShineEff);
            if(flashEff)
                GameObjectUtil.Destroy(flashEff);

            ConfGemComposeEffect confEffect = Config.itemgemconst.GetComposeEffect(quality);
            if (confEffect != null)
            {
                keepShineEff = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(confEffect.keep_shine_effect);
                flashEff = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(confEffect.flash_effect);
            }
            if (keepShineEff)
                GameObjectUtil.SetParent(keepShineEff, resultDummy, false);
            if (flashEff)
                GameObjectUtil.SetParent(flashEff, resultDummy, false);
        }


        /// <summary>
        /// Slot i breaks at i × gemBreakTimeInterval; once all have broken, the glow stops and the
        /// flash plays, then the result window opens resultFlashTime later, 1.5 s more when
        /// critical. With 3 slots and defaults: breaks at 0, 0.5 and 1.0 s, flash at 1.5 s, result
        /// at 2.3 s (3.8 s if critical).
        /// </summary>
        void PlayComposeSuccessAnimation(List<long> uuid)
        {
            Bean<UIMan>.Instance.SetUILocked(true, "gem_compose_anim", true);

            for (int i = 0; i < ComposeFoodCount; ++i)
            {
                // A copy per iteration so each delayed action uses its own slot index rather than
                // the shared loop variable.
                int index = i;
                Bean<TimeMan>.Instance.AddWaitTimeAction(i * gemBreakTimeInterval, () =>
                {
                    composeDisappearEffects[index].SetActiveEx(false);
                    composeDisappearEffects[index].SetActiveEx(true);
                    SetCandidateSlot(null, index);
                });
            }

            Bean<TimeMan>.Instance.AddWaitTimeAction(gemBreakTimeInterval * ComposeFoodCount, () =>
            {
                if (keepShineEff)
                    keepShineEff.SetActiveEx(false);
                if (flashEff)
                {
                    flashEff.SetActiveEx(false);
                    flashEff.SetActiveEx(true);
                }

                // More than one new gem is treated as a critical compose, both here and when
                // picking the result window.
                if (uuid.Count > 1)
                {
                    criticalEffect.SetActiveEx(false);
                    criticalEffect.SetActiveEx(true);
                }
            });

            float totalTime = gemBreakTimeInterval * ComposeFoodCount + resultFlashTime;
            if (uuid.Count > 1)
                totalTime += 1.5f;

            Bean<TimeMan>.Instance.AddWaitTimeAction(totalTime, () =>
            {
                if (uuid.Count == 1)
                {
                    DataItemGem gem = Bean<ItemGemMan>.Instance.GetDataItemGem(uuid[0]);
                    if (gem != null)
                    {
                        Bean<UIMan>.Instance.NavigateShow(new GUIGemLotteryResult.CmdAward() { gem = gem });
                    }
                }
                else if (uuid.Count > 1)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIGemComposeCriticalResult.Cmd(uuid));
                }
                // Unlocks with the same key that locked the UI at the start of the animation.
                Bean<UIMan>.Instance.SetUILocked(false, "gem_compose_anim", true);
            });
        }
    }
}
