/*
 * Holds the bag and item-use UI pieces: a treasure row in the bag, a window that uses one item
 * over and over, that window's list rows, a cost icon, and a gift-choice window. The treasure row
 * rebinds to whatever slot the layout hands it and opens the strengthen, refine or casting screens
 * for its treasure. The batch window runs as a loop. A refresh or a continue click uses one unit.
 * ItemMan's OnItemUsed event then appends the newest changed bonus as a numbered row, and a 0.4
 * second timer uses the next unit unless the result was rare or the player pressed stop. The cost
 * icon compares owned against required amounts and picks a name, icon and click behaviour by cost
 * type. The gift window resets its counts on show, reads the owned count on refresh, and on
 * confirm uses either one gift by uuid or several by id.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Bag list entry for a treasure; it keeps the slot and treasure from the last data update so
    /// that clicks and function buttons act on whatever row the layout currently binds.
    /// </summary>
    public class GUIBagTreasureNew : UILayoutViewItem
    {
        public UIUnifiedIcon icon;
        public UILabel attack_label;
        public UILabel crit_label;
        public UILabel strengthen_label;
        public UILabel refine_label;
        public UILabel equip_desc_label;
        public UIFunctionButton function_btns;


        /// <summary>
        /// Kept only from slots whose item is a treasure; a later slot holding another kind of item
        /// changes slot but leaves this value as it was.
        /// </summary>
        private DataItemTreasure treasure;
        private DataBagSlot slot;

        /// <summary>
        /// Looked up again on each access from the current slot, so it follows the slot bound most
        /// recently.
        /// </summary>
        private BagItemInfo BagInfo { get { return ItemTool.GetBagInfo(slot); } }

        protected override void OnStart()
        {
            InitEventHandler();
        }

        /// <summary>
        /// Raises OnClickItem on the bag info object with the treasure attached; the listeners
        /// decide what a click means.
        /// </summary>
        private void OnClick()
        {
            BagInfo.SendEvent("OnClickItem", treasure);
        }

        /// <summary>
        /// Button index 0 goes to strengthen, 1 to refine and 2 to casting, and each click is gated
        /// on access to its module, so a locked module never reaches its handler.
        /// </summary>
        private void InitEventHandler()
        {
            function_btns.OnInit();
            var btn_0 = function_btns.GetFunctionBtn(0);
            var btn_2 = function_btns.GetFunctionBtn(2);
            var btn_1 = function_btns.GetFunctionBtn(1);
            UIEventUtils.OnAccessLimitedClick(btn_0, ModuleName.MODULE_TREASURE_STRENGTHEN, OnClickStrengthen);
            UIEventUtils.OnAccessLimitedClick(btn_1, ModuleName.MODULE_TREASURE_REFINE, OnClickRefine);
            UIEventUtils.OnAccessLimitedClick(btn_2, ModuleName.MODULE_TREASURE_CASTING, OnClickCasting);
        }

        /// <summary>
        /// Unlike casting, no null or castability check is made here; the current treasure is
        /// passed on as it stands.
        /// </summary>
        private void OnClickStrengthen()
        {
            TreasureTool.OpenTreasureStrengthen(treasure);
        }

        private void OnClickCasting()
        {
            if (treasure == null)
            {
                LogMan.Warning("treasure is null.");
                return;
            }

            // A treasure that can't be cast gets a localized error message and the casting screen
            // stays closed.
            if (!treasure.Castable)
            {
                string msg = Locale.L("ui.treasure.casting.uncastable");
                UIUtils.ShowSystemErrorMessage(msg);
                return;
            }

            TreasureTool.OpenTreasureCasting(treasure);
        }

        private void OnClickRefine()
        {
            TreasureTool.OpenTreasureRefine(treasure);
        }

        /// <summary>
        /// Runs when the layout binds data: a non-DataBagSlot value leaves slot null and stops; a
        /// slot whose item is not a treasure keeps the previous treasure and its display untouched.
        /// </summary>
        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            slot = d as DataBagSlot;
            if (slot == null) return;
            DataItemTreasure t = slot.dataItem as DataItemTreasure;
            if (t != null)
            {
                treasure = t;
                RefreshTreasure();
                // Applied after RefreshTreasure has already set the buttons' visibility for this
                // treasure.
                function_btns.SetClosing();
            }
        }

        /// <summary>
        /// Picks this view for slots whose item is a treasure; the is-test gives false for a null
        /// dataItem.
        /// </summary>
        public override bool IsRightItemForData(object d, int level)
        {
            DataBagSlot slot = d as DataBagSlot;
            return slot.dataItem is DataItemTreasure;
        }

        /// <summary>
        /// Returns early, keeping the row's earlier contents, when TreasureMan has no treasure for
        /// the uuid. Otherwise an equippable treasure shows strengthen attribute descriptions 1 and
        /// 2 in the attack and crit labels plus level and refine text. A non-equippable one shows
        /// only a general description and hides the buttons.
        /// </summary>
        private void RefreshTreasure()
        {
            if (Bean<TreasureMan>.Instance.GetDataItemTreasure(treasure.uuid) == null) return;
            icon.Show(treasure.TreasureConf).SetName(Bean<TreasureMan>.Instance.GetTreasureName(treasure.uuid), UIUnifiedIcon.Kth._1);
            function_btns.SetActiveEx(true);
            // The strengthen tag shows only above level 1 and the refine tag only above 0; for
            // example, strengthen 1 with refine 0 shows neither tag.
            strengthen_label.SetActiveEx(treasure.StrengthenLevel > 1);
            refine_label.SetActiveEx(treasure.RefineLevel > 0);
            if (Bean<TreasureMan>.Instance.IsTreasureCanEquip(treasure.uuid)) {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(treasure.uuid, 1));
                crit_label.SetTextEx(Bean<TreasureMan>.Instance.GetStrengthenAttrDesc(treasure.uuid, 2));
                strengthen_label.SetTextEx(string.Format(StringConstants.LevelTemplate, treasure.StrengthenLevel));
                refine_label.SetTextEx(Bean<TreasureMan>.Instance.GetRefineLevelDesc(treasure.uuid));
            } else {
                attack_label.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureDesc1(treasure.uuid));
                crit_label.SetTextEx("");
                strengthen_label.SetTextEx("");
                refine_label.SetTextEx("");
                // The buttons switched on just above are switched off again here, so their final
                // visibility follows this branch.
                function_btns.SetActiveEx(false);
            }

            // Checked for both kinds of treasure; otherwise the label is emptied so a reused row
            // keeps no earlier hero's equip text.
            if (Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(treasure.uuid))
            {
                equip_desc_label.SetTextEx(Bean<TreasureMan>.Instance.GetTreasureEquippedOnDesc(treasure.uuid));
            }
            else
            {
                equip_desc_label.SetTextEx(string.Empty);
            }
        }
    }

    /// <summary>
    /// Window that uses one item id repeatedly, listing each reward as it arrives, with a button
    /// row that follows useState.
    /// </summary>
    public class GUIBatchGetItem : GUIWindow
    {
        public UILabel title;
        public UIList get_item_list;
        public Collider close_btn;
        public Collider continue_use_btn;
        public Collider stop_use_btn;
        public Collider return_btn;
        public Collider finish_btn;

        /// <summary>
        /// Normal shows only the stop button; Rate and Stop both show continue and return; Finish
        /// shows only the finish button. Rate marks a pause caused by a rare reward.
        /// </summary>
        private enum ButtonState
        {
            Normal,
            Rate,
            Stop,
            Finish
        }

        /// <summary>
        /// Set to Normal on show and on continue, and to Stop by the player; while it is Stop, new
        /// rewards don't change it.
        /// </summary>
        private ButtonState useState;

        /// <summary>
        /// Opening command; itemId is the item being used, read again for each use, the title count
        /// and the rarity check.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int itemId;

            public Cmd() : base(CmdID.CmdBatchGetItem)
            {

            }
        }

        /// <summary>
        /// One reward row: time is the 1-based use number, bonus the first changed bonus from that
        /// use, and isRare the stop-condition result.
        /// </summary>
        public class ListGetItem
        {
            public int time;
            public ConfBonus bonus;
            public bool isRare;
        }

        /// <summary>
        /// 打开界面的列表数据
        /// </summary>
        private List<ListGetItem> getItemsList = new List<ListGetItem>();


        /// <summary>
        /// Button handlers are wired once, at window init, not on each show.
        /// </summary>
        protected override void OnInit()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            UIEventUtils.OnClick(close_btn, OnClose);
            UIEventUtils.OnClick(return_btn, OnClose);
            UIEventUtils.OnClick(finish_btn, OnClose);
            UIEventUtils.OnClick(continue_use_btn, OnContinueUse);
            UIEventUtils.OnClick(stop_use_btn, OnUseStop);
        }

        private void OnUseStop()
        {
            this.useState = ButtonState.Stop;
            ReSetButtons();
        }

        private void OnContinueUse()
        {
            AutoUseItem();
            this.useState = ButtonState.Normal;
            ReSetButtons();
        }

        private void OnClose()
        {
            Finish(null, false);
        }

        /// <summary>
        /// Subscribes to item-use notifications while shown; OnHide unsubscribes and clears the
        /// history, so each showing numbers its rows from 1 again.
        /// </summary>
        protected override void OnShow()
        {
            // 首次使用不停止
            this.useState = ButtonState.Normal;
            Bean<ItemMan>.Instance.OnItemUsed += OnResetList;
        }

        protected override void OnHide()
        {
            getItemsList.Clear();
            Bean<ItemMan>.Instance.OnItemUsed -= OnResetList;
        }

        /// <summary>
        /// Each refresh starts a use if one is allowed and refreshes the title; rows are only added
        /// through OnResetList.
        /// </summary>
        protected override void OnRefresh()
        {
            this.AutoUseItem();
            this.RefreshTitle();
        }

        /// <summary>
        /// Uses one unit through the package-checking helper, and only when CanUseItem finds units
        /// left and room in the bag; otherwise no use is sent from here.
        /// </summary>
        private void AutoUseItem()
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (this.CanUseItem())
                    ItemTool.TryUseItemsByIdWithPackageCheck(cmd.itemId, 1);
            }
        }

        /// <summary>
        /// The remaining-count title appears only once at least one reward is listed, and is hidden
        /// before the first result.
        /// </summary>
        private void RefreshTitle()
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                if (getItemsList != null && getItemsList.Count > 0)
                {
                    title.SetActiveEx(true);
                    title.SetTextEx(string.Format(Locale.L("ui.item.rest.count"), Bean<ItemMan>.Instance.GetItemCountByID(cmd.itemId)));
                }
                else
                {
                    title.SetActiveEx(false);
                }
            }
        }

        /// <summary>
        /// False when there is no command, when zero or fewer units are left, or when the bag is
        /// full; for example, 3 units with a full bag gives false.
        /// </summary>
        private bool CanUseItem()
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd == null)
                return false;

            int count = Bean<ItemMan>.Instance.GetItemCountByID(cmd.itemId);

            if (count <= 0)
                return false;

            bool packageIsFull = ItemTool.CheckPackageIsFull(false);

            return !packageIsFull;
        }

        /// <summary>
        /// Handler for ItemMan's OnItemUsed. It takes only the first of TrackerMan's changed
        /// bonuses, appends it as the next numbered row and rebinds the whole list. A null or empty
        /// change list returns before anything else, so no further timed use is scheduled from this
        /// event.
        /// </summary>
        private void OnResetList()
        {
            List<ConfBonus> bonuses = Bean<TrackerMan>.Instance.GetChangedBonuses();
            if (bonuses == null || bonuses.Count == 0)
            {
                return;
            }
            var isRare = GetIsRare(bonuses[0].bonus_id);
            // time is Count + 1 taken before Add, so rows are numbered 1, 2, 3 in order of
            // arrival.
            getItemsList.Add(new ListGetItem() { time = getItemsList.Count + 1, bonus = bonuses[0], isRare = isRare });
            get_item_list.SetData(new ListProvider(getItemsList));
            // 稀有物品不会自动再使用
            if (!isRare && (this.useState != ButtonState.Stop))
                Bean<TimeMan>.Instance.AddWaitTimeAction(0.4f, AutoUseItem);
            // Scrolls after SetData so the newly appended row is in view.
            get_item_list.ScrollToLast();
            this.RefreshTitle();
            // A player stop wins over rarity and exhaustion, because the state is recomputed only
            // when not stopped.
            if (this.useState != ButtonState.Stop)
            {
                this.useState = GetButtonState(isRare);
                ReSetButtons();
            }
        }

        /// <summary>
        /// Rare gives Rate, but an exhausted stock overrides either result with Finish; for
        /// example, a rare reward with 0 units left gives Finish, because the count check runs
        /// after the rarity check.
        /// </summary>
        private ButtonState GetButtonState(bool isRare)
        {
            var state = ButtonState.Normal;
            if (isRare)
            {
                state = ButtonState.Rate;
            }
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                int count = Bean<ItemMan>.Instance.GetItemCountByID(cmd.itemId);
                if (count <= 0)
                {
                    state = ButtonState.Finish;
                }
            }

            return state;
        }

        /// <summary>
        /// Shows and hides the four action buttons to match useState; the close button is always
        /// left as it is.
        /// </summary>
        private void ReSetButtons()
        {
            switch (this.useState)
            {
                case ButtonState.Normal:
                    continue_use_btn.SetActiveEx(false);
                    stop_use_btn.SetActiveEx(true);
                    return_btn.SetActiveEx(false);
                    finish_btn.SetActiveEx(false);
                    break;
                case ButtonState.Rate:
                    continue_use_btn.SetActiveEx(true);
                    stop_use_btn.SetActiveEx(false);
                    return_btn.SetActiveEx(true);
                    finish_btn.SetActiveEx(false);
                    break;
                case ButtonState.Stop:
                    continue_use_btn.SetActiveEx(true);
                    stop_use_btn.SetActiveEx(false);
                    return_btn.SetActiveEx(true);
                    finish_btn.SetActiveEx(false);
                    break;
                case ButtonState.Finish:
                    continue_use_btn.SetActiveEx(false);
                    stop_use_btn.SetActiveEx(false);
                    return_btn.SetActiveEx(false);
                    finish_btn.SetActiveEx(true);
                    break;
            }
        }

        /// <summary>
        /// Rarity depends on a rule set on the item being used, not on the reward. Only when that
        /// item's config is a ConfItemGift with a batch stop condition of type Quality, and the
        /// received id resolves to a ConfItem, is the reward's quality compared with the condition
        /// value. For example, with a value of 4, quality 4 or 5 is rare and 3 is not. Every other
        /// case gives false.
        /// </summary>
        private bool GetIsRare(int itemId)
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                ConfItem confItem = Config.Get<ConfItem>(cmd.itemId);
                if (confItem != null)
                {
                    if (confItem is ConfItemGift)
                    {
                        ConfItemGift temp = confItem as ConfItemGift;
                        if (temp.batch_stop_condition != null)
                        {
                            ConfItem confGetItem = Config.Get<ConfItem>(itemId);
                            if (confGetItem != null)
                            {
                                switch (temp.batch_stop_condition.type)
                                {
                                    case ConfItemGift.BatchStopType.Quality:
                                        return confGetItem.quality >= temp.batch_stop_condition.value;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Row view for ListGetItem entries in the batch window's list.
    /// </summary>
    public class GUIBatchListItem : UIListItem
    {
        public UILabel time_label;
        public UILabel rare_label;
        public UIUnifiedIcon icon;

        public override bool IsRightItemForData(object d)
        {
            return d is GUIBatchGetItem.ListGetItem;
        }

        protected override void OnStart()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            
        }

        /// <summary>
        /// Fills in the use-number text, the reward icon with its coloured name and count, and the
        /// rare tag; data of any other type is ignored.
        /// </summary>
        public override void OnItemDataUpdated(int i, object d)
        {
            GUIBatchGetItem.ListGetItem listGetItem = d as GUIBatchGetItem.ListGetItem;
            if (listGetItem == null)
                return;

            time_label.SetTextEx(string.Format(Locale.L("ui.item.use.time"), listGetItem.time));
            icon.Show(listGetItem.bonus).SetName(listGetItem.bonus.NameWithColor, UIUnifiedIcon.Kth._1).SetCount(listGetItem.bonus.bonus_count, UIUnifiedIcon.Kth._1);
            rare_label.SetActiveEx(listGetItem.isRare);
        }
    }

    /// <summary>
    /// Icon for a single cost: the required amount, owned against required, and a name and icon
    /// chosen by cost type.
    /// </summary>
    public class GUICostItem : UIIcon
    {
        public UILabel nameLabel; //物品名称
        public UILabel costNumLabel; //消耗物品的数量
        public UILabel nameAndCostNumLabel; //合并之后的名称
        public UISprite heroType; //如果是英雄就显示物品名-物品数-属性
        public UISprite frame;
        public GameObject shortof;

        /// <summary>
        /// Money and cash get a currency tip when showTips is set, items keep their config for
        /// OnClick, and stamina and hero costs get neither. An unknown cost type or a missing
        /// config blanks the icon and names.
        /// </summary>
        public void RefreshContent(ConfCost confCost, bool showTips = false)
        {
            // 上个循环残留的数据需要清除并初始化
            tipCmdCreator = null;
            itemInfo = null;

            if (confCost != null)
            {
                SetCount(confCost.cost_count);
                long ownCostNum = Bean<ItemMan>.Instance.GetItemCostOwnedCount(confCost.cost_type, confCost.cost_id); //拥有的物品数
                // For example, owning 3 of a required 5 gives a tagged 5 and 3/5 with only the
                // owned part tagged, and shows the shortage marker; owning 5 or more gives plain
                // text.
                bool enough = ownCostNum >= confCost.cost_count; //物品已拥有数是否够
                string countStr, countStrHasOwenNum; //物品的总消耗数，带所拥有分数的物品消耗数
                if (enough)
                {
                    countStr = string.Format("{0}", confCost.cost_count);
                    countStrHasOwenNum = string.Format("{0}/{1}", ownCostNum, confCost.cost_count);
                }
                else
                {
                    countStr = string.Format("[ff0000]{0}[-]", confCost.cost_count);
                    countStrHasOwenNum = string.Format("[ff0000]{0}[-]/{1}", ownCostNum, confCost.cost_count);
                }
                costNumLabel.SetTextEx(countStr);
                shortof.SetActiveEx(!enough);

                heroType.SetActiveEx(confCost.cost_type == EGoodsType.GOODS_HERO); // 只有英雄显示属性标志
                if (confCost.cost_type == EGoodsType.GOODS_MONEY)
                {
                    ConfCurrency confCurrency = Bean<CurrencyMan>.Instance.GetCurrencyConfig(EGoodsType.GOODS_MONEY);
                    string itemName = Locale.L(confCurrency.name);
                    nameLabel.SetTextEx(itemName);
                    nameAndCostNumLabel.SetTextEx(string.Format("{0}", countStrHasOwenNum));
                    SetIcon(confCurrency.icon_path);
                    if (showTips)
                        tipCmdCreator = CreateCurrencyTip(EGoodsType.GOODS_MONEY);
                }
                else if (confCost.cost_type == EGoodsType.GOODS_CASH)
                {
                    ConfCurrency confCurrency = Bean<CurrencyMan>.Instance.GetCurrencyConfig(EGoodsType.GOODS_CASH);
                    string itemName = Locale.L(confCurrency.name);
                    nameLabel.SetTextEx(itemName);
                    nameAndCostNumLabel.SetTextEx(string.Format("{0}", countStrHasOwenNum));
                    SetIcon(confCurrency.icon_path);
                    if (showTips)
                        tipCmdCreator = CreateCurrencyTip(EGoodsType.GOODS_CASH);
                }
                else if (confCost.cost_type == EGoodsType.GOODS_ITEM)
                {
                    ConfItem confItem = Config.Get<ConfItem>(confCost.cost_id);
                    if (confItem != null)
                    {
                        string itemName = confItem.NameWithColor;
                        nameLabel.SetTextEx(itemName);
                        nameAndCostNumLabel.SetTextEx(string.Format("{0}", countStrHasOwenNum));
                        SetIcon(confItem.icon_path);
                        SetBgFrame(confItem.icon_frame_path);
                        // Items get no tip creator; keeping the config makes OnClick open the item
                        // info view instead.
                        if (showTips)
                            itemInfo = confItem;
                    }
                    else
                    {
                        // A cost id with no item config blanks the icon and names, but the counts
                        // and shortage marker set above stay as they are.
                        icon.SetSpriteEx("");
                        nameLabel.SetTextEx("");
                        nameAndCostNumLabel.SetTextEx("");
                    }
                }
                else if (confCost.cost_type == EGoodsType.GOODS_STAMINA)
                {
                    ConfCurrency confCurrency = Bean<CurrencyMan>.Instance.GetCurrencyConfig(EGoodsType.GOODS_STAMINA);
                    string itemName = Locale.L(confCurrency.name);
                    nameLabel.SetTextEx(itemName);
                    nameAndCostNumLabel.SetTextEx(string.Format("{0}", countStrHasOwenNum));
                    SetIcon(confCurrency.icon_path);
                }
                else if (confCost.cost_type == EGoodsType.GOODS_HERO)
                {
                    ConfHero confHero = Config.Get<ConfHero>(confCost.cost_id);
                    if (confHero != null)
                    {
                        heroType.SetSpriteEx(confHero.feature_icon_sprite);
                        SetBgFrame(confHero.quality_bg_1);
                        string itemName = confHero.NameWithColor;
                        nameLabel.SetTextEx(itemName);
                        nameAndCostNumLabel.SetTextEx(string.Format("{0}", countStrHasOwenNum));
                        SetIcon(confHero.MainIcon);
                    }
                    else
                    {
                        icon.SetSpriteEx("");
                        nameLabel.SetTextEx("");
                        nameAndCostNumLabel.SetTextEx("");
                    }
                }
                else
                {
                    icon.SetSpriteEx("");
                    nameLabel.SetTextEx("");
                    nameAndCostNumLabel.SetTextEx("");
                }
            }
            else
            {
                // A null cost also clears labelCount, which the non-null path sets through
                // SetCount.
                labelCount.SetTextEx("");
                costNumLabel.SetTextEx("");
                icon.SetSpriteEx("");
                nameLabel.SetTextEx("");
                nameAndCostNumLabel.SetTextEx("");
            }
        }

        /// <summary>
        /// Item info opens only when no tip creator is set and an item config was kept, which
        /// RefreshContent does only for items with showTips; every other case goes to the base icon
        /// click.
        /// </summary>
        protected void OnClick()
        {
            if (tipCmdCreator == null && itemInfo != null)
            {
                ItemTool.OpenItemInfoOnly(itemInfo);
            }
            else
            {
                base.OnClick();
            }
        }

        TipCmdCreator CreateItemTip(ConfItem conf)
        {
            return new TipCmdCreator((d, rect) =>
            {
                return new CmdTipItem(rect) { conf = conf };
            });
        }

        /// <summary>
        /// The callback ignores its data argument and builds a currency tip for the captured type
        /// at the given rect.
        /// </summary>
        TipCmdCreator CreateCurrencyTip(EGoodsType type)
        {
            return new TipCmdCreator((d, rect) => new CmdTipCurrency(rect, type));
        }

        // 用于打开使用物品的窗口
        ConfItem itemInfo = null;

        private void SetBgFrame(string spriteName)
        {
            frame.SetSpriteEx(spriteName);
        }
    }

    public class GUICrystalPerfab : MonoBehaviour
    {
        public MeshRenderer meshRender;
    }

    #region GUIGiftChoose 界面
    /// <summary>
    /// Window that either lets the player pick one contained item from a gift and choose how many
    /// gifts to open, or just shows a bonus list to acknowledge.
    /// </summary>
    public class GUIGiftChoose : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public DataItemProp dataItemGift;    //礼包 物品
            public int choosedItemID;           //被选择的物品的ID
            public ConfBonus[] bonuses;     //当bonues有效(不为null)时,显示奖励列表
            public string title;    //界面标题
            public bool choose = true;      //是否为选择确认框，否则为提示信息框
            public Cmd()
                : base(CmdID.CmdGiftChoose)
            {

            }
        }

        /// <summary>
        /// Read again on each access from the window's current command.
        /// </summary>
        private Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        public Collider btnBack;
        public Collider btnCancle;
        public Collider btnConfirm;


        public UIList list;
        public UILabel labelConfirm;
        public UILabel labelTitle;

        public UILabel lblOwnCount;//拥有的可选宝箱数量
        public UILabel lblUseCount;//使用的宝箱数量
        public Collider btnAddOne;//使用的宝箱数量+1
        public Collider btnSubOne;//使用的宝箱数量-1
        public Collider btnAddTen;//使用的宝箱数量+10
        public Collider btnSubTen;//使用的宝箱数量-10

        /// <summary>
        /// OnShow sets both counts to 1 and OnRefreshGiftItem replaces the owned count for gift
        /// commands, so a bonus-only command keeps an owned count of 1.
        /// </summary>
        private int giftOwnCount;
        private int giftUseCount;

        protected override void OnInit()
        {
            InitEventHandler();
        }

        /// <summary>
        /// Registers the action with LongPressTool when the button is pressed and unregisters it on
        /// release, so the action is tied to the hold.
        /// </summary>
        private void InitLongPress(Component c, Action act)
        {
            UIEventUtils.OnPress(c.gameObject, () =>
            {
                LongPressTool.Register(c.gameObject, act, int.MaxValue);
            });
            UIEventUtils.OnRelease(c.gameObject, () =>
            {
                LongPressTool.Unregister(c.gameObject);
            });
        }

        private void InitEventHandler()
        {
            InitLongPress(btnAddOne, OnClickAddOne);
            InitLongPress(btnSubOne, OnClickSubOne);
            InitLongPress(btnAddTen, OnClickAddTen);
            InitLongPress(btnSubTen, OnClickSubTen);

            UIEventUtils.OnClick(btnBack, OnCloseWindow);
            UIEventUtils.OnClick(btnCancle, OnCloseWindow);
            // Confirm goes through ClickLimitTool with the Default limit, unlike back and cancel,
            // which use plain clicks.
            ClickLimitTool.Add(btnConfirm.gameObject, OnConfirm, ConfClickLimit.ButtonName.Default);
        }

        private void OnClickAddOne()
        {
            ChangeUseCount(1);
        }

        private void OnClickSubOne()
        {
            ChangeUseCount(-1);
        }

        private void OnClickAddTen()
        {
            ChangeUseCount(10);
        }

        private void OnClickSubTen()
        {
            ChangeUseCount(-10);
        }

        /// <summary>
        /// Adding while already at the owned count shows a max message and disables LongPressTool
        /// execution; any other change re-enables it, applies the delta and clamps to 1 through the
        /// owned count. For example, with 25 owned, 20 plus 10 gives 25, and 3 minus 10 gives 1.
        /// </summary>
        private void ChangeUseCount(int changedCount)
        {
            bool isMax = giftUseCount == giftOwnCount && changedCount > 0;
            LongPressTool.EnableExecute(null, !isMax);
            if (isMax)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.gift.item.use.count.reach.max"));
            }
            else
            {
                int newCount = giftUseCount + changedCount;
                giftUseCount = MathUtil.Clamp(newCount, 1, this.giftOwnCount);
                lblUseCount.SetTextEx(giftUseCount.ToStringEx());
            }
        }

        /// <summary>
        /// In choose mode an item must be picked, since the -1 set on refresh means none. With room
        /// in the bag, a count of 1 uses this gift by uuid and a larger count uses gifts by id. The
        /// window closes even when the bag was full. In notice mode it closes and passes the
        /// bonuses to Finish.
        /// </summary>
        private void OnConfirm()
        {
            var cmd = Command;
            if (cmd.choose)
            {
                if (cmd.choosedItemID >= 0)
                {
                    if (!ItemTool.CheckPackageIsFull(false))
                    {
                        if (giftUseCount == 1)
                        {
                            Bean<ItemMan>.Instance.UseItem(cmd.dataItemGift.uuid, cmd.choosedItemID);
                        }
                        else if (giftUseCount > 1)
                        {
                            Bean<ItemMan>.Instance.TryUseItemsById(cmd.dataItemGift.id, giftUseCount, true, cmd.choosedItemID);
                        }
                    }
                    Finish(null, false);
                }
                else
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("not_choosed_anyone"), null);
                }
            }
            else
            {
                Finish(cmd.bonuses, false);
            }
        }

        private void OnCloseWindow()
        {
            Finish(null, false);
        }

        /// <summary>
        /// The title prefers the command's title, then the gift's coloured name; with neither, the
        /// label keeps its earlier text.
        /// </summary>
        protected override void OnShow()
        {
            giftOwnCount = 1;
            giftUseCount = 1;
            lblUseCount.SetTextEx(giftUseCount.ToStringEx());
            labelConfirm.SetTextEx(Locale.L(Command.choose ? "ui.treasure.develop.choose.sure" : "ui.bounty.award"));
            if (!string.IsNullOrEmpty(Command.title))
                labelTitle.SetTextEx(Command.title);
            else if (Command.dataItemGift != null)
                labelTitle.SetTextEx(Command.dataItemGift.NameWithColor);
        }

        /// <summary>
        /// Clears any earlier pick to -1, then lists the bonuses if given, otherwise the gift's
        /// contained items; bonuses take priority when both are set.
        /// </summary>
        protected override void OnRefresh()
        {
            var cmd = Command;
            if (cmd == null) return;
            cmd.choosedItemID = -1;
            if (cmd.bonuses != null)
                OnRefreshBonuses(cmd.bonuses);
            else if (cmd.dataItemGift != null)
                OnRefreshGiftItem(cmd.dataItemGift);
        }

        /// <summary>
        /// Only gifts whose config is a ConfItemGift are listed; the owned count is looked up by
        /// the config id.
        /// </summary>
        private void OnRefreshGiftItem(DataItemProp dataItemGift)
        {
            ConfItemGift temp = dataItemGift.Conf as ConfItemGift;
            if (temp == null)
                return;
            giftOwnCount = Bean<ItemMan>.Instance.GetItemCountByID(temp.id);
            lblOwnCount.SetTextEx(Locale.L("ui.gift.item.own.count", giftOwnCount));
            List<ConfItemGift.GiftContainedItem> cons = Bean<ItemMan>.Instance.GetGiftContainedItems(temp);
            list.SetData(new ListProvider(cons));
        }

        private void OnRefreshBonuses(ConfBonus[] bonuses)
        {
            list.SetData(new ListProvider(bonuses));
        }
    }
    #endregion 界面定义结束 
}
