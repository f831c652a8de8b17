/*
 * Tracks a player's hero lottery state from a server snapshot and works out when the next free
 * draw is allowed. The constructor copies the snapshot, picks the cost config matching the
 * currency mode and computes NextFreeLotteryDateTime. DidLottery, DailyRefresh and the private
 * DidFreeLottery update the counters and recompute that time through UpdateNextFreeLotteryTime.
 * The computation starts from LastFreeLotteryTime, which reads a single stored time in money mode
 * and the earliest map entry in cash mode, with long.MaxValue standing for no usable time.
 * IsLotteryOnceFree compares TimeMan's current time with the result.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class HeroLotteryStatistic
    {
        public LotteryCurrencyMode Mode { get; private set; }
        public int TodayFreeLotteryCount { get; private set; }
        public bool HasUsedFreeHeroLottery { get; private set; }
        public int hero_lottery_whole_count { get; private set; }

        #region 免费抽卡（锁钻石抽卡）

        public long NextFreeLotteryDateTime { get; private set; }

        /// <summary>
        /// Last free lottery times per key, read only in CASH_LOTTERY mode, where the earliest of
        /// them counts. DidLottery replaces the whole map.
        /// </summary>
        Dictionary<int, long> lastFreeLotteryTimeMap = null;

        public bool UsedHalfPrice
        {
            get
            {
                // In MONEY_LOTTERY mode the half-price draw is always reported as used; other
                // modes report the flag from the server.
                if (Mode == LotteryCurrencyMode.MONEY_LOTTERY) return true;
                return isHalfPriceLotteryUsed;
            }
        }
        bool isHalfPriceLotteryUsed = false;

        long last_free_hero_lottery_time = 0;

        int refreshTimeEventUID = -1;
        readonly ConfHeroLotteryCost confCost;

        #endregion

        public HeroLotteryStatistic(LANRAREL.Realm.GHeroLotteryStatistic d)
        {
            Mode = (LotteryCurrencyMode)d.lottery_currency_type;
            last_free_hero_lottery_time = d.last_free_hero_lottery_time;
            TodayFreeLotteryCount = d.free_lottery_count;
            // A positive count marks that a free draw has happened at some point. This switches
            // UpdateNextFreeLotteryTime from the initial cooldown to the daily rules.
            HasUsedFreeHeroLottery = d.free_lottery_count_without_clean > 0;
            hero_lottery_whole_count = d.hero_lottery_whole_count;
            lastFreeLotteryTimeMap = d.lastFreeLotteryTimeMap;
            isHalfPriceLotteryUsed = d.isHalfPriceLotteryUsed;

            //-- 缓存一下 抽卡配置数据
            if (Config.herolotterycosts == null) return;
            // If several cost entries match the current mode, the last one in the table is kept.
            // When the table is absent, the constructor returns above, leaving confCost null and
            // NextFreeLotteryDateTime at its default of 0.
            for (int i = 0; i < Config.herolotterycosts.Count; ++i)
            {
                ConfHeroLotteryCost cost = Config.herolotterycosts[i];
                if (cost == null) continue;
                if (cost.type != Mode) continue;

                confCost = cost;
            }

            UpdateNextFreeLotteryTime();
        }

        public void DailyRefresh()
        {
            // The reset happens only when the mode's config allows daily free draws. The count
            // goes back to 0, so the recompute makes the next draw free from now.
            if (confCost != null && confCost.day_free_lottery_count > 0)
            {
                TodayFreeLotteryCount = 0;
                UpdateNextFreeLotteryTime();
            }
        }

        public long LastFreeLotteryTime()
        {
            if (Mode == LotteryCurrencyMode.MONEY_LOTTERY)
            {
                return last_free_hero_lottery_time;
            }
            else if (Mode == LotteryCurrencyMode.CASH_LOTTERY)
            {
                // In cash mode the earliest time in the map drives the cooldown. A null or empty
                // map yields long.MaxValue, which UpdateNextFreeLotteryTime keeps as the next free
                // time.
                if (lastFreeLotteryTimeMap != null)
                {
                    long time = long.MaxValue;
                    foreach (var item in lastFreeLotteryTimeMap)
                    {
                        var t = item.Value;
                        if (t < time) time = t;
                    }
                    return time;
                }
            }
            return long.MaxValue;
        }

        public bool IsLotteryOnceFree()
        {
            var now = Bean<TimeMan>.Instance.Now;
            // When the next free time is long.MaxValue this can never be true.
            return now >= NextFreeLotteryDateTime;
        }

        /// <summary>
        /// Counts one free draw, stamps the time from TimeMan and recomputes the next free time
        /// with the new count.
        /// </summary>
        void DidFreeLottery()
        {
            HasUsedFreeHeroLottery = true;
            ++TodayFreeLotteryCount;
            last_free_hero_lottery_time = Bean<TimeMan>.Instance.Now;
            UpdateNextFreeLotteryTime();
        }

        /// <summary>
        /// 计算下一次免费抽卡的时间
        /// </summary>
        private void UpdateNextFreeLotteryTime()
        {
            var lastFreeLotteryTime = LastFreeLotteryTime();

            if (HasUsedFreeHeroLottery == false)  //-- 首次抽卡 只需要初级CD
            {
                // The long.MaxValue fallback is kept as is, since adding to it would overflow.
                NextFreeLotteryDateTime = lastFreeLotteryTime == long.MaxValue ? long.MaxValue : lastFreeLotteryTime + confCost.init_free_lottery_elapse;
                return;
            }

            if (confCost.day_free_lottery_count <= 0) //-- 不支持免费抽卡
            {
                NextFreeLotteryDateTime = lastFreeLotteryTime == long.MaxValue ? long.MaxValue : lastFreeLotteryTime + GetFreeLotteryElapse();
                return;
            }

            // Example with a daily limit of 3: a count of 0 makes the draw free immediately, a
            // count of 1 or 2 waits the per-count elapse after the last free draw, and a count of
            // 3 waits for the configured refresh point.
            if (TodayFreeLotteryCount == 0)  //-- 今天还没免费抽卡
            {
                NextFreeLotteryDateTime = Bean<TimeMan>.Instance.Now;
            }
            else if (TodayFreeLotteryCount < confCost.day_free_lottery_count) //-- 今天抽了 但是不高于上限
            {
                NextFreeLotteryDateTime = lastFreeLotteryTime == long.MaxValue ? long.MaxValue : lastFreeLotteryTime + GetFreeLotteryElapse();
            }
            else //-- 今天已经抽光上限啦
            {
                var now = Bean<TimeMan>.Instance.Now;

                var nextDate = Bean<TimeMan>.Instance.BeginningOfToday();  //~ 从今天的 0 点开始计算
                nextDate += TimeUtil.ParseFormattedTimeSpan(confCost.free_lottery_refresh_pot);

                // Example: with the refresh point parsed as 5 hours after the start of the day, at
                // 06:00 the next free time is tomorrow at 05:00, while at 04:00 it is today at
                // 05:00.
                if (now > nextDate)  //~ 如果已经超过了今天的刷新时间
                {
                    NextFreeLotteryDateTime = TimeUtil.AddDaysToTimePoint(nextDate, 1);
                    //~ 则顺延到明天的刷新时间
                }
                else  //~ 如果还没到今天的刷新时间
                {
                    NextFreeLotteryDateTime = nextDate;
                    //~ 则就是今天的刷新时间
                }
            }
        }

        int GetFreeLotteryElapse()
        {
            // The elapse array is indexed by today's free-draw count, so {300, 600} with a count
            // of 1 gives 600. Counts past the end go to LastOrDefaultEx on the same array.
            if (TodayFreeLotteryCount < confCost.free_lottery_elapse.Length) return confCost.free_lottery_elapse[TodayFreeLotteryCount];
            return confCost.free_lottery_elapse.LastOrDefaultEx();
        }

        public void DidLottery(TaskHeroLottery.Result r)
        {
            hero_lottery_whole_count += r.result.heros.Count;
            // The map and the flag are assigned before DidFreeLottery runs, so in cash mode the
            // recomputed next free time already sees the new map.
            lastFreeLotteryTimeMap = r.lastFreeLotteryTimeMap;
            isHalfPriceLotteryUsed = r.isHalfPriceLotteryUsed;

            if (r.mode == TaskHeroLottery.LotteryMode.X1Free) DidFreeLottery();
        }
    }
}
