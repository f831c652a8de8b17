/*
 * Manages hero summoning on the client: sends single, half-price, free and ten-pull lottery tasks,
 * processes their results, and tracks each currency's free and discount state. OnInit subscribes
 * to config reload, login and the per-second tick. Login registers a cross-day refresh for each
 * currency whose config grants daily free pulls. The tick compares each currency's free state with
 * the last value seen and raises OnFreeLotteryStatusChanged on a change. A lottery result updates
 * role statistics, task progress, item data and captain prestige per hero element, then hands the
 * result and the first tracked bonus to OnHeroLotteryRet.
 */
using System.Collections.Generic;
using System;
using LANRAREL;

namespace CALTAVIA
{
	/// <summary>
	/// 英雄召唤管理器.
	/// </summary>
	public class HeroLotteryMan  : Bean<HeroLotteryMan>
	{
		NetworkMan net;
		
		/// <summary>
		/// 英雄抽卡请求返回的回调.
		/// </summary>
		public FFAction<TaskHeroLottery.Result, ConfBonus> OnHeroLotteryRet;
		/// <summary>
		/// 该资源召唤免费状态发生变化.
		/// </summary>
		public FFAction<LotteryCurrencyMode> OnFreeLotteryStatusChanged;
		
		/// <summary>
		/// Set only when the config toggle is on and null otherwise, so callers must check it
		/// before invoking.
		/// </summary>
		public Action<bool> applyIgnoreSummonCoinBuy;

		/// <summary>
		/// 初始化.
		/// </summary>
		public override void OnInit()
		{
			InitData();
			
			Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
			Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += OnBaseLoginSuccess;
			Bean<TimeMan>.Instance.SecondTickEvent += OnSecondTick;
			
			
			// Seeds every enum value with false so the per-second lookup always finds its key. A
			// currency that is already free on the first tick therefore raises a change event.
			foreach (LotteryCurrencyMode type in System.Enum.GetValues(typeof(LotteryCurrencyMode)))
			{
				freeLotteryStatus[type] = false;
			}
		}
		
		/// <summary>
		/// 登录成功.
		/// </summary>
		/// <param name="obj">玩家信息.</param>
		void OnBaseLoginSuccess(NetRoleData obj)
		{
			if (Config.herolotterycosts == null)
				return;
			
			for (int i = 0; i < Config.herolotterycosts.Count; i++)
			{
				ConfHeroLotteryCost heroLotteryCostConf = Config.herolotterycosts[i];
				
				if (heroLotteryCostConf != null && heroLotteryCostConf.day_free_lottery_count > 0)
				{
					// Each registration returns a timer id, which is mapped to the currency so
					// RefreshLotteryCount can tell which statistic to reset.
					int id = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(RefreshLotteryCount);
					dailyRefresh[id] = heroLotteryCostConf.type;
				}
			}
		}
		
		/// <summary>
		/// 刷新免费次数.
		/// </summary>
		/// <param name="obj">定时器Id.</param>
		void RefreshLotteryCount(int obj)
		{
			// Ids not registered at login are ignored.
			if (dailyRefresh != null && dailyRefresh.ContainsKey(obj))
			{
				HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(dailyRefresh[obj]);
				
				if (statistic != null)
				{
					statistic.DailyRefresh();
				}
			}
		}

		/// <summary>
		/// 初始化数据.
		/// </summary>
		void InitData()
		{
			net = Bean<NetworkMan>.Instance;
		}

		/// <summary>
		/// 每秒钟检查货币免费状态.
		/// </summary>
		private void OnSecondTick()
		{
			/// 如果处于免费时间段，发送免费是否结束的信息.
			if (OnFreeLotteryStatusChanged != null && Singleton<DataRun> .Instance.role != null && Singleton<DataRun>.Instance.role.hero_lotteries != null)
			{
				var en = Singleton<DataRun>.Instance.role.hero_lotteries.GetEnumerator();
				while (en.MoveNext())
				{
					HeroLotteryStatistic statistic = en.Current.Value;
					
					if (statistic != null)
					{
						bool lotteryOnceFree = statistic.IsLotteryOnceFree();
						// Fires only on a change, e.g. false to true once the free time arrives,
						// and before the stored value is updated.
						if (freeLotteryStatus[en.Current.Key] != lotteryOnceFree)
						{
							OnFreeLotteryStatusChanged(en.Current.Key);
							freeLotteryStatus[en.Current.Key] = lotteryOnceFree;
						}
					}
				}
			}
		}

