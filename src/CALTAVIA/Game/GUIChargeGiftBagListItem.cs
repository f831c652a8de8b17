/*
 * Gift bag entry in a layout view, showing a bag's name, discount, price, purchase restriction and
 * remaining time from ChargeMan.GiftBagData. When its countdown runs out, it asks UIMan to update
 * the VIP main command so the view can rebuild.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client;
using System;

namespace CALTAVIA.Game
{
	public class GUIChargeGiftBagListItem : UILayoutViewItem
	{
		public UILabel giftName;
		public GUICountdownLabel countDown;

		public UILabel discount;

		public GUIChargeBuyRestriction restriction;
		public UILabel price;

		protected override void OnStart()
		{
			// Subscribed once at start; the handler removes itself after the first expiry.
			countDown.TimeDue += OnLabelCountdownTimeDue;
		}

		protected override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			ChargeMan.GiftBagData item = d as ChargeMan.GiftBagData;
			ConfChargeGiftBag confGiftBag = item.confGiftBag;

			giftName.SetTextEx(Locale.L(confGiftBag.giftBagName));
			discount.SetTextEx(Locale.L(confGiftBag.discount));

			long timeLimitInSec = Bean<ChargeMan>.Instance.GetEndTime(confGiftBag);
			long leftTime = timeLimitInSec - Bean<TimeMan>.Instance.Now;
			// The countdown runs only for time-limited bags with time left; Begin still gets the
			// raw, possibly negative value.
			countDown.On = confGiftBag.timeLimitType != 0 && leftTime > 0;
			countDown.Begin(leftTime);

			// The price is appended without number formatting, unlike the detail window's "0.##".
			price.SetTextEx(Locale.GetCurrencyMark() + confGiftBag.actualPrice);

			restriction.SetData(item.confGiftBag, item.soldOut);
		}

		/// <summary>
		/// Passes a null command update for the VIP main window, then unsubscribes, so the refresh
		/// fires only once per item.
		/// </summary>
		public void OnLabelCountdownTimeDue(object sender, System.EventArgs e)
		{
			Bean<UIMan>.Instance.UpdateCmd<GUIVIPMain.Cmd>(
				CmdID.CmdVIPMain, null);
			this.countDown.TimeDue -= OnLabelCountdownTimeDue;
		}
	}
}
