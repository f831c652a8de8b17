/*
 * Tracks a role's purchases on the client and builds the shop's goods and gift bag lists from
 * them. At role login it loads the gift bag tables and the role's purchase maps, picks which month
 * cards to show, and registers a day-rollover reset. Billing syncs later replace those maps with
 * the server's. Purchase history keyed by time is turned into per-gift lists of times, and then
 * counted only inside each bag's current refresh window. currChargeChannel picks which table every
 * lookup and list uses. The month card fields must be set before the goods list is built, because
 * that list includes only the month cards chosen for display.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LANRAREL;

namespace CALTAVIA
{
	public class ChargeMan : Bean<ChargeMan>
	{
		/// <summary>
		/// Chooses which config tables lookups use. Normal and the last three values share the
		/// default commodity list, but the gift bag lookup returns null for those three.
		/// </summary>
		public enum ThirdChargeChannel
		{
			Normal = 0,
			Google = 1,
			ATM = 2,
			Vinaphone = 3,
			Viettel = 4,
			Mobifone = 5
		}

		public struct BonusDescInfo
		{
			public string name;
			public string desc;
		}

		/// <summary>
		/// Receives the bonuses that changed while a billing sync applied its award, so the UI can
		/// show what was gained.
		/// </summary>
		public FFAction<List<ConfBonus>> OnShowAwards;
		public FFAction<bool> OnPayGoodFinish;
		public FFAction<bool> OnPayMonthCardFinish;
		public FFAction<bool> OnPayGiftBagFinish;
		public FFAction<bool> OnPayPromotionFinish;
		public FFAction<bool> OnPayLuHanFeatrueFinish;
		public FFAction<bool> OnPaySubcribeFinish;
		public FFAction<bool> OnPayGiftBagFinishDebug;
		public FFAction<bool> OnPayTimeLimitedChargeFinish;
		public FFAction<bool> OnPayDailyGiftFinish;
		public FFAction<bool> OnPayLoginGiftFinish;
		public FFAction OnGiftStateChange;
		public FFAction<bool> OnPaySurpriseShopFinish;
        /// <summary>
        /// Month cards the server reports for the role; expired non-permanent cards are dropped by
        /// CheckMonthCardsExpired.
        /// </summary>
        public List<LANRAREL.Realm.GMonthCard> chargeMonthCards = new List<LANRAREL.Realm.GMonthCard>();
        /// <summary>
        /// Gift bag id to the list of purchase times, built by inverting the server's time-to-id
        /// map.
        /// </summary>
        public Dictionary<int,List<long>> chargeGiftHistoryMap = new Dictionary<int,List<long>>();
        /// <summary>
        /// Per gift bag, the purchases that fall inside its current refresh window, not its
        /// lifetime total.
        /// </summary>
        public Dictionary<int,int> chargeGiftBagBoughtTimesMap = new Dictionary<int,int>();
        public Dictionary<int,int> chargeGoodsBoughtTimesMap = new Dictionary<int,int>();
        public Dictionary<int,int> todayChargeGoodsBoughtTimesMap = new Dictionary<int,int>();
        public Dictionary<int,List<long>> todayChargeDailyTaskGiftTimesMap = new Dictionary<int,List<long>>();
        /// <summary>
        /// Purchase time in seconds to amount in cents; the daily, total, activity and cumulative
        /// sums all read it.
        /// </summary>
        public Dictionary<long,int> chargeAmountHistoryMap = new Dictionary<long,int>();
        /// <summary>
        /// Month card ids whose daily award was already claimed today; CanGetMonthCardAward skips
        /// cards listed here.
        /// </summary>
        public List<int> todayMonthCardGetIds = new List<int>();
        public Dictionary<int, long> chargeGiftLastGetTimeMap = new Dictionary<int, long>();

        public ChargeMan.ThirdChargeChannel currChargeChannel = ChargeMan.ThirdChargeChannel.Normal;

		private ChargeMan.BuyType curBuyType;
		public int CurGoodsId;

		/// <summary>
		/// True when the config offers discounted month cards; this picks which branch both month
		/// card setup methods take.
		/// </summary>
		private bool configHasDiscountMonthCard = false;
		private ConfChargeCommodity configNormalMonthCard = null;
		private ConfChargeCommodity configPerpetualMonthCard = null;
		private ConfChargeCommodity configNormalDiscountMonthCard = null;
		private ConfChargeCommodity configPerpetualDiscountMonthCard = null;
		/// <summary>
		/// The month cards the shop actually lists, picked by InitUIShowMonthCardData and read by
		/// InitGoodsListData.
		/// </summary>
		private ConfChargeCommodity uiShowNormalMonthCard = null;
		private ConfChargeCommodity uiShowPerpetualMonthCard = null;
		
		
		private ObjectDictionary<int,ConfChargeGiftBag> confGiftBags = new ObjectDictionary<int, ConfChargeGiftBag>();
		private ObjectDictionary<int,ConfChargeGiftBagForGoogle> confGiftBagsForGoogle = new ObjectDictionary<int, ConfChargeGiftBagForGoogle>();
		private ObjectDictionary<int,ConfChargeGiftBagForATM> confGiftBagsForATM = new ObjectDictionary<int, ConfChargeGiftBagForATM>();
		
		private List<ConfChargeCommodity> goodsListData = new List<ConfChargeCommodity>();
		private List<ConfChargeCommodity> goodsListDataForATM = new List<ConfChargeCommodity>();
		private List<ConfChargeCommodity> goodsListDataForGoogle = new List<ConfChargeCommodity>();
        public bool hadBuyDailyTask = false;
		/// <summary>
		/// Shop gift bag entries: chain heads from InitGiftBagDataByType, advanced down their
		/// chains by UpdateGiftBagData.
		/// </summary>
		private List<GiftBagData> giftBagListData = new List<GiftBagData>();

        /// <summary>
        /// One shop slot: the gift bag now offered in its chain, and whether the whole chain is
        /// used up.
        /// </summary>
        public class GiftBagData
        {
            public ConfChargeGiftBag confGiftBag;
            public bool soldOut;

            public GiftBagData(ConfChargeGiftBag confGiftBag, bool soldOut)
            {
                this.confGiftBag = confGiftBag;
                this.soldOut = soldOut;
            }
        }

		/// <summary>
		/// Sets the discount and full-price month card configs. In discount mode discountCards[0]
		/// is the normal discount card and [1] the perpetual one. A full-price card is any other
		/// commodity with the same availableDays as its discount card. Without discounts, positive
		/// availableDays means a normal card and negative means perpetual. In both modes, if
		/// several commodities match, the last one the dictionary yields wins.
		/// </summary>
		private void InitConfigMonthCardData()
		{
			configHasDiscountMonthCard = Config.chargemonthcardconst.showDiscount;
			if (configHasDiscountMonthCard)
			{
				int normalConfId = -1;
				int perpetualConfId = -1;
				int discountConfLen = Config.chargemonthcardconst.discountCards.Length;
				if (discountConfLen > 0)
				{
					normalConfId = Config.chargemonthcardconst.discountCards[0];
					configNormalDiscountMonthCard = Config.Get<ConfChargeCommodity>(normalConfId);
				}
				if (discountConfLen > 1)
				{
					perpetualConfId =  Config.chargemonthcardconst.discountCards[1];
					configPerpetualDiscountMonthCard = Config.Get<ConfChargeCommodity>(perpetualConfId);
				}
				// The else-if means a commodity matching the normal discount card's days is never
				// also taken as the perpetual full-price card.
				foreach (ConfChargeCommodity conf in Config.ReadFullDict<ConfChargeCommodity>().Values)
				{
					int availableDays = conf.availableDays;
					if (configNormalDiscountMonthCard != null && conf.id != normalConfId && conf.availableDays == configNormalDiscountMonthCard.availableDays)
					{
						configNormalMonthCard = conf;
					}
					else if (configPerpetualDiscountMonthCard != null && conf.id != perpetualConfId && conf.availableDays == configPerpetualDiscountMonthCard.availableDays)
					{
						configPerpetualMonthCard = conf;
					}
				}
			}
			else
			{
				foreach (ConfChargeCommodity conf in Config.ReadFullDict<ConfChargeCommodity>().Values)
				{
					if (conf.availableDays > 0)
					{
						configNormalMonthCard = conf;
					}
					if (conf.availableDays < 0)
					{
						configPerpetualMonthCard = conf;
					}
				}
			}
		}
		
		/// <summary>
		/// Picks the month cards to display. When a card of the same length was bought, the
		/// purchase with the latest startTime is shown. When none was bought and the role is
		/// younger than roleCreateHours, the discount card is offered; otherwise the full-price
		/// card is. Example: roleCreateHours 72 gives 259200 seconds, so a role created 100000
		/// seconds ago still sees the discount card.
		/// </summary>
		public void InitUIShowMonthCardData()
		{
			uiShowNormalMonthCard = null;
			uiShowPerpetualMonthCard = null;
			// Start at 0 so that any purchase with a positive startTime beats it in the
			// newest-purchase comparison.
			long newestNormalPurchased = 0;
			long newestPerpetualPurchased = 0;
			if (configHasDiscountMonthCard)
			{
				bool hadPurchasedNormal = false;
				bool hadPurchasedPerpetual = false;
				for (int i = 0; i < chargeMonthCards.Count; ++i)
				{
					ConfChargeCommodity conf = Config.Get<ConfChargeCommodity>(chargeMonthCards[i].id);
					if (conf == null)
					{
						continue;
					}
					if (configNormalMonthCard != null) //优惠月卡至少配置一条
					{
						if (conf.availableDays == configNormalMonthCard.availableDays)
						{
							// The strict greater-than keeps the first card seen when two purchases
							// share a startTime.
							if (chargeMonthCards[i].startTime > newestNormalPurchased)
							{
								hadPurchasedNormal = true;
								newestNormalPurchased = chargeMonthCards[i].startTime;
								uiShowNormalMonthCard = Config.Get<ConfChargeCommodity>(chargeMonthCards[i].id);
							}
						}
					}
					if (configPerpetualMonthCard != null) //优惠月卡至少配置一条
					{
						if (conf.availableDays == configPerpetualMonthCard.availableDays)
						{
							if (chargeMonthCards[i].startTime > newestPerpetualPurchased)
							{
								hadPurchasedPerpetual = true;
								newestPerpetualPurchased = chargeMonthCards[i].startTime;
								uiShowPerpetualMonthCard = Config.Get<ConfChargeCommodity>(chargeMonthCards[i].id);
							}
						}
					}
				}
				if (!hadPurchasedNormal)
				{
					// Role age in seconds, compared with roleCreateHours converted to seconds
					// below.
					long timeBecameRole = Bean<TimeMan>.Instance.Now - Bean<RoleMan>.Instance.GetRole().createTime;
					if (timeBecameRole < Config.chargemonthcardconst.roleCreateHours * 3600)
					{
						if (configNormalDiscountMonthCard != null)
						{
							uiShowNormalMonthCard = Config.Get<ConfChargeCommodity>(configNormalDiscountMonthCard.id);
						}
					}
					// Falls back to the full-price card when the role is too old or no discount
					// card was set up.
					if (uiShowNormalMonthCard == null && configNormalMonthCard != null)
						uiShowNormalMonthCard = Config.Get<ConfChargeCommodity>(configNormalMonthCard.id);
				}
				if (!hadPurchasedPerpetual)
				{
					long timeBecameRole = Bean<TimeMan>.Instance.Now - Bean<RoleMan>.Instance.GetRole().createTime;
					if (timeBecameRole < Config.chargemonthcardconst.roleCreateHours * 3600)
					{
						if (configPerpetualDiscountMonthCard != null)
						{
							uiShowPerpetualMonthCard = Config.Get<ConfChargeCommodity>(configPerpetualDiscountMonthCard.id);
						}
					}
					if (uiShowPerpetualMonthCard == null && configPerpetualMonthCard != null)
						uiShowPerpetualMonthCard = Config.Get<ConfChargeCommodity>(configPerpetualMonthCard.id);
				}
			}
			else
			{
				if (configNormalMonthCard != null)
					uiShowNormalMonthCard = Config.Get<ConfChargeCommodity>(configNormalMonthCard.id);
				if (configPerpetualMonthCard != null)
					uiShowPerpetualMonthCard = Config.Get<ConfChargeCommodity>(configPerpetualMonthCard.id);
			}
		}
		public ConfChargeCommodity GetUIShowNormalMonthCard()
		{
			return uiShowNormalMonthCard;
		}
		public ConfChargeCommodity GetUIShowPerpetualMonthCard()
		{
			return uiShowPerpetualMonthCard;
		}
		
		/// <summary>
		/// Returns true for a held card: permanent cards (availableDays not positive) always count,
		/// timed cards while the start of endTime's day is not before now. Before checking, it
		/// rebuilds the goods lists and may switch currChargeChannel, because the config is looked
		/// up through the channel-dependent list.
		/// </summary>
		public bool IsMonthCardPurchased(int id)
		{
			LANRAREL.Realm.GMonthCard monthCard = chargeMonthCards.Find(item => item.id == id);
			if (monthCard != null)
			{
				InitGoodsListData();
				if (AppConfig.functionswitchconst.show_thirdparty_charge_interface_android)
				{
					Bean<ChargeMan>.Instance.currChargeChannel = ChargeMan.ThirdChargeChannel.Google;
				}
				ConfChargeCommodity conf = GetChargeCommodityById(id);
				//只有可用天数大于0才代表月卡，需要判断日期
				if (conf.availableDays > 0)
				{
					// Compares the start of the end day, not endTime itself, so the card counts as
					// lapsed once that day has begun.
					return Bean<TimeMan>.Instance.BeginningOfDay(monthCard.endTime) >= Bean<TimeMan>.Instance.Now;
				}
				else
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// True when some permanent or unexpired card has not had its daily award claimed today;
		/// the same start-of-end-day rule as IsMonthCardPurchased applies.
		/// </summary>
		public bool CanGetMonthCardAward()
		{
			for (int i = 0; i < chargeMonthCards.Count; ++i)
			{
				if (chargeMonthCards[i].isPermanent || Bean<TimeMan>.Instance.BeginningOfDay(chargeMonthCards[i].endTime) >= Bean<TimeMan>.Instance.Now)
				{
					if (todayMonthCardGetIds.Exists(x => x == chargeMonthCards[i].id) == false)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Collects expired cards first and removes them after, so chargeMonthCards is not changed
		/// while the loop walks it; the temporary list is released at the end of the using block.
		/// </summary>
		public void CheckMonthCardsExpired()
		{
			using(TempList<LANRAREL.Realm.GMonthCard> expiredMonthCards = TempList<LANRAREL.Realm.GMonthCard>.Alloc())
			{
				for (int i = 0; i < chargeMonthCards.Count; ++i)
				{
					if (Bean<TimeMan>.Instance.Now > chargeMonthCards[i].endTime && chargeMonthCards[i].isPermanent == false)
					{
						expiredMonthCards.Add(chargeMonthCards[i]);
					}
				}
				for (int i = 0; i < expiredMonthCards.Count; ++i)
				{
					chargeMonthCards.Remove(expiredMonthCards[i]);
				}
			}
		}
		
		public enum BuyType
		{
			Good = 0,
			MonthCard = 1,
			GiftBag = 2,
			Promotion=3,
			LuHanFeatrue=4,
			Subscribe=5,
			TimeLimitedCharge=7,
			FortuneLoginGift = 8,
            DailyTaskGift = 9,
			SurpriseShopBuy = 20,
		}
		public ChargeMan.BuyType CurBuyType
		{
			get{ return curBuyType;}
			set
			{
				curBuyType = value;
			}
		}
		
		/// <summary>
		/// A commodity with a non-zero daily bonus count is a month card. Any other commodity is a
		/// promotion when its id equals ShopMan's promotion charge id, and a normal good otherwise.
		/// Any non-commodity config counts as a gift bag.
		/// </summary>
		public ChargeMan.BuyType GetBuyType(object conf)
		{
			if (conf is ConfChargeCommodity)
			{
				ConfChargeCommodity conCC = conf as ConfChargeCommodity;
				if (conCC.dailyGetAmount.bonus_count == 0)
				{
					if (Bean<ShopMan>.Instance.GetPromotionShopChargeId() == conCC.id)
					{
						return ChargeMan.BuyType.Promotion;
					}
					else
						return ChargeMan.BuyType.Good;
				}
				else
				{
					return ChargeMan.BuyType.MonthCard;
				}
			}
			else
			{
				return ChargeMan.BuyType.GiftBag;
			}
		}
		
		/// <summary>
		/// Picks the bonus for the next purchase from extraAmount by how many times the good was
		/// bought, clamped to the last entry. Example: extraAmount [50,30,10] gives 50 when never
		/// bought, 30 after one purchase, and 10 after two or more.
		/// </summary>
		public int GetExtraAmount(int goodId)
		{
			ConfChargeCommodity conf = GetChargeCommodityById(goodId);
			if (conf == null)
				return 0;
			int seekCnt = 0;
			if (chargeGoodsBoughtTimesMap.TryGetValue(goodId, out seekCnt) == false)
			{
				if (conf.extraAmount.Length!=0)
				{
					return conf.extraAmount[0];
				}
				else
				{
					return 0;
				}
			}
			else 
			{
				if (conf.extraAmount.Length == 0)
				{
					return 0;
				}
				int extraIndex = seekCnt >= conf.extraAmount.Length ? conf.extraAmount.Length - 1 : seekCnt;
				return conf.extraAmount[extraIndex];
			}
		}
		
		/// <summary>
		/// Applies a completed purchase. Cash is first set to its value before the purchase without
		/// broadcasting. The increment is then put into the award, so ItemMan adds it back while
		/// tracking and the shown bonuses include the cash. After that the promotion and
		/// first-charge states change, the purchase maps are replaced by the server's, and VIP
		/// experience is updated.
		/// </summary>
		public void SyncBoughtData(LANRAREL.Realm.GBillingRoleInfo info)
		{
			Bean<RoleMan>.Instance.SetCashWithoutBroadcast(info.cash - info.cashIncrement);
			info.award.cash = info.cashIncrement;
			Bean<TrackerMan>.Instance.StartTrack();
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(info.award);
			Bean<TrackerMan>.Instance.StopTrack();
			if (OnShowAwards != null)
                OnShowAwards(Bean<TrackerMan>.Instance.GetChangedBonuses());
			// CurBuyType must be set before the sync arrives, because only a promotion purchase
			// clears the role's charge id, time and point.
			if (curBuyType == ChargeMan.BuyType.Promotion)
			{
				Bean<RoleMan>.Instance.SetChargeId(0);
				Bean<RoleMan>.Instance.SetChargeIdTime(0);
				Bean<RoleMan>.Instance.SetChargePoint(0);
			}
			// Only the first ever purchase moves the status from None, so the first-charge bonus
			// becomes claimable once.
			if (Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.None)
			{
				Bean<RoleMan>.Instance.ChargeStatus = DataRoleRun.CashStatus.ChargedNotGetFirstChargeBonus;
				Singleton<VirtualSDKMan>.Instance.OnFirstCharge();
			}
			
			// Assigns the server's objects directly, so the maps share the sync message's
			// instances.
			chargeMonthCards = info.monthCards;
			chargeGoodsBoughtTimesMap = info.chargeNormalCountMap;
			chargeAmountHistoryMap = info.chargeAmountHistoryMap;
			chargeGiftLastGetTimeMap = info.chargeGiftLastGetTimeMap;
			todayChargeGoodsBoughtTimesMap = info.chargeDailyCountMap;
            ConvertDailyGiftHistoryMapData(info.taskBuyHistoryMap);
			ConvertGiftHistoryMapData(info.chargeGiftHistoryMap);
			
			Bean<VIPMan>.Instance.SetVIPExp(info.vipExp);
			Bean<VIPMan>.Instance.FireGetAwardEvent();
		}
		
		
		/// <summary>
		/// Same state update as SyncBoughtData, but with no tracking, award display, promotion
		/// reset or first-charge handling.
		/// </summary>
		public void SyncBoughtDataForSimpleSync(LANRAREL.Realm.GBillingRoleInfo info)
		{
			Bean<RoleMan>.Instance.SetCashWithoutBroadcast(info.cash - info.cashIncrement);
			info.award.cash = info.cashIncrement;
			
			chargeMonthCards = info.monthCards;
			chargeGoodsBoughtTimesMap = info.chargeNormalCountMap;
			chargeAmountHistoryMap = info.chargeAmountHistoryMap;
			chargeGiftLastGetTimeMap = info.chargeGiftLastGetTimeMap;
			todayChargeGoodsBoughtTimesMap = info.chargeDailyCountMap;
            ConvertDailyGiftHistoryMapData(info.taskBuyHistoryMap);
			ConvertGiftHistoryMapData(info.chargeGiftHistoryMap);
			
			Bean<VIPMan>.Instance.SetVIPExp(info.vipExp);
			Bean<VIPMan>.Instance.FireGetAwardEvent();
		}

		/// <summary>
		/// Login and logout events drive setup and teardown of this manager's role state.
		/// </summary>
		public override void OnInit()
		{
			Bean<UserMan>.Instance.OnRoleLoginSuccess += RecvRoleLoginSuccess;
			Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
		}
		
		/// <summary>
		/// The order matters. Month card config and gift bag tables are loaded before the history
		/// is converted, because recounting looks bags up. Expired cards are removed before the
		/// displayed cards are chosen, and those choices come before the goods list that includes
		/// them.
		/// </summary>
		void RecvRoleLoginSuccess(NetRoleData r)
		{
			InitConfigMonthCardData();
			
			confGiftBags = Config.ReadFullDict<ConfChargeGiftBag>();
			confGiftBagsForGoogle = Config.ReadFullDict<ConfChargeGiftBagForGoogle>();
			confGiftBagsForATM = Config.ReadFullDict<ConfChargeGiftBagForATM>();
			chargeMonthCards = r.role.chargeMonthCards;
			chargeGoodsBoughtTimesMap = r.role.chargeGoodsBoughtTimesMap;
			todayMonthCardGetIds = r.role.todayMonthCardGetIds;
			chargeGiftLastGetTimeMap = r.role.chargeGiftLastGetTimeMap;
			todayChargeGoodsBoughtTimesMap = r.role.todayGoodsBoughtTimesMap;
			ConvertGiftHistoryMapData(r.role.chargeGiftHistoryMap);
            ConvertDailyGiftHistoryMapData(r.role.taskBuyHistoryMap);
			chargeAmountHistoryMap = r.role.chargeAmountHistoryMap;
			
			// Keeps the returned id so MidnightReset can ignore callbacks not meant for it and
			// logout can unregister.
			refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(MidnightReset);
			
			CheckMonthCardsExpired();
			InitUIShowMonthCardData();
			InitGoodsListData();
		}
		
		void RecvRoleLogout()
		{
			Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(refreshTimeEventUID);
			refreshTimeEventUID = 0;
		}
		
		/// <summary>
		/// Inverts the server's purchase-time-to-bag-id map into bag id to list of times, then
		/// recounts purchases per refresh window. Example: {1000:7, 2000:7, 3000:9} becomes
		/// {7:[1000,2000], 9:[3000]}.
		/// </summary>
		void ConvertGiftHistoryMapData(Dictionary<long,int> history)
		{
			chargeGiftHistoryMap.Clear();
			Dictionary<long,int>.Enumerator enumerator = history.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (chargeGiftHistoryMap.ContainsKey(enumerator.Current.Value) == false)
				{
					chargeGiftHistoryMap.Add(enumerator.Current.Value, new List<long>());
				}
				
				chargeGiftHistoryMap[enumerator.Current.Value].Add(enumerator.Current.Key);
			}
			
			UpdateGiftBagBoughtTimes(chargeGiftHistoryMap);
		}

        /// <summary>
        /// Builds the same time-list inversion for daily task gifts, then sets hadBuyDailyTask when
        /// an entry with a positive value has a time within today, and notifies listeners in that
        /// case.
        /// </summary>
        void ConvertDailyGiftHistoryMapData(Dictionary<long, int> history)
        {
            todayChargeDailyTaskGiftTimesMap.Clear();
            var enumerator = history.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (todayChargeDailyTaskGiftTimesMap.ContainsKey(enumerator.Current.Value) == false)
                {
                    todayChargeDailyTaskGiftTimesMap.Add(enumerator.Current.Value, new List<long>());
                }

                todayChargeDailyTaskGiftTimesMap[enumerator.Current.Value].Add(enumerator.Current.Key);
            }
            long zero = Bean<TimeMan>.Instance.BeginningOfToday();
            enumerator = history.GetEnumerator();
            int todayHadBuyed = 0;
            while (enumerator.MoveNext())
            {
                if (Bean<TimeMan>.Instance.BeginningOfDay(enumerator.Current.Key) == zero)
                {
                    todayHadBuyed += enumerator.Current.Value;
                }
            }
            hadBuyDailyTask = false;
            if (todayHadBuyed > 0)
            {
                hadBuyDailyTask = true;
                RefreshGiftChargeStatus();
            }
        }


        public void RefreshGiftChargeStatus()
        {
            if (OnGiftStateChange != null)
            {
                OnGiftStateChange();
            }
        }

        /// <summary>
        /// True only while the daily gift is unbought today, its recorded time falls on today, and
        /// fewer than DailyGiftDuration seconds have passed since that time.
        /// </summary>
        public bool GetDailyGiftStatus()
        {
            if (hadBuyDailyTask)
            {
                return false;
            }

            long duration = Bean<SettingsMan>.Instance.DailyGiftDuration;
            long zero = Bean<TimeMan>.Instance.BeginningOfToday();
            long lastGetTime = Bean<SettingsMan>.Instance.DailyGiftTime;
            if (Bean<TimeMan>.Instance.BeginningOfDay(lastGetTime) == zero)
            {
                long passedTime = Bean<TimeMan>.Instance.Now - Bean<SettingsMan>.Instance.DailyGiftTime;
                if (passedTime < duration)
                {
                    return true;
                }
                
            }
            return false;
        }

		/// <summary>
		/// Counts each bag's purchases whose time lies strictly between its current window's
		/// bounds. Bags missing from the active channel's table are skipped, and a bag with no
		/// purchases in its window still gets an entry of 0.
		/// </summary>
		void UpdateGiftBagBoughtTimes(Dictionary<int,List<long>> history)
		{
			chargeGiftBagBoughtTimesMap.Clear();
			
			Dictionary<int,List<long>>.Enumerator iter = history.GetEnumerator();
			while (iter.MoveNext())
			{
				ConfChargeGiftBag giftBag = GetChargeGiftBagById(iter.Current.Key);
				if (giftBag == null)
				{
					continue;
				}
				if (chargeGiftBagBoughtTimesMap.ContainsKey(giftBag.id) == false)
				{
					chargeGiftBagBoughtTimesMap.Add(giftBag.id, 0);
				}
				
				long beginTime;
				long endTime;
				List<long> purchasedTimes = iter.Current.Value;
				GetGiftAvailableTimeInterval(giftBag, out beginTime, out endTime);
				for (int j = 0; j < purchasedTimes.Count; ++j)
				{
					if (purchasedTimes[j] > beginTime && purchasedTimes[j] < endTime)
					{
						++chargeGiftBagBoughtTimesMap[giftBag.id];
					}
				}
			}
		}
		
		/// <summary>
		/// Looks a bag up in the table for currChargeChannel. The last three channel values have no
		/// gift bag table and always get null.
		/// </summary>
		ConfChargeGiftBag GetChargeGiftBagById(int id)
		{
			switch (currChargeChannel)
			{
				case ChargeMan.ThirdChargeChannel.Google:
				return GetChargeGiftBagData<ConfChargeGiftBagForGoogle>(confGiftBagsForGoogle.Values, id);
				case ChargeMan.ThirdChargeChannel.ATM:
                return GetChargeGiftBagData<ConfChargeGiftBagForATM>(confGiftBagsForATM.Values, id);
				case ChargeMan.ThirdChargeChannel.Vinaphone:
				case ChargeMan.ThirdChargeChannel.Viettel:
				case ChargeMan.ThirdChargeChannel.Mobifone:
					return null;
				default:
                return GetChargeGiftBagData<ConfChargeGiftBag>(confGiftBags.Values, id);
			}
		}
		
        /// <summary>
        /// Linear scan by id; returns null when no entry matches.
        /// </summary>
        ConfChargeGiftBag GetChargeGiftBagData<T>(IEnumerable<T> list, int id) where T : ConfChargeGiftBag
		{
			foreach (T value in list)
			{
				if (value.id == id)
                {
                    return value;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Looks in the goods list for the current channel, so the result depends on
		/// InitGoodsListData having filled that list.
		/// </summary>
		ConfChargeCommodity GetChargeCommodityById(int id)
		{
			switch (currChargeChannel)
			{
				case ChargeMan.ThirdChargeChannel.Google:
					return GetChargeCommodityData(goodsListDataForGoogle, id);
				case ChargeMan.ThirdChargeChannel.ATM:
				return GetChargeCommodityData(goodsListDataForATM, id);
				default:
				return GetChargeCommodityData(goodsListData, id);
			}
		}
		
		ConfChargeCommodity GetChargeCommodityData(List<ConfChargeCommodity> listData, int id)
		{
			for (int i = 0; i < listData.Count; ++i)
			{
				if (listData[i].id == id)
					return listData[i];
			}
			
			return null;
		}
		
		/// <summary>
		/// A good with availableDays 0 counts as bought once it has any entry in the bought-times
		/// map. Goods with other availableDays values go through the month card check.
		/// </summary>
		public bool IsChargeGoodsPurchased(int id)
		{
			ConfChargeCommodity conf = GetChargeCommodityById(id);
			if (conf == null)
			{
				return false;
			}
			else
			{
				int availableDays = conf.availableDays;
				if (availableDays == 0)
				{
					int temp = 0;
					return chargeGoodsBoughtTimesMap.TryGetValue(id, out temp);
				}
				else
				{
					return IsMonthCardPurchased(id);
				}
			}
		}
		
		/// <summary>
		/// Sums the amounts, in cents, whose purchase time falls on today.
		/// </summary>
		public int GetCurDayChargeAmount()
		{
			int chargeAmount = 0;
			long curDayTime = Bean<TimeMan>.Instance.BeginningOfToday();
			Dictionary<long, int>.Enumerator iter = chargeAmountHistoryMap.GetEnumerator();
			while (iter.MoveNext())
			{
				if (Bean<TimeMan>.Instance.BeginningOfDay(iter.Current.Key) == curDayTime)
				{
					chargeAmount += iter.Current.Value;
				}
			}
			
			return chargeAmount;
		}
		
		public int GetChargeAmount()
		{
			int chargeAmount = 0;
			Dictionary<long, int>.Enumerator iter = chargeAmountHistoryMap.GetEnumerator();
			while (iter.MoveNext())
			{
				chargeAmount += iter.Current.Value;
			}
			
			return chargeAmount;
		}
		
		//这个函数只在活动开始后调用
		public string GetAchievedBoxCountAndCurBox(long activityStartTime, long activityEndTime, int activityId)
		{
			// Buckets the history inside the activity's open interval into per-day totals keyed by
			// each day's start.
			Dictionary<long, int> dayAndrechargeAmount = new Dictionary<long, int>();
			Dictionary<long, int>.Enumerator iter = chargeAmountHistoryMap.GetEnumerator();
			while (iter.MoveNext())
			{
				KeyValuePair<long, int> temp = iter.Current;
				if (temp.Key > activityStartTime && temp.Key < activityEndTime)
				{
					long beginOfDayTime = Bean<TimeMan>.Instance.BeginningOfDay(temp.Key);
					if (dayAndrechargeAmount.ContainsKey(beginOfDayTime))
					{
						dayAndrechargeAmount[beginOfDayTime] += temp.Value;
					}
					else
					{
						dayAndrechargeAmount[beginOfDayTime] = temp.Value;
					}
				}
			}

			
			Dictionary<long, int>.Enumerator dayRIter = dayAndrechargeAmount.GetEnumerator();
			// curDay moves on for every day read, met or not, so each day total is checked against
			// the next day's threshold in turn.
			int curDay = 1;
			bool curDayFinished = false;
			long curDayTime = Bean<TimeMan>.Instance.BeginningOfToday();
			// The highest configured day number for the activity; with no rows it is 0, the loop
			// never runs and the result is "0:0".
			int maxContinuousDay = GetContinuousRechargeDays(activityId);
			int i = 0;
			//这里要把最遍历出来的最多天数考虑进去
			while (i < maxContinuousDay && dayRIter.MoveNext())
			{
				//以元为单位
				if (dayRIter.Current.Value / 100 >= GetContinuousRechargeCashByDay(curDay++,activityId))
				{
					if (!curDayFinished && curDayTime == dayRIter.Current.Key)
					{
						curDayFinished = true;
					}
					i++;
				}
			}
			// Returns "achieved:current". Example with 3 days configured: 2 days met and today not
			// among them gives "2:3"; today met gives "2:2"; all 3 met gives "3:3".
			return i + ":" + (curDayFinished ? i : (i + 1 > maxContinuousDay ? maxContinuousDay : i + 1));
		}

		/// <summary>
		/// Returns the cash needed for the given day of the activity, or 0 when no row matches, and
		/// any total meets a 0 requirement.
		/// </summary>
		int GetContinuousRechargeCashByDay(int day,int activityId)
		{
			IEnumerable<ConfFortuneContinuousRechargeAward> con = Config.ReadFullDict<ConfFortuneContinuousRechargeAward>().Values;
			foreach (ConfFortuneContinuousRechargeAward conf in con)
			{
				if (conf != null)
				{
					if (conf.days == day && activityId == conf.activity_id)
						return conf.recharge_cash_count;
				}
			}
			return 0;
		}

		int GetContinuousRechargeDays(int activityId)
		{
			IEnumerable<ConfFortuneContinuousRechargeAward> con = Config.ReadFullDict<ConfFortuneContinuousRechargeAward>().Values;
			using (TempList<ConfFortuneContinuousRechargeAward> temp = TempList<ConfFortuneContinuousRechargeAward>.Alloc())
			{
				foreach (ConfFortuneContinuousRechargeAward conf in con)
					if (conf != null && conf.activity_id == activityId) temp.Add(conf);
				int ret = 0;
				for(int i = 0; i < temp.Count; ++i)
				{
					if (ret < temp[i].days) ret = temp[i].days;
				}
					
				return ret;
			}
		}
		
		/// <summary>
		/// Rebuilds the three goods lists from config, keeping only entries marked showInClient.
		/// For the default list, timed and perpetual cards are kept only when they are the
		/// currently displayed month cards, so InitUIShowMonthCardData must run first.
		/// </summary>
		public void InitGoodsListData()
		{
			goodsListData.Clear();
			
			foreach (ConfChargeCommodity commodityConf in Config.ReadFullDict<ConfChargeCommodity>().Values)
			{
				if (commodityConf.showInClient)
				{
					if (commodityConf.availableDays != 0)
					{
						if (uiShowNormalMonthCard != null && uiShowNormalMonthCard.id == commodityConf.id)
						{
							goodsListData.Add(commodityConf);
						}
						if (uiShowPerpetualMonthCard != null && uiShowPerpetualMonthCard.id == commodityConf.id)
						{
							goodsListData.Add(commodityConf);
						}
					}
					else
					{
						goodsListData.Add(commodityConf);
					}
				}
			}
			
			goodsListDataForGoogle.Clear();
			foreach (ConfChargeCommodityForGoogle commodityConf in Config.ReadFullDict<ConfChargeCommodityForGoogle>().Values)
            {
                if (commodityConf.showInClient)
                {
                    goodsListDataForGoogle.Add(commodityConf);
                }
            }
				
			goodsListDataForATM.Clear();
			foreach (ConfChargeCommodityForATM commodityConf in Config.ReadFullDict<ConfChargeCommodityForATM>().Values)
            {
                if (commodityConf.showInClient)
                {
                    goodsListDataForATM.Add(commodityConf);
                }
            }
				
		}
		
		/// <summary>
		/// Full refresh: drops expired cards, re-picks the displayed cards, rebuilds the lists,
		/// then sorts all three.
		/// </summary>
		public void UpdateGoodsListData()
		{
			CheckMonthCardsExpired();
			InitUIShowMonthCardData();
			InitGoodsListData();
			goodsListData.Sort(goodsComparer);
			goodsListDataForGoogle.Sort(goodsComparer);
			goodsListDataForATM.Sort(goodsComparer);
		}
		
		/// <summary>
		/// Returns the live list for the channel, so callers see later rebuilds and sorts.
		/// </summary>
		public List<ConfChargeCommodity> GetChargeGoodsData()
		{
			switch (currChargeChannel)
			{
				case ChargeMan.ThirdChargeChannel.Normal:
				case ChargeMan.ThirdChargeChannel.Vinaphone:
				case ChargeMan.ThirdChargeChannel.Viettel:
				case ChargeMan.ThirdChargeChannel.Mobifone:
					return goodsListData;
				case ChargeMan.ThirdChargeChannel.Google:
					return goodsListDataForGoogle;
				case ChargeMan.ThirdChargeChannel.ATM:
					return goodsListDataForATM;
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Orders goods as: promotion item first, then unbought month cards, normal goods, and
		/// bought month cards, each group by ascending id. Example: unbought card 5, good 2, bought
		/// card 1 sort as 5, 2, 1.
		/// </summary>
		private class GoodsComparer : IComparer<ConfChargeCommodity>
		{
			bool IsMonthCard(ConfChargeCommodity confCommodity)
			{
				return confCommodity.dailyGetAmount.bonus_count != 0;
			}
			
			public int Compare(ConfChargeCommodity lhv, ConfChargeCommodity rhv)
			{
				int promotionId = Bean<ShopMan>.Instance.GetPromotionShopChargeId();
				if (promotionId == lhv.id && promotionId == rhv.id)
				{
					return 0;
				}
				else if (promotionId == lhv.id)
				{
					return -1;
				}
				else if (promotionId == rhv.id)
				{
					return 1;
				}
				else if (IsMonthCard(lhv) == false)
				{
					if (IsMonthCard(rhv) == false)
					{
						// Ids in the same group never compare equal here; the smaller id always
						// sorts first.
						return lhv.id < rhv.id ? -1 : 1;
					}
					else
					{
						return Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(rhv.id) ? -1 : 1;
					}
				}
				else
				{
					if (Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(lhv.id) == false)
					{
						if (IsMonthCard(rhv) && Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(rhv.id) == false)
						{
							return lhv.id < rhv.id ? -1 : 1;
						}
						else
							return -1;
					}
					else
					{
						if (IsMonthCard(rhv) && Bean<ChargeMan>.Instance.IsChargeGoodsPurchased(rhv.id))
						{
							return lhv.id < rhv.id ? -1 : 1;
						}
						else
							return 1;
					}
				}
			}
		}

        /// <summary>
        /// One shared comparer instance reused by every sort.
        /// </summary>
        private static readonly GoodsComparer goodsComparer = new GoodsComparer();
		
		public List<GiftBagData> GetChargeGiftBagData()
		{
			return giftBagListData;
		}
		
		/// <summary>
		/// Clears expired purchase counts first, so a refreshed bag is not still shown as sold out.
		/// It then gathers each active chain head for the channel and moves each slot along its
		/// chain. The last three channel values leave the list empty.
		/// </summary>
		public void InitGiftBagData()
		{
			RefreshGiftBag();
			
			giftBagListData.Clear();
			
			switch (currChargeChannel)
			{
				case ChargeMan.ThirdChargeChannel.Normal:
                IEnumerator<ConfChargeGiftBag> iter0 = confGiftBags.Values.GetEnumerator();
                InitGiftBagDataByType<ConfChargeGiftBag>(iter0);
                break;
				case ChargeMan.ThirdChargeChannel.Google:
                IEnumerator<ConfChargeGiftBagForGoogle> iter2 = confGiftBagsForGoogle.Values.GetEnumerator();
                InitGiftBagDataByType<ConfChargeGiftBagForGoogle>(iter2);
				break;
				case ChargeMan.ThirdChargeChannel.ATM:
                IEnumerator<ConfChargeGiftBagForATM> iter1 = confGiftBagsForATM.Values.GetEnumerator();
                InitGiftBagDataByType<ConfChargeGiftBagForATM>(iter1);
				break;
			}
			UpdateGiftBagData();
		}
		
        /// <summary>
        /// Takes only base gift bags whose preGiftBagId is their own id, the heads of purchase
        /// chains, and only when they are active.
        /// </summary>
        private void InitGiftBagDataByType<T>(IEnumerator<T> iter) where T : ConfChargeGiftBag
		{
			while (iter.MoveNext())
			{
				if (iter.Current.type == ConfChargeGiftBag.GiftBagType.BaseGiftBag 
				    && iter.Current.preGiftBagId == iter.Current.id
				    && IsGiftBagActive(iter.Current.id))
				{
					ConfChargeGiftBag confGiftBag = null;
                    confGiftBag = GetChargeGiftBagById(iter.Current.id);
				    if (confGiftBag != null)
					{
						giftBagListData.Add(new GiftBagData(confGiftBag, false));
					}
				}
			}
		}
		
		/// <summary>
		/// For each slot, follows nextGiftBagId while the current bag has reached a positive
		/// purchase limit or is inactive. A bag whose next id is itself ends the chain and marks
		/// the slot sold out. Example: 101 → 102 → 102 with both bought out gives soldOut; with
		/// only 101 bought out the slot shows 102.
		/// </summary>
		void UpdateGiftBagData()
		{
			for (int i = 0; i < giftBagListData.Count; ++i)
			{
				int giftBagId = giftBagListData[i].confGiftBag.id;
				int preGiftBagId = giftBagId;
				ConfChargeGiftBag confGiftBag = GetChargeGiftBagById(giftBagId);
				if (confGiftBag == null)
				{
					continue;
				}
				int purchaseTimeLimit = confGiftBag.purchaseTimeLimit;
				// A purchaseTimeLimit of 0 or less means no limit, so such a bag moves on only
				// when it is inactive.
				while ((purchaseTimeLimit > 0 && GetChargeGiftBagPurchasedTimes(giftBagId) >= purchaseTimeLimit) || IsGiftBagActive(giftBagId) == false)
				{
					ConfChargeGiftBag conf = GetChargeGiftBagById(giftBagId);
					if (conf == null)
					{
						continue;
					}
					preGiftBagId = conf.nextGiftBagId;
					if (giftBagId == preGiftBagId)
					{
						preGiftBagId = 0;
						break;
					}
					else
					{
						giftBagId = preGiftBagId;
					}
				}
				
				if (preGiftBagId == 0)
				{
					giftBagListData[i].soldOut = true;
				}
				else
				{
					giftBagListData[i].confGiftBag = GetChargeGiftBagById(giftBagId);
					giftBagListData[i].soldOut = false;
				}
			}
		}

	    /// <summary>
	    /// Active means the role meets the level and VIP requirements and the bag's time limit does
	    /// not exclude now.
	    /// </summary>
	    bool IsGiftBagActive(int id)
        {
            ConfChargeGiftBag conf = GetChargeGiftBagById(id);
            if (conf == null)
                return false;
            return MeetCondition(conf) && IsGiftBagExpired(conf) == false;
        }
		
		bool MeetCondition(ConfChargeGiftBag giftBag)
		{
			return giftBag.condition.roleLevel <= Bean<RoleMan>.Instance.GetLevel()
				&& giftBag.condition.vipLevel <= Bean<VIPMan>.Instance.GetVIPLevel();
		}
		
		/// <summary>
		/// Weekday types are expired on every other day, None never expires, and any other type is
		/// valid only inside getTimePeriod as judged by TimeMan's comparisons.
		/// </summary>
		bool IsGiftBagExpired(ConfChargeGiftBag confGiftBag)
		{
			long curTime = Bean<TimeMan>.Instance.Now;
			DayOfWeek dayOfWeek = Bean<TimeMan>.Instance.DayOfWeek(curTime);
			
			//日期
			switch (confGiftBag.timeLimitType)
			{
				case ConfChargeGiftBag.GetTimeLimitType.Monday:
					return dayOfWeek == DayOfWeek.Monday ? false : true; //不是星期一
				case ConfChargeGiftBag.GetTimeLimitType.Tuesday:
					return dayOfWeek == DayOfWeek.Tuesday ? false : true; //不是星期二
				case ConfChargeGiftBag.GetTimeLimitType.Wendesday:
					return dayOfWeek == DayOfWeek.Wednesday ? false : true; //不是星期三
				case ConfChargeGiftBag.GetTimeLimitType.Thursday:
					return dayOfWeek == DayOfWeek.Thursday ? false : true; //不是星期四
				case ConfChargeGiftBag.GetTimeLimitType.Friday:
					return dayOfWeek == DayOfWeek.Friday ? false : true; //不是星期五
				case ConfChargeGiftBag.GetTimeLimitType.Saturday:
					return dayOfWeek == DayOfWeek.Saturday ? false : true; //不是星期六
				case ConfChargeGiftBag.GetTimeLimitType.Sunday:
					return dayOfWeek == DayOfWeek.Sunday ? false : true; //不是星期日
				case ConfChargeGiftBag.GetTimeLimitType.None:
					return false;
				default:
					if (Bean<TimeMan>.Instance.IsNoLaterThan(confGiftBag.getTimePeriod.begin_time, curTime)
						&& Bean<TimeMan>.Instance.IsNoEarlierThan(confGiftBag.getTimePeriod.end_time, curTime))
					{
						return false;
					}
					else
						return true;
			}
		}
		
		/// <summary>
		/// Counts within the current refresh window, and 0 for bags never bought or reset.
		/// </summary>
		public int GetChargeGiftBagPurchasedTimes(int id)
		{
			int purchasedTimes = 0;
			if (chargeGiftBagBoughtTimesMap.TryGetValue(id, out purchasedTimes))
			{
				return purchasedTimes;
			}
			else
				return 0;
		}
		
		/// <summary>
		/// Removes the count of a refreshable, already-bought bag once the current time is past
		/// this period's refresh point and the last purchase came before that point. A span with 0
		/// days refreshes daily; any other span is treated as a weekly offset from the week's
		/// start.
		/// </summary>
		void RefreshGiftBag()
		{
			long curTime = Bean<TimeMan>.Instance.Now;
			IEnumerator<ConfChargeGiftBag> iter = confGiftBags.Values.GetEnumerator();
			while (iter.MoveNext())
			{
				if (GetChargeGiftBagPurchasedTimes(iter.Current.id) == 0 || iter.Current.needRefresh == false)
				{
					continue;
				}
				
				if (iter.Current.refreshTimeSpan.ToTimeSpan().Days == 0)
				{
					if (Bean<TimeMan>.Instance.TimeOfDay(curTime) > iter.Current.refreshTimeSpan.Seconds)
					{
						long refreshTime = GetRefreshTimeDate(iter.Current.refreshTimeSpan.Seconds);
						long purchaseTime = GetGiftBagLastGetTime(iter.Current.id);
						if (refreshTime > purchaseTime)
						{
							chargeGiftBagBoughtTimesMap.Remove(iter.Current.id);
						}
					}
				}
				else
				{//每周
					// Seconds since the week's start: today's seconds plus 86400 per day index
					// from TimeUtil.GetDayOfWeek.
					long curSeconds = Bean<TimeMan>.Instance.TimeOfDay(curTime) + 86400 * TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek(curTime));
					if (curSeconds > iter.Current.refreshTimeSpan.Seconds)
					{
						if (GetRefreshTimeDate(iter.Current.refreshTimeSpan.Seconds) > GetGiftBagLastGetTime(iter.Current.id))
						{
							chargeGiftBagBoughtTimesMap.Remove(iter.Current.id);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Latest purchase time for the bag, or 0 when it has none.
		/// </summary>
		long GetGiftBagLastGetTime(int id)
		{
			long lastTime = 0;
			Dictionary<int,List<long>>.Enumerator iter = chargeGiftHistoryMap.GetEnumerator();
			while (iter.MoveNext())
			{
				if (iter.Current.Key == id)
				{
					List<long> history = iter.Current.Value;
					for (int i = 0; i < history.Count; ++i)
					{
						lastTime = lastTime < history[i] ? history[i] : lastTime;
					}
				}
			}
			
			return lastTime;
		}
		
		/// <summary>
		/// Returns the refresh instant in the current day or week: now minus the time elapsed in
		/// that period, plus the offset. Example: offset 14400 at 10:00 gives today's 04:00.
		/// </summary>
		long GetRefreshTimeDate(long refreshTime)
		{
			long curTime = Bean<TimeMan>.Instance.Now;
			if (TimeUtil.DaysInTimeSpan(refreshTime) == 0) //以时为单位
			{
				long curSeconds = Bean<TimeMan>.Instance.TimeOfDay(curTime);
				return curTime - curSeconds + refreshTime;
			}
			else //以周为单位
			{
				long amountSeconds = TimeUtil.AddDaysToTimePoint(Bean<TimeMan>.Instance.TimeOfDay(curTime), TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek(curTime)));
				return curTime - amountSeconds + refreshTime;
			}
		}
		
		/// <summary>
		/// Gives the refresh period containing now. Non-refreshing bags get 0 to long.MaxValue. For
		/// daily bags at a 04:00 refresh, 02:00 gives yesterday 04:00 to today 04:00 and 10:00
		/// gives today 04:00 to tomorrow 04:00. Weekly bags work the same way with 604800-second
		/// periods.
		/// </summary>
		void GetGiftAvailableTimeInterval(ConfChargeGiftBag confGiftBag, out long beginTime, out long endTime)
		{
			long curTime = Bean<TimeMan>.Instance.Now;
			if (confGiftBag.needRefresh == false)
			{
				beginTime = 0;
				endTime = long.MaxValue;
			}
			else if (confGiftBag.refreshTimeSpan.ToTimeSpan().Days == 0)
			{
				if (Bean<TimeMan>.Instance.TimeOfDay(curTime) > confGiftBag.refreshTimeSpan.Seconds)
				{
					beginTime = GetRefreshTimeDate(confGiftBag.refreshTimeSpan.Seconds);
					endTime = beginTime + 86400L;
				}
				else
				{
					endTime = GetRefreshTimeDate(confGiftBag.refreshTimeSpan.Seconds);
					beginTime = endTime - 86400L;
				}
			}
			else
			{
				long curSeconds = Bean<TimeMan>.Instance.TimeOfDay(curTime) + 86400 * TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek(curTime));
				if (curSeconds > confGiftBag.refreshTimeSpan.Seconds)
				{
					beginTime = GetRefreshTimeDate(confGiftBag.refreshTimeSpan.Seconds);
					endTime = beginTime + 604800L;
				}
				else
				{
					endTime = GetRefreshTimeDate(confGiftBag.refreshTimeSpan.Seconds);
					beginTime = endTime - 604800L;
				}
			}
		}
		
		/// <summary>
		/// Id from registering the day-rollover callback; 0 when no role is logged in.
		/// </summary>
		private int refreshTimeEventUID;

		/// <summary>
		/// On day rollover, zeroes the counts of daily-refresh bags, keeping their keys. It also
		/// writes 0 over each claimed month card id, keeping the list's length.
		/// </summary>
		private void MidnightReset(int uid)
		{
			if (uid == refreshTimeEventUID)
			{
				// Copies the keys first, because the loop writes to the dictionary.
				List<int> keys = new List<int>(chargeGiftBagBoughtTimesMap.Keys);
				for (int i = 0; i < keys.Count; ++i) 
				{
					ConfChargeGiftBag conf = GetChargeGiftBagById(keys[i]);
					if (conf != null && conf.needRefresh && conf.refreshTimeSpan.ToTimeSpan().Days == 0)
					{
						chargeGiftBagBoughtTimesMap[keys[i]] = 0;
					}
				}
				
				for (int i = 0;i < todayMonthCardGetIds.Count; ++i)
				{
					todayMonthCardGetIds[i] = 0;
				}
			}
		}


		/// <summary>
		/// Returns the first configured recommended bag that is active and either unbought or
		/// bought fewer times than its limit, or null when none qualifies.
		/// </summary>
		public ConfChargeGiftBag RecommendGiftbag
		{
			get{

				int[] bagIds = Config.chargerecommendbags.bagIDs;
				for (int i = 0; i < bagIds.Length; i++)
				{
					int temp = 0;
					if(!IsGiftBagActive (bagIds[i]))
						continue;
					if (!chargeGiftBagBoughtTimesMap.TryGetValue(bagIds[i],out temp ))
					{
						return GetChargeGiftBagById(bagIds[i]);
					}
					else
					{
						if(chargeGiftBagBoughtTimesMap[bagIds[i]] < GetChargeGiftBagById(bagIds[i]).purchaseTimeLimit)
						{
							return GetChargeGiftBagById(bagIds[i]);
						}
					}
				}


				return null;
			}
		}

		/// <summary>
		/// Regular bags end at their configured end time; every other type ends at the start of
		/// tomorrow. A null bag gives 0.
		/// </summary>
		public long GetEndTime(ConfChargeGiftBag conf)
		{
			if (conf == null)
				return 0;
			if(conf.timeLimitType == ConfChargeGiftBag.GetTimeLimitType.Regular)
				return TimeUtil.DateToCTime(conf.getTimePeriod.end_time);
			else
				return TimeUtil.AddDaysToTimePoint(Bean<TimeMan>.Instance.BeginningOfToday(), 1);
		}

		/// <summary>
		/// Seconds left for the recommended bag; with none recommended the end is 0, so the result
		/// is negative.
		/// </summary>
		public long GetRecommendGiftBagRemainedTime()
		{
			ConfChargeGiftBag conf = RecommendGiftbag;
			long endTimePoint = GetEndTime(conf);
			long intervalSeconds = endTimePoint - Bean<TimeMan>.Instance.Now;
			return intervalSeconds;
		}

        /// <summary>
        /// Returns -1 when the bonus was claimed but no claim time was stored, and the seconds left
        /// in the display period after a claim. Otherwise it returns 1. Example: an 86400-second
        /// period claimed 3600 seconds ago leaves 82800.
        /// </summary>
        public long GetChargeFirstRemainedTime()
        {
			long getTime = Bean<SettingsMan>.Instance.ChargeFirstAwardGetTime;
            //如果领过了，并而且领取时间没拿到，那么这里就认为它关闭了
            if (Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedGetFirstChargeBonus && getTime == 0)
            {
                return -1;
            }

            if (Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedGetFirstChargeBonus)
            {
                long duration = (long)Config.chargefirst.chargedShownTime.ToTimeSpan().TotalSeconds ;
        
                return duration - (Bean<TimeMan>.Instance.Now - getTime);
            }
            //还没领的话
            return 1;
        }

        //是否可以领取首充奖励
        public bool CanGetFirstChargeAward()
        {
            return Bean<RoleMan>.Instance.ChargeStatus == DataRoleRun.CashStatus.ChargedNotGetFirstChargeBonus;
        }

        /// <summary>
        /// Sums amounts from the converted start time up to now, then converts cents to whole units
        /// with integer division. Example: 25050 cents gives 250.
        /// </summary>
        public int GetChargeAmountDuringCumulativeChargeActivity(long startTime)
        {
			//充值历史里存的是服务器上的开始时间，秒级别
            startTime /= 1000;
            Dictionary<long, int>.Enumerator iter = chargeAmountHistoryMap.GetEnumerator();
			int result = 0;
            while (iter.MoveNext())
            {
                if (iter.Current.Key >= startTime && iter.Current.Key <= Bean<TimeMan>.Instance.Now)
                {
                    result += iter.Current.Value;
                }
            }
            return result / centToCash;
        }

		public bool IsChargeFirstOpen()
		{
			return false;
		}

        /// <summary>
        /// Cents per whole unit of currency.
        /// </summary>
        private static readonly int centToCash = 100;
	}
}
