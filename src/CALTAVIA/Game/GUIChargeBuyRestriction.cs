/*
 * Line under a gift bag showing either its sold-out text or how many purchases are left, hidden
 * for bags without a purchase limit.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIChargeBuyRestriction : GUIView
	{
		public UILabel restrictionDesc;
		
		public void SetData(ConfChargeGiftBag giftBag, bool soldOut)
		{
			// A limit of 0 or below means the bag is unrestricted, so the whole view is hidden.
			if (giftBag.purchaseTimeLimit < 1)
			{
				this.SetActiveEx(false);
				return;
			}
			
			this.SetActiveEx(true);
			if (soldOut)
			{
				restrictionDesc.SetTextEx(Locale.L("ui.vip.charge.gift.sold.out"));
			}
			else
			{
				restrictionDesc.SetTextEx(Locale.L("ui.vip.charge.gift.bag.left.times", giftBag.purchaseTimeLimit));
			}
		}
	}
}
