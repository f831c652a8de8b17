/*
 * A popup for quick-buying or using one shop supplement whose bonus item must be a
 * ConfItemAddValue. Cmd carries the shop entry, and every handler reads it back with GetCmd.
 * OnInit wires the buttons once, while OnShow subscribes to shop-refresh and item-used events so
 * RefreshSupplement redraws counts after each purchase or use; OnHide and OnBeforeDestroy undo
 * those subscriptions. Buying first checks the remaining purchase count and only then the cost.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
	/// <summary>
	/// 快速购买并使用体力药剂、精力药剂的窗口
	/// </summary>
	public class GUIQuickBuySupplement : GUIWindow
	{
		/// <summary>
		/// Open command; confShop supplies the bonus item id, the price and the purchase limits
		/// that every handler reads.
		/// </summary>
		public class Cmd : CmdBase
		{
			public Cmd () : base(CmdID.CmdQuickBuySupplement) { }

			public ConfShopItem confShop { get; set; }
			/// <summary>
			/// 已经 不足
			/// </summary>
			public bool isNotEnough { get; set; }
		}


		public Collider btnBuy;
		public Collider btnUse;
		public Collider btnClose;
		public UIUnifiedIcon supplementIcon;
		public UILabel title_Description;
		public UILabel supplement_Description;
		public UILabel count_in_hand;
		public UILabel count_could_buy;
		public UILabel cost;
		public UISprite costIcon;
		/// <summary>
		/// Only button clicks are wired here; event subscriptions follow visibility in
		/// MessengerOperator instead.
		/// </summary>
		protected override void OnInit ()
		{
			InitEventHandler();
		}

		protected override void OnShow ()
		{
			MessengerOperator(true);
		}

		protected override void OnHide ()
		{
			MessengerOperator(false);
		}

		/// <summary>
		/// Unsubscribes again so a window destroyed while shown leaves no handlers on the shared
		/// managers.
		/// </summary>
		protected override void OnBeforeDestroy ()
		{
			MessengerOperator(false);
		}

		/// <summary>
		/// Redraws only when a command exists, since RefreshSupplement dereferences cmd.confShop
		/// without a null check.
		/// </summary>
		protected override void OnRefresh ()
		{
			var cmd = GetCmd<Cmd>();
			if (cmd != null)
			{
				RefreshSupplement();
			}
		}

		/*
		 * Methods
		 */
		private void InitEventHandler ()
		{
			UIEventUtils.OnClick(btnBuy, OnBuy);
			UIEventUtils.OnClick(btnClose, OnClose);
			UIEventUtils.OnClick(btnUse, OnUse);
		}

		/// <summary>
		/// Runs on icon click: hides this window first, then opens the item info dialog, but only
		/// for ConfItemAddValue items; any other type just logs an error.
		/// </summary>
		private void OnShowInfo ()
		{
			var cmd = GetCmd<Cmd>();
			var item = Config.Get<ConfItem>(cmd.confShop.bonus.bonus_id);
			if (item is ConfItemAddValue)
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdQuickBuySupplement);
				ItemTool.OpenItemInfoOnly(Config.Get<ConfItem>(cmd.confShop.bonus.bonus_id));
			}
			else
			{
				LogMan.Error("Error: 该窗口只用于快速购买精力或体力。");
			}
		}

		/// <summary>
		/// Always buys one unit. With 0 left, the VIP privilege prompt is shown, naming the level
		/// from GetMorePrivilegesLevel; with 3 left, the cost check runs and then BuyShopItem is
		/// called with count 1.
		/// </summary>
		private void OnBuy ()
		{
			var cmd = GetCmd<Cmd>();
			//解析商品花费
			var needCosts = ShopMan.GetShopItemReallllllCosts(cmd.confShop.id, 1);
			
			var restCanBuyCount = Bean<ShopMan>.Instance.GetShopRestItemCount(cmd.confShop);
			if (0 >= restCanBuyCount)
			{
				var itemName = Locale.L(cmd.confShop.item_name);
				var itemNameText = Locale.L("ui.item.use.label.dialog.vip.insufficient.part2", itemName);
				var requireVipLevel = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, cmd.confShop.id);
				var title = Locale.L("ui.item.use.label.dialog.vip.insufficient.part1", requireVipLevel, itemNameText);
				var desc = Locale.L("shop_max_count");
				CostOrConditionCheckTool.CheckVipPrivilege(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, title, desc, cmd.confShop.id);
			}
			else
			{
				// With prompt set, the check tool shows its own message on failure, and the
				// purchase is sent only if the check passes; the redraw comes from the
				// onShopRefreshCalls subscription, not from here.
				if (CostOrConditionCheckTool.CheckCostAndCondition(needCosts.ToArray(), prompt: true))
				{
					Bean<ShopMan>.Instance.BuyShopItem((int) cmd.confShop.type, cmd.confShop.id, 1);
				}
				
			}
		}

		private void OnClose ()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdQuickBuySupplement);
		}
		
		/// <summary>
		/// Uses one held unit; a null item does nothing, and the redraw comes through OnItemUsed.
		/// </summary>
		private void OnUse ()
		{
			var cmd = GetCmd<Cmd>();
			if (cmd == null)
			{
				return;
			}
			
			var item = Config.Get<ConfItem>(cmd.confShop.bonus.bonus_id);
			if (item is ConfItemGift)
			{
				//检查背包
				ItemTool.TryUseItemsByIdWithPackageCheck(item.id, 1, true);
			} 
			else if (item != null)
			{
				Bean<ItemMan>.Instance.TryUseItemsById(item.id, 1, true);
			}
		}

		/// <summary>
		/// Returns early after logging when the bonus item is not a ConfItemAddValue, which leaves
		/// the previous contents on screen.
		/// </summary>
		private void RefreshSupplement ()
		{
			var cmd = GetCmd<Cmd>();
			var itemAddValue = Config.Get<ConfItem>(cmd.confShop.bonus.bonus_id) as ConfItemAddValue;
			if (itemAddValue == null)
			{
				LogMan.Error("GUIQuickBuySupplement Error, 空的ConfItemAddValue！只能用于购买精力或体力药剂噢");
				return;
			}
			supplementIcon.SetActiveEx(true);
			supplementIcon.Params.HasInfoDialog = false;
			supplementIcon.Show(itemAddValue).SetName(itemAddValue.Name);
			//消耗
			var costCount = Bean<ShopMan>.Instance.GetShopItemCostCount(cmd.confShop, 1);
			cost.SetTextEx(costCount);
			var costConf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(EGoodsType.GOODS_CASH);
			costIcon.SetSpriteEx(costConf.icon_path);
			var counta = Bean<ItemMan>.Instance.GetItemCountByID(itemAddValue.id);
			count_in_hand.SetTextEx(string.Format(Locale.L("ui.quickbuysupplement.count.inhand"), counta));
			// The use button is clickable and undarkened only with at least one unit held; a count
			// of 0 disables and darkens it.
			if (0 < counta)
			{
				btnUse.SetEnabledEx(true);
				btnUse.SetDarkenEx(false);
			}
			else
			{
				btnUse.SetEnabledEx(false);
				btnUse.SetDarkenEx(true);
			}
			
			var restCanBuyCount = Bean<ShopMan>.Instance.GetShopRestItemCount(cmd.confShop);
			var allCanBuyCount = Bean<ShopMan>.Instance.GetShopItemCanBuyTotleCount(cmd.confShop);
			
			// Fills the format's two placeholders with the remaining count and the total, for
			// example 2 and 5.
			count_could_buy.SetTextEx(string.Format(Locale.L("ui.quickbuysupplement.count.buy"), restCanBuyCount, allCanBuyCount));
			supplement_Description.SetTextEx(Locale.L(itemAddValue.desc1));
            
			// Only these two bonus types set the title; any other type leaves the title text
			// unchanged.
			switch (itemAddValue.bonus.bonus_type)
			{
				case EGoodsType.GOODS_SPIRIT:
					title_Description.SetTextEx(Locale.L("ui.quickbuysupplement.strengthremind"));
					break;
				case EGoodsType.GOODS_STAMINA:
					title_Description.SetTextEx(Locale.L("ui.quickbuysupplement.energyremind"));
					break;
			}
		}
		
		/// <summary>
		/// True adds the handlers and false removes them; OnShow passes true and OnHide passes
		/// false, so no handler is attached twice. OnClose is hooked to the check tool's jump
		/// callback, so this window closes whenever that callback fires.
		/// </summary>
		private void MessengerOperator (bool addOrReMove)
		{
			
			if (addOrReMove)
			{
				CostOrConditionCheckTool.OnJumpComfirmCallBack += OnClose;
				var shopMan = Bean<ShopMan>.Instance;
				shopMan.onShopRefreshCalls += RefreshSupplement;
				var itemMan = Bean<ItemMan>.Instance;
				itemMan.OnItemUsed += RefreshSupplement;
				supplementIcon.OnClickIcon += OnShowInfo;
			}
			else
			{
				CostOrConditionCheckTool.OnJumpComfirmCallBack -= OnClose;
				var shopMan = Bean<ShopMan>.Instance;
				shopMan.onShopRefreshCalls -= RefreshSupplement;
				var itemMan = Bean<ItemMan>.Instance;
				itemMan.OnItemUsed -= RefreshSupplement;
				// The icon click is cleared through ResetClickEvent rather than by removing
				// OnShowInfo.
				supplementIcon.ResetClickEvent();
			}
		}
	}
}
