/*
 * Static helpers that open hero trial dialogs: buying challenge counts, buying cleanout counts,
 * showing a plain message, and returning to the daily play screen after a cross-day refresh. Both
 * buy dialogs check the cost and its conditions again when Yes is pressed, before sending any
 * request.
 */
namespace CALTAVIA.Game
{
	public class UIHeroTrailMessageBox
	{
		public static void OpenBuyChallangeCountDialogue()
		{
			ConfHeroTrialConst conf = Config.Get<ConfHeroTrialConst>();

			DialogConsumeCost reminder = new DialogConsumeCost();
			reminder.Cost = conf.buy_challenge_cost;
			reminder.Message = string.Format(Bean<HeroTrialMan>.Instance.strBuyChanllengeCountReminder, conf.max_level_challenge_reset_count);
			reminder.ClickButtonYes += (sender, e) => {
				if (CostOrConditionCheckTool.CheckCostAndCondition(reminder.Cost, true))
				{
					Bean<HeroTrialMan>.Instance.CommitBuyChallengeCount();
				}
			};
			reminder.Show();
		}

		public static void OpenBuyCleanoutDialogue()
		{
			DialogConsumeCost reminder = new DialogConsumeCost();
			var cost = HeroTrialMan.GetBuyCleanoutCost();
			reminder.Cost = cost;
			// Counts are read once when the dialog opens. E.g. 2 left of 5 gives "2/5", and the
			// Yes handler uses this captured remainder, not a fresh value.
			int totalCount = HeroTrialMan.GetAvailableCleanoutCount();
			int remainedBuyCount = HeroTrialMan.GetRemainningAvailableCleanoutCount();
			string countStr = string.Format("{0}/{1}", remainedBuyCount, totalCount);

			reminder.Message = string.Format(
				Locale.L("ui.hero.trial.cleanout.reminder"),
				Bean<VIPMan>.Instance.GetVIPLevel(), 
				countStr
				);
			reminder.ClickButtonYes += (sender, e) =>
			{
				if (CostOrConditionCheckTool.CheckCostAndCondition(cost, true))
				{
					// This is checked after the cost check, so with none left the runout notice
					// appears only if the cost check passed.
					if (remainedBuyCount > 0)
					{
						Bean<HeroTrialMan>.Instance.CommitBuyCleanoutCount();
					}
					else
					{
						UIUtils.ShowSystemNormalMessage(Bean<HeroTrialMan>.Instance.strRunoutOfCleanoutReminder);
					}
				}
			};
			reminder.Show();
		}

		public static void OpenReturnToChapterDialogue(string message)
		{
			DialogCreator.ShowYesMessage(message);
		}

		public static void BackToDailyPlayPanelWhenCrossDayRefresh()
		{
			UIUtils.ShowSystemNormalMessage(Locale.L("ui.herotrial.across.refresh"));
			Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow((CALTAVIA.Unity.CmdBase)new CALTAVIA.Unity.CmdEmpty(CmdID.CmdDailyPlayGroup));
		}
	}
}
