/*
 * Fills the hero lottery widgets with the cost or free-draw state for a currency mode, reading
 * configuration and free-draw status from HeroLotteryMan. The public refresh methods look up the
 * mode's cost config and hide widgets when there is none. They pass the item and currency costs to
 * a private RefreshCost that prefers the item. RefreshCountdown switches between a
 * remaining-free-draws display and a countdown to the next free draw. The countdown's text comes
 * from a customizer that calls GetFreeCountdown.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public static class HeroLotteryTool
	{
		/// <summary>
		/// 刷新抽取英雄一次的消耗
		/// </summary>
		public static void RefreshCostOnce(LotteryCurrencyMode currencyMode, UIUnifiedIcon costIcon, UILabel harmoniousLabel)
		{
			// Without a cost config, both widgets are hidden and nothing else runs. Otherwise the
			// label is shown only when a harmonious bonus exists.
			var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currencyMode);
			if (conf == null)
			{
				costIcon.SetActiveEx(false);
				harmoniousLabel.SetActiveEx(false);
				return;
			}

			if (conf.HarmoniousBonus != null)
			{
				harmoniousLabel.SetActiveEx(true);

				// Modes other than money and cash keep the label visible but with empty text.
				if (currencyMode == LotteryCurrencyMode.MONEY_LOTTERY)
				{
					harmoniousLabel.SetTextEx(Locale.L("ui.hero.lottery.can.middle", conf.HarmoniousBonus.Name));
				}
				else if (currencyMode == LotteryCurrencyMode.CASH_LOTTERY)
				{
					harmoniousLabel.SetTextEx(Locale.L("ui.hero.lottery.can.high", conf.HarmoniousBonus.Name));
				}
				else
				{
					harmoniousLabel.SetTextEx(string.Empty);
				}
			}
			else
			{
				harmoniousLabel.SetActiveEx(false);
			}

			HeroLotteryTool.RefreshCost(currencyMode, costIcon, conf.LotteryCostOnceItem, conf.LotteryCostOnceCurrency);
		}

		public static void RefreshCostOnce(LotteryCurrencyMode currencyMode, UIUnifiedIcon costIcon)
		{
			var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currencyMode);
			if (conf == null)
			{
				costIcon.SetActiveEx(false);
				return;
			}

			HeroLotteryTool.RefreshCost(currencyMode, costIcon, conf.LotteryCostOnceItem, conf.LotteryCostOnceCurrency);
		}

		public static void RefreshCostMultiple(LotteryCurrencyMode currencyMode, UIUnifiedIcon costIcon)
		{
			var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currencyMode);
			if (conf == null)
			{
				costIcon.SetActiveEx(false);
				return;
			}

			// Same flow as RefreshCostOnce, but with the multiple-draw item and currency costs.
			HeroLotteryTool.RefreshCost(currencyMode, costIcon, conf.LotteryCostMultipleItem, conf.LotteryCostMultipleCurrency);
		}

		public static void RefreshCountdown(LotteryCurrencyMode currencyMode, UIUnifiedIcon costIcon, GUICountdownLabel labelCountdown,
			UnityEngine.GameObject freeObj, UnityEngine.GameObject countdownObj)
		{
			if (Bean<HeroLotteryMan>.Instance.IsLotteryOnceFree(currencyMode))
			{
				costIcon.SetActiveEx(false);
				freeObj.SetActiveEx(true);

				// 获取每日免费次数
				var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currencyMode);
				int maxFreeCount = conf.day_free_lottery_count;

				if (maxFreeCount == -1) // -1 代表无限免费
				{
					countdownObj.SetActiveEx(false);
					return;
				}

				countdownObj.SetActiveEx(true);

				// 剩余次数
				int usedFreeCount;
				// Only the out value, the count of free draws already used, is read. The method's
				// return value is ignored.
				Bean<RoleMan>.Instance.HasFreeLotteryOpportunity(out usedFreeCount, currencyMode);
				// The label reads remain/max. For example, with 3 daily free draws and 1 used, it
				// shows 2/3.
				int remain = maxFreeCount - usedFreeCount;

				labelCountdown.SetIdleText(Locale.L("ui.hero.lottery.free.count", string.Format("{0}/{1}", remain, maxFreeCount)));
				return;
			}
			else
			{
				freeObj.SetActiveEx(false);
				costIcon.SetActiveEx(true);

				// Not free right now. If a free draw is coming, the label counts down to it;
				// otherwise it shows the no-free-chance text. The countdown object is visible in
				// both cases.
				if (Bean<HeroLotteryMan>.Instance.HasFreeLotteryOpportunity(currencyMode))
				{
					countdownObj.SetActiveEx(true);

					var customizer = labelCountdown.Customizer as LabelCountdownTextCustomizer;
					// The customizer is replaced only when it is missing, of another type, or
					// built for a different mode, so repeated refreshes reuse it.
					if (customizer == null || customizer.CurrencyMode != currencyMode)
					{
						labelCountdown.Customizer = new LabelCountdownTextCustomizer(currencyMode);
					}

					labelCountdown.Begin(Bean<HeroLotteryMan>.Instance.GetFreeCountdown(currencyMode));
				}
				else
				{
					countdownObj.SetActiveEx(true);
					labelCountdown.SetIdleText(Locale.L("ui.hero.lottery.dont.have.free.change"));
				}
			}
		}

		/// <summary>
		/// 设置一次招募花费
		/// </summary>
		public static void RefreshCost(LotteryCurrencyMode currencyMode, UIUnifiedIcon costIcon)
		{
			// 费用
			var conf = Bean<HeroLotteryMan>.Instance.GetConfCost(currencyMode);

			// The item cost is shown when it exists and either the mode is money or the player can
			// afford one draw with it. Otherwise the icon is hidden. This overload never falls
			// back to a currency cost.
			if (conf != null
				&& conf.LotteryCostOnceItem != null
				&& ((currencyMode == LotteryCurrencyMode.MONEY_LOTTERY)
					|| Bean<ItemMan>.Instance.CheckCostEnough(conf.LotteryCostOnceItem, 1)))
			{
				// 改用物品消耗
				costIcon.Show(conf.LotteryCostOnceItem);

				// The count shown is how many of the cost item the player owns, placed in slot _1.
				costIcon.SetCount(Bean<ItemMan>.Instance.GetItemCostOwnedCount(
					conf.LotteryCostOnceItem.cost_type, conf.LotteryCostOnceItem.cost_id),
					UIUnifiedIcon.Kth._1);

				costIcon.SetActiveEx(true);
			}
			else
			{
				// 用不了，那就不显示
				costIcon.SetActiveEx(false);
			}
		}

		private static string GetFreeCountdown(LotteryCurrencyMode cm)
		{
			if (Bean<HeroLotteryMan>.Instance.HasFreeLotteryOpportunity(cm))
			{
				var t = Bean<HeroLotteryMan>.Instance.GetFreeCountdown(cm);
				// A countdown of zero or less gives empty text.
				if (t <= 0)
					return string.Empty;
				return Locale.L("ui.hero.callup.freecountdown", TimeUtil.FormatTimeSpanDetailSecondSignificant(t));
			}

			return string.Empty;
		}

		private static void RefreshCost(LotteryCurrencyMode currencyMode, UIUnifiedIcon costIcon, ConfCost itemCost, ConfCost currencyCost)
		{
			costIcon.SetActiveEx(true);
			// OnlyMain is set before choosing which cost to show.
			costIcon.Params.OnlyMain = true;

			// 优先使用道具
			if (itemCost != null && ((currencyMode == LotteryCurrencyMode.MONEY_LOTTERY) ||
				Bean<ItemMan>.Instance.CheckCostEnough(itemCost, 1)))
			{
				// In money mode the item is shown even when the player cannot afford it. In other
				// modes it must cover one draw, or the currency cost is used instead.
				costIcon.ShowEx(itemCost);
				costIcon.SetActiveEx(true);
			}
			// 退而求其次使用货币
			else if (currencyCost != null)
			{
				costIcon.ShowEx(currencyCost);
				costIcon.SetActiveEx(true);
			}
			// 用不了，那就不显示
			else
			{
				costIcon.SetActiveEx(false);
			}
		}

		private class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer
		{
			public LotteryCurrencyMode CurrencyMode { get; private set; }

			public LabelCountdownTextCustomizer(LotteryCurrencyMode currencyMode)
			{
				CurrencyMode = currencyMode;
			}

			/// <summary>
			/// Ignores the label's own text and remaining time and rebuilds the text from the
			/// currency mode. Once no countdown remains, the label shows empty text.
			/// </summary>
			public override string Customize(string remainingTimeText, System.TimeSpan remaining)
			{
				return GetFreeCountdown(CurrencyMode);
			}
		}
	}
}
