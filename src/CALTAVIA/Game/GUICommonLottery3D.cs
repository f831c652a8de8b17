/*
 * Drives a shared 3D lottery window whose command subclass picks the LotteryMan sub-controller and
 * the scene situation, while a CustomBaseLottery3DView supplies the presentation for each lottery
 * kind. OnShow binds the controller and its helper tool, subscribes to LotteryEvent and loads the
 * scene; OnRefresh redraws the costs, mode, tickets and prediction and re-enables the buttons. A
 * click hands the draw to the tool with a callback that disables the buttons, and OnLotteryRet
 * then plays the scene animation. When it ends, the window refreshes, hides itself temporarily and
 * lets the view show the result, until a CmdRestoreUIWindows unhides it.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	
	/// <summary>
	/// 通用的抽奖3D界面
	/// </summary>
	public class GUICommonLottery3D : GUIWindow
	{
		#region Cmd
		/// <summary>
		/// Delivered through Cmd.restoreWin; OnRefresh consumes it and calls RestoreUIWindows in
		/// place of a normal refresh.
		/// </summary>
		public class CmdRestoreUIWindows : ICmdAction<GUICommonLottery3D> {
			public void OnRefresh(GUICommonLottery3D win) {
				win.RestoreUIWindows();
			}
		}

		/// <summary>
		/// Base command for opening the window: controllerType selects the sub-controller in
		/// OnShow, and situation selects the scene to preload and load.
		/// </summary>
		public abstract class Cmd : CmdBase
		{
			public LotteryMan.LotteryType controllerType;
			public UISceneModelSituation situation;
			public CmdRestoreUIWindows restoreWin;

			protected Cmd(CmdID id) : base(id)
			{

			}
		}
		public class CmdEquipment : Cmd
		{
			public CmdEquipment() : base(CmdID.CmdEquipmentLottery)
			{
				controllerType = LotteryMan.LotteryType.Equipment;
				situation = UISceneModelSituation.EquipmentLottery;
			}
		}
		public class CmdGem : Cmd
		{
			public CmdGem() : base(CmdID.CmdGemLottery)
			{
				controllerType = LotteryMan.LotteryType.Gem;
				situation = UISceneModelSituation.GemLottery;
			}
		}
		public class CmdPet : Cmd
		{
			public CmdPet() : base(CmdID.CmdPetLottery)
			{
				controllerType = LotteryMan.LotteryType.Pet;
				situation = UISceneModelSituation.PetLottery;
			}
		}
		/// <summary>
		/// This and the next two currency bar commands show money and cash when ModuleMan masks the
		/// summon coin, and otherwise show the summon coin layout.
		/// </summary>
		public class CmdEquipmentCommonCurrency:GUICommonCurrency.Cmd
		{
			public CmdEquipmentCommonCurrency():base(CmdID.CmdEquipmentLotteryCommonCurrency)
			{
				if(Bean<ModuleMan>.Instance.SummonCoinIsMask)
				{
					info = GUICommonCurrency.LayoutMoneyAndCash;
				}else{
					info = GUICommonCurrency.LayoutSummonCoin;
				}
			}
		}
		public class CmdGemCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdGemCommonCurrency() : base(CmdID.CmdGemLotteryCommonCurrency)
			{
				if (Bean<ModuleMan>.Instance.SummonCoinIsMask)
				{
					info = GUICommonCurrency.LayoutMoneyAndCash;
				}
				else
				{
					info = GUICommonCurrency.LayoutSummonCoin;
				}
			}
		}
		public class CmdPetCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdPetCommonCurrency() : base(CmdID.CmdPetLotteryCommonCurrency)
			{
				if (Bean<ModuleMan>.Instance.SummonCoinIsMask)
				{
					info = GUICommonCurrency.LayoutMoneyAndCash;
				}
				else
				{
					info = GUICommonCurrency.LayoutSummonCoin;
				}
			}
		}
		#endregion
		
		public Collider btnPreview;
		/// <summary>
		/// 单抽按钮
		/// </summary>
		public Collider btnOnce;
		/// <summary>
		/// 十连抽按钮
		/// </summary>
		public Collider btnTenth;
		public UILabel labelOnceTitle;
		public Transform rootForSale;
		public UILabel labelForSale;
		public UIUnifiedIcon iconCostOnce;
		public UIUnifiedIcon iconCostTenth;
		public UIUnifiedIcon lottery_ticket;
		public GameObject countdownObj;
		public GUICountdownLabel labelCountdown;
		public UILabel lottery_more_will_get;
		/// <summary>
		/// The window's OnInit, OnShow, OnRefresh and OnHide call this view's matching methods.
		/// </summary>
		public CustomBaseLottery3DView custom3D;
		
		
		/// <summary>
		/// Set in OnShow from cmd.controllerType; the refresh and click handlers read it, so they
		/// depend on OnShow having run with a command.
		/// </summary>
		private SubLotteryController controller;
		/// <summary>
		/// Gate for the click handlers: set true in OnShow and on each normal refresh, and set
		/// false by the tool callback after a click.
		/// </summary>
		private bool btnEnable;
		/// <summary>
		/// The latest accepted result, stored in OnLotteryRet and read by the animation-end
		/// callbacks to fill the result screens.
		/// </summary>
		public LotteryRetState stateRet;
		private CommonLotteryToolInstance tool;

		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			var cmd = GetCmd<Cmd>();
			CommonLotteryScene.PreloadBeforeShow(cmd.situation, operations);
		}
		
		/// <summary>
		/// The preview handler reads controller at click time, so it works only after OnShow has
		/// set it.
		/// </summary>
		protected override void OnInit()
		{
			custom3D.OnInit();
			btnOnce.OnClick(OnClickX1);
			btnTenth.OnClick(OnClickX10);
			btnPreview.OnClick(()=>
			                   {
				                   custom3D.OnPreviewClicked(controller.GetLotteryPreviewData());
			                   });
		}
		
		protected override void OnShow()
		{
			var cmd = GetCmd<Cmd>();
			// Without a command, nothing is bound and no event subscription is made.
			if (cmd == null)
			{
				return;
			}
			controller = Bean<LotteryMan>.Instance.GetSubController(cmd.controllerType);
			tool = CommonLotteryToolInstance.Get(controller);
			custom3D.OnShow(controller);
			// Paired with the removal in OnHide; showing twice without hiding in between would add
			// the handler twice.
			MessengerOperator(true);
			CommonLotteryScene.LoadScene(this, cmd.situation);
			btnEnable = true;
			Unique.Cameras.SmartCamera.Instance.Stay();
			RefreshLotteryMode();
		}
		
		protected override void OnRefresh()
		{
			var cmd = GetCmd<Cmd>();
			// The command is cleared before it runs, so when GetCmd returns the same command, the
			// OnRefresh inside RestoreUIWindows takes the normal path instead of coming back here.
			if(cmd.restoreWin != null)
			{
				var temp = cmd.restoreWin;
				cmd.restoreWin = null;
				temp.OnRefresh(this);
			}else{
				custom3D.OnRefresh();
				RefreshCost();
				RefreshLotteryMode();
				RefreshLottreyTicket();
				RefreshLotteryPrediction();
				EnableButtons(true);
				// The tutorial step for the lottery page is triggered 0.1 s after this refresh.
				Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
				                                         {
					                                         Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageLotteryMainShow");
				                                         });
			}
		}
		
		protected override void OnHide()
		{
			custom3D.OnHide();
			MessengerOperator(false);
			CommonLotteryScene.UnloadScene();
			labelCountdown.End();
		}


		private void MessengerOperator(bool addOrRemove)
		{
			if (addOrRemove)
			{
				Bean<LotteryMan>.Instance.LotteryEvent += OnLotteryRet;
			}
			else
			{
				Bean<LotteryMan>.Instance.LotteryEvent -= OnLotteryRet;
			}
		}
		
		/// <summary>
		/// Shows the ticket icon with its tip and current count while tickets remain, and hides it
		/// otherwise; OnRefresh runs this after RefreshCost, so these settings win.
		/// </summary>
		private void RefreshLottreyTicket()
		{
			if (controller.GetLotteryTicketNum() > 0)
			{
				lottery_ticket.SetActive(true);
				lottery_ticket.Params.ShowTip = true;
				lottery_ticket
					.Show(controller.GetLotteryTicketConf())
					.SetCount(controller.GetLotteryTicketNum());
			}
			else
			{
				lottery_ticket.SetActive(false);
			}
		}
		
		/// <summary>
		/// Tickets take priority for each button separately: with 3 tickets, the once button costs
		/// 1 ticket, while the ten button, which needs 10, shows CostTenth in the configured
		/// currency; with 0 tickets, both buttons show currency costs.
		/// </summary>
		private void RefreshCost()
		{
			int ticket = controller.GetLotteryTicketNum();
			
			if (ticket >= 1)
			{
				lottery_ticket.SetActive(true);
				lottery_ticket.ShowEx(controller.GetLotteryTicketConf());
			}
			else
			{
				lottery_ticket.SetActive(false);
			}

			iconCostOnce.Params.OnlyMain = true;
			if (ticket >= 1) iconCostOnce.Show(controller.GetLotteryTicketConf()).SetCount(1);
			else iconCostOnce.Show(Config.equipmentlotteryconst.cost_once_currency).SetCount(controller.CostOnce);

			iconCostTenth.Params.OnlyMain = true;
			if (ticket >= 10) iconCostTenth.Show(controller.GetLotteryTicketConf()).SetCount(10);
			else iconCostTenth.Show(Config.equipmentlotteryconst.cost_tenth_currency).SetCount(controller.CostTenth);
		}
		
		/// <summary>
		/// Sets up the single-draw button from the controller's current mode; a mode outside these
		/// four cases leaves every widget as it was.
		/// </summary>
		private void RefreshLotteryMode()
		{
			// Only the free mode hides the countdown and the cost icon; the other modes show
			// countdownObj.
			switch (controller.GetCurrentOnceLotteryMode())
			{
				case LotteryMode.X1Ticket:
				{
					tool.RefreshCountDown(labelCountdown);
					
					countdownObj.SetActive(true);
					iconCostOnce.SetActive(true);
					
					labelOnceTitle.SetActiveEx(false);
					rootForSale.SetActiveEx(false);
					
					break;
				}
				case LotteryMode.X1Free:
				{
					countdownObj.SetActiveEx(false);
					iconCostOnce.SetActive(false);
					
					labelOnceTitle.SetActiveEx(true);
					labelOnceTitle.SetTextEx(Locale.L("ui.equipment.lottery.once.free"));
					rootForSale.SetActiveEx(true);
					labelForSale.SetTextEx(Locale.L("ui.equipment.lottery.once.free1"));
					
					break;
				}
				// Half price keeps the cost icon and the countdown, and shows the sale root with
				// the half-price text.
				case LotteryMode.X1Half :
				{
					tool.RefreshCountDown(labelCountdown);
					countdownObj.SetActive(true);
					
					iconCostOnce.SetActive(true);
					rootForSale.SetActiveEx(true);
					labelOnceTitle.SetActiveEx(false);
					labelForSale.SetTextEx(Locale.L("ui.equipment.lottery.once.halfprice"));
					
					break;
				}
				case LotteryMode.X1:
				{
					tool.RefreshCountDown(labelCountdown);
					countdownObj.SetActive(true);
					
					iconCostOnce.SetActive(true);
					labelOnceTitle.SetActiveEx(false);
					rootForSale.SetActiveEx(false);
					
					break;
				}
			}
		}
		
		private void RefreshLotteryPrediction()
		{
			// The view's prediction sets both the label's visibility (will) and its text (des).
			NextWillGetRet ret = custom3D.LotteryMoreWillGetDesc();
			lottery_more_will_get.SetActiveEx(ret.will);
			lottery_more_will_get.SetTextEx(ret.des);
		}
		
		/// <summary>
		/// Clicks are ignored while btnEnable is false; the buttons come back on through
		/// OnLotteryRet for a rejected or empty result, or through OnRefresh after the animation.
		/// </summary>
		private void OnClickX1()
		{
			if (btnEnable)
			{
				tool.TryLotteryOnce(false, ()=>
				{
					EnableButtons(false);
				});
			}
		}

		private void OnClickPreview()
		{
			if (btnEnable)
			{
				var data = controller.GetLotteryPreviewData();
				custom3D.OnPreviewClicked(data);
			}
		}

		/// <summary>
		/// Same guard and button handling as OnClickX1, for the ten-draw.
		/// </summary>
		private void OnClickX10()
		{
			if (btnEnable)
			{
				tool.TryLotteryTenth(false, ()=>
				{
					EnableButtons(false);
				});
			}
		}


		private void EnableButtons(bool enable)
		{
			btnEnable = enable;
		}
		
		private void IgnoreBuySummonCoinAndDoSummon(ConfCost cost, Action<NetworkTask> onFinish)
		{
			long shortage =
				cost.cost_count - Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN);
			var buyShopItem = Config.Get<ConfShopHideItems>(Config.currencyconst.summon_coin_hide_shop_id);
			var costs = ShopMan.GetShopItemReallllllCosts(buyShopItem.id, 1);
			if (!CostOrConditionCheckTool.CheckCostAndCondition(costs.ToArray(), true, Convert.ToInt32(shortage)))
			{
				return;
			}
			var taskBuy = Bean<ShopMan>.Instance.BuyShopItemWithoutCommitAndForbidTrackerDisplay((int)buyShopItem.type, buyShopItem.id, Convert.ToInt32(shortage));
			taskBuy.OnFinish(onFinish);
			Bean<NetworkMan>.Instance.SyncCommit(taskBuy);
		}

		/// <summary>
		/// Handles from HideWindowTemporarily; RestoreUIWindows disposes each one and then clears
		/// the list.
		/// </summary>
		private List<IDisposable> hiddenWindows = new List<IDisposable>();
		private void OnLotteryRet(LotteryRetState state)
		{
			// Inner commits are ignored. An accepted result with items is stored and starts the
			// scene animation, while an accepted result without items and a rejected result only
			// re-enable the buttons.
			if (state.innerCommit)
			{
				return; //兼容
			}
			if (state.isAccept)
			{
				if(state.items == null || state.items.Length == 0)
				{
					EnableButtons(true);
				}else{
					stateRet = state;
					if(!state.isTenth)
					{
						CommonLotteryScene.Instance.PlayOnce(OnLotteryOneceAnimOver);
					}else{
						// The view reorders the ten-draw items before the animation, so the result
						// screen receives them in that order.
						custom3D.SortRetItems(state.items);
						CommonLotteryScene.Instance.PlayOnce(OnLotteryTenthAnimOver);
					}
				}
			}
			else
			{
				EnableButtons(true);
			}
		}

		/// <summary>
		/// Ends the scene animation and refreshes the window, which re-enables the buttons. It then
		/// hides this window by its command ID and keeps the handle so the window can be restored.
		/// </summary>
		private void LotteryAnimOver()
		{
			CommonLotteryScene.Instance.PlayAnimFinished();
			OnRefresh();
			var cmd = GetCmd<Cmd>();
			hiddenWindows.Add(Bean<UIMan>.Instance.HideWindowTemporarily(cmd.ID));
		}
		
		/// <summary>
		/// The refresh and the hide happen before the single-draw result screen opens.
		/// </summary>
		private void OnLotteryOneceAnimOver()
		{
			LotteryAnimOver();
			
			custom3D.ShowOnceResult(stateRet);
		}
		
		private void OnLotteryTenthAnimOver()
		{
			LotteryAnimOver();
			custom3D.ShowTenthResult(stateRet);
		}

		/// <summary>
		/// Disposing each handle undoes HideWindowTemporarily, and clearing the list keeps a later
		/// restore from disposing the same handles again.
		/// </summary>
		private void RestoreUIWindows()
		{
			foreach (var window in hiddenWindows)
			{
				window.Dispose();
			}
			hiddenWindows.Clear();
			OnRefresh();
		}
		
		/// <summary>
		/// For tutorials, only the ClickBtnOnce alias resolves, to the once button's GameObject;
		/// any other alias returns null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickBtnOnce")
			{
				return btnOnce != null ? btnOnce.gameObject : null;
			}
			return null;
		}
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			// The step goes through OnClickX1, so it is ignored while the buttons are disabled.
			if (buttonAlias == "ClickBtnOnce")
			{
				OnClickX1();
			}
		}
		/// <summary>
		/// Wraps the remaining-time text in the localized next-free-time string.
		/// </summary>
		private class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer
		{
			public override string Customize(string remainingTimeText, TimeSpan remaining)
			{
				return Locale.L("ui.gem.lottery.next.free.time", remainingTimeText); 
			}
		}
	}
}
