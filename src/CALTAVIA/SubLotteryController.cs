/*
 * Holds the draw state and logic shared by the gem, equipment and pet controllers. Subclasses
 * supply the costs, the ticket id, the free interval, the module and the network tasks through
 * virtual members, while this class keeps the free-draw times, the half-price flag and the inner
 * flag. GetCurrentOnceLotteryMode turns that state into a single-draw mode, which drives the
 * single cost, the free indicator and the subclass tasks. The commit methods record the inner
 * flag, attach the subclass's reply handler and hand the task to NetworkMan.SyncCommit.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class SubLotteryController
    {
        /// <summary>
        /// Holds one next-free time per entry of the server's free-draw map. It stays null until
        /// ToNextFreeLotteryTime runs, and while it is null every single draw is X1.
        /// </summary>
        protected long[] nextFreeLotteryOnceDateTime;
        /// <summary>
        /// True once the discounted single draw has been used; while false, a single draw with no
        /// free time or ticket is X1Half.
        /// </summary>
        protected bool halfFreeLotteryUsed = false;
        /// <summary>
        /// The last value computed by CostOnce.
        /// </summary>
        protected int costOnce;

        public Action<bool> applyIgnoreSummonCoinBuy;

        /// <summary>
        /// Set by the commit methods and copied into each reply's state.
        /// </summary>
        protected bool innerCommit;

        public virtual ConfBonus ConfScrunityBonus { get { return null; } }

        public virtual int LotteryTicketId { get { return 0; } }

        public virtual int FreeElapse { get { return 0; } }

        public virtual int ConfigOne
        {
            get { return 0; }
        }

        public virtual ConfCost ConfCostOnce
        {
            get { return null; }
        }

        public virtual ConfCost ConfCostTenth
        {
            get { return null; }
        }

        protected virtual ModuleName ControlleModule { get { return ModuleName.MODULE_NAME_NONE; } }

        public virtual Action<bool> ApplyIgnoreSummonCoinBuyAct { get { return null; } }

        public virtual bool IgnoreSummonCoin { get { return false; } }

        protected virtual NetworkCommitTask CommitOnceTask { get { return null; } }

        protected virtual NetworkCommitTask CommitTenthTask { get { return null; } }

        #region 抽宝石
        public int CostOnce
        {
            get
            {
                // X1Half halves with integer division, so ConfigOne 15 gives 7; the free and
                // ticket modes cost 0.
                LotteryMode currentMode = GetCurrentOnceLotteryMode();
                costOnce = 0;
                if (currentMode == LotteryMode.X1Half)
                {
                    costOnce = ConfigOne / 2;
                }
                else if(currentMode == LotteryMode.X1)
                {
                    costOnce = ConfigOne;
                }
                return costOnce;
            }
        }

        public virtual int CostTenth
        {
            get
            {
                return 0;
            }
        }

        public LotteryMode GetCurrentOnceLotteryMode()
        {
            long now = Bean<TimeMan>.Instance.Now;
            // Before any server data arrives, a single draw is a paid one even if tickets are
            // held.
            if (nextFreeLotteryOnceDateTime == null)
            {
                return LotteryMode.X1;
            }
            for (int i = 0; i < nextFreeLotteryOnceDateTime.Length; i++)
            {
                // Any slot that is already past gives a free draw. The test is strict, so a slot
                // equal to now is not free yet.
                if (now > nextFreeLotteryOnceDateTime[i])
                {
                    return LotteryMode.X1Free;
                }
            }
            // After the free check, a held ticket comes first, then the unused half price, then
            // full price.
            int ticketNum = GetLotteryTicketNum();
            if (0 < ticketNum)
            {
                return LotteryMode.X1Ticket;
            }
            if (!halfFreeLotteryUsed)
            {
                return LotteryMode.X1Half;
            }
            return LotteryMode.X1;
        }

        public int GetLotteryTicketNum()
        {
            return Bean<ItemMan>.Instance.GetItemCountByID(LotteryTicketId);
        }

        public ConfItem GetLotteryTicketConf()
        {
            return Bean<ItemMan>.Instance.GetConfItemById(LotteryTicketId);
        }

        public long GetFreeCountdown()
        {
            // Returns 0 while no server data has arrived.
            if (nextFreeLotteryOnceDateTime == null)
            {
                return 0;
            }
            long now = Bean<TimeMan>.Instance.Now;
            long countDown = long.MaxValue;
            for (int i = 0; i < nextFreeLotteryOnceDateTime.Length; i++)
            {
                // Returns 0 once any slot is reached; otherwise the smallest remaining time wins.
                // For example, slots 1300 and 1500 at now 1000 give 300.
                if (now >= nextFreeLotteryOnceDateTime[i])
                {
                    countDown = 0L;
                    break;
                }
                long countDownTemp = nextFreeLotteryOnceDateTime[i] - now;
                if (countDownTemp < countDown)
                {
                    countDown = countDownTemp;
                }
            }
            return countDown;
        }

        public bool HasFreeLottery()
        {
            return GetCurrentOnceLotteryMode() == LotteryMode.X1Free;
        }

        protected void ToNextFreeLotteryTime(Dictionary<int, long> dict)
        {
            
            int index = 0;
            // The array is rebuilt only when its length differs from the map size, and it always
            // has at least one slot; an empty map therefore leaves one slot at 0.
            if (nextFreeLotteryOnceDateTime == null || !(nextFreeLotteryOnceDateTime.Length == dict.Count))
                nextFreeLotteryOnceDateTime = new long[Math.Max(1, dict.Count)];
            using (Dictionary<int, long>.ValueCollection.Enumerator enumerator = dict.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    long useTime = enumerator.Current;
                    // A zero time is stored as the current moment, so GetFreeCountdown reports 0
                    // at once, while GetCurrentOnceLotteryMode waits until now moves past it. Any
                    // other time gets FreeElapse added: 1000 + 300 = 1300.
                    if (useTime == 0L)
                    {
                        nextFreeLotteryOnceDateTime[index] = Bean<TimeMan>.Instance.Now;
                    }
                    else
                    {
                        nextFreeLotteryOnceDateTime[index] = useTime + FreeElapse;
                    }
                    index = index + 1;
                }
            }
            // When the controller's module is locked, the first slot is overwritten with 0 after
            // the map has been copied.
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ControlleModule))
            {
                nextFreeLotteryOnceDateTime[0] = 0L;
            }
        }
        #endregion

        #region 是否忽略召唤币购买

        public void OnConfigLoadOrReload(bool isFirstLoad)
        {
            // When config hides the toggle, applyIgnoreSummonCoinBuy is null; otherwise it takes
            // the subclass's setter, which this base class leaves null.
            if (Config.currencyconst.showIgnoreBuySummonCoinToggle)
            {
                applyIgnoreSummonCoinBuy = ApplyIgnoreSummonCoinBuyAct;
            }
            else
            {
                applyIgnoreSummonCoinBuy = null;
            }
        }

        public virtual void OnRoleBasicLoginSuccess(NetRoleData data)
        {
        }

        public virtual List<object>[] GetLotteryPreviewData()
        {
            return null;
        }

        public void CommitLotteryOnce(bool inner = false)
        {
            LotteryMode lotMode = GetCurrentOnceLotteryMode();
            if (LotteryMode.X1Ticket == lotMode) lotMode = LotteryMode.X1;
            // Only subclasses supply a task, because CommitOnceTask returns null here; the
            // subclass builds it from the current single mode.
            NetworkCommitTask task = CommitOnceTask;
            // Set before sending, so the reply handler copies this value into its state.
            innerCommit = inner;
            // The reply is routed to the subclass's OnTaskLottery_Re.
            task.OnFinish(OnTaskLottery_Re);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        public void CommitLotteryTenth(bool inner = false)
        {
            NetworkCommitTask task = CommitTenthTask;
            innerCommit = inner;
            task.OnFinish(OnTaskLottery_Re);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        #endregion

        protected virtual void OnTaskLottery_Re(NetworkTask t)
        {
            
        }

        public int NumOfNewIndicator()
        {
            // Returns 1 when a ticket is held or a free single draw is available, and 0 otherwise.
            if (0 < GetLotteryTicketNum() || HasFreeLottery()) return 1;
            return 0;
        }

        protected bool IsTenth(LotteryMode mode)
        {
            // Only the two ten-draw modes count; the reply handlers cast the server's mode byte to
            // LotteryMode before calling this.
            return mode == LotteryMode.X10 || mode == LotteryMode.X10Ticket;
        }

        /// <summary>
        /// The default reports nothing: it returns false with a null description and zero counts,
        /// and none of the three shown controllers override it.
        /// </summary>
        public virtual bool GetLotteryMoreWillGetDesc(out string desc,out int needCount,out int lib)
        {
            desc = null;
            needCount = 0;
            lib = 0;
            return false;
        }
    }
}