		/// <summary>
		/// 英雄内存界面红点提示总数.
		/// </summary>
		/// <returns>The of new indicator.</returns>
		public int NumOfNewIndicator()
		{
			// Returns a flag, not a count. It gives 1 if cash or money has a free pull or if the
			// cash single-pull item cost is affordable, otherwise 0.
			if (IsLotteryOnceFree(LotteryCurrencyMode.CASH_LOTTERY) || IsLotteryOnceFree(LotteryCurrencyMode.MONEY_LOTTERY))
				return 1;
			
			ConfHeroLotteryCost cost = GetConfCost(LotteryCurrencyMode.CASH_LOTTERY);
			if (cost != null && cost.LotteryCostOnceItem != null && Bean<ItemMan>.Instance.CheckCostEnough(cost.LotteryCostOnceItem, 1))
			{
				return 1;
			}
			
			return 0;
		}
		
		
		
		/// <summary>
		/// 根据货币类型,获取消耗数据.
		/// </summary>
		/// <returns>The conf cost.</returns>
		/// <param name="cm">货币类型.</param>
		public ConfHeroLotteryCost GetConfCost(LotteryCurrencyMode cm)
		{
			// Linear search that returns the first config with this currency type, or null when
			// none matches.
			List<ConfHeroLotteryCost> costList = Config.herolotterycosts;
			for (int i = 0, count = costList.Count; i < count; ++i)
			{
				if (costList[i].type == cm)
					return costList[i];
			}
			return null;
		}
		
		/// <summary>
		/// 此货币是否有免费机会.
		/// </summary>
		/// <returns>The free lottery opportunity.</returns>
		/// <param name="cm">货币类型.</param>
		public bool HasFreeLotteryOpportunity(LotteryCurrencyMode cm)
		{
			if (Bean<UserMan>.Instance == null || !Bean<UserMan>.Instance.HasUser())
				return false;
			
			int unused;
			return Bean<RoleMan>.Instance.HasFreeLotteryOpportunity(out unused, cm);
		}
		
		/// <summary>
		/// 此货币是否免费.（保证UI不会乱显示）
		/// </summary>
		/// <returns><c>true</c>, if lottery once free is ised, <c>false</c> otherwise.</returns>
		/// <param name="cm">货币类型.</param>
		public bool IsLotteryOnceFree(LotteryCurrencyMode cm)
		{
			HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(cm);
			if( statistic != null)
			{
		  		return statistic.IsLotteryOnceFree();
			}
			return false;
		}
		/// <summary>
		/// 此货币召唤，是否折扣.（保证UI不会乱显示）
		/// </summary>
		/// <returns><c>true</c>, if lottery once half price is ised, <c>false</c> otherwise.</returns>
		/// <param name="cm">货币类型.</param>
		public bool IsLotteryOnceHalfPrice(LotteryCurrencyMode cm)
		{
			ConfHeroLotteryCost cost = GetConfCost(cm);
			// Half price applies only when the config has a currency price for one pull, the
			// single-pull item cannot be afforded, and the statistic says half price is still
			// unused. A missing statistic gives false.
			if (cost != null && cost.LotteryCostOnceCurrency != null && !Bean<ItemMan>.Instance.CheckCostEnough(cost.LotteryCostOnceItem, 1))
			{
				HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(cm);
				if( statistic != null)
					return !statistic.UsedHalfPrice;
			}
			
			return false;
		}
		/// <summary>
		/// 此货币是否有10连打折优惠.
		/// </summary>
		/// <returns><c>true</c>, if lottery multiple discount is ised, <c>false</c> otherwise.</returns>
		/// <param name="cm">货币类型.</param>
		public bool HasLotteryMultipleDiscount(LotteryCurrencyMode cm)
		{
			ConfHeroLotteryCost cost = GetConfCost(cm);
			// Same test for ten pulls, without consulting the statistics.
			if (cost != null && cost.LotteryCostMultipleCurrency != null && !Bean<ItemMan>.Instance.CheckCostEnough(cost.LotteryCostMultipleItem, 1))
				return true;
			
			return false;
		}

