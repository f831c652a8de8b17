/*
 * Charge shop row for one ConfChargeCommodity: name, icon, price or sold-out text, bonus-cash or
 * month-card line, discount tag, restriction marker and promotion effect. Month cards are
 * commodities with non-zero availableDays and a daily amount. App Store servers hide the
 * extra-cash line, the discount tag and the restriction marker. The promotion id from ShopMan adds
 * the coupon to the extra cash and turns on the effect.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIChargeGoodsListItem : UIListItem
	{
		public UILabel amount;
		public UILabel extraAmount;
		public GameObject restriction;
		public UILabel buyLimit;
		public UISprite icon;
		public UILabel price;
		public GameObject promotionFX;
		public GameObject sale;
		public UILabel saleLabel;

		private const string soldOutStr               = "ui.charge.commidties.sold.out";
		private const string normalMonthCardStr       = "ui.charge.normal.month.card.extra.amount";
		private const string perpetualMonthCardStr    = "ui.charge.perpetual.month.card.extra.amount";

		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			ConfChargeCommodity data = d as ConfChargeCommodity;

			amount.SetTextEx(Locale.L(data.name));
			SetExtraAmountDesc(data);

			icon.SetSpriteEx(data.iconPath);

			// Only month cards (availableDays not 0) show sold out once purchased; other
			// commodities always show a price.
			if (data.availableDays != 0 &&
				Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(data.id))
			{
				price.SetTextEx(Locale.L(soldOutStr));
			}
			else
			{
				// Code 0 means no number abbreviation, so the currency mark is simply prepended.
				if (price.bigNumAbbreCode == 0)
				{
					price.SetTextEx(Locale.GetCurrencyMark() + data.price);
				}
				else
				{
					// The number is written with abbreviation active. The code is then cleared so
					// the currency mark can be prepended (only if the text lacks it) without
					// reformatting, and the old code is restored.
					int oldCode = price.bigNumAbbreCode;
					price.SetTextEx(data.price);
					price.bigNumAbbreCode = 0;
					if (!price.text.Contains(Locale.GetCurrencyMark()))
					{
						string tmp = (Locale.GetCurrencyMark() + price.text);
						price.SetTextEx(tmp.Trim());
					}
					price.bigNumAbbreCode = oldCode;
				}
			}

			// App Store builds hide the restriction marker and the discount tag entirely.
			if (Bean<ServerMan>.Instance.IsAppStore())
			{
				 restriction.SetActiveEx(false);
                 sale.SetActiveEx(false);
            }
            else
            {
                if (string.IsNullOrEmpty(data.discountStr))
                {
                    sale.SetActiveEx(false);
                }
                else
                {
                    sale.SetActiveEx(true);
                    saleLabel.SetTextEx(Locale.L(data.discountStr));
                }

                //月卡不显示每日钻石
                if (data.availableDays != 0)
                {
                    restriction.SetActiveEx(false);
                }
                else
                {
                    // The restriction marker needs an unpurchased commodity that has extra amount
                    // entries.
                    restriction.SetActiveEx(!Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(data.id) && data.extraAmount.Length != 0);
                }
            }
            // The effect marks the commodity ShopMan reports as the current promotion.
            promotionFX.SetActiveEx(data.id == Bean<ShopMan>.Instance.GetPromotionShopChargeId());
		}

		private void SetExtraAmountDesc(ConfChargeCommodity data)
		{
			// A daily amount of 0 marks a regular commodity; anything else is treated as a month
			// card.
			if (data.dailyGetAmount.bonus_count == 0)
			{
				SetNonMonthCardExtraAmountDesc(data);
			}
			else
			{
				SetMonthCardExtraAmountDesc(data);
			}
		}

		private void SetNonMonthCardExtraAmountDesc(ConfChargeCommodity data)
		{
			if (Bean<ServerMan>.Instance.IsAppStore())
			{
				extraAmount.SetActiveEx(false);
			}
			else
			{
				// Promotion coupon plus ChargeMan's extra amount, e.g. coupon 50 and extra 100
				// show 150; a total of 0 hides the line.
				int totalExtraAmount = 0;
				if (data.id == Bean<ShopMan>.Instance.GetPromotionShopChargeId())
				{
					totalExtraAmount += data.couponAmount;
				}
				totalExtraAmount += Bean<ChargeMan>.Instance.GetExtraAmount(data.id);
				extraAmount.SetActiveEx(totalExtraAmount != 0);
				extraAmount.SetTextEx(Locale.L("ui.charge.extra.cash", totalExtraAmount));
			}
		}

		private void SetMonthCardExtraAmountDesc(ConfChargeCommodity data)
		{
			extraAmount.SetActiveEx(true);
			// availableDays below 0 or above 35 counts as perpetual: 30 uses the normal text,
			// while -1 or 36 use the perpetual one.
			if (data.availableDays < 0 || data.availableDays > 35)
			{
				extraAmount.SetTextEx(Locale.L(perpetualMonthCardStr, data.dailyGetAmount.bonus_count));
			}
			else
			{
				extraAmount.SetTextEx(Locale.L(normalMonthCardStr, data.dailyGetAmount.bonus_count));
			}
		}
	}
}
