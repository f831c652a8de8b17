/*
 * Shows purchasable gift popups of two kinds: a daily limited-time gift offered when the player's
 * activity points cross a configured threshold, and a login gift chosen by activity id and
 * purchase sequence. Both kinds fill one shared GiftData instance and open the same general popup,
 * and CloseRefresh later reads its type to decide what to record. The daily gift is picked by
 * config weight and then shown only if a percentage roll passes; its first showing each day is
 * stored in settings to drive GetDailyGiftRemainTime. Payment results from ChargeMan are kept per
 * kind and forwarded to PayFinishEvent.
 */
using UnityEngine;
using CALTAVIA;
using System.Collections.Generic;
using System;

namespace CALTAVIA {
public class GeneralGiftMan : Bean<GeneralGiftMan> {

    public enum GiftTypeEnum
    {
        DaylyGift,
        LoginGift,
    }
    
    /// <summary>
    /// Clear resets only id, text, price, bonuses, status and showConfirm; type, probability,
    /// activity point, duration and buy type keep their last values until set again.
    /// </summary>
    public class GiftData
    {
        public GiftTypeEnum type;
        public int id;
        public string title;
        public string desc;
        public int price;
        public List<ConfBonus> bonuList;
        public int status;

        /// <summary>
        /// True for login gifts and false for daily gifts, as set by the show methods.
        /// </summary>
        public bool showConfirm = false;

        public int probability;
        public int activilyPoint;
        public string duration;
        public ChargeMan.BuyType buyType;
        public void Clear()
        {
             id = 0;
             title = null;
             desc = null;
             price = 0;
             bonuList = null;
             status = 0;
             showConfirm = false;
        }
    }

    /// <summary>
    /// Subscribes to activity point changes, which drive the daily gift check, and to the payment
    /// results of both gift kinds.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        RoleMan roleMan = Bean<RoleMan>.Instance;
        roleMan.OnActivityPointChange = roleMan.OnActivityPointChange + CheckDailyGift;
        ChargeMan chargeMan = Bean<ChargeMan>.Instance;
        chargeMan.OnPayLoginGiftFinish = chargeMan.OnPayLoginGiftFinish + LoginGiftPayFinish;
        chargeMan = Bean<ChargeMan>.Instance;
        chargeMan.OnPayDailyGiftFinish = chargeMan.OnPayDailyGiftFinish + DailyGiftPayFinish;
    }

    /// <summary>
    /// The stored success flags are read by CloseRefresh; PayFinishEvent receives only the bool.
    /// </summary>
    private void LoginGiftPayFinish(bool sucess) {
        payLoginGiftSucess = sucess;
        if(null != PayFinishEvent) {
            PayFinishEvent (sucess);
        }
    }

    private void DailyGiftPayFinish(bool sucess) {
        payDailyGiftSucess = sucess;
        if (null != PayFinishEvent) {
            PayFinishEvent(sucess);
        }
    }

    #region 每日限时购礼包机制
    public System.Action<bool> PayFinishEvent = null;
    /// <summary>
    /// Loaded from config on first access of DailyTasksGiftList and kept afterwards.
    /// </summary>
    ObjectDictionary<int, ConfDailyTasksGift> dailytaskgift = null;
    public ObjectDictionary<int, ConfDailyTasksGift> DailyTasksGiftList {
        get {
            if (null == dailytaskgift) {
                dailytaskgift = Config.ReadFullDict<ConfDailyTasksGift>();
            }
            return dailytaskgift;
        }
    }

