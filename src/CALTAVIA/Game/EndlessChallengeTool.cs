/*
 * Static entry points for endless-challenge dialogs: buying challenge attempts, claiming
 * first-pass awards, starting a cleanout and buying or resetting the challenge. Each one builds a
 * dialog or command, and its confirm callback sends the matching commit call to
 * EndlessChallengeMan.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System.Collections.Generic;
	using UnityEngine;
	using System;
	public static class EndlessChallengeTool
	{
		public static void OpenBuyChallangeCountDialogue()
		{
			var dialog = new DialogConsumeCost();
			// The price comes from the first growth step of the configured hidden shop item.
			dialog.Cost = ConfCost.NewConfCost(EGoodsType.GOODS_SHOP_CASH, Config.Get<ConfShopHideItems>(Config.endlesschallengeconst.buy_challenge_hideitem_id, true).grow_prices[0].price, 0);
			dialog.Message = string.Format(Locale.L("ui.hero.trial.reset.reminder"), EndlessChallengeMan.ChallengeCountOfBuyOnce.ToString());
			// The cost and its conditions are checked when Yes is clicked; if the check fails,
			// nothing is committed.
			dialog.ClickButtonYes += ((object sender, EventArgs e) => {
				if (!CostOrConditionCheckTool.CheckCostAndCondition(dialog.Cost)) {
					return ;
				}
				Bean<EndlessChallengeMan>.Instance.CommitBuyChallengeCount();
			});
			dialog.Show();
		}

		public static void OpenFirstPassAwardsWindowIfLastFloorHas()
		{
			// A floor id of 0 means there is no pending first-pass award, so nothing opens.
			var floorId = Bean<EndlessChallengeMan>.Instance.GetFirstPassAwardsFloorId();
			if (floorId == 0) {
				return;
			}
			var conf = Config.Get<ConfEndlessChallengeMain>(floorId, true);
			if (conf == null || conf.first_pass_awards == null) {
				return;
			}
			var cmd = new GUIDialogAward.Cmd();
			cmd.title = Locale.L("ui.endlesschallenge.firstpass.title", conf.id.ToString());
			cmd.desc = Locale.L("ui.endlesschallenge.firstpass.des", conf.id.ToString());
			cmd.bonus_list = new List<ConfBonus>(conf.first_pass_awards);
			cmd.can_award = true;
			// The callback captures conf and claims the award for that floor's id.
			cmd.award_callback = () => Bean<EndlessChallengeMan>.Instance.CommitFirstPassAwardsRequest(conf.id);
			cmd.hide_closeBtn = true;
			Bean<UIMan>.Instance.NavigateShow(cmd);
		}

		public static void BeginCleanout()
		{
			var wipeController = new EndlessChallengeController();
			// The window is shown only from the callback of FetchData, once the controller has its
			// data.
			wipeController.FetchData(0, () => {
				Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdEndlessChallengeCleanout, wipeController));
			});
		}

		public static void OpenBuyResetWindow()
		{
			var dialog = new DialogConsumeCost();
			dialog.Message = string.Format(Locale.L("ui.endlesschallenge.buy.cleanout"), EndlessChallengeMan.ChallengeCountOfBuyOnce.ToString());

			// A free reset shows a zero-cost dialog and commits a reset. Otherwise the first cost
			// of the refresh shop item is shown and, after a check, the cleanout count is bought.
			if (!Bean<EndlessChallengeMan>.Instance.CanResetChallengeForFree()) {
				var costs = ShopMan.GetShopItemReallllllCosts(Config.endlesschallengeconst.buy_refresh_hideitem_id, 1);
				// With no costs found, the dialog still opens but has no cost and no Yes handler.
				if (costs != null && costs.Count > 0) {
					dialog.Cost = costs[0];
					dialog.ClickButtonYes += ((object sender, EventArgs e) => {
						if (!CostOrConditionCheckTool.CheckCostAndCondition(dialog.Cost)) {
							return ;
						}
						Bean<EndlessChallengeMan>.Instance.CommitBuyCleanoutCount();
					});
				}
			}
			else {
				dialog.Info = Locale.L("ui.endlesschallenge.free.reset");
				dialog.Cost = ConfCost.NewConfCost(EGoodsType.GOODS_CASH, 0, 0);
				dialog.ClickButtonYes += ((object sender, EventArgs e) => {
					Bean<EndlessChallengeMan>.Instance.CommitEndlessChallengeReset();
				});
			}
			dialog.Show();
		}
	}
}
