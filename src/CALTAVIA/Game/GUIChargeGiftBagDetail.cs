/*
 * Detail window for one charge gift bag: its name, cash total, prices, non-cash contents,
 * countdown and a buy button. A Cmd built from ChargeMan.GiftBagData carries the bag, its sold-out
 * flag, the panel it came from, and a payment channel string on Android. OnShow fills the view and
 * registers PayGiftBagFinish with ChargeMan, and OnHide clears it. The buy path sends
 * TaskBuyGiftVerify first; only a zero error code continues to SDKMan.PayCash, and a successful
 * pay callback closes the window.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIChargeGiftBagDetail : GUIWindow
	{
		/// <summary>
		/// Selects the source panel; only Main subscribes to ChargeMan's award popup event.
		/// </summary>
		public enum PanelType
		{
			Vip,
			Main,
		}

		/// <summary>
		/// Copies the bag and sold-out flag out of GiftBagData; channelStr stays empty unless
		/// CmdVIP sets it.
		/// </summary>
		new public class Cmd : CmdBase
		{
			public ConfChargeGiftBag giftbag;
			public bool soldOut;
			public PanelType panel;
			public string channelStr = "";

			public Cmd(CmdID id, ChargeMan.GiftBagData giftBagData, PanelType panelType) : base(id)
			{
				giftbag = giftBagData.confGiftBag;
				soldOut = giftBagData.soldOut;
				panel = panelType;
			}
		}

		/// <summary>
		/// On Android, maps the current third-party charge channel to the channel string passed to
		/// PayCash. A channel that is neither Google nor ATM leaves it empty, and every other
		/// platform also gets an empty string.
		/// </summary>
		public class CmdVIP : Cmd
		{
			public CmdVIP(ChargeMan.GiftBagData giftBag)
				  : base(CmdID.CmdChargeGiftBagDetailVIP, giftBag, PanelType.Vip)
			{
				if (Platform.Android == PlatformInfo.Platform)
				{
					string tmp = "";
					if (Bean<ChargeMan>.Instance.currChargeChannel ==
						ChargeMan.ThirdChargeChannel.Google)
					{
						tmp = "PAY_GOOGLE";
					}
					else if (Bean<ChargeMan>.Instance.currChargeChannel ==
							 ChargeMan.ThirdChargeChannel.ATM)
					{
						tmp = "PAY_BM_BANK_VN";
					}
					
					this.channelStr = tmp;
				}
				else
				{
					this.channelStr = "";
				}
			}
		}

		public class CmdMain : Cmd
		{
			public CmdMain(ChargeMan.GiftBagData giftBag)
				  : base(CmdID.CmdChargeGiftBagDetailMain, giftBag, PanelType.Main)
			{
			}
		}

		public UIList giftContentsList;
		public UILabel giftBagName;
		public Collider closeBtn;
		public Collider chargeBtn;
		public UILabel tagPrice;
		public UILabel actualPrice;
		public UILabel cashAmount;
		public UILabel discount;
		public UILabel countdownDesc;
		public GUICountdownLabel countdown;
		public GameObject chargeBtnGO;
		public UILabel soldOutDesc;
		public GameObject soldOutGo;

		const string soldOutStr       = "ui.vip.charge.gift.bag.sold.out";
		const string countdownDescStr = "ui.charge.gift.bag.detail.countdown.desc";
		const string boughtDescStr    = "ui.vip.charge.bought";
		/// <summary>
		/// Refilled by ExtractCash on each show and handed to the contents list, so the list never
		/// shows the cash entry.
		/// </summary>
		private List<ConfBonus> bonusesExcludeCash = new List<ConfBonus>();

		private Cmd Command { get { return GetCmd<Cmd>(); } }

		protected override void OnInit()
		{
			closeBtn.OnClick(OnClickCloseBtn);
			chargeBtn.OnClick(OnClickChargeBtn);
			countdownDesc.SetTextEx(Locale.L(countdownDescStr));
			soldOutDesc.SetTextEx(Locale.L(boughtDescStr));
		}

		protected override void OnShow()
		{
			MessengerOperator(true);

			giftBagName.SetTextEx(Locale.L(Command.giftbag.giftBagName));
			// Cash in the bonuses adds to the bag's own cash amount, e.g. cashAmount 300 plus a
			// cash bonus of 60 shows 360.
			ConfBonus cashBonus = ExtractCash(Command.giftbag.bonuses);
			int cashToShow = Command.giftbag.cashAmount;
			if (cashBonus != null)
			{
				cashToShow += cashBonus.bonus_count;
			}

			cashAmount.SetTextEx(cashToShow);

			// The crossed-out tag price is hidden for a sold-out bag.
			tagPrice.SetActiveEx(!Command.soldOut);

			// The "0.##" format drops trailing zeros: 4.99 shows as "4.99" and 5.0 as "5".
			tagPrice.SetTextEx(Locale.GetCurrencyMark() + Command.giftbag.tagPrice.
				ToString("0.##"));
			actualPrice.SetTextEx(Locale.GetCurrencyMark() + Command.giftbag.actualPrice.
				ToString("0.##"));
			giftContentsList.SetData(new ListProvider(bonusesExcludeCash));

			// Seconds left until the bag's end time; it is negative once the end time has passed.
			long timeLimitInSec = Bean<ChargeMan>.Instance.GetEndTime(Command.giftbag);
			long leftTime = timeLimitInSec - Bean<TimeMan>.Instance.Now;
			// The countdown runs only for time-limited bags (type not 0) with time still left, and
			// its description follows that state.
			countdown.On = Command.giftbag.timeLimitType != 0 && leftTime > 0;
			countdown.Begin(leftTime);
			countdownDesc.SetActiveEx(countdown.On);

			discount.SetTextEx(Locale.L(Command.giftbag.discount));

			chargeBtnGO.SetActive(!Command.soldOut);
			soldOutGo.SetActive(Command.soldOut);

			LogMan.Log("register ChargeMan.Instance.OnPayGiftBagFinishDebug");
			// Lets ChargeMan report the pay result to this window while it is shown.
			Bean<ChargeMan>.Instance.OnPayGiftBagFinishDebug = PayGiftBagFinish;
		}

		protected override void OnHide()
		{
			MessengerOperator(false);

			LogMan.Log("unregister ChargeMan.Instance.OnPayGiftBagFinishDebug");
			Bean<ChargeMan>.Instance.OnPayGiftBagFinishDebug = null;
		}

		/// <summary>
		/// true subscribes and false unsubscribes, so Show and Hide must pair to avoid double
		/// handlers.
		/// </summary>
		private void MessengerOperator(bool addOrRemove)
		{
			if (Command.panel == PanelType.Main)
			{
				if (addOrRemove)
				{
					Bean<ChargeMan>.Instance.OnShowAwards += OnShowAwards;
				}
				else
				{
					Bean<ChargeMan>.Instance.OnShowAwards -= OnShowAwards;
				}
			}
		}

		/// <summary>
		/// Splits bonuses into the cash entry (returned) and everything else (into
		/// bonusesExcludeCash); with several cash entries, the last one is returned and the others
		/// appear in neither.
		/// </summary>
		private ConfBonus ExtractCash(ConfBonus[] bonuses)
		{
			bonusesExcludeCash.Clear();
			ConfBonus cashBonus = null;
			for (int i = 0; i < bonuses.Length; i++)
			{
				if (bonuses[i].bonus_type == EGoodsType.GOODS_CASH)
				{
					cashBonus = bonuses[i];
				}
				else
				{
					bonusesExcludeCash.Add(bonuses[i]);
				}
			}
			return cashBonus;
		}

		protected void OnClickCloseBtn()
		{
			Finish();
		}

		/// <summary>
		/// Buying starts with server verification; a sold-out bag only shows an error message.
		/// </summary>
		protected void OnClickChargeBtn()
		{
			if (!Command.soldOut)
			{
				CommitGiftVerify(Command.giftbag.id);
			}
			else
			{
				Singleton<VirtualUIMan>.Instance.ShowErrorMessage(soldOutStr);
			}
		}

		/// <summary>
		/// Opens the VIP bonus popup with the awards ChargeMan reports.
		/// </summary>
		private void OnShowAwards(List<ConfBonus> bonuses)
		{
			Bean<UIMan>.Instance.NavigateShow(new GUIChargeBonusShow.CmdVip(bonuses));
		}

		private void CommitGiftVerify(int id)
		{
			TaskBuyGiftVerify task = new TaskBuyGiftVerify(id);
			task.OnFinish(RecvBuyGiftVerify);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		/// <summary>
		/// Continues only when the task is accepted and the result has error code 0. On iPhone and
		/// Android it then calls PayCash with the bag's price, id, buy type and localized texts,
		/// and any other platform stops here.
		/// </summary>
		private void RecvBuyGiftVerify(NetworkTask t)
		{
			TaskBuyGiftVerify task = t as TaskBuyGiftVerify;
			if (null != task && task.IsAccpeted)
			{
				TaskBuyGiftVerify.Result result = task.GetResult() as TaskBuyGiftVerify.Result;
				if (null != result && result.errorCode == 0)
				{
					ConfChargeGiftBag bag = Command.giftbag;
					if (bag != null)
					{
						if (Platform.iPhone == PlatformInfo.Platform)
						{
							Bean<SDKMan>.Instance.PayCash(bag.actualPrice, bag.id,
														   (int)Bean<ChargeMan>.Instance.
														   GetBuyType(bag),
														   Locale.L(bag.giftBagName),
														   Locale.L("ui.vip.charge.gift.bag.desc"),
														   "PAY_GOOGLE");
						}
						else if (Platform.Android == PlatformInfo.Platform)
						{
							// Uses the channel chosen in CmdVIP when there is one, otherwise the
							// Google channel string.
							if (!string.IsNullOrEmpty(Command.channelStr))
							{
								Bean<SDKMan>.Instance.PayCash(bag.actualPrice, bag.id,
															   (int)Bean<ChargeMan>.Instance.
															   GetBuyType(bag),
															   Locale.L(bag.giftBagName),
															   Locale.L("ui.vip.charge.gift.bag.desc"),
															   Command.channelStr);
							}
							else
							{
								Bean<SDKMan>.Instance.PayCash(bag.actualPrice, bag.id,
															   (int)Bean<ChargeMan>.Instance.
															   GetBuyType(bag),
															   Locale.L(bag.giftBagName),
															   Locale.L("ui.vip.charge.gift.bag.desc"),
															   "PAY_GOOGLE");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A failed payment leaves the window open so the player can retry.
		/// </summary>
		public void PayGiftBagFinish(bool success)
		{
			if(success)
			{
				Finish();
			}
		}
	}
}