    /// <summary>
    /// Single instance reused by every popup; the UI receives this same object each time.
    /// </summary>
    private GiftData data = new GiftData();
    /// <summary>
    /// The daily gift currently offered; kept between calls so a later ShowDailyGiftWindow reuses
    /// it, and cleared when the probability roll fails.
    /// </summary>
    private ConfDailyTasksGift currDailyGift = null;
    bool payDailyGiftSucess = false;
    /// <summary>
    /// Receives the previous point total and the amount added. An entry triggers when its
    /// activitypoint lies in (oldpoint, oldpoint + count] and the role level meets needrolelevel;
    /// with oldpoint 40, count 20 and a threshold of 50 it fires. Each crossed entry calls
    /// ShowWindow, so one change crossing two thresholds calls it twice.
    /// </summary>
    public void CheckDailyGift(int oldpoint, int count)
    {
        if (!AppConfig.functionswitchconst.show_dailygift)
        {
            return;
        }
        bool isbuy = GetDailyTaskGiftBuyStatus();
        if (isbuy)
        {
            return;
        }
        
        int newpoint = count + oldpoint;
        foreach (var item in DailyTasksGiftList.Values)
        {
            int tempPoint = item.activitypoint;
            if (oldpoint < tempPoint && newpoint >= tempPoint && (item.needrolelevel <= Bean<RoleMan>.Instance.GetLevel()))
            {
                ShowWindow(GiftTypeEnum.DaylyGift);
            }
        }
    }

