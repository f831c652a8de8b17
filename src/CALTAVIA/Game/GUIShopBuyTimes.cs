/*
 * A purchase dialog for buying extra uses of one hidden shop item (ConfShopHideItems), opened with
 * a Cmd that carries the shop item id. OnInit sets the fixed labels and wires the buttons once. On
 * each show, OnShow resolves the item, resets the quantity to 1, and computes the remaining
 * allowance as buy limit plus VIP bonus minus the count already bought. It also subscribes to the
 * purchase-success event, which OnHide removes. The plus and minus buttons clamp buyCount and call
 * OnRefresh, which redraws the quantity and the first price. Confirm checks the full cost before
 * sending the buy request and closing.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIShopBuyTimes : GUIWindow
    {
        /// <summary>
        /// Opening command for this window. shopItemId selects the item, showXBtn reveals the ±10
        /// buttons, and vipConstrained only chooses which title key OnShow formats.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int shopItemId;
            public bool showXBtn = false;
            public bool vipConstrained = true; //是否受vip次数限制，买竞技场次数、抢亲次数不受vip限制
            public Cmd(int shopItemId):base(CmdID.CmdCommonShopBuyTimes)
            {
                this.shopItemId = shopItemId;
            }
        }

        /// <summary>
        /// CmdMap and CmdArea both target the faction-war attack-count item. OnShow also checks for
        /// these two types to show additionalDesc, which stays hidden for a plain Cmd.
        /// </summary>
        public class CmdMap : Cmd
        {
            public CmdMap() : base(Config.factionwarconst.attackCountShopItemId)
            {
                showXBtn = false;
            }
        }
        public class CmdArea : Cmd
        {
            public CmdArea() : base(Config.factionwarconst.attackCountShopItemId)
            {
                showXBtn = false;
            }
        }

        //NGUI
        public UILabel title;
        public UILabel buyDesc;

        public Collider minusBtn;
        public Collider addBtn;
        public Collider minusXBtn;
        public Collider addXBtn;

        public UILabel countDesc;

        public UILabel costDesc;
        public UIUnifiedIcon cost;

        public Collider cancelBtn;
        public UILabel cancelBtnDesc;

        public Collider confirmBtn;
        public UILabel confirmBtnDesc;

        public UILabel additionalDesc;

        /// <summary>
        /// Locale keys. Both title keys are formatted with the remaining count first and the
        /// maximum count second.
        /// </summary>
        private const string titleStr = "ui.faction.war.buy.attack.title";
        private const string noVipTitleStr= "ui.top.arena.buy.attack.title"; //没有显示vip限制的标题
        private const string buyDescStr= "ui.faction.war.buy.attack.buy.title";
        private const string costDescStr= "ui.faction.war.buy.attack.cost";
        private const string cancelBtnDescStr= "ui.faction.war.buy.attack.cancel.btn";
        private const string confirmBtnDescStr= "ui.faction.war.buy.attack.confirm.btn";
        private const string itemBoughtStr= "ui.faction.war.attack.count.bought";

        protected override void OnInit()
        {
            buyDesc.SetLocalTextEx(buyDescStr);
            costDesc.SetLocalTextEx(costDescStr);
            cancelBtnDesc.SetLocalTextEx(cancelBtnDescStr);
            confirmBtnDesc.SetLocalTextEx(confirmBtnDescStr);

            //btn listener
            cancelBtn.OnClick(() => Finish(null,false));
            // Handlers are bound only here, so showing the window again does not add duplicate
            // listeners.
            confirmBtn.OnClick(OnConfrimClick);
            minusBtn.OnClick(OnMinusBtnClick);
            addBtn.OnClick(OnAddBtnClick);
            minusXBtn.OnClick(OnMinusXBtnClick);
            addXBtn.OnClick(OnAddXBtnClick);
        }

        /// <summary>
        /// Total purchases allowed today at the current VIP level. Example: buy_limit 5 plus a VIP
        /// bonus of 3 gives 8; with 2 already bought, maxCanBuyCount becomes 6.
        /// </summary>
        private int maxBuyCount = 0;

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();
            // Without a command there is no item id, so the window logs and closes at once.
            if (cmd == null)
            {
                LogMan.Error("cmd is null");
                Finish(null, false);
                return;
            }
            additionalDesc.SetActiveEx(cmd is CmdArea || cmd is CmdMap);

            shopItem = Bean<ShopMan>.Instance.GetShopItemById(cmd.shopItemId) as ConfShopHideItems;
            if (shopItem == null)
            {
                LogMan.Error("shopItem is null");
                Finish(null, false);
                return;
            }
            // The quantity is reset on every show, so a count picked during an earlier opening
            // does not carry over.
            buyCount = 1;

            maxBuyCount = shopItem.buy_limit + Bean<VIPMan>.Instance.GetShopItemBuyCount(shopItem.id, Bean<VIPMan>.Instance.GetVIPLevel());
            // This can be zero or negative once the allowance is used up. The add handlers then
            // fall back to a quantity of 1.
            maxCanBuyCount = maxBuyCount - Bean<ShopMan>.Instance.GetShopItemHasBuyCount(shopItem.id);
            if (cmd.vipConstrained)
            {
                title.SetTextEx(Locale.L(titleStr, maxCanBuyCount, maxBuyCount));
            }
            else
            {
                title.SetTextEx(Locale.L(noVipTitleStr, maxCanBuyCount,maxBuyCount));
            }

            addXBtn.SetActiveEx(cmd.showXBtn);
            minusXBtn.SetActiveEx(cmd.showXBtn);
            // The subscription added on show is removed in OnHide. Each show must be matched by a
            // hide, or the bought message would appear once per extra subscription.
            Bean<ShopMan>.Instance.OnItemBoughtSuccess += OnBoughtSuccess;
        }

        protected override void OnHide()
        {
            Bean<ShopMan>.Instance.OnItemBoughtSuccess -= OnBoughtSuccess;
        }

        protected override void OnRefresh()
        {
            // This guards against a refresh arriving before OnShow has resolved the item, or after
            // it failed to.
            if (shopItem == null) return;
            //更新数量
            countDesc.SetTextEx(buyCount);
            //价格
            var reallllllCosts = ShopMan.GetShopItemReallllllCosts(shopItem.id, buyCount);
            if (reallllllCosts != null && reallllllCosts.Count > 0)
                cost.ShowEx(reallllllCosts[0]); //暂时只显示第一个价格

        }

        //确认购买
        private void OnConfrimClick()
        {
            if (shopItem == null) return;
            // Costs are computed for the whole selected quantity, not per unit. If the check
            // fails, the window stays open with the same count.
            var reaCosts = ShopMan.GetShopItemRealCosts(shopItem.id, buyCount);
            if (CostOrConditionCheckTool.CheckCostAndCondition(reaCosts, true))
            {
                Bean<ShopMan>.Instance.BuyShopItem((int)shopItem.type, shopItem.id, buyCount);
                // The window closes right after the request is sent, without waiting for the
                // success event.
                Finish();
            }
        }

        //增减
        private void OnAddBtnClick()
        {
            // Example: with maxCanBuyCount 6 and buyCount 6, 7 exceeds 6 so the count stays at 6.
            // With maxCanBuyCount 0 the count is forced to 1.
            buyCount = buyCount + 1 <= maxCanBuyCount ? buyCount + 1 : (maxCanBuyCount <= 0 ? 1 : maxCanBuyCount);
            OnRefresh();
        }

        private void OnAddXBtnClick()
        {
            // Example: with buyCount 1 and maxCanBuyCount 6, 11 exceeds 6, so the count jumps
            // straight to the cap of 6.
            buyCount = buyCount + 10 <= maxCanBuyCount ? buyCount + 10 : (maxCanBuyCount <= 0 ? 1 : maxCanBuyCount);
            OnRefresh();
        }

        private void OnMinusBtnClick()
        {
            // The floor is 1. Example: 8 becomes 7, while 1 gives 0, which is not greater than 1,
            // so the count stays at 1.
            buyCount = buyCount - 1 > 1 ? buyCount - 1 : 1;
            OnRefresh();
        }

        private void OnMinusXBtnClick()
        {
            // Example: 15 becomes 5, while 6 would give -4, so the count is clamped to 1.
            buyCount = buyCount - 10 > 1 ? buyCount - 10 : 1;
            OnRefresh();
        }

        private void OnBoughtSuccess()
        {
            Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L(itemBoughtStr));
        }

        #region Data
        /// <summary>
        /// Filled in OnShow and read by the refresh, confirm and step handlers.
        /// </summary>
        private int maxCanBuyCount;
        private int buyCount;
        private ConfShopHideItems shopItem;
        #endregion
    }
}