		/// <summary>
		/// 如果有免费机会，并且时间没到，获取此货币需要等待的时间.
		/// </summary>
		/// <returns>The free countdown.</returns>
		/// <param name="cm">货币类型.</param>
		public long GetFreeCountdown(LotteryCurrencyMode cm)
		{
			if (HasFreeLotteryOpportunity(cm))
			{
				// Returns the time left until NextFreeLotteryDateTime in the units of TimeMan.Now,
				// e.g. now 100 and next 160 give 60. A time already reached, or no free
				// opportunity, gives 0.
				long now = Bean<TimeMan>.Instance.Now;
				HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(cm);
				long nextFreeTime = statistic.NextFreeLotteryDateTime;
				if (!(now < nextFreeTime))
					return 0L;
				
				return nextFreeTime - now;
			}
			
			return 0L;
		}
		
		/// <summary>
		/// 获取黑钻保底的提示.
		/// </summary>
		/// <returns>The lottery hint.</returns>
		/// <param name="cm">货币类型.</param>
		public string GetLotteryHint(LotteryCurrencyMode cm)
		{
           if(cm == LotteryCurrencyMode.MONEY_LOTTERY) // 金币召唤不显示剩余次数
               return string.Empty;
            
			HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(cm);
			if (statistic == null || Config.herolotteryconst == null || Config.herolotteryconst.show_hint_cash_lottery_count_list == null)
				return string.Empty;
			
			// Finds the first threshold above the lifetime pull count. With thresholds [10, 50]
			// and count 12 it selects index 1, uses locale key ui.hero.lottery.hint.2 and passes
			// 38 pulls remaining. Past every threshold the hint is empty.
			for (int i = 0; i < Config.herolotteryconst.show_hint_cash_lottery_count_list.Length; i++)
			{
				if (statistic.hero_lottery_whole_count < Config.herolotteryconst.show_hint_cash_lottery_count_list[i])
				{
					return Locale.L(string.Format("ui.hero.lottery.hint.{0}", i + 1), Config.herolotteryconst.show_hint_cash_lottery_count_list[i] - statistic.hero_lottery_whole_count);
				}
			}
			
			return string.Empty;
		}


		/// <summary>
		/// 请求召唤英雄, 活动一次.
		/// </summary>
		/// <param name="cm">资源货币类型.</param>
		/// <param name="isHalf">half price.</param>
		public void CommitHeroLotteryOnce(LotteryCurrencyMode cm, bool isFree, bool isHalf = false)
		{
			// isFree takes priority: a free pull is X1Free whatever isHalf says. Otherwise isHalf
			// picks HalfPrice, and plain X1 is the default.
			TaskHeroLottery lottery = new TaskHeroLottery()
			{
                mode = isFree ? TaskHeroLottery.LotteryMode.X1Free : (isHalf ? TaskHeroLottery.LotteryMode.HalfPrice : TaskHeroLottery.LotteryMode.X1),
				currency_mode = cm,
			};
            lottery.OnFinish(OnTaskHeroLottery_Re);
			// Both commit methods route their response to OnTaskHeroLottery_Re.
			net.SyncCommit(lottery);
		}
		/// <summary>
		/// 请求召唤英雄，召唤多次.
		/// </summary>
		/// <param name="cm">资源类型.</param>
		public void CommitHeroLotteryMultipleTimes(LotteryCurrencyMode cm)
		{
			TaskHeroLottery lottery = new TaskHeroLottery()
			{
				mode = TaskHeroLottery.LotteryMode.X10,
				currency_mode = cm,
			};
            lottery.OnFinish(OnTaskHeroLottery_Re);
			net.SyncCommit(lottery);
		}

        
        /// <summary>
        /// 英雄抽卡返回数据.
        /// </summary>
        /// <param name="t">任务.</param>
        void OnTaskHeroLottery_Re(NetworkTask t)
        {
            TaskHeroLottery task = t as TaskHeroLottery;
			// Only accepted tasks that carry a result are processed, and anything else ends
			// silently.
			if (task != null && task.IsAccpeted)
			{
                TaskHeroLottery.Result result = task.GetResult() as TaskHeroLottery.Result;
				if (result != null)
				{
					HeroLotteryStatistic statistic = Bean<RoleMan>.Instance.GetHeroLotteryStatistics(result.currency_mode);
	                if (statistic != null)
	                {
						statistic.DidLottery(result);
	                }
	                
					// 同步数据.
					Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_CALL_UP, 0, result.result.heros.Count);
					// Local hero call-up progress is recorded under three sub-keys, each counting
					// the heroes returned: 0 for every pull, 1 for cash and 2 for money.
					if (result.currency_mode == LotteryCurrencyMode.CASH_LOTTERY)
	               		Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_CALL_UP, 1, result.result.heros.Count);
	                else if (result.currency_mode == LotteryCurrencyMode.MONEY_LOTTERY)
	               		Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_CALL_UP, 2, result.result.heros.Count);
					Bean<TaskMan>.Instance.PostRelatadMessage(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP);
					