    /// <summary>
    /// flag matters only for the daily gift, where true restores the gift id saved in settings and
    /// skips the probability roll.
    /// </summary>
    public void ShowWindow(GiftTypeEnum type,bool flag = false)
    {
        if (type == GiftTypeEnum.DaylyGift)
        {
            ShowDailyGiftWindow(flag);
        }else if (type == GiftTypeEnum.LoginGift)
        {
            ShowLoginGiftWindow();
        }
    }

    
    void ShowDailyGiftWindow(bool flag = false)
    {
        // A gift is chosen only when none is cached.
        if (null == currDailyGift)
        {
            if (flag)
            {
                currDailyGift = GetDailyGiftById(Bean<SettingsMan>.Instance.DailyGiftId);
            }
            else
            {
                currDailyGift = GetGiftByWeight();
            }
        }
        if (currDailyGift != null)
        {
            if (!flag)
            {
                // A failed roll clears the cached gift so the next trigger picks again by weight.
                if (!ShowGiftByProbability(currDailyGift.probability))
                {
                    currDailyGift = null;
                    return;
                }
            }
            
            data.Clear();
            data.type = GiftTypeEnum.DaylyGift;
            data.bonuList = currDailyGift.items;
            data.desc = currDailyGift.desc;
            data.title = currDailyGift.title;
            data.id = currDailyGift.id;
            data.status = currDailyGift.transformStatusID;
            data.price = currDailyGift.price;
            data.probability = currDailyGift.probability;
            data.duration = currDailyGift.duration;
            data.activilyPoint = currDailyGift.activitypoint;
            data.showConfirm = false;
            data.buyType = ChargeMan.BuyType.DailyTaskGift;
            // Resets the success flag so CloseRefresh sees only a payment made during this popup.
            payDailyGiftSucess = false;

            Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdGeneralPopupWindow, data);
        }
    }

    /// <summary>
    /// Needs CheckLoginGifts to have set currLoginGift; otherwise nothing is shown.
    /// </summary>
    void ShowLoginGiftWindow() {
        if (null == currLoginGift) {
            return;
        } else if (null != currLoginGift) {
            data.Clear();
            data.type = GiftTypeEnum.LoginGift;
            data.bonuList = currLoginGift.items;

            data.desc = currLoginGift.desc;
            data.title = currLoginGift.title;
            data.id = currLoginGift.id;
            
            data.status = currLoginGift.transformStatusID;
            data.price = currLoginGift.price;
            data.showConfirm = true;
            data.buyType = ChargeMan.BuyType.FortuneLoginGift;
            payLoginGiftSucess = false;
            Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdGeneralPopupWindow, data); 
        }
    }

    /// <summary>
    /// 每日限时购礼包是否购买了
    /// </summary>
    public bool GetDailyTaskGiftBuyStatus()
    {
        return Bean<ChargeMan>.Instance.hadBuyDailyTask;
    }

    #region 每日限时购随机算法
    /// <summary>
    /// Weighted pick: a target is drawn from 1 to the weight sum and the first entry whose running
    /// sum reaches it wins. With weights 2, 3 and 5 the sum is 10, and a target of 4 passes 2 and
    /// stops at 5, choosing the second entry. With no entries the result is null.
    /// </summary>
    private ConfDailyTasksGift GetGiftByWeight()
    {
        ConfDailyTasksGift data = null;
        int fullRandom = 0;

        foreach (var item in DailyTasksGiftList.Values)
        {
            fullRandom += item.weight;
        }
        System.Random tempRandom = new System.Random();
        int target = tempRandom.Next(1, fullRandom + 1);
        fullRandom = 0;
        foreach (var item in DailyTasksGiftList.Values)
        {
            fullRandom += item.weight;
            if (fullRandom >= target)
            {
                data = item;
                break;
            }
        }

        return data;
    }

    private ConfDailyTasksGift GetDailyGiftById(int id)
    {
        return DailyTasksGiftList[id];
    }

    /// <summary>
    /// Rolls 1 to 99, since the upper bound of Next is exclusive, and passes when the roll is at
    /// most weight; a weight of 30 passes on 30 of 99 rolls.
    /// </summary>
    private bool ShowGiftByProbability(int weight)
    {
        bool isSucess = false;
        System.Random r = new System.Random(Guid.NewGuid().GetHashCode());
        int randomWeigh = r.Next(1, 100);
        if (randomWeigh <= weight)
        {
            isSucess = true;
        }
        return isSucess;
    }
    #endregion
    /// <summary>
    /// 当礼包界面关闭后刷新界面
    /// </summary>
    public void CloseRefresh()
    {
        // The type left in the shared data tells which popup just closed.
        if (data.type == GiftTypeEnum.DaylyGift)
        {
            if (payDailyGiftSucess) {
                if (GetDailyTaskGiftBuyStatus()) {
                    Bean<SettingsMan>.Instance.DailyGiftTime = 0;
                }
            } else {
                if (GetDailyTaskGiftBuyStatus()) {
                    Bean<SettingsMan>.Instance.DailyGiftTime = 0;
                } else {
                    // Only the first close on a given day stores the show time, duration and gift
                    // id, so the countdown runs from that first showing and later closes that day
                    // leave it unchanged.
                    long todaybergin = Bean<TimeMan>.Instance.BeginningOfToday();
                    long tempTime = Bean<SettingsMan>.Instance.DailyGiftTime;
                    long todayTempTime = Bean<TimeMan>.Instance.BeginningOfDay(tempTime);
                    if (todayTempTime != todaybergin) {
                        Bean<SettingsMan>.Instance.DailyGiftTime = Bean<TimeMan>.Instance.Now;
                        long time = 0;
                        // A duration that does not parse as a number is stored as 0.
                        long.TryParse(currDailyGift.duration, out time);
                        Bean<SettingsMan>.Instance.DailyGiftDuration = time;
                        Bean<SettingsMan>.Instance.DailyGiftId = currDailyGift.id;
                    }
                }
                Bean<ChargeMan>.Instance.RefreshGiftChargeStatus();
            }
        }
        else if (data.type == GiftTypeEnum.LoginGift)
        {
            // Records the start of today as the day the login gift was last shown.
            Bean<SettingsMan>.Instance.dataSaveLocal.loginGiftShowTime = Bean<TimeMan>.Instance.BeginningOfToday();
            Bean<SettingsMan>.Instance.SaveLocal();
        }
        // The listener passed to CheckLoginGifts is called after either popup closes.
        if (FinishEventLister != null)
        {
            FinishEventLister();
        }
    }

    /// <summary>
    /// 获取每日礼包的倒计时
    /// </summary>
    public long GetDailyGiftRemainTime()
    {
        // Returns 0 once the gift is bought. Otherwise it starts from the cached gift's duration,
        // or the saved one when none is cached, and subtracts the time since the stored show time
        // when that was today: a duration of 3600 shown 1000 units ago gives 2600, and anything
        // past the duration gives 0. A show time from another day returns the full duration.
        long duration = 0;
        if (!GetDailyTaskGiftBuyStatus())
        {
            if (currDailyGift == null)
            {
                duration = Bean<SettingsMan>.Instance.DailyGiftDuration;
            }
            else
            {
                long.TryParse(currDailyGift.duration, out duration);
            }
            long todaybergin = Bean<TimeMan>.Instance.BeginningOfToday();
            long tempTime = Bean<SettingsMan>.Instance.DailyGiftTime;
            long todayTempTime = Bean<TimeMan>.Instance.BeginningOfDay(tempTime);
            if (todayTempTime == todaybergin)
            {
                long passTime = Bean<TimeMan>.Instance.Now - Bean<SettingsMan>.Instance.DailyGiftTime;
                if (passTime < duration)
                {
                    duration = duration - passTime;
                }
                else
                {
                    duration = 0;
                }
            }
        }
        return duration;
    }
    #endregion

    #region 首充礼包
    private ConfLoginGift currLoginGift = null;
    /// <summary>
    /// Login gifts grouped by activity_id, built on first use and rebuilt while empty.
    /// </summary>
    private Dictionary<int, List<ConfLoginGift>> loginGiftDic = null;
    private Action FinishEventLister = null;

    bool payLoginGiftSucess = false;

    /// <summary>
    /// 通过swid 活动id 判断登录礼包
    /// </summary>
    public bool CheckLoginGifts(int giftId,int swid,System.Action finishListener)
    {
        if(null == loginGiftDic || loginGiftDic.Count == 0)
        {
            loginGiftDic = new Dictionary<int, List<ConfLoginGift>>();
            var dic = Config.ReadFullDict<ConfLoginGift>();
            foreach (var item in dic.Values)
            {
                if (loginGiftDic.ContainsKey(item.activity_id))
                {
                    loginGiftDic[item.activity_id].Add(item);
                }else
                {
                    loginGiftDic.Add(item.activity_id, new List<ConfLoginGift>());
                    loginGiftDic[item.activity_id].Add(item);
                }
               
            }
        }
        // An unknown activity id returns false without showing anything.
        if (loginGiftDic.Count == 0 || !loginGiftDic.ContainsKey(swid))
        {
            return false;
        }
        LogMan.Log(" swid =" + swid + "   giftId = " + giftId);
        var tempData = GetLoginGift(swid, giftId);
        if (tempData == null)
        {
            return false;
        }
        int newIndex = tempData.buyIndex + 1;
        LogMan.Log("newIndex: " + newIndex);
        // giftId 0 shows the first gift of the activity; any other id shows the gift whose
        // buyIndex is one above that gift's. If gift 12 has buyIndex 2, the gift with buyIndex 3
        // is shown, and false is returned when none has it.
        ConfLoginGift newData = giftId == 0 ? tempData : GetLoginGiftByBuyIndex(swid, newIndex);
        if (newData == null)
        {
            return false;
        }
        // Returns true only after storing the gift and listener and opening the popup.
        currLoginGift = newData;
        LogMan.Log(currLoginGift.id.ToStringEx());
        FinishEventLister = finishListener;
        ShowWindow(GiftTypeEnum.LoginGift);
        return true;
    }

    /// <summary>
    /// id 0 returns the first gift of the activity in config order; otherwise the gift with that
    /// id, or null.
    /// </summary>
    private ConfLoginGift GetLoginGift(int swid,int id)
    {
        var list = loginGiftDic[swid];
        LogMan.Log("GetLoginGift :" + swid + "   |  " + id + "  | " + list.Count);
        if (id == 0 && list.Count > 0)
        {
            return list[0];
        }
        foreach (var item in list)
        {
            if (id == item.id)
            {
                return item;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Returns the first gift of the activity with the given buyIndex, or null.
    /// </summary>
    private ConfLoginGift GetLoginGiftByBuyIndex(int swid,int buyindex)
    {
        var list = loginGiftDic[swid];
        foreach (var item in list)
        {
            if (buyindex == item.buyIndex)
            {
                return item;
            }
        }
        return null;
    }

    #endregion
}

}
