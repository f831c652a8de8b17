/*
 * Drives the furnace window, where the player picks a resolve or reborn capability on the left,
 * checks materials in a list, and confirms so that FurnaceMan commits the operation. The opening
 * command's type decides whether resolve or reborn capabilities are listed, and its curCapability
 * records the active one. Switching capability rebuilds listdata, the shared list of checkable
 * entries that the material list, the resolve slots and the single reborn slot all index into.
 * Checking an entry routes through OnToggleValueChanged to a mode-specific handler that fills
 * slotToListIndex or slotRebornToListIndex and shows icons and cost. Confirming computes the
 * returned bonuses and fills uuids, shows an optional warning and then a bonus dialog, and on
 * acceptance commits uuids; FurnaceMan's completion events then uncheck everything, replay an
 * effect and rebuild the list, while LuaItem capabilities hand listing, cost, auto-selection and
 * confirmation to Lua functions under FF.FurnaceMan.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA;
    using CALTAVIA.Unity;
    using UnityEngine;
    using Unique;
    using System.Collections.Generic;
    using System;
    using System.Linq;

    public class GUIFurnace : GUIWindow
    {
        /// <summary>
        /// Command that opens the window. curCapability holds the active capability:
        /// PrepareCapabilityData fills it with the first capability of the group when it is null,
        /// and ChangeOption overwrites it on each switch.
        /// </summary>
        public class CmdFurnace : CmdBase
        {
            public ConfFurnaceCapability curCapability = null;


            public CmdFurnace(CmdID id) : base(id) { }

            /// <summary>
            /// Scans every ConfFurnaceCapability config entry and keeps the first one, in the
            /// dictionary's enumeration order, whose capability enum equals the argument. Null
            /// entries are skipped, and when nothing matches curCapability becomes null, which
            /// PrepareCapabilityData later replaces with the first capability of the window's
            /// group.
            /// </summary>
            public void SetOption(FurnaceCapability capability)
            {
                IEnumerator<ConfFurnaceCapability> enu = Config.ReadFullDict<ConfFurnaceCapability>().Values.GetEnumerator();

                while (enu.MoveNext())
                {
                    if (enu.Current != null && capability == enu.Current.capability)
                    {
                        this.curCapability = enu.Current;
                        return;
                    }
                }
                this.curCapability = null;
            }
        }

        /// <summary>
        /// Currency command variant; constructing it presets the currency widget layout to
        /// GUICommonCurrency's default.
        /// </summary>
        public class CmdFurnaceCurrency : GUICommonCurrency.Cmd
        {
            public CmdFurnaceCurrency(CmdID id) : base(id)
            {
                this.info = GUICommonCurrency.LayoutDefault;
            }
        }

        /// <summary>
        /// Opening the window with this command type lists only capabilities flagged isReborn;
        /// PrepareCapabilityData and RefreshRedDot test for it with an is-check.
        /// </summary>
        public class CmdFurnaceReborn : CmdFurnace
        {
            public CmdFurnaceReborn() : base(CmdID.CmdFurnaceReborn) { }
        }

        /// <summary>
        /// The resolve counterpart: any CmdFurnace that is not a CmdFurnaceReborn lists the
        /// capabilities whose isReborn is false.
        /// </summary>
        public class CmdFurnaceResolve : CmdFurnace
        {
            public CmdFurnaceResolve() : base(CmdID.CmdFurnaceResolve) { }
        }

        public class CmdFurnaceResolveCurrency : CmdFurnaceCurrency
        {
            public CmdFurnaceResolveCurrency() : base(CmdID.CmdFurnaceResolveCurrency) { }
        }

        public class CmdFurnaceRebornCurrency : CmdFurnaceCurrency
        {
            public CmdFurnaceRebornCurrency() : base(CmdID.CmdFurnaceRebornCurrency) { }
        }

        /// <summary>
        /// Left-hand list of the current group's capabilities; its data is capabilitydata wrapped
        /// in a single-select provider.
        /// </summary>
        public UIListView capabilityList;
        public Collider autoSelectBtn;
        public Collider resolveBtn;

        /// <summary>
        /// Scroll list of checkable materials; it displays listdata through listProvider, and its
        /// item indices are the values stored in slotToListIndex and slotRebornToListIndex.
        /// </summary>
        public UIList materialList;

        /// <summary>
        /// Resolve slots, visible only for non-reborn capabilities; slot i's icon reflects
        /// slotToListIndex[i], and clicking a filled slot unchecks its item.
        /// </summary>
        public Transform[] slots;
        /// <summary>
        /// Single slot used by reborn capabilities, addressed in the icon code by passing
        /// rebornindex instead of a slot index.
        /// </summary>
        public Transform slotForReborn;

        public UILabel labelResolveBtn;

        public Transform cashTipRoot;
        public UIUnifiedIcon costIcon;

        public Transform currencyRoot;
        public UIUnifiedIcon currencyIcon;

        public GameObject tutorialBg;

        /// <summary>
        /// Index 0 is the burn effect played after a resolve, index 1 the effect played after a
        /// reborn; ResetGfx deactivates all of them on show.
        /// </summary>
        public GameObject[] gfxes;

        /// <summary>
        /// Slot index meaning the reborn slot: ShowMaterialIcon and ClearMaterialIcon pick
        /// slotForReborn when given this -1 instead of an entry of slots.
        /// </summary>
        private readonly int rebornindex = -1;


        public Collider shopBtn;
        public UIUnifiedIcon shopIcon;
        public UILabel shopName;

        public UILabel labelWarning;

        public GameObject resolveCenterGfxRoot;


        /// <summary>
        /// Auto-select option loaded from SettingsMan in OnInit and written back when the settings
        /// dialog returns a value.
        /// </summary>
        private GUIFurnaceSetting.Option optSetting;


        // 合并相同类型的bonus
        private System.Collections.Generic.List<ConfBonus> mergedBonuses;


        /// <summary>
        /// Cost of the currently selected reborn item, set only through ShowCostLabel; the reborn
        /// confirm handlers check it with CostOrConditionCheckTool before committing.
        /// </summary>
        private ConfCost reborncost;

        /// <summary>
        /// Both listeners are recreated in OnInit with their click callbacks; OnShow adds them to
        /// the lists and OnHide removes the same instances, so they must stay unchanged between the
        /// two.
        /// </summary>
        private ListEventListener materialListEventListener = new ListEventListener();
        private ListEventListener capabilityListEventListener = new ListEventListener();

        /// <summary>
        /// Ids handed to FurnaceMan's Commit calls. They are filled while ShowConfirmDialog
        /// computes bonuses and read by the OnDialog...Ok handlers, so they carry the selection the
        /// dialog was built for; reborn handlers use only uuids[0].
        /// </summary>
        private List<long> uuids = new List<long>();

        /// <summary>
        /// Capability last applied by ChangeOption; a repeated click on it returns early, and
        /// OnHide nulls it so the next show applies the capability again.
        /// </summary>
        private ConfFurnaceCapability lastCapability = null;
        /// <summary>
        /// Entries of the material list, rebuilt by each RefreshList method. Each entry's isChecked
        /// is the check state the list draws, and the slot mappings hold indices into this list, so
        /// they no longer match once it is rebuilt.
        /// </summary>
        private List<FurnaceMan.Data> listdata = new List<FurnaceMan.Data>();
        private UILayoutViewSingleSelectableDataProvider capabilityListProvider; // provider of left ConfFurnaceCapability list
        /// <summary>
        /// One provider reused for every capability; Set swaps in listdata before
        /// materialList.SetData.
        /// </summary>
        private ListProvider listProvider = new ListProvider();
        /// <summary>
        /// Capabilities of the current group, filtered from FurnaceMan.Capabilities in
        /// PrepareCapabilityData.
        /// </summary>
        private System.Collections.Generic.List<ConfFurnaceCapability> capabilitydata = new System.Collections.Generic.List<ConfFurnaceCapability>();

        private int[] slotToListIndex = new int[5]; // 每个选中slot在materialList的index
        private int slotRebornToListIndex = -1; // rebornslot在materialList的index


        /// <summary>
        /// Runs before any show: binds the list click callbacks and loads the saved auto-select
        /// option, stored as an int and cast to the enum.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            this.materialListEventListener = new ListEventListener { onClickItem = this.OnClickListItem };
            this.capabilityListEventListener = new ListEventListener { onClickItem = this.OnClickCapabilityListItem };

            this.optSetting = (GUIFurnaceSetting.Option)Bean<SettingsMan>.Instance.FurnaceSettingOption;
        }

        protected override void OnShow()
        {
            // 初始化slot to listindex都为-1
            for (int i = 0; i < this.slotToListIndex.Length; i++)
                this.slotToListIndex[i] = -1;

            // Dropping the equipment grading cache here makes RefreshListEquipReborn compute
            // equipment scores afresh on its first run in this show, so changes made while the
            // window was closed are reflected.
            FurnaceMan.ClearEquipmentGradingCache();

            // Hides every effect so none left active by the previous show keeps playing.
            this.ResetGfx();

            this.materialList.AddEventListener(this.materialListEventListener);
            this.capabilityList.AddEventListener(this.capabilityListEventListener);

            // Each handler subscribed here is unsubscribed in OnHide in matching form; adding one
            // on only one side leaves it attached across shows. TopArenaMan's OnResolveHeroes is
            // also attached to hero resolve while the window is open.
            FurnaceMan f = Bean<FurnaceMan>.Instance;
            f.OnHeroReborn += this.OnHeroReborn;
            f.OnHeroResolve += this.OnHeroResolve;
            f.OnEquipmentDec += this.OnEquipmentDec;
            f.OnTreasureReborn += this.OnTreasureReborn;
            f.OnFragmentResolve += this.OnFragmentResolve;
            f.OnGemReborn += this.OnGemReborn;
            f.OnEquipmentReborn += this.OnEquipmentReborn;
            f.OnLuaItemProcessOver += this.OnLuaItemProcess;

            f.OnHeroResolve += Bean<TopArenaMan>.Instance.OnResolveHeroes;

            // Click bindings made here are reset in OnHide, so each show binds its handlers once.
            UIEventUtils.OnClick(this.autoSelectBtn, this.OnAutoSelect);
            UIEventUtils.OnClick(this.resolveBtn, this.OnBtnResolve);
            UIEventUtils.OnClick(shopBtn, this.OnGotoShop);

            // index = slot 
            for (int i = 0; i < this.slots.Length; i++)
            {
                // Copying i into j gives each lambda its own value; a for-loop variable is shared,
                // so capturing i directly would make every slot report the final index.
                int j = i;
                UIEventUtils.OnClick(this.slots[i], () => { this.OnClickSlot(j); });
            }

            UIEventUtils.OnClick(this.slotForReborn, this.OnClickSlotForReborn);

            // Must run before ChangeOption: it fills cmd.curCapability with the first capability
            // of the group when none was given, and ChangeOption then applies it to build the
            // material list.
            this.PrepareCapabilityData();

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd != null)
            {
                // lastCapability was cleared by OnHide, so the equality check in ChangeOption does
                // not skip this call and the material list is rebuilt for the current capability.
                this.ChangeOption(cmd.curCapability, true);
            }

            this.RefreshRedDot();


            // The tutorial check is deferred by 0.1 seconds through TimeMan; the trigger chosen
            // depends on whether the opening capability is a reborn or a decompose one.
            if (cmd != null && cmd.curCapability != null)
            {
                if (cmd.curCapability.isReborn)
                {
                    Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                    {
                        Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FURNACE_REBORN);
                    });
                }
                else
                {
                    Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
                    {
                        Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FURNACE_DECOMPOSE);
                    });
                }
            }
        }

        /// <summary>
        /// Undoes OnShow: removes the list listeners, event subscriptions and click bindings,
        /// clears the slot icons, and resets lastCapability and the reborn slot index;
        /// slotToListIndex is reset in OnShow instead.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();

            this.materialList.RemoveEventListener(this.materialListEventListener);
            this.capabilityList.RemoveEventListener(this.capabilityListEventListener);

            FurnaceMan f = Bean<FurnaceMan>.Instance;
            f.OnHeroReborn -= this.OnHeroReborn;
            f.OnHeroResolve -= this.OnHeroResolve;
            f.OnEquipmentDec -= this.OnEquipmentDec;
            f.OnTreasureReborn -= this.OnTreasureReborn;
            f.OnFragmentResolve -= this.OnFragmentResolve;
            f.OnGemReborn -= this.OnGemReborn;
            f.OnEquipmentReborn -= this.OnEquipmentReborn;
            f.OnLuaItemProcessOver -= this.OnLuaItemProcess;
            f.OnHeroResolve -= Bean<TopArenaMan>.Instance.OnResolveHeroes;

            UIEventUtils.ResetOnClick(this.autoSelectBtn);
            UIEventUtils.ResetOnClick(this.resolveBtn);
            UIEventUtils.ResetOnClick(shopBtn);
            UIEventUtils.ResetOnClick(this.slotForReborn);
            for (int i = 0; i < this.slots.Length; i++)
            {
                UIEventUtils.ResetOnClick(this.slots[i]);
            }

            this.ClearAllMaterialIcon();

            this.lastCapability = null;
            this.slotRebornToListIndex = -1;
        }

        /// <summary>
        /// Keeps the capabilities whose isReborn equals whether the command is a CmdFurnaceReborn;
        /// with no command nothing is kept. newIndex, passed to the provider as the selected index,
        /// is the position of cmd.curCapability found by IsEqual.
        /// </summary>
        private void PrepareCapabilityData()
        {
            this.capabilitydata.Clear();

            List<ConfFurnaceCapability> confCapabilities = Bean<FurnaceMan>.Instance.Capabilities;
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            for (int i = 0; i < confCapabilities.Count; i++)
            {
                if (confCapabilities[i] == null)
                    continue;
                if (cmd != null && (cmd is CmdFurnaceReborn) == confCapabilities[i].isReborn)
                    this.capabilitydata.Add(confCapabilities[i]);
            }

            int newIndex = 0;

            if (cmd != null)
            {
                if (cmd.curCapability == null)
                {
                    // Defaults to the first capability of the group, which expects capabilitydata
                    // to hold at least one entry.
                    cmd.curCapability = this.capabilitydata[0];
                }

                // FindIndex yields -1 when the command's capability is not in this group, and that
                // -1 is handed to the provider as the selection.
                newIndex = this.capabilitydata.FindIndex(o => o.IsEqual(cmd.curCapability));
            }

            this.capabilityListProvider = new UILayoutViewSingleSelectableDataProvider(this.capabilitydata, newIndex, false);
            this.capabilityList.SetData(this.capabilityListProvider, true, true);
        }

        /// <summary>
        /// Ignores a capability equal to lastCapability. Otherwise it unchecks the current
        /// selection, records the new capability in lastCapability and the command, then rebuilds
        /// the list and controls for it.
        /// </summary>
        private void ChangeOption(ConfFurnaceCapability newCapability, bool onShow = false)
        {
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd != null)
            {
                if (this.lastCapability != null && this.lastCapability.IsEqual(newCapability))
                    return;

                this.lastCapability = newCapability;
                // Must precede ChangeSubOptionList: ResetToggleChecked clears icons and slot
                // mappings using the old listdata indices, which the refresh below discards.
                this.ResetToggleChecked();
                cmd.curCapability = newCapability;
                this.ChangeSubOptionList(newCapability);
            }
        }

        /// <summary>
        /// Rebuilds listdata for the capability, then sets visibility: resolve slots and the centre
        /// effect for non-reborn capabilities, the reborn slot for reborn ones, and auto-select per
        /// autoSelectable. Button label, currency, shop button and warning text all come from the
        /// capability config.
        /// </summary>
        private void ChangeSubOptionList(ConfFurnaceCapability confcapability)
        {
            switch (confcapability.capability)
            {
                case FurnaceCapability.HeroResolve:
                    this.RefreshListHero(false);
                    break;
                case FurnaceCapability.HeroReborn:
                    this.RefreshListHero(true);
                    break;
                case FurnaceCapability.EquipResolve:
                    this.RefreshListEquipResolve();
                    break;
                case FurnaceCapability.TreasureReborn:
                    this.RefreshListTreasure(false);
                    break;
                case FurnaceCapability.FragmentResolve:
                    this.RefreshListFragment();
                    break;
                case FurnaceCapability.GemReborn:
                    this.RefreshListGem();
                    break;
                case FurnaceCapability.EquipReborn:
                    this.RefreshListEquipReborn();
                    break;
                case FurnaceCapability.LuaItem:
                    this.RefreshLuaItem(confcapability);
                    break;
            }

            // The cost tip starts hidden; it reappears only when a reborn item is selected and
            // ShowCostLabel receives a non-null cost.
            this.cashTipRoot.SetActiveEx(false);

            for (int i = 0; i < this.slots.Length; i++)
            {
                this.slots[i].gameObject.SetActiveEx(confcapability.isReborn == false);
            }
            resolveCenterGfxRoot.SetActiveEx(confcapability.isReborn == false);


            this.slotForReborn.gameObject.SetActiveEx(confcapability.isReborn == true);
            autoSelectBtn.gameObject.SetActiveEx(confcapability.autoSelectable);

            // 不可立刻读表，因为很多文本是临时生成的
            this.labelResolveBtn.SetTextEx(Locale.L(confcapability.labelResolve));

            this.RefreshCurrency(confcapability.currencyType, confcapability.substituteCurrencyId);

            // The shop button shows only when the capability has a shopBg sprite; the same icon
            // carries the localized shopName.
            if (Unique.ExtendedString.IsNullOrEmpty(confcapability.shopBg))
            {
                shopBtn.gameObject.SetActiveEx(false);
            }
            else
            {
                shopBtn.gameObject.SetActiveEx(true);

                shopIcon.ShowIconSprite(confcapability.shopBg).SetName( Locale.L(confcapability.shopName));
            }

            // Warning text is optional per capability; an empty or null key hides the label.
            var notenough = confcapability.labelwarninginfo;
            if (!ExtendedString.IsNullOrEmpty(notenough))
            {
                this.labelWarning.gameObject.SetActiveEx(true);
                this.labelWarning.SetTextEx(Locale.L(notenough));
            }
            else
            {
                this.labelWarning.gameObject.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Hides the currency widget for GOODS_NONE. A type that CurrencyMan has no ConfCurrency
        /// for is handed, with the substitute id, to the Lua RefreshCurrency function; otherwise
        /// the icon shows the currency with a label built from its name and current count.
        /// </summary>
        private void RefreshCurrency(EGoodsType currency_type, int substituteCurrencyId)
        {
            this.currencyRoot.SetActiveEx(currency_type != 0);

            if (currency_type == EGoodsType.GOODS_NONE) return;

            ConfCurrency c = Bean<CurrencyMan>.Instance.GetCurrencyConfig(currency_type);

            if (c == null)
            {
                this.CallLua("RefreshCurrency", currency_type, substituteCurrencyId);
                return;
            }

            this.currencyIcon.Params.OnlyMain = true;
            this.currencyIcon.Show(c).SetName( Locale.L("ui.furnace.currency", Bean<CurrencyMan>.Instance.GetCurrencyName(currency_type), Bean<CurrencyMan>.Instance.GetCurrencyCount(currency_type)));
            
        }

        /// <summary>
        /// Copies every hero that HeroMan reports as furnace-eligible for the given mode into a
        /// fresh unchecked entry; the TempList is disposed by the using block once copied.
        /// </summary>
        private void RefreshListHero(bool reborn)
        {
            using (TempList<DataHero> t = Bean<HeroMan>.Instance.GetAllHeroesCanBeFurnaced(reborn))
            {
                this.listdata.Clear();
                foreach (DataHero hero in t)
                {
                    this.listdata.Add(new FurnaceMan.Data { isChecked = false, data = hero });
                }
            }

            // Set hands the new listdata to the provider before SetData, so the list shows the new
            // entries with every check cleared.
            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        /// <summary>
        /// Lists hero-material items from the main pack, sorted by SortMan's fragment comparer,
        /// keeping fragments whose quality is at most the capability's invisible_quality. A
        /// threshold of zero or below keeps every quality; for example, a threshold of 4 keeps
        /// qualities 1 to 4 and drops 5.
        /// </summary>
        private void RefreshListFragment()
        {
            List<DataBagSlot> frags = Bean<ItemMan>.Instance.GetPageCells(BagType.MAIN_PACK, ConfItem.Type.ITEM_TYPE_HERO_MATERIAL);

            frags.Sort(Bean<SortMan>.Instance.HeroFragmentsResolveComp);

            this.listdata.Clear();
            int quality = Bean<FurnaceMan>.Instance.GetConfCapability(FurnaceCapability.FragmentResolve).invisible_quality;
            for (int i = 0; i < frags.Count; i++)
            {
                DataItemHeroFragment frag = frags[i].dataItem as DataItemHeroFragment;
                // Cells whose item is not a DataItemHeroFragment give null here and are skipped.
                if (frag != null && (frag.ConfFragment.quality <= quality || quality <= 0))
                {
                    this.listdata.Add(new FurnaceMan.Data { isChecked = false, data = frag });
                }
            }

            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        /// <summary>
        /// Lists gem-pack items sorted by GemRebornComp, keeping only gems that are not equipped,
        /// are not exp providers and have a level above 1, so a level-1 gem never appears.
        /// </summary>
        private void RefreshListGem()
        {
            
            using (TempList<DataBagSlot> t = Bean<ItemMan>.Instance.GetPageCells(BagType.GEM_PACK))
            {
                this.listdata.Clear();

                t.Sort(SortMan.GemRebornComp);

                for (int i = 0; i < t.Count; i++)
                {
                    DataItemGem g = t[i].dataItem as DataItemGem;
                    if (g != null && !Bean<ItemGemMan>.Instance.IsGemEquiped(g.uuid) && !g.IsExpProvider() && g.Level > 1)
                    {
                        this.listdata.Add(new FurnaceMan.Data { isChecked = false, data = g });
                    }
                }
            }
            

            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        /// <summary>
        /// Lists equipment-pack items in the ascending comparer's order, leaving out any equipped
        /// on a hero. Each item is cast straight to DataItemEquipment, so the pack is expected to
        /// hold only equipment.
        /// </summary>
        private void RefreshListEquipResolve()
        {
            using (TempList<DataBagSlot> t = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
            {
                this.listdata.Clear();

                t.Sort(Bean<SortMan>.Instance.EquipmentsCompNormalAsend);

                for (int i = 0; i < t.Count; i++)
                {
                    DataItemEquipment e = (DataItemEquipment)t[i].dataItem;
                    if (!EquipmentTool.IsEquippedOnAnyHero(e.uuid))
                    {
                        this.listdata.Add(new FurnaceMan.Data { isChecked = false, data = e });
                    }
                }
            }

            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        /// <summary>
        /// Works in three steps: fill the grading cache with every pack item's score when it is
        /// empty, sort with EquipmentsRebornSort, then filter. OnShow clears the cache, so scores
        /// are computed on the first reborn refresh of each show.
        /// </summary>
        private void RefreshListEquipReborn()
        {
            using (TempList<DataBagSlot> t = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
            {
                this.listdata.Clear();

                if (FurnaceMan.IsEquipmentGradingCached() == false)
                {
                    for (int i = 0; i < t.Count; i++)
                    {
                        // Each score is stored under the item's uuid in FurnaceMan's static
                        // grading cache.
                        FurnaceMan.AddEquipmentGradingCache(t[i].dataItem.uuid, Bean<WearablesGradingMan>.Instance.CalcEquipmentScore((DataItemEquipment)t[i].dataItem));
                    }
                }


                t.Sort(FurnaceMan.EquipmentsRebornSort);


                for (int i = 0; i < t.Count; ++i)
                {
                    var data = (DataItemEquipment)t[i].dataItem;

                    // 大于这个品质不可炼丹。
                    if (data.Quality >= Config.furnaceconst.equipmentRebornForbiddenQuality)
                        continue;

                    if (!EquipmentTool.IsEquippedOnAnyHero(data.uuid))
                    {
                        // Example with a visible threshold of 3 and a forbidden quality of 6: an
                        // unequipped quality-4 item is listed, a quality-3 item only if
                        // HasAnyImprovedDoneToEquip is true, and a quality-6 item was already
                        // skipped above.
                        if (Bean<EquipmentMan>.Instance.HasAnyImprovedDoneToEquip(data)
                            || data.Quality > Config.furnaceconst.equipmentRebornVisibleQualityThreshold)
                        {
                            this.listdata.Add(new FurnaceMan.Data { isChecked = false, data = data });
                        }
                    }
                }
                    
            }

            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        /// <summary>
        /// Lists treasure-pack treasures that TreasureMan allows to be reborn, then sorts the
        /// entries with TreasureCompareNormal; the sort is applied to listdata after filtering
        /// rather than to the bag cells.
        /// </summary>
        private void RefreshListTreasure(bool sortOrderDesend)
        {
            List<DataBagSlot> treasures = Bean<ItemMan>.Instance.GetPageCells(BagType.TREASURE_PACK, ConfItem.Type.ITEM_TYPE_TREASURE);

            this.listdata.Clear();

            foreach (DataBagSlot t in treasures)
            {
                DataItemTreasure i = t.dataItem as DataItemTreasure;
                if (Bean<TreasureMan>.Instance.CanTreasureReborn(i))
                {
                    this.listdata.Add(new FurnaceMan.Data { isChecked = false, data = i });
                }
            }
            this.listdata.Sort((a, b) => {
                return TreasureTool.TreasureCompareNormal(a.data as DataItemTreasure, b.data as DataItemTreasure);
            });

            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        /// <summary>
        /// Lua's GetAllItems fills listdata in place after it is cleared; the entries it adds go
        /// through the same provider as the C# lists.
        /// </summary>
        private void RefreshLuaItem(ConfFurnaceCapability conf)
        {
            this.listdata.Clear();
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.FurnaceMan", "GetAllItems", conf, this.listdata);

            this.listProvider.Set(this.listdata);
            this.materialList.SetData(this.listProvider);
        }

        private void OnClickListItem(ListEvent evt)
        {
            int clickindex = evt.index;
            this.ClickListItem(clickindex);
        }

        /// <summary>
        /// Checking a new entry is refused when FindEmptySlot finds no free resolve slot. Reborn
        /// modes leave slotToListIndex all -1, so a check is accepted there and ResetForReborn
        /// displaces the previous choice. The flag is flipped before dispatch and the visible items
        /// are redrawn afterwards.
        /// </summary>
        private void ClickListItem(int index)
        {
            // Unchecking is always allowed; only checking needs a free slot.
            if (this.listdata[index].isChecked == false && this.FindEmptySlot() == -1)
                return;
            this.listdata[index].isChecked = !this.listdata[index].isChecked;
            this.OnToggleValueChanged(this.listdata[index].isChecked, index);

            this.materialList.UpdateCurrentItems();
            this.materialList.UpdateScrollbars();
        }

        private void OnClickCapabilityListItem(ListEvent evt)
        {
            int clickindex = evt.index;
            this.ClickCapabilityListItem(clickindex);
        }

        /// <summary>
        /// The list's data entry at the index is used only if it is a ConfFurnaceCapability; any
        /// other object is ignored.
        /// </summary>
        private void ClickCapabilityListItem(int clickindex)
        {
            ConfFurnaceCapability c = this.capabilityList.GetData()[clickindex] as ConfFurnaceCapability;
            if (c != null)
            {
                this.ChangeOption(c);
            }
        }

        /// <summary>
        /// Tutorial path: besides switching capability it marks the tab selected in the provider,
        /// since this call does not come from a list click.
        /// </summary>
        private void ClickCapabilityListItemTutorial(int index)
        {
            this.ClickCapabilityListItem(index);
            if (this.capabilityListProvider != null)
                this.capabilityListProvider.SetSelected(index);
        }

        /// <summary>
        /// A slot click toggles the item it holds; since that item is checked, this unchecks it and
        /// frees the slot. An empty slot is ignored.
        /// </summary>
        private void OnClickSlot(int index)
        {
            int listindex = this.slotToListIndex[index];
            if (listindex == -1)
                return;
            this.ClickListItem(listindex);
        }

        /// <summary>
        /// Clicking the reborn slot unchecks the selected reborn item in the same way; with none
        /// selected it does nothing.
        /// </summary>
        private void OnClickSlotForReborn()
        {
            if (this.slotRebornToListIndex == -1)
                return;

            this.ClickListItem(this.slotRebornToListIndex);
        }

        /// <summary>
        /// Unchecks every checked entry and calls OnToggleValueChanged(false) for each, which
        /// clears slot icons, mappings and the reborn cost tip; the list view itself is not redrawn
        /// here.
        /// </summary>
        private void ResetToggleChecked()
        {
            for (int i = 0; i < this.listdata.Count; i++)
            {
                if (this.listdata[i].isChecked == true)
                {
                    this.listdata[i].isChecked = false;
                    this.OnToggleValueChanged(false, i);
                }
            }
        }

        /// <summary>
        /// Takes the indices chosen by GetListWithOption, already capped to the slot count, clears
        /// the current selection and checks each one; an empty result leaves the current selection
        /// untouched.
        /// </summary>
        private void OnAutoSelect()
        {
            List<int> result = this.GetListWithOption(this.optSetting);
            if (result.Count <= 0)
                return;

            this.ResetToggleChecked();

            foreach (int index in result)
            {
                this.listdata[index].isChecked = true;
                this.OnToggleValueChanged(true, index);
            }

            this.materialList.UpdateCurrentItems();
            this.materialList.UpdateScrollbars();
        }

        /// <summary>
        /// Non-Lua capabilities go through ShowConfirmDialog. LuaItem instead collects the DataItem
        /// of every filled resolve slot, or of the reborn slot for a reborn capability, and opens
        /// no dialog when nothing is selected.
        /// </summary>
        private void OnBtnResolve()
        {
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();

            if (FurnaceCapability.LuaItem != cmd.curCapability.capability)
            {
                this.ShowConfirmDialog();
            }
            else
            {
                List<DataItem> items = new List<DataItem>();

                if (!cmd.curCapability.isReborn)
                {
                    for (int i = 0; i < this.slotToListIndex.Length; i++)
                    {
                        if (this.slotToListIndex[i] != -1)
                        {
                            FurnaceMan.Data itemd = this.listdata[this.slotToListIndex[i]];
                            items.Add(itemd.data as DataItem);
                        }
                    }
                }
                else
                {
                    if (-1 != this.slotRebornToListIndex && this.listdata[this.slotRebornToListIndex] != null)
                        items.Add(this.listdata[this.slotRebornToListIndex].data as DataItem);
                }

                if (items.Count > 0)
                {
                    // Passes the capability's luaItemIndex, the collected items and the warning
                    // quality, text and title, leaving the warning decision to Lua's
                    // ShowLuaItemDialogConfirm.
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.FurnaceMan", "ShowLuaItemDialogConfirm", cmd.curCapability.luaItemIndex, items, cmd.curCapability.warning_quality, cmd.curCapability.warning_info, cmd.curCapability.warning_title);
                }
            }
        }

        /// <summary>
        /// Opens the furnace settings window; on finish, when the event carries an ObjectParam, its
        /// Int32Param becomes the new option and is saved to SettingsMan. Reached from the tutorial
        /// step ClickOptionSetting.
        /// </summary>
        private void OnBtnSetting()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIFurnaceSetting.Cmd(this.optSetting), new UINodeEventListener
            {
                onNodeFinish = (UINodeEvent o) =>
                {
                    if (o != null && o.ObjectParam != null)
                    {
                        this.optSetting = (GUIFurnaceSetting.Option)o.Int32Param;
                        Bean<SettingsMan>.Instance.FurnaceSettingOption = (int)this.optSetting;
                    }
                }
            });
        }

        // onswitch
        private void OnToggleValueChanged(bool value, int index)
        {
            // When checking with no free resolve slot, the entry's flag is set back to false while
            // the dispatch below still runs with value true; ResetForResolve and the Lua resolve
            // branch then return because no slot is found.
            if (value == true)
            {
                int i = this.FindEmptySlot();
                // 没有空位了
                if (i == -1)
                    this.listdata[index].isChecked = false;
            }

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;

            // Routes to the slot handler of the capability's group; a capability value not listed
            // here changes no slot.
            switch (cmd.curCapability.capability)
            {
                case FurnaceCapability.HeroResolve:
                case FurnaceCapability.EquipResolve:
                case FurnaceCapability.FragmentResolve:
                    this.ResetForResolve(cmd.curCapability, value, index);
                    break;
                case FurnaceCapability.HeroReborn:
                case FurnaceCapability.EquipReborn:
                case FurnaceCapability.TreasureReborn:
                case FurnaceCapability.GemReborn:
                    this.ResetForReborn(cmd.curCapability, value, index);
                    break;
                case FurnaceCapability.LuaItem:
                    this.ResetForLuaItem(cmd.curCapability, value, index);
                    break;
            }
        }

        // reset ui for resolve mode when the i'th toggle state changed to newValue.
        private void ResetForResolve(ConfFurnaceCapability cap, bool value, int index)
        {
            // Checking puts the entry in the first free slot, with the hero icon for HeroResolve
            // and the item icon for equipment and fragments, then records the list index;
            // unchecking finds the slot holding that index, clears it and marks it -1. A missing
            // slot in either case changes nothing.
            int i = -1;
            if (value == true)
            {
                i = this.FindEmptySlot();
                if (-1 == i)
                    return;

                switch (cap.capability)
                {
                    case FurnaceCapability.EquipResolve:
                    case FurnaceCapability.FragmentResolve:
                        this.ShowMaterialIcon(this.listdata[index].data as DataItem, i);
                        break;
                    case FurnaceCapability.HeroResolve:
                        this.ShowMaterialIcon(this.listdata[index].data as DataHero, i);
                        break;
                }
                // The recorded list index is what GetDataListForResolve, OnBtnResolve and slot
                // clicks read later.
                this.slotToListIndex[i] = index;
            }
            else
            {
                i = this.FindSlot(index);
                if (-1 == i)
                    return;

                this.ClearMaterialIcon(i);
                this.slotToListIndex[i] = -1;
            }
        }

        /// <summary>
        /// The reborn slot holds one entry. Checking unchecks the previous entry's flag, clears the
        /// icon, shows the new item and looks up its cost: treasure by RefineLevel, hero by grade
        /// and gem by Quality, taking the config's first cost, and equipment a fixed constant.
        /// </summary>
        private void ResetForReborn(ConfFurnaceCapability cap, bool value, int index)
        {
            if (value == true)
            {
                if (this.slotRebornToListIndex != -1)
                {
                    // Only the flag is cleared here; the redraw in ClickListItem then shows the
                    // old entry unchecked.
                    this.listdata[this.slotRebornToListIndex].isChecked = false;
                }
                this.ClearMaterialIcon(this.rebornindex);

                ConfCost cost = null;
                switch (cap.capability)
                {
                    case FurnaceCapability.TreasureReborn:
                        {
                            DataItemTreasure d = this.listdata[index].data as DataItemTreasure;
                            this.ShowMaterialIcon(d, this.rebornindex);
                            // A missing cost config leaves cost null, so the cost tip is hidden
                            // and the confirm handler's check receives null.
                            ConfFurnaceTreasureRebornCost conffurnacecost = Config.Get<ConfFurnaceTreasureRebornCost>(d.RefineLevel);
                            if (conffurnacecost != null)
                                cost = conffurnacecost.costs[0];
                        }
                        break;
                    case FurnaceCapability.HeroReborn:
                        {
                            DataHero d = this.listdata[index].data as DataHero;
                            this.ShowMaterialIcon(d, this.rebornindex);
                            ConfFurnaceHeroRebornCost conffurnacecost = Config.Get<ConfFurnaceHeroRebornCost>(d.grade);
                            if (conffurnacecost != null)
                                cost = conffurnacecost.costs[0];
                        }
                        break;
                    case FurnaceCapability.GemReborn:
                        {
                            DataItemGem d = this.listdata[index].data as DataItemGem;
                            this.ShowMaterialIcon(d, this.rebornindex);
                            ConfFurnaceGemRebornCost conffurnacecost = Config.Get<ConfFurnaceGemRebornCost>(d.Quality);
                            if (conffurnacecost != null)
                                cost = conffurnacecost.cost;
                        }
                        break;
                    case FurnaceCapability.EquipReborn:
                        {
                            DataItemEquipment d = this.listdata[index].data as DataItemEquipment;
                            this.ShowMaterialIcon(d, this.rebornindex);

                            cost = Config.furnaceconst.equipmentRebornCost;
                        }
                        break;
                }
                // This is the index GetItemForReborn and OnClickSlotForReborn read.
                this.slotRebornToListIndex = index;

                this.ShowCostLabel(cost);
            }
            // if state <- false
            else
            {
                // Unchecking with no reborn item recorded returns without touching the icon or
                // cost.
                if (this.slotRebornToListIndex == -1)
                    return;

                this.ClearMaterialIcon(this.rebornindex);
                this.slotRebornToListIndex = -1;

                this.ShowCostLabel(null);
            }
        }

        /// <summary>
        /// Follows ResetForResolve or ResetForReborn depending on the capability's isReborn, except
        /// that icons accept any entry data and the reborn cost comes from Lua.
        /// </summary>
        private void ResetForLuaItem(ConfFurnaceCapability conf, bool check, int index)
        {
            if (!conf.isReborn)
            {
                int i = -1;
                if (check == true)
                {
                    i = this.FindEmptySlot();
                    if (-1 == i) return;

                    this.ShowMaterialIcon(this.listdata[index].data as DataItem, i);
                    this.slotToListIndex[i] = index;
                }
                else
                {
                    i = this.FindSlot(index);
                    if (-1 == i) return;

                    this.ClearMaterialIcon(i);

                    this.slotToListIndex[i] = -1;
                }
            }
            else
            {
                if (check == true)
                {
                    if (this.slotRebornToListIndex != -1)
                    {
                        this.listdata[this.slotRebornToListIndex].isChecked = false;
                    }
                    this.ClearMaterialIcon(this.rebornindex);

                    // 显示待消耗
                    this.ShowMaterialIcon(this.listdata[index].data, this.rebornindex);

                    // GetCost receives the capability config and the entry's data; a result that
                    // is not a ConfCost becomes null and hides the cost tip.
                    object cost = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.FurnaceMan", "GetCost", conf, this.listdata[index].data);

                    this.ShowCostLabel(cost as ConfCost);

                    this.slotRebornToListIndex = index;
                }
                else
                {
                    if (this.slotRebornToListIndex == -1) return;

                    this.ClearMaterialIcon(this.rebornindex);

                    this.slotRebornToListIndex = -1;
                    this.ShowCostLabel(null);
                }
            }
        }

        /// <summary>
        /// Stores the cost in reborncost and shows it in the cost tip; null hides the tip and
        /// leaves reborncost null, which the reborn confirm handlers then pass to
        /// CheckCostAndCondition.
        /// </summary>
        private void ShowCostLabel(ConfCost cost)
        {
            this.reborncost = cost;
            if (cost == null)
            {
                this.cashTipRoot.SetActiveEx(false);
            }
            else
            {
                this.cashTipRoot.SetActiveEx(true);

                this.costIcon.Params.OnlyMain = true;
                this.costIcon.ShowEx(cost);
            }
        }

        /// <summary>
        /// Index of the first slotToListIndex entry holding -1; callers treat -1 as all slots full.
        /// </summary>
        private int FindEmptySlot()
        {
            return this.slotToListIndex.IndexOfEx(-1);
        }

        /// <summary>
        /// True when no slot holds a list index; ShowConfirmDialog uses it to stop on an empty
        /// resolve selection.
        /// </summary>
        private bool IsSlotsEmpty()
        {
            for (int i = 0; i < this.slotToListIndex.Length; i++)
                if (this.slotToListIndex[i] != -1)
                    return false;
            return true;
        }

        /// <summary>
        /// Slot index holding the given list index, or -1 when it sits in no slot.
        /// </summary>
        private int FindSlot(int listIndex)
        {
            return this.slotToListIndex.IndexOfEx(listIndex);
        }

        // Confirm的确认按钮
        private void ShowConfirmDialog()
        {
            // Returns early unless something is selected: a filled resolve slot for the resolve
            // modes, a reborn item otherwise.
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;

            var isResolve = false;
            if (cmd.curCapability.capability == FurnaceCapability.HeroResolve
                || cmd.curCapability.capability == FurnaceCapability.EquipResolve
                || cmd.curCapability.capability == FurnaceCapability.FragmentResolve)
            {
                if (this.IsSlotsEmpty()) return;
            }
            else
            {
                if (-1 == this.slotRebornToListIndex) return;
            }

            string title = "";
            string yes = "";
            string no = "";
            ConfCost cost = null;

            no = Locale.L("ui.button.cancel");
            switch (cmd.curCapability.capability)
            {
                case FurnaceCapability.HeroResolve:
                case FurnaceCapability.EquipResolve:
                case FurnaceCapability.FragmentResolve:
                    title = Locale.L("ui.furnace.confirm.resolve.title");
                    yes = Locale.L("ui.furnace.confirm.resolve.ok");
                    break;
                case FurnaceCapability.HeroReborn:
                case FurnaceCapability.EquipReborn:
                case FurnaceCapability.TreasureReborn:
                case FurnaceCapability.GemReborn:
                    title = Locale.L("ui.furnace.confirm.reborn.title");
                    yes = Locale.L("ui.furnace.confirm.reborn.ok");
                    break;
            }

            UINodeEventListener nodeListener = null;
            // Resetting mergedBonuses means a capability with no case below leaves it null, and
            // the method returns before opening any dialog.
            this.mergedBonuses = null;

            bool showDialog = false;

            object datalist = null;

            Func<List<ConfBonus>> itemChange = null;

            switch (cmd.curCapability.capability)
            {
                case FurnaceCapability.HeroResolve:
                    {
                        List<DataHero> t = this.GetDataListForResolve<DataHero>();
                        // The warning is needed when any selected hero reaches warning_quality;
                        // GetBonusOfHeroDec also refills uuids with every selected hero for
                        // OnDialogHeroResolveOk.
                        showDialog = t.Exists(delegate(DataHero data) { return data.Quality >= cmd.curCapability.warning_quality;  });
                        List<ConfBonus> bonuses = this.GetBonusOfHeroDec(t.ToArray());
                        this.mergedBonuses = GUIFurnace.MergeBonuses(bonuses);

                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogHeroResolveOk(); } } };
                    }
                    break;
                case FurnaceCapability.HeroReborn:
                    {
                        // For reborn the single reborn item decides the warning, and
                        // GetBonusOfHeroReborn sets uuids to that hero alone.
                        DataHero t = this.GetItemForReborn<DataHero>();
                        showDialog = t.Quality >= cmd.curCapability.warning_quality;
                        List<ConfBonus> bonuses = this.GetBonusOfHeroReborn(t);
                        this.mergedBonuses = GUIFurnace.MergeBonuses(bonuses);

                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogHeroRebornOk(); } } };
                    }
                    break;

                case FurnaceCapability.EquipResolve:
                    {
                        List<DataItemEquipment> t = this.GetDataListForResolve<DataItemEquipment>();
                        showDialog = t.Exists(delegate (DataItemEquipment data) { return data.Quality >= cmd.curCapability.warning_quality; });
                        List<ConfBonus> bonuses = this.GetBonusOfEquipmentDec(t.ToArray());
                        this.mergedBonuses = GUIFurnace.MergeBonuses(bonuses);

                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogEquipResolveOk(); } } };
                    }
                    break;
                case FurnaceCapability.EquipReborn:
                    {
                        DataItemEquipment t = this.GetItemForReborn<DataItemEquipment>();
                        showDialog = t.Quality >= cmd.curCapability.warning_quality;
                        // Equipment reborn takes its bonuses from FurnaceMan and fills uuids with
                        // the one item here, read as uuids[0] by OnDialogEquipRebornOk.
                        uuids.Clear();
                        long uuid = t.uuid;
                        uuids.Add(uuid);
                        List<ConfBonus> bonuses = Bean<FurnaceMan>.Instance.GetBonusOfEquipmentReborn(t);
                        this.mergedBonuses = GUIFurnace.MergeBonuses(bonuses);

                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogEquipRebornOk(); } } };
                    }
                    break;
                case FurnaceCapability.TreasureReborn:
                    {
                        DataItemTreasure t = this.GetItemForReborn<DataItemTreasure>();
                        showDialog = t.Quality >= cmd.curCapability.warning_quality;
                        uuids.Clear();
                        long uuid = t.uuid;
                        uuids.Add(uuid);

                        List<ConfBonus> bonuses = Bean<FurnaceMan>.Instance.GetBonusOfTreasureRebornAfterCompressTreasureGifts(t);
                        this.mergedBonuses = GUIFurnace.MergeBonuses(bonuses);
                        // After merging, treasure reborn bonuses are reordered by FurnaceMan's
                        // dedicated sort before display.
                        FurnaceMan.SortMergedBonuses_TreasureReborn(this.mergedBonuses);

                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogTreasureRebornOk(); } } };

                    }
                    break;
                case FurnaceCapability.FragmentResolve:
                    {
                        // Only fragment resolve sets isResolve, which selects
                        // GUIDialogBonusListNew with the selected fragments and a recompute
                        // callback instead of the plain bonus dialog.
                        isResolve = true;
                        List<DataItemHeroFragment> datas = this.GetDataListForResolve<DataItemHeroFragment>();
                        datalist = datas;


                        showDialog = datas.Exists(data => data.Quality >= cmd.curCapability.warning_quality);

                        // Clearing ResolveDataDic makes the first computation use each fragment's
                        // full stack count, since GetBonusOfFragmentResolve uses a dictionary
                        // count only when it is present and positive.
                        Bean<FurnaceMan>.Instance.ResolveDataDic.Clear();
                        
                        // The merged result is stored before the using block disposes the
                        // TempList.
                        using (TempList<ConfBonus> bonuses = this.GetBonusOfFragmentResolve(datas))
                        {
                            this.mergedBonuses = GUIFurnace.MergeBonuses(bonuses);
                        }


                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogFragmentResolveOk(); } } };

                        // itemChange recomputes the merged bonuses from the same fragments with
                        // whatever counts ResolveDataDic holds when it is invoked, and refills
                        // uuids as a side effect of GetBonusOfFragmentResolve.
                        itemChange = delegate()
                        {
                            using (TempList<ConfBonus> bonuses = this.GetBonusOfFragmentResolve(datas))
                            {
                                List<ConfBonus> merged = GUIFurnace.MergeBonuses(bonuses);

                                return merged;
                            }
                        };
                    }
                    break;
                case FurnaceCapability.GemReborn:
                    {
                        this.uuids.Clear();
                        DataItemGem t = this.GetItemForReborn<DataItemGem>();
                        showDialog = t.Quality >= cmd.curCapability.warning_quality;
                        this.uuids.Add(t.uuid);
                        // Gem reborn returns the gem's total strengthening exp as GemTool's
                        // compose-return bonuses; after merging, MergeGemDogFood adjusts the list
                        // and the gem itself is inserted first with count 1.
                        int gemSumExp = ItemGemMan.GetGemTotalStrengthExp(this.GetItemForReborn<DataItemGem>());
                        List<ConfBonus> exp_bonuses = GemTool.GetComposeReturnFromExp(gemSumExp);
                        this.mergedBonuses = GUIFurnace.MergeBonuses(exp_bonuses);
                        FurnaceMan.MergeGemDogFood(this.mergedBonuses);
                        this.mergedBonuses.Insert(0, new ConfBonus() { bonus_count = 1, bonus_type = EGoodsType.GOODS_ITEM, bonus_id = t.id });

                        nodeListener = new UINodeEventListener { onNodeFinish = (UINodeEvent o) => { if (o.BoolenParam) { this.OnDialogGemRebornOk(); } } };
                    }
                    break;
            }

            // Null here only when the capability matched no case above, such as LuaItem.
            if (this.mergedBonuses == null) return;

            // get cost if exists

            cost = null;
            // The cost shown in the dialog is looked up again the same way ResetForReborn did;
            // resolve capabilities have none.
            switch (cmd.curCapability.capability)
            {
                case FurnaceCapability.HeroReborn:
                    {
                        DataHero t = this.listdata[this.slotRebornToListIndex].data as DataHero;
                        ConfFurnaceHeroRebornCost conffurnacecost = Config.Get<ConfFurnaceHeroRebornCost>(t.grade);
                        cost = conffurnacecost != null ? conffurnacecost.costs[0] : null;
                    }
                    break;
                case FurnaceCapability.TreasureReborn:
                    {
                        DataItemTreasure t = this.listdata[this.slotRebornToListIndex].data as DataItemTreasure;
                        if (t != null)
                        {
                            ConfFurnaceTreasureRebornCost conffurnacecost = Config.Get<ConfFurnaceTreasureRebornCost>(t.RefineLevel);
                            cost = conffurnacecost != null ? conffurnacecost.costs[0] : null;
                        }
                    }
                    break;
                case FurnaceCapability.GemReborn:
                    {
                        DataItemGem t = this.listdata[this.slotRebornToListIndex].data as DataItemGem;
                        if (t != null)
                        {
                            ConfFurnaceGemRebornCost conffurnacecost = Config.Get<ConfFurnaceGemRebornCost>(t.Quality);
                            cost = conffurnacecost != null ? conffurnacecost.cost : null;
                        }
                    }
                    break;
                case FurnaceCapability.EquipReborn:
                    {
                        cost = Config.furnaceconst.equipmentRebornCost;
                    }
                    break;
            }

            // A warning_quality of 0 disables the warning, which would otherwise fire for any item
            // with quality 0 or more.
            if (0 == cmd.curCapability.warning_quality)
                showDialog = false;

            // With a warning, the bonus dialog opens only after the player accepts the yes/no
            // warning, and declining ends the flow without a commit; without one, the bonus dialog
            // opens directly. Either way nodeListener commits when the bonus dialog returns true.
            if (showDialog)
            {
                string Warnttitile = Locale.L(cmd.curCapability.warning_title);
                string Warnndes = Locale.L(cmd.curCapability.warning_info);
                string Warnnyes = yes;
                string Warnnno = no;
                DialogCreator.ShowYesNoMessageOverLockUI(Warnttitile, Warnndes, Warnnyes, Warnnno,

                    new UINodeEventListener
                    {
                        onNodeFinish = (o) =>
                        {
                            if (o.BoolenParam == false) return;

                            if (isResolve)
                            {
                                // The lambda reads the mergedBonuses field when the warning is
                                // accepted, not when the warning is opened.
                                Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusListNew.Cmd(datalist, cmd.curCapability.capability, title, yes, no,
                                    mergedBonuses, "", cost, itemChange), nodeListener);
                            }
                            else
                            {
                                Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(title, yes, no,
                                    mergedBonuses, "", cost), nodeListener);
                            }
                            
                        }
                    }
                );
            }
            else
            {
                if (isResolve)
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusListNew.Cmd(datalist, cmd.curCapability.capability, title, yes, no,
                        this.mergedBonuses, "", cost, itemChange), nodeListener);
                }
                else
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUIDialogBonusList.Cmd(title, yes, no,
                        this.mergedBonuses, "", cost), nodeListener);
                }  
            }
        }

        /// <summary>
        /// Resolve commits send every id in uuids, as filled by the last bonus computation.
        /// </summary>
        private void OnDialogHeroResolveOk()
        {
            Bean<FurnaceMan>.Instance.CommitHeroResolve(this.uuids.ToArray());
        }

        /// <summary>
        /// Reborn commits first check reborncost and its conditions through
        /// CostOrConditionCheckTool, and commit uuids[0] only when that check passes.
        /// </summary>
        private void OnDialogHeroRebornOk()
        {
            if (CostOrConditionCheckTool.CheckCostAndCondition(this.reborncost, true))
                Bean<FurnaceMan>.Instance.CommitHeroReborn(this.uuids[0]);
        }

        private void OnDialogEquipResolveOk()
        {
            Bean<FurnaceMan>.Instance.CommitEquipmentResolve(this.uuids.ToArray());
        }

        private void OnDialogEquipRebornOk()
        {
            if (CostOrConditionCheckTool.CheckCostAndCondition(this.reborncost, true))
                Bean<FurnaceMan>.Instance.CommitEquipmentReborn(this.uuids[0]);
        }

        private void OnDialogTreasureRebornOk()
        {
            if (CostOrConditionCheckTool.CheckCostAndCondition(this.reborncost, true))
                Bean<FurnaceMan>.Instance.CommitTreasureReborn(this.uuids[0]);
        }

        /// <summary>
        /// Commits the fragment ids last written by GetBonusOfFragmentResolve, including any refill
        /// made through itemChange.
        /// </summary>
        private void OnDialogFragmentResolveOk()
        {
            Bean<FurnaceMan>.Instance.CommitFragmentResolve(this.uuids.ToArray());
        }

        private void OnDialogGemRebornOk()
        {
            if (CostOrConditionCheckTool.CheckCostAndCondition(this.reborncost, true))
                Bean<FurnaceMan>.Instance.CommitGemReborn(this.uuids[0]);
        }

        /// <summary>
        /// Returns the reborn slot's data as T, or null when no reborn item is selected or its data
        /// is not a T.
        /// </summary>
        private T GetItemForReborn<T>() where T : class
        {
            if (this.slotRebornToListIndex != -1)
            {
                FurnaceMan.Data itemd = this.listdata[this.slotRebornToListIndex];
                return itemd.data as T;
            }

            return null;
        }

        /// <summary>
        /// Collects the data of filled slots in slot order rather than list order; an entry whose
        /// data is not a T adds a null.
        /// </summary>
        private List<T> GetDataListForResolve<T>() where T : class
        {

            List<T> dataList = new List<T>();
            for (int i = 0; i < this.slotToListIndex.Length; i++)
            {
                if (this.slotToListIndex[i] != -1)
                {
                    FurnaceMan.Data itemd = this.listdata[this.slotToListIndex[i]];
                    dataList.Add(itemd.data as T);
                }
            }

            return dataList;
        }

        /// <summary>
        /// Converts hero copies to fragments and decomposes them. Example:
        /// req_fragment_count_to_convert of 10 and heroCount of 2 give 20 fragments, so
        /// decompose_to is appended 20 times.
        /// </summary>
        private void CalFragmentDec_HeroCount(ConfItemHeroFragment confFragment, int heroCount, List<ConfBonus> bonuses)
        {
            int totalFragmentCount = confFragment.req_fragment_count_to_convert * heroCount;
            this.CalFragmentDec_FragmentCount(confFragment, totalFragmentCount, bonuses);
        }

        /// <summary>
        /// Appends the fragment's whole decompose_to array once per fragment without combining; a
        /// count of 0 or less adds nothing, and the duplicates are merged later by MergeBonuses.
        /// </summary>
        private void CalFragmentDec_FragmentCount(ConfItemHeroFragment confFragment, int fragmentCount, List<ConfBonus> bonuses)
        {
            for (int i = 0; i < fragmentCount; i++)
                bonuses.AddRange(confFragment.decompose_to);
        }



        // 计算英雄在炉子中分解获取的材料数组
        private void CalHeroFragment(DataHero hero, List<ConfBonus> bonuses, bool decFragment)
        {
            // Walks each grade the hero has passed and returns its costs. Hero copies spent come
            // back as fragments, decomposed when decFragment is set; other costs come back as they
            // are, unless decFragment is set and the cost id is a fragment config id, in which
            // case they are decomposed. Finally the hero itself is added as one hero, or as one
            // hero's worth of decomposed fragments.
            int[] gradeids = hero.Conf.hero_grade_ids;
            // 已进阶，要返回碎片
            for (int i = 0; i < hero.grade; i++)
            {
                // Grade ids are read in order from hero_grade_ids, so a hero at grade 2 returns
                // the costs of the first two grade configs.
                ConfHeroGrade gradecfg = Config.Get<ConfHeroGrade>(gradeids[i]);
                for (int j = 0; j < gradecfg.costs.Length; j++)
                {
                    ConfCost cost = gradecfg.costs[j];
                    if (cost.cost_type == EGoodsType.GOODS_HERO)
                    {
                        // Grade configs are expected to spend copies of the same hero; the assert
                        // reports a mismatch between the cost id and the hero's cfgId.
                        Global.Assert(cost.cost_id == hero.cfgId, "英雄进阶消耗的heroid {0}和英雄本身的id {1}不一致", cost.cost_id, hero.cfgId);
                        ConfItemHeroFragment conffragment = Bean<HeroMan>.Instance.GetFragmentByHeroId(hero.cfgId);
                        if (decFragment)
                        {
                            this.CalFragmentDec_HeroCount(conffragment, cost.cost_count, bonuses);
                        }
                        else
                        {
                            // Without decomposition, hero copies come back as fragment items: 2
                            // copies at 10 fragments per hero give 20 of that fragment.
                            ConfBonus bonus = new ConfBonus
                            {
                                bonus_type = EGoodsType.GOODS_ITEM,
                                bonus_id = conffragment.id,
                                bonus_count = conffragment.req_fragment_count_to_convert * cost.cost_count
                            };
                            bonuses.Add(bonus);
                        }
                    }
                    else
                    {
                        // The fragment check keys on cost_id alone, looked up in the
                        // ConfItemHeroFragment dictionary.
                        if (decFragment && Config.ReadFullDict<ConfItemHeroFragment>().ContainsKey(cost.cost_id))
                        {
                            ConfItemHeroFragment confFragment = Config.Get<ConfItemHeroFragment>(cost.cost_id);
                            if (confFragment != null)
                            {
                                this.CalFragmentDec_FragmentCount(confFragment, cost.cost_count, bonuses);
                            }
                        }
                        else
                        {
                            ConfBonus bonus = new ConfBonus
                            {
                                bonus_type = cost.cost_type,
                                bonus_count = cost.cost_count,
                                bonus_id = cost.cost_id
                            };
                            bonuses.Add(bonus);
                        }
                    }

                }
            }
            // 计算当前英雄
            ConfItemHeroFragment confheroFragment = Bean<HeroMan>.Instance.GetFragmentByHeroId(hero.cfgId);
            // Resolve passes true and decomposes one hero's worth of fragments; reborn passes
            // false and returns the hero itself as a GOODS_HERO bonus of count 1.
            if (decFragment)
            {
                this.CalFragmentDec_HeroCount(confheroFragment, 1, bonuses);
            }
            else
            {
                ConfBonus bonusheroFragment = new ConfBonus
                {
                    bonus_type = EGoodsType.GOODS_HERO,
                    bonus_id = hero.cfgId,
                    bonus_count = 1
                };
                bonuses.Add(bonusheroFragment);
            }

        }

        /// <summary>
        /// Reborn returns for one hero: grade costs, level exp as money and exp medicine, skill
        /// level-up returns and star-up costs, with hero copies and fragments returned rather than
        /// decomposed. It sets uuids to this hero alone.
        /// </summary>
        private System.Collections.Generic.List<ConfBonus> GetBonusOfHeroReborn(DataHero hero)
        {
            System.Collections.Generic.List<ConfBonus> bonuses = new System.Collections.Generic.List<ConfBonus>();
            this.uuids.Clear();
            this.uuids.Add(hero.uuid);

            // 1.计算碎片
            this.CalHeroFragment(hero, bonuses, false);

            // 2.计算宠物粮
            CalExpMedicine(hero, bonuses);

            // 3.计算技能经验
            HeroUtils.CalSkillLevelUpBonus(hero, bonuses);

            // 4.计算进阶材料
            this.CalStarHeroCosts(hero, bonuses, false);

            // Sorting by HeroAndFragmentFirst and then reversing leaves the list in the opposite
            // of that comparer's order; the caller merges it afterwards.
            bonuses.Sort(FurnaceMan.HeroAndFragmentFirst);
            bonuses.Reverse();
            return bonuses;
        }

        /// <summary>
        /// Resolve returns for several heroes: the same four parts as reborn but with fragments
        /// decomposed, appended hero after hero without merging; uuids receives every hero's id in
        /// array order.
        /// </summary>
        private List<ConfBonus> GetBonusOfHeroDec(DataHero[] heros)
        {
            List<ConfBonus> bonuses = new List<ConfBonus>();
            this.uuids.Clear();

            for (int i = 0; i < heros.Length; i++)
            {
                this.uuids.Add(heros[i].uuid);

                // 1. 计算碎片
                this.CalHeroFragment(heros[i], bonuses, true);

                // 2. 计算宠物粮
                CalExpMedicine(heros[i], bonuses);

                // 3.计算技能经验
                HeroUtils.CalSkillLevelUpBonus(heros[i], bonuses);

                // 4. 计算进阶消耗
                this.CalStarHeroCosts(heros[i], bonuses, true);
            }

            return bonuses;
        }

        /// <summary>
        /// 分解碎片 ，是 这里的用的是带 temp 前缀的List 必需要手动 dispose
        /// </summary>
        private TempList<ConfBonus> GetBonusOfFragmentResolve(List<DataItemHeroFragment> frags)
        {
            // Each decompose_to entry is multiplied by the fragment's count, or by its
            // ResolveDataDic value when present and positive. Example: an entry of 2, a stack of
            // 30 and a dictionary value of 5 give 10. uuids is refilled with every fragment's id,
            // and the caller disposes the returned TempList.
            var bonuses = TempList<ConfBonus>.Alloc();
            
            bonuses.Clear();
            this.uuids.Clear();

            for (int i = 0; i < frags.Count; i++)
            {
                this.uuids.Add(frags[i].uuid);
                ConfItemHeroFragment conffragment = Config.Get<ConfItemHeroFragment>(frags[i].id);
                ConfBonus[] bonus = conffragment.decompose_to;

                // A fragment whose config has no decompose_to still has its uuid added, so it is
                // still committed.
                if (bonus != null)
                {
                    for (int j = 0; j < bonus.Length; j++)
                    {
                        var bonusCount = frags[i].count;
                        if (Bean<FurnaceMan>.Instance.ResolveDataDic.ContainsKey(frags[i].uuid) && Bean<FurnaceMan>.Instance.ResolveDataDic[frags[i].uuid] > 0)
                        {
                            bonusCount = Bean<FurnaceMan>.Instance.ResolveDataDic[frags[i].uuid];
                        }

                        bonuses.Add(new ConfBonus
                        {
                            bonus_id = bonus[j].bonus_id,
                            bonus_type = bonus[j].bonus_type,
                            bonus_count = bonus[j].bonus_count * bonusCount
                        });
                    }
                }
            }

            return bonuses;
        }

        /// <summary>
        /// Equipment resolve returns, per item: base bonuses for its quality, spent refine stones,
        /// money and cash, star-lift costs and the alchemy level's reborn bonuses. An item whose
        /// quality has no ConfFurnaceBaseEquipDec adds no bonuses at all, though its uuid is
        /// already in uuids.
        /// </summary>
        private List<ConfBonus> GetBonusOfEquipmentDec(DataItemEquipment[] equipments)
        {
            List<ConfBonus> bonuses = new List<ConfBonus>();
            this.uuids.Clear();
            for (int i = 0; i < equipments.Length; i++)
            {
                this.uuids.Add(equipments[i].uuid);


                ConfFurnaceBaseEquipDec bonusConf = Config.Get<ConfFurnaceBaseEquipDec>(equipments[i].Quality);
                if (bonusConf == null)
                    continue;

                bonuses.AddRange(bonusConf.arrbonus);

                // The refine stone id is read from the refine cost at (1, 1) and used for every
                // item's SumRefineStoneCost.
                int id = EquipmentTool.GetEquipmentRefineCost(1, 1).refine_once_cost.cost_id;

                if (equipments[i].SumRefineStoneCost != 0)
                {
                    ConfBonus bonus2 = new ConfBonus
                    {
                        bonus_type = EGoodsType.GOODS_ITEM,
                        bonus_id = id,
                        bonus_count = equipments[i].SumRefineStoneCost
                    };
                    bonuses.Add(bonus2);
                }

                // Money and cash sums are negated before becoming counts, so a sum of -500 yields
                // a bonus of 500; money is also cast to int.
                if (equipments[i].SumMoney != 0)
                {
                    ConfBonus bonus3 = new ConfBonus
                    {
                        bonus_type = EGoodsType.GOODS_MONEY,
                        bonus_id = 0,
                        bonus_count = (int)(-equipments[i].SumMoney)
                    };
                    bonuses.Add(bonus3);
                }
                if (equipments[i].SumCash != 0)
                {
                    ConfBonus bonus4 = new ConfBonus
                    {
                        bonus_type = EGoodsType.GOODS_CASH,
                        bonus_id = 0,
                        bonus_count = -equipments[i].SumCash
                    };
                    bonuses.Add(bonus4);
                }

                ///////// star 以下是用的 temp 前缀的List ///////
                if (equipments[i].StarCount > 0)
                {
                    // The star-lift cost TempList is disposed by the using block after each cost
                    // is copied into a new ConfBonus.
                    using (TempList<ConfCost> usedCosts = EquipmentMan.GetEquipmentStarLiftedUsedSumCosts(equipments[i]))
                    {
                        for (int j = 0; j < usedCosts.Count; j++)
                        {
                            ConfBonus bonus = new ConfBonus
                            {
                                bonus_type = usedCosts[j].cost_type,
                                bonus_id = usedCosts[j].cost_id,
                                bonus_count = usedCosts[j].cost_count
                            };
                            bonuses.Add(bonus);
                        }
                    }
                }

                ///////// alchemy
                if (equipments[i].AlchemyLevel > 0)
                {
                    int alchemyId = equipments[i].EquipmentConf.alchemys[equipments[i].AlchemyLevel - 1]; //equipments[i].AlchemyLevel被策划改过,从1开始
                    ConfEquipmentAlchemy conffurnacecost = Config.Get<ConfEquipmentAlchemy>(alchemyId);

                    bonuses.AddRange(conffurnacecost.reborn_bonuses);
                }
            }
            return bonuses;
        }

        /// <summary>
        /// Total exp is the sum of req_exps for the hero's initial quality over the levels already
        /// passed, plus current exp. A positive total returns exp_spend_money times it as money,
        /// then is paid back greedily in exp medicines from the largest value down. Example: 2350
        /// with medicines of 1000, 500 and 100 gives two of 1000, none of 500, three of 100, and
        /// the remaining 50 is not returned.
        /// </summary>
        private static void CalExpMedicine(DataHero hero, List<ConfBonus> bonuses)
        {

            ConfHeroQualityRule confQualityRule = Config.Get<ConfHeroQualityRule>(hero.Conf.InitQuality);
            int resolveSumExp = 0;
            // Example: a level-3 hero adds req_exps[0] and req_exps[1] before its current exp.
            for (int i = 0; i < hero.level - 1; i++)
            {
                resolveSumExp += confQualityRule.req_exps[i];
            }
            resolveSumExp += (int)(hero.exp); // 当前经验

            if (resolveSumExp > 0)
            {
                // 分解返还金钱
                int money = Config.heroconst.exp_spend_money * resolveSumExp;

                ConfBonus bonus_money = new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_MONEY,
                    bonus_count = money,
                    bonus_id = 0,
                };
                bonuses.Add(bonus_money);
            }

            // 从有到大排序经验药（解决重复排序，从大到小排序）
            var confExps = Config.ReadFullDict<ConfItemEXPMedicine>().Values.OrderByDescending(confExp => confExp.value);
            int confExpsIndex = 0;
            // 分解返还经验药
            while (resolveSumExp > 0 && confExpsIndex < confExps.Count())
            {
                ConfItemEXPMedicine expMedicine = confExps.ElementAt(confExpsIndex);

                // Integer division takes as many of this medicine as fit and the remainder carries
                // to the next smaller one; a zero count adds no bonus.
                int expCount = resolveSumExp / expMedicine.value;
                resolveSumExp %= expMedicine.value;

                confExpsIndex++;
                if (expCount != 0)
                {
                    // 添加返还的经验药
                    ConfBonus bonus1 = new ConfBonus
                    {
                        bonus_type = EGoodsType.GOODS_ITEM,
                        bonus_count = expCount,
                        bonus_id = expMedicine.id
                    };
                    bonuses.Add(bonus1);
                }
            }
        }

        /// <summary>
        /// 计算需要的星星碎片
        /// </summary>
        private void CalStarHeroCosts(DataHero hero, List<ConfBonus> bonuses, bool calfragment)
        {
            // With calfragment false each star-up cost is returned as is; with it true a cost
            // whose id has a fragment config is decomposed through its decompose_to, and other
            // costs are returned as is. The TempList is disposed by the using block.
            using (TempList<ConfCost> costs = Bean<HeroMan>.Instance.GetTotalUpstarCost(hero))
            {
                for (int i = 0; i < costs.Count; i++)
                {
                    if (!calfragment)
                    {
                        bonuses.Add(new ConfBonus()
                        {
                            bonus_count = costs[i].cost_count,
                            bonus_id = costs[i].cost_id,
                            bonus_type = costs[i].cost_type,
                        });
                    }
                    else
                    {
                        ConfItemHeroFragment fragmentconf = Config.Get<ConfItemHeroFragment>(costs[i].cost_id);
                        if (fragmentconf != null)
                            this.CalFragmentDec_FragmentCount(fragmentconf, costs[i].cost_count, bonuses);
                        else
                        {
                            bonuses.Add(new ConfBonus()
                            {
                                bonus_count = costs[i].cost_count,
                                bonus_id = costs[i].cost_id,
                                bonus_type = costs[i].cost_type,
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums the costs of every strengthen level from 0 to the current one inclusive and merges
        /// them; StrengthenLevel 2 adds the costs of levels 0, 1 and 2. A null or non-rebornable
        /// fashion yields a new empty list.
        /// </summary>
        public static List<ConfBonus> GetFashionRebornBonuses(DataHeroFashion fashion)
        {
            TempList<ConfBonus> bonuses = TempList<ConfBonus>.Alloc();

            if (fashion == null || !fashion.Rebornable)
                return new List<ConfBonus>();

            int currentFashionTotalStrengthenLevel = fashion.StrengthenLevel;
            ConfHeroFashion conffashion = fashion.ConfFashion;
            for (int strengthenLveel = 0; strengthenLveel <= currentFashionTotalStrengthenLevel; ++strengthenLveel)
            {
                ConfHeroFashionStrengthen strengthenConf = conffashion.GetConfStrengthen(strengthenLveel);

                ConfCost[] costs = strengthenConf.Costs;
                int count = costs.Length;
                for (int index = 0; index < count; index++)
                {
                    ConfCost cost = costs[index];

                    // Each bonus is taken from ObjectPool and returned to it below, only after
                    // MergeBonuses has produced the result; the TempList is disposed last.
                    ConfBonus bonus = ObjectPool<ConfBonus>.Alloc();
                    bonus.bonus_id = cost.cost_id;
                    bonus.bonus_type = cost.cost_type;
                    bonus.bonus_count = cost.cost_count;
                    bonuses.Add(bonus);
                }
            }

            var ret = MergeBonuses(bonuses);
            int returnCount = bonuses.Count;
            for (int i = 0; i < returnCount; i++)
            {
                ObjectPool<ConfBonus>.Dealloc(bonuses[i]);
            }
            bonuses.Dispose();
            return ret;
        }

        /// <summary>
        /// 根据c#的char in lua 既 static string 的值, 合并 bonuses 
        /// 外部不要直接调用这个方法, 使用 FurnaceMan.cs 里面同名的方法
        /// </summary>
        public static List<ConfBonus> MergeBonuses(IList<ConfBonus> bonuses)
        {
            return FurnaceMan.MergeBonuses(bonuses);
        }

        /// <summary>
        /// Outside LuaItem it picks heroes, equipment and hero fragments of quality 3 or lower, and
        /// no other data type; for LuaItem the Lua AutoSelect function decides per item. The result
        /// is cut to the first slots.Length indices, or one for reborn: 7 matches with 5 slots keep
        /// the first 5 in list order.
        /// </summary>
        private System.Collections.Generic.List<int> GetListWithOption(GUIFurnaceSetting.Option option)
        {
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return null;

            List<int> result = new List<int>();
            int count = this.slots.Length;
            if (cmd.curCapability.isReborn) count = 1;

            // Iterates materialList's count while indexing listdata, so both must describe the
            // same list, as they do after each refresh passes listdata to materialList.
            for (int i = 0; i < this.materialList.Count; i++)
            {
                FurnaceMan.Data data = this.listdata[i];
                if (FurnaceCapability.LuaItem != cmd.curCapability.capability)
                {
                    if (data.data is DataHero)
                    {
                        DataHero dataHero = data.data as DataHero;
                        if (dataHero.Quality <= 3)
                            result.Add(i);
                    }
                    else if (data.data is DataItemEquipment)
                    {
                        DataItemEquipment dataequipment = data.data as DataItemEquipment;
                        if (dataequipment.Quality <= 3)
                            result.Add(i);
                    }
                    else if (data.data is DataItemHeroFragment)
                    {
                        DataItemHeroFragment frag = data.data as DataItemHeroFragment;
                        if (frag.Quality <= 3)
                            result.Add(i);
                    }
                }
                else
                {
                    if (Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.FurnaceMan", "AutoSelect", cmd.curCapability.luaItemIndex, data.data as DataItem))
                    {
                        result.Add(i);
                    }
                }
            }
            // Returns the list as is when it fits the cap, otherwise only its first count indices.
            if (!(count < result.Count))
                return result;
            return result.GetRange(0, count);
        }

        /// <summary>
        /// Completion handlers share one order: refresh red dots, restart the effect, uncheck the
        /// old selection while its indices still match listdata, rebuild the list, then refresh the
        /// currency label, whose count may have changed.
        /// </summary>
        private void OnHeroReborn()
        {
            this.RefreshRedDot();

            this.PlayRebornGfx();
            this.ResetToggleChecked();
            this.RefreshListHero(true);

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;
            this.RefreshCurrency(cmd.curCapability.currencyType, cmd.curCapability.substituteCurrencyId);
        }

        private void OnHeroResolve(long[] heroDecomposed)
        {
            this.RefreshRedDot();

            this.PlayBurnGfx();
            this.ResetToggleChecked();
            this.RefreshListHero(false);

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;
            this.RefreshCurrency(cmd.curCapability.currencyType, cmd.curCapability.substituteCurrencyId);
        }

        private void OnEquipmentDec()
        {
            this.RefreshRedDot();

            this.PlayBurnGfx();
            this.ResetToggleChecked();
            this.RefreshListEquipResolve();

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;
            this.RefreshCurrency(cmd.curCapability.currencyType, cmd.curCapability.substituteCurrencyId);
        }

        /// <summary>
        /// Treasure, gem and equipment reborn handlers skip the red dot and currency refresh; they
        /// replay the effect, clear the selection and rebuild the list.
        /// </summary>
        private void OnTreasureReborn()
        {
            this.PlayRebornGfx();
            this.ResetToggleChecked();
            this.RefreshListTreasure(false);
        }

        private void OnFragmentResolve()
        {
            this.RefreshRedDot();

            this.PlayBurnGfx();
            this.ResetToggleChecked();
            this.RefreshListFragment();

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;
            this.RefreshCurrency(cmd.curCapability.currencyType, cmd.curCapability.substituteCurrencyId);
        }

        private void OnGemReborn()
        {
            this.PlayRebornGfx();
            this.ResetToggleChecked();
            this.RefreshListGem();
        }

        private void OnEquipmentReborn()
        {
            this.PlayRebornGfx();
            this.ResetToggleChecked();
            this.RefreshListEquipReborn();
        }

        /// <summary>
        /// Lua completion picks the effect by the capability's isReborn and rebuilds the list
        /// through Lua before refreshing the currency.
        /// </summary>
        private void OnLuaItemProcess()
        {
            this.RefreshRedDot();

            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd != null)
            {

                if (cmd.curCapability.isReborn)
                    this.PlayRebornGfx();
                else
                    this.PlayBurnGfx();

                this.ResetToggleChecked();
                this.RefreshLuaItem(cmd.curCapability);

                this.RefreshCurrency(cmd.curCapability.currencyType, cmd.curCapability.substituteCurrencyId);
            }
        }

        /// <summary>
        /// Opens the main shop with a key chosen per capability, or asks Lua to open the item's
        /// shop; other capabilities do nothing.
        /// </summary>
        private void OnGotoShop()
        {
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            if (cmd == null) return;

            switch (cmd.curCapability.capability)
            {
                case FurnaceCapability.EquipResolve:
                    Bean<UIPathFindingMan>.Instance.TryPathFinding(new ConfPathFind { path_type = PathFindType.PATH_FIND_UI_SHOP_MAIN, key = 10, value = 0 });
                    break;
                case FurnaceCapability.HeroResolve:
                case FurnaceCapability.FragmentResolve:
                    Bean<UIPathFindingMan>.Instance.TryPathFinding(new ConfPathFind { path_type = PathFindType.PATH_FIND_UI_SHOP_MAIN, key = 1, value = 0 });
                    break;
                case FurnaceCapability.LuaItem:
                    Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.FurnaceMan", "LuaItemGoToShop", cmd.curCapability.luaItemIndex);
                    break;
            }
        }

        /// <summary>
        /// Deactivating then reactivating restarts the burn effect even when it is still active
        /// from a previous play.
        /// </summary>
        private void PlayBurnGfx()
        {
            this.gfxes[0].SetActive(false);
            this.gfxes[0].SetActive(true);
        }

        /// <summary>
        /// Same restart for the reborn effect at index 1.
        /// </summary>
        private void PlayRebornGfx()
        {
            this.gfxes[1].SetActive(false);
            this.gfxes[1].SetActive(true);
        }

        private void ResetGfx()
        {
            for (int i = 0; i < this.gfxes.Length; i++)
            {
                this.gfxes[i].SetActive(false);
            }
        }

        /// <summary>
        /// Recomputes the new-item counts for the group shown, reborn or resolve, then refreshes
        /// the indicator of each capability item in the list view; items of other types are
        /// skipped.
        /// </summary>
        private void RefreshRedDot()
        {
            CmdFurnace cmd = this.GetCmd<CmdFurnace>();
            Bean<FurnaceMan>.Instance.CalculateNumOfNew(cmd is CmdFurnaceReborn);

            for (int i = 0; i < this.capabilityList.LayoutView.Count; i++)
            {
                GUIFurnaceCapabilityItem capItem = this.capabilityList.GetItemAtIndex(i) as GUIFurnaceCapabilityItem;
                if (null != capItem)
                    capItem.RefreshNewIndicator();
            }
        }

        /// <summary>
        /// Uses the reborn slot's icon for rebornindex and slot i's icon otherwise. Equipment uses
        /// its own Show overload, other DataItems the generic one, hero fragments also show their
        /// stack count in Custom1, and heroes use the hero overload. A slot without a UIUnifiedIcon
        /// logs an error and shows nothing.
        /// </summary>
        private void ShowMaterialIcon(object data, int slotindex)
        {
            UIUnifiedIcon materialIcon = null;
            if (rebornindex == slotindex)
                materialIcon = this.slotForReborn.GetComponentInChildren<UIUnifiedIcon>();
            else
                materialIcon = this.slots[slotindex].GetComponentInChildren<UIUnifiedIcon>();
            if (null == materialIcon)
            {
                LogMan.Error("GUIFurnace: UIUnifiedIcon呢？脚本掉了！");
                return;
            }
            // Slot icons show more than the main part, while the currency and cost icons set
            // OnlyMain to true.
            materialIcon.Params.OnlyMain = false;

            if (data is DataItem)
            {
                if(data is DataItemEquipment)
                    materialIcon.Show((DataItemEquipment)data);
                else
                    materialIcon.Show((DataItem)data);

                if (data is DataItemHeroFragment)
                {
                    materialIcon.SetText(UIUnifiedIcon.LabelUsage.Custom1, ((DataItemHeroFragment)data).count.ToString());
                    materialIcon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom1, true);
                }
            }
            if (data is DataHero)
                materialIcon.Show((DataHero)data);
        }

        /// <summary>
        /// Clears one slot's icon, chosen the same way as in ShowMaterialIcon.
        /// </summary>
        private void ClearMaterialIcon(int slotindex)
        {
            UIUnifiedIcon materialIcon = null;
            if (rebornindex == slotindex)
                materialIcon = this.slotForReborn.GetComponentInChildren<UIUnifiedIcon>();
            else
                materialIcon = this.slots[slotindex].GetComponentInChildren<UIUnifiedIcon>();
            if (null == materialIcon)
            {
                LogMan.Error("GUIFurnace: UIUnifiedIcon呢？脚本掉了！");
                return;
            }
            materialIcon.Clear();
        }

        /// <summary>
        /// Clears the reborn slot and every resolve slot; unlike ClearMaterialIcon, a missing icon
        /// is skipped without logging.
        /// </summary>
        private void ClearAllMaterialIcon()
        {
            UIUnifiedIcon materialIcon = null;
            materialIcon = this.slotForReborn.GetComponentInChildren<UIUnifiedIcon>();
            if (null != materialIcon)
                materialIcon.Clear();
            for (int i = 0; i < this.slots.Length; i++)
            {
                materialIcon = this.slots[i].GetComponentInChildren<UIUnifiedIcon>();
                if (null != materialIcon)
                    materialIcon.Clear();
            }
        }

        /// <summary>
        /// Gives the tutorial the object to highlight for an alias. ClickCapabilityTab with an
        /// index inside the list also switches to that capability and selects its tab before
        /// returning the item's tutorial area; ClickOptionSetting and unknown aliases return null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            switch (buttonAlias)
            {
                case "ClickOptionSetting":
                    break;
                case "ClickAutoSelect":
                    return this.autoSelectBtn != null ? ((Component)this.autoSelectBtn).gameObject : null;
                case "ClickResolve":
                    return this.resolveBtn != null ? ((Component)this.resolveBtn).gameObject : null;
                case "WholeUI":
                    return this.tutorialBg;
                case "ClickCapabilityTab":
                    UILayoutViewDataProvider data = this.capabilityList.GetData();
                    if (data != null && param > -1 && param < data.Count)
                    {
                        GUIFurnaceCapabilityItem capabilityItem = this.capabilityList.GetItemAtIndex(param) as GUIFurnaceCapabilityItem;
                        if (capabilityItem != null && capabilityItem.tutorialArea != null)
                        {
                            this.ClickCapabilityListItemTutorial(param);
                            return capabilityItem.tutorialArea;
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Performs the action behind a tutorial alias; ClickCapabilityTab and unknown aliases do
        /// nothing here, as GetButton handles the tab switch.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            switch (buttonAlias)
            {
                case "ClickOptionSetting":
                    this.OnBtnSetting();
                    break;
                case "ClickAutoSelect":
                    this.OnAutoSelect();
                    break;
                case "ClickResolve":
                    this.OnBtnResolve();
                    break;
            }
        }
    }
}