					//召唤奖励跟踪
					Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);
					// Tracking starts after the main result is synced, so GetChangedBonuses sees
					// only what the harmonious result changes. Its first entry, or null, becomes
					// the bonus passed to OnHeroLotteryRet.
					Bean<TrackerMan>.Instance.StartTrack();
					//召唤同调奖励跟踪
					Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.harmoniousResult);
					List<ConfBonus> curTracked = Bean<TrackerMan>.Instance.GetChangedBonuses();
					ConfBonus bonus = curTracked == null || curTracked.Count == 0 ? null : curTracked[0];
					Bean<TrackerMan>.Instance.StopTrack();

					// 抽卡成功后，按元素属性发级威望
					HashSet<HeroElement> elementSet = ObjectPool<HashSet<HeroElement>>.Alloc();
					ConfHero conf_hero = null; // not a hero, just a conf hero
					int heroid = 0;
					// Collects the distinct elements of the summoned heroes, skipping ids with no
					// ConfHero, so one prestige message is posted per element even when several
					// heroes share it.
					for (int i = 0, n = result.result.heros.Count; i < n; ++i)
					{
						heroid = result.result.heros[i].heroid;
						conf_hero = Config.Get<ConfHero>(heroid);
						if (conf_hero == null)
						{
							continue;
						}
						elementSet.Add(conf_hero.hero_element.ToElement());
					}
					foreach (HeroElement heroElement in elementSet)
					{
						Bean<FightPowerMan>.Instance.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(heroElement));
					}

					// 播放英雄召唤动画
					if (OnHeroLotteryRet != null)
	               	{
						OnHeroLotteryRet(result, bonus);
	               	}
				}
			}
        }
		
		
		
		
		
		
		/// <summary>
		/// Last free state seen per currency, compared each second to detect changes.
		/// </summary>
		private Dictionary<LotteryCurrencyMode, bool> freeLotteryStatus = new Dictionary<LotteryCurrencyMode, bool>();
		/// <summary>
		/// Maps a cross-day timer id to the currency whose daily free count it refreshes.
		/// </summary>
		private Dictionary<int, LotteryCurrencyMode> dailyRefresh = new Dictionary<int, LotteryCurrencyMode>();


		#region ApplyIgnoreSummonCoinBuy
		private void ApplyIgnoreSummonCoinBuy(bool value)
		{
			// Stores the choice in local settings and saves at once.
			Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInHeroLottery = value;
			Bean<SettingsMan>.Instance.SaveLocal();
		}

		private void OnConfigLoadOrReload(bool isFirstLoad)
		{
			if(Config.currencyconst.showIgnoreBuySummonCoinToggle)
			{
				applyIgnoreSummonCoinBuy = ApplyIgnoreSummonCoinBuy;
			}
			else
			{
				applyIgnoreSummonCoinBuy = null;
			}
		}
		#endregion
	}
}
