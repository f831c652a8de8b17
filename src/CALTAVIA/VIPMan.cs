/*
 * Keeps the role's VIP level and progress exp in DataRoleRun and maps levels to ConfVIP entries,
 * clamping levels at or above maxVIPLevel to the last entry. Exp changes are turned into a
 * cumulative total and searched level by level. The new level is pushed to RoleMan, and a TaskMan
 * objective message is posted. Award claims are kept per award type and VIP level in vipAwards,
 * which is loaded at role login. Claim and show-VIP requests go to the server as tasks, and local
 * state changes only after the server accepts them. Privilege queries scan each level's privilege
 * array for the first matching type.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class VIPMan : Bean<VIPMan>
    {
        public enum ViewType
        {
            Privelege, //特权
            Charge, //充值
            Award, //领取等级奖励
        };

        /// <summary>
        /// Set from DataRun in OnInit and replaced by the login payload in RecvRoleLoginSuccess.
        /// </summary>
        DataRoleRun data;
        /// <summary>
        /// Award type as int mapped to one record per VIP level, each with its last claim time. It
        /// stays null until role login, and every award query indexes it.
        /// </summary>
        Dictionary<int, List<GVipAward>> vipAwards;
        int lastVIPLevel = 0;
        int currentVIPLevel = 0;
        /// <summary>
        /// Highest level index: the ConfVIP entry count minus one, so 11 entries give 10. It is
        /// only set when config loads.
        /// </summary>
        int maxVIPLevel;

        /// <summary>
        /// Events default to null and are invoked only when a handler is attached.
        /// </summary>
        public FFAction OnGetAward = null;
        public FFAction OnSetVipShow = null;
        public FFAction OnChangeViewType = null;
        public FFAction OnComfirCharge = null;
        public FFAction OnVIPLevelChanged = null;

        public ViewType CurView { get; set; }
        public bool WeeklyGift { get; set; }

        public int LastVIPLevel { get { return lastVIPLevel; } }

        public int CurrentVIPLevel { get { return currentVIPLevel; } }

        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.role;

            UserMan um = Bean<UserMan>.Instance;
            um.OnRoleLoginSuccess += RecvRoleLoginSuccess;

            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        void OnConfigLoadOrReload(bool isfirstload)
        {
            maxVIPLevel = Config.ReadFullDict<ConfVIP>().Count - 1;
        }

        void RecvRoleLoginSuccess(NetRoleData argData)
        {
            data = argData.role;

            //处理奖励数据
            vipAwards = argData.vip.vip_bonuses;
        }

        /// <summary>
        /// Negative exp counts as 0. For exp 250 and ratio 10, dividing gives 25 and multiplying
        /// gives 2500. A ratio of 0 or less yields 0, and a ratio of 1 returns exp unchanged.
        /// </summary>
        public float GetExpRelatedMoney(int exp)
        {
            // 经验值
            int realExp = exp > 0 ? exp : 0;

            // 转换比列
            int ratio = Config.vipconst.OneMoneyRelatedVipExp;
            // 无效值
            if (ratio <= 0) return 0f;
            else if (ratio == 1) return realExp;
            else
            {
                // The config flag picks the direction of the conversion; the ratio is the same
                // either way.
                if (Config.vipconst.ConversionUseMultiply)
                    return (float)realExp * (float)ratio;
                return (float)realExp / (float)ratio;
            }
        }

        /// <summary>
        /// Levels at or above max reuse the max entry, so the cumulative sums below keep growing
        /// past max by its req_exp.
        /// </summary>
        public int GetReqExpByLevel(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel).req_exp;
            else
                return Config.Get<ConfVIP>(level).req_exp;
        }

        /// <summary>
        /// Sums req_exp of levels 1..level; level 0 and below cost nothing. With req_exp 10, 20 and
        /// 30 for levels 1 to 3, level 2 gives 30 and level 3 gives 60.
        /// </summary>
        public int GetReqExpTotalExpByLevel(int level)
        {
            if (level <= 0)
                return 0;

            int totalReq = 0;
            for (int i = 1; i <= level; ++i)
                totalReq += GetReqExpByLevel(i);

            return totalReq;
        }

        public bool IsMaxVIPLevel(int level)
        {
            return level >= maxVIPLevel;
        }

        public int GetMaxVIPLevel()
        {
            return maxVIPLevel;
        }

        /// <summary>
        /// 能否领取特权礼包
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool CanPrivilegeAward(int level)
        {
            // 已领过奖励，不能领取
            bool hasAward = HasAwarded((int)AwardType.Privilege, level);
            // A claimed privilege gift is never claimable again. Otherwise the current VIP level
            // must reach the requested level.
            if (!hasAward)
            {
                int vip = GetVIPLevel();
                if (vip >= level)
                    return true;
            }
            return false;
        }

        public int GetVIPExp()
        {
            return data.vip_exp;
        }

        /// <summary>
        /// Adds the exp inside the current level to the cumulative requirement of all levels
        /// reached, giving the lifetime total.
        /// </summary>
        public int GetVIPTotalExp()
        {
            return GetVIPExp() + GetTotalRechargeCount(GetVIPLevel());
        }

        /// <summary>
        /// Works on the cumulative total rather than the per-level exp, so one call can cross
        /// several levels. Exp of 0 or less is ignored.
        /// </summary>
        public void AddVIPExp(int exp)
        {
            if (exp <= 0)
                return;

            int oldLevel = GetVIPLevel();
            int vipExp = GetVIPExp();
            // Example with req_exp 10, 20 and 30: at level 1 with vip_exp 5, totalNow is 15.
            // Adding 40 makes totalNeed 55.
            int totalNow = GetReqExpTotalExpByLevel(oldLevel) + vipExp;
            int totalNeed = totalNow + exp;

            int level = oldLevel + 1;
            // The level is post-incremented, so the max check applies to the level just passed. In
            // the example, 55 ≥ 30 advances to 3, and 55 < 60 stops the loop, so the new level is
            // 2.
            while (totalNeed >= GetReqExpTotalExpByLevel(level))
            {
                if (IsMaxVIPLevel(level++))
                    break;
            }
            data.vip = level - 1;
            // At max the level is pinned to maxVIPLevel, and the remaining exp keeps accumulating
            // in vip_exp.
            if (IsMaxVIPLevel(data.vip))
                data.vip = GetVipMaxLevel();

            // Exp within the new level: 55 − 30 = 25 in the example.
            data.vip_exp = totalNeed - GetReqExpTotalExpByLevel(data.vip);
            Bean<RoleMan>.Instance.SetVIP(data.vip_exp, data.vip);

            // LastVIPLevel and CurrentVIPLevel are only updated when the level changed and a
            // handler is attached.
            if (data.vip != oldLevel && OnVIPLevelChanged != null)
            {
                lastVIPLevel = oldLevel;
                currentVIPLevel = data.vip;
                OnVIPLevelChanged();
            }

            // The objective message and the dirty flag are set on every accepted exp change, even
            // when the level stays the same.
            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL));
            Bean<TaskMan>.Instance.VipUnhandledDirty = true;
        }

        /// <summary>
        /// Same search as AddVIPExp, but totalExp is already the lifetime total, not an increment.
        /// </summary>
        public void SetVIPExp(int totalExp)
        {
            if (totalExp <= 0)
                return;

            int oldLevel = GetVIPLevel();

            // The search starts above the current level, so the computed level is never lower than
            // the current one.
            int level = oldLevel + 1;
            while (totalExp >= GetReqExpTotalExpByLevel(level))
            {
                if (IsMaxVIPLevel(level++))
                    break;
            }
            data.vip = level - 1;
            if (IsMaxVIPLevel(data.vip))
                data.vip = GetVipMaxLevel();

            data.vip_exp = totalExp - GetReqExpTotalExpByLevel(data.vip);
            Bean<RoleMan>.Instance.SetVIP(data.vip_exp, data.vip);

            if (data.vip != oldLevel && OnVIPLevelChanged != null)
            {
                lastVIPLevel = oldLevel;
                currentVIPLevel = data.vip;
                OnVIPLevelChanged();
            }

            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL));
            Bean<TaskMan>.Instance.VipUnhandledDirty = true;
        }

        /// <summary>
        /// Pure query with no side effects; it searches from level 0. With req_exp 10, 20 and 30, a
        /// total of 35 gives level 2, and 60 gives level 3.
        /// </summary>
        public int GetVIPLevelByExp(int totalExp)
        {
            if (totalExp <= 0) return 0;
            int vipLevel = 0;
            int level = vipLevel + 1;
            while (totalExp >= GetReqExpTotalExpByLevel(level))
            {
                if (IsMaxVIPLevel(level++))
                    break;
            }
            vipLevel = level - 1;
            if (IsMaxVIPLevel(vipLevel))
                vipLevel = GetVipMaxLevel();
            return vipLevel;
        }


        public int GetVipMaxLevel()
        {
            return maxVIPLevel;
        }

        public int GetVIPLevel()
        {
            return data.vip;
        }

        /// <summary>
        /// Returns 0 when the role has chosen to hide VIP, so display code shows no VIP.
        /// </summary>
        public int GetVIPLevelWithSetting()
        {
            if (data.is_show_vip)
                return data.vip;
            return 0;
        }

        public bool IsShowVIP()
        {
            return data.is_show_vip;
        }

        /// <summary>
        /// Private: the visibility flag only changes after the server accepts TaskVIPSetShow.
        /// </summary>
        void SetVipShow(bool show)
        {
            data.is_show_vip = show;
        }

        public ConfVIP.FreeGift GetVIPFreeGifts(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel).free_gifts;
            else
                return Config.Get<ConfVIP>(level).free_gifts;
        }

        public ConfVIP.DailyGift GetVIPDailyGifts(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel).daily_gifts;
            else
                return Config.Get<ConfVIP>(level).daily_gifts;
        }

        public ConfVIP.WeeklyGift GetVIPWeeklyGifts(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel).weekly_gifts;
            else
                return Config.Get<ConfVIP>(level).weekly_gifts;
        }

        public ConfVIP.LevelGift GetVIPLevelGifts(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel).level_gifts;
            else
                return Config.Get<ConfVIP>(level).level_gifts;
        }

        public ConfVIP.Privilege[] GetVIPPrivileges(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel).privileges;
            else
                return Config.Get<ConfVIP>(level).privileges;
        }

        public ConfVIP GetConfVip(int level)
        {
            if (IsMaxVIPLevel(level))
                return Config.Get<ConfVIP>(maxVIPLevel);
            else
                return Config.Get<ConfVIP>(level);
        }

        /// <summary>
        /// Same sum as GetReqExpTotalExpByLevel, but clamped to max instead of repeating the max
        /// entry. Levels of 0 or less give 0.
        /// </summary>
        public int GetTotalRechargeCount(int level)
        {
            int totalReqCount = 0;
            int maxLevel = GetVipMaxLevel();
            // Without this clamp, the loop would read ConfVIP entries beyond the last one.
            level = level > maxLevel ? maxLevel : level;
            for (int i = 1; i <= level; ++i)
                totalReqCount += Config.Get<ConfVIP>(i).req_exp;
            return totalReqCount;
        }

        /// <summary>
        /// Nothing local changes here; the claim is recorded in OnVipAwardRe only if the server
        /// accepts it.
        /// </summary>
        public void CommitVipAward(int type, int level)
        {
            TaskVipAward task = new TaskVipAward(type, level);
            task.OnFinish(OnVipAwardRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Rejected or mismatched tasks are ignored, so no claim is recorded and no event fires.
        /// </summary>
        void OnVipAwardRe(NetworkTask t)
        {
            TaskVipAward task = t as TaskVipAward;
            if (task != null && task.IsAccpeted)
            {
                // Tracking is started before the item sync and stopped after it, so that it covers
                // the reward changes.
                Bean<TrackerMan>.Instance.StartTrack();
                var result = (TaskVipAward.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.gAward);
                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent();

                // Records the claim time, which HasAwarded and CanShowDailyGift then see before
                // OnGetAward handlers run.
                ReSetAward(task.type, task.award_vip_level);
                if (OnGetAward != null)
                    OnGetAward();
            }
        }
        public void FireGetAwardEvent()
        {
            if (OnGetAward != null)
                OnGetAward();
        }

        public void CommitSetVipShow(bool show)
        {
            TaskVIPSetShow task = new TaskVIPSetShow(show);
            task.OnFinish(OnVipSetShowRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void OnVipSetShowRe(NetworkTask t)
        {
            TaskVIPSetShow task = t as TaskVIPSetShow;
            if (task != null && task.IsAccpeted)
            {
                var result = (TaskVIPSetShow.Result)task.GetResult();
                SetVipShow(result.isShow);
                if (OnSetVipShow != null)
                    OnSetVipShow();
            }
        }

        /// <summary>
        /// Any daily record for the level hides it, however old the record is. Only levels never
        /// claimed return true.
        /// </summary>
        public bool CanShowDailyGift(int level)
        {
            if (!vipAwards.ContainsKey((int)AwardType.Daily))
                return true;

            List<GVipAward> listInfo = vipAwards[(int)AwardType.Daily];
            GVipAward vipAward = GetAwardByLevel(listInfo, level);
            return vipAward == null;
        }

        /// <summary>
        /// Once and Privilege count as claimed if any record exists. Daily counts as claimed until
        /// more than a day has passed since the last claim. Weekly counts as claimed until the week
        /// index of now passes the week of the last claim. Unknown types return false.
        /// </summary>
        public bool HasAwarded(int type, int level)
        {
            if (!vipAwards.ContainsKey(type))
                return false;

            List<GVipAward> listInfo = vipAwards[type];
            if (type == (int)AwardType.Once)
            {
                GVipAward awardTmp = GetAwardByLevel(listInfo, level);
                if (awardTmp != null)
                    return true;
            }
            else if (type == (int)AwardType.Daily)
            {
                GVipAward awardTmp = GetAwardByLevel(listInfo, level);
                if (awardTmp != null)
                {
                    long now = Bean<TimeMan>.Instance.Now;
                    // Example: a claim made earlier the same day keeps Daily claimed until TimeMan
                    // reports more than one day has passed.
                    if (!Bean<TimeMan>.Instance.IsMoreThanOneDay(now, awardTmp.last_award_time))
                        return true;
                }
            }
            else if (type == (int)AwardType.Weekly)
            {
                GVipAward awardTmp = GetAwardByLevel(listInfo, level);
                if (awardTmp != null)
                {
                    long now = Bean<TimeMan>.Instance.Now;
                    // Claims are compared by week index, not by elapsed time, so a new week
                    // unlocks the gift again.
                    if (!(Bean<TimeMan>.Instance.GetAllWeeks(now) > Bean<TimeMan>.Instance.GetAllWeeks(awardTmp.last_award_time)))
                        return true;
                }
            }
            //特权礼包，领取一次
            else if (type == (int)AwardType.Privilege)
            {
                GVipAward awardTmp = GetAwardByLevel(listInfo, level);
                if (awardTmp != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Linear search; returns the first record for the level, or null.
        /// </summary>
        GVipAward GetAwardByLevel(List<GVipAward> list, int level)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].vip == level)
                    return list[i];
            }
            return null;
        }

        /// <summary>
        /// Keeps one record per type and level: it creates the list and record when missing, and
        /// otherwise only moves the claim time to now.
        /// </summary>
        public void ReSetAward(int type, int level)
        {
            long now = Bean<TimeMan>.Instance.Now;
            if (!vipAwards.ContainsKey(type))
            {
                vipAwards.Add(type, new List<GVipAward>());
                List<GVipAward> listInfo = vipAwards[type];
                var newAward = new GVipAward();
                newAward.vip = level;
                newAward.last_award_time = now;
                listInfo.Add(newAward);
            }
            else
            {
                List<GVipAward> listInfo = vipAwards[type];
                GVipAward awardTmp = GetAwardByLevel(listInfo, level);
                if (awardTmp == null)
                {
                    var newAward = new GVipAward();
                    newAward.vip = level;
                    newAward.last_award_time = now;
                    listInfo.Add(newAward);
                }
                else
                {
                    awardTmp.last_award_time = now;
                }
            }
        }

        /// <summary>
        /// For SHOPITEM_DAILY_BUY, values[0] holds the item id. Only the current level's privileges
        /// are checked.
        /// </summary>
        public bool IsVipControlShopItem(int id)
        {
            ConfVIP.Privilege[] privileges = GetVIPPrivileges(GetVIPLevel());
            for (int i = 0; i < privileges.Length; ++i)
            {
                if (privileges[i].type == ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY)
                {
                    if (privileges[i].values[0] == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Base rest count plus the extra count granted at the current VIP level; level 0 adds
        /// nothing.
        /// </summary>
        public int GetShopItemBuyCount(int id)
        {
            int count = Bean<ShopMan>.Instance.GetShopItemRestCountIgnoreVip(id);
            int vipLevel = GetVIPLevel();
            if (vipLevel > 0)
            {
                count += GetShopItemBuyCount(id, vipLevel);
            }
            return count;
        }

        /// <summary>
        /// Returns the value of the first SHOPITEM_DAILY_BUY privilege for the item, or 0.
        /// </summary>
        public int GetShopItemBuyCount(int id, int level)
        {
            ConfVIP.Privilege[] privileges = GetVIPPrivileges(level);
            for (int i = 0; i < privileges.Length; ++i)
            {
                if (privileges[i].type == ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY)
                {
                    if (privileges[i].values[0] == id)
                    {
                        return privileges[i].value;
                    }
                }
            }
            return 0;
        }

        public int GetShopItemPrivilegeValueByItemId(ConfVIP.PrivilegeType privilegeType, int level, int itemId)
        {
            ConfVIP.Privilege[] privileges = GetVIPPrivileges(level);
            for (int i = 0; i < privileges.Length; ++i)
            {
                if (privileges[i].type == privilegeType &&
                    privileges[i].values[0] == itemId)
                {
                    return privileges[i].value;
                }
            }
            return 0;
        }

        public int GetPrivilegeValue(ConfVIP.PrivilegeType privilegeType, int level)
        {
            ConfVIP.Privilege[] privileges = GetVIPPrivileges(level);
            for (int i = 0; i < privileges.Length; ++i)
            {
                if (privileges[i].type == privilegeType)
                    return privileges[i].value;
            }
            return 0;
        }

        /// <summary>
        /// shop_types and values are parallel arrays. With shop_types [A, B] and values [3, 5],
        /// shop type B gives 5. A missing value, or no matching shop type, gives 0.
        /// </summary>
        int GetShopRefreshPrivilegeValue(ConfVIP.Privilege p, ConfShopConst.ShopType shopType)
        {
            if (p != null && p.shop_types != null)
                for (var i = 0; i < p.shop_types.Length; i++)
                    if (p.shop_types[i] == shopType)
                        return i < p.values.Length ? p.values[i] : 0;
            return 0;
        }

        /// <summary>
        /// A level of 0 means the current level, so level 0 itself cannot be queried here. The
        /// first non-zero refresh count among the level's privileges wins.
        /// </summary>
        public int GetShopRefreshPrivilegeValue(ConfShopConst.ShopType shopType, int level = 0)
        {
            level = level == 0 ? GetVIPLevel() : level;
            var privileges = GetVIPPrivileges(level);
            for (var i = 0; i < privileges.Length; i++)
            {
                var count = 0;
                if (privileges[i].type == ConfVIP.PrivilegeType.SHOPMYSTERIOUS_DAILY_REFRESH && privileges[i].shop_types != null)
                {
                    count = GetShopRefreshPrivilegeValue(privileges[i], shopType);
                    if (count != 0) return count;
                }
            }
            return 0;
        }

        public int GetPrivilegeValue(ConfVIP.PrivilegeType privilegeType)
        {
            ConfVIP.Privilege[] privileges = GetVIPPrivileges(GetVIPLevel());
            for (int i = 0; i < privileges.Length; ++i)
            {
                if (privileges[i].type == privilegeType)
                    return privileges[i].value;
            }
            return 0;
        }

        /// <summary>
        /// Returns null when the current level has no privilege of the type.
        /// </summary>
        public int[] GetPrivilegeValues(ConfVIP.PrivilegeType privilegeType)
        {
            ConfVIP.Privilege[] privileges = GetVIPPrivileges(GetVIPLevel());
            for (int i = 0; i < privileges.Length; ++i)
            {
                if (privileges[i].type == privilegeType)
                    return privileges[i].values;
            }
            return null;
        }

        /// <summary>
        /// Scans upward from the current level, and the first level that lists the type decides the
        /// result. Lower levels are never scanned. Example: current level 2, type first listed at 4
        /// with req_level 50 and role level 55 → true. With role level 40, a hint for VIP 4 is
        /// shown and the result is false.
        /// </summary>
        public bool IsPrivilegeOpen(ConfVIP.PrivilegeType privilegeType, bool isShowHint = true)
        {
            int roleLevel = Bean<RoleMan>.Instance.GetLevel();
            int curVIPLevel = GetVIPLevel();
            //现在对于特权是遍历所有激活级别的特权，判断了vip等级即认为是激活了，暂时这样处理。
            for (int i = curVIPLevel; i <= maxVIPLevel; ++i)
            {
                ConfVIP.Privilege[] privileges = GetVIPPrivileges(i);
                for (int j = 0; j < privileges.Length; ++j)
                {
                    // The privilege is open at the current level, or at a higher level when a
                    // positive req_level is reached by the role's level.
                    if (privileges[j].type == privilegeType)
                    {
                        //检查vip等级或人物等级
                        if (i == curVIPLevel || (privileges[j].req_level > 0 && roleLevel >= privileges[j].req_level))
                            return true;
                        else
                        {
                            if (isShowHint)
                                ShowVIPHint(i, privileges[j].req_level);
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The message includes the role level only when one is required.
        /// </summary>
        public void ShowVIPHint(int requiredVIPLevel, int requiredRoleLevel = 0)
        {
            string msg = requiredRoleLevel > 0 ?
                Locale.L("ui.vip.privilege.open.hint", requiredVIPLevel, requiredRoleLevel)
                : Locale.L("ui.vip.privilege.Open", requiredVIPLevel);

            // On App Store builds only a confirm dialog is shown; elsewhere the dialog offers to
            // open the charge screen through OnGotoCharge.
            if (Bean<ServerMan>.Instance.IsAppStore())
            {
                Singleton<VirtualUIMan>.Instance.ShowYesMessageOverLockUI(msg, Locale.L("ui.dialog.common.button.confirm"), null);
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowYesNoMessageOverLockUI(Locale.L("ui.item.use.label.dialog.charge_vip.caption"), msg, Locale.L("ui.charge.first.charge"), Locale.L("ui.dialog.common.button.cancel"), OnGotoCharge);
            }
        }

        void OnGotoCharge(bool confirm)
        {
            if (confirm)
            {
                if (OnComfirCharge != null)
                    OnComfirCharge();
                Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdVIPMain);
            }
        }

        /// <summary>
        /// Returns the lowest VIP level listing the type, or -1.
        /// </summary>
        public int GetPrivilegeOpenLevel(ConfVIP.PrivilegeType privilegeType)
        {
            for (int i = 0; i <= maxVIPLevel; ++i)
            {
                ConfVIP.Privilege[] privileges = GetVIPPrivileges(i);
                for (int j = 0; j < privileges.Length; ++j)
                {
                    if (privileges[j].type == privilegeType)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns req_level of the lowest level listing the type, or -1 when no level lists it.
        /// </summary>
        public int GetPrivilegeOpenRoleLevel(ConfVIP.PrivilegeType privilegeType)
        {
            for (int i = 0; i <= maxVIPLevel; ++i)
            {
                ConfVIP.Privilege[] privileges = GetVIPPrivileges(i);
                for (int j = 0; j < privileges.Length; ++j)
                {
                    if (privileges[j].type == privilegeType)
                        return privileges[j].req_level;
                }
            }
            return -1;
        }

        /// <summary>
        /// First level above the current one whose refresh count for the shop type beats the
        /// current level's count, or -1. The current level's count is the first non-zero count
        /// among its privileges, or 0 when none matches.
        /// </summary>
        public int GetMoreShopRefreshPrivilegesLevel(ConfShopConst.ShopType shopType)
        {
            // This local shadows the field but holds the same value.
            int maxVIPLevel = GetVipMaxLevel();

            int curVIPLevel = GetVIPLevel();
            int curNum = 0;
            for (int i = curVIPLevel; i <= maxVIPLevel; ++i)
            {
                ConfVIP.Privilege[] privileges = GetVIPPrivileges(i);
                for (int j = 0; j < privileges.Length; ++j)
                {
                    var count = GetShopRefreshPrivilegeValue(privileges[j], shopType);
                    // The current level's count is the first non-zero count among its privileges.
                    // Each higher level is compared with it, privilege by privilege.
                    if (i == curVIPLevel)
                    {
                        if (curNum == 0)
                            curNum = count;
                    }
                    else if (i > curVIPLevel && count > curNum)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Only the listed types are compared. For SHOPITEM_DAILY_BUY, values[0] must also equal
        /// itemId. Example: current level 1 with value 2, level 2 with 2 and level 3 with 4 → 3. It
        /// returns -1 if no higher level is greater.
        /// </summary>
        public int GetMorePrivilegesLevel(ConfVIP.PrivilegeType privilegeType, int itemId = 0)
        {
            int maxVIPLevel = GetVipMaxLevel();

            int curVIPLevel = GetVIPLevel();
            int curNum = 0;
            for (int i = curVIPLevel; i <= maxVIPLevel; ++i)
            {
                ConfVIP.Privilege[] privileges = GetVIPPrivileges(i);
                for (int j = 0; j < privileges.Length; ++j)
                {
                    if (privileges[j].type == privilegeType)
                    {
                        // At the current level the last matching privilege sets curNum, which
                        // differs from the first-non-zero rule in
                        // GetMoreShopRefreshPrivilegesLevel.
                        if ((privilegeType == ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY &&
                            privileges[j].values.Length > 0 &&
                            itemId == privileges[j].values[0]) ||
                            privilegeType == ConfVIP.PrivilegeType.DUNGEON_EXTRA_RESET_COUNT ||
                            privilegeType == ConfVIP.PrivilegeType.DAILY_FARM_HELP_FRIEND_COUNT ||
                            privilegeType == ConfVIP.PrivilegeType.BOUNTY_MISSION_COUNT_ADD ||
                            privilegeType == ConfVIP.PrivilegeType.WORLD_BOSS_EXTRA_CHALLENGE_TIMES ||
                            privilegeType == ConfVIP.PrivilegeType.FACTION_ROUTINE_DUNGEON_EXTRA_DRILL ||
                            privilegeType == ConfVIP.PrivilegeType.FACTION_REINFORCEMENT ||
                            privilegeType == ConfVIP.PrivilegeType.SHOPMYSTERIOUS_DAILY_REFRESH)
                        {
                            if (i == curVIPLevel)
                            {
                                curNum = privileges[j].value;
                            }
                            else if (i > curVIPLevel && privileges[j].value > curNum)
                            {
                                return i;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Levels above max use the max entry. Null means there is no frame to show, or the level
        /// has no config (an error is logged).
        /// </summary>
        public string GetVipIconFrameSpriteName(int vipLevel)
        {
            ConfVIP ratioConfig = GetConfVip(vipLevel);
            if (ratioConfig == null)
            {
                LogMan.Error("GetVipIconFrameSpriteName called but viplevel is invalid! {0}", vipLevel);
                return null;
            }

            if (ratioConfig.showVipIconFrame)
                return ratioConfig.iconFrameSpriteName;

            return null;
        }

        public string GetVipTagSpriteName(int vipLevel)
        {
            ConfVIP ratioConfig = GetConfVip(vipLevel);
            if (ratioConfig == null)
            {
                LogMan.Error("GetVipTagSpriteName called but viplevel is invalid! {0}", vipLevel);
                return null;
            }

            // The tag uses the same showVipIconFrame flag as the frame, so the two are shown
            // together.
            if (ratioConfig.showVipIconFrame)
                return ratioConfig.iconVipTagSpriteName;

            return null;
        }

        /// <summary>
        /// Null means the level shows no chat-name icon; a non-null result means it does.
        /// </summary>
        public string GetChatNameVipSpriteName(int vipLevel)
        {
            ConfVIP ratioConfig = GetConfVip(vipLevel);
            if (ratioConfig == null)
            {
                LogMan.Error("GetChatNameVipSpriteName called but viplevel is invalid! {0}", vipLevel);
                return null;
            }

            // 暂时使用一个单图集合并后的ChatNameVipIcon来显示聊天名称中的vip图标
            if (ratioConfig.showChatNameVipIcon)
                return "";

            return null;
        }

        /// <summary>
        /// An invalid level, an unset emoticon id or a missing emoticon give an empty sequence; the
        /// invalid cases are logged.
        /// </summary>
        public string GetChatNameVipSymbolSequence(int level)
        {
            ConfVIP ratioConfig = GetConfVip(level);
            if (ratioConfig == null)
            {
                LogMan.Error("GetChatNameVipSymbolSequence called but viplevel is invalid! {0}", level);
                return "";
            }

            if (ratioConfig.chatNameVipEmoticonid <= 0)
                return "";

            ConfCommonEmoticon vConfEmo = Config.Get<ConfCommonEmoticon>(ratioConfig.chatNameVipEmoticonid);
            if (vConfEmo == null)
            {
                LogMan.Error("ConfVIP {0} . chatNameVipEmoticonid {1} is invalid!", level,
                    ratioConfig.chatNameVipEmoticonid);
                return "";
            }
            return vConfEmo.sequence;
        }

        /// <summary>
        /// Unlike GetVIPDailyGifts, these three getters do not clamp the level to max.
        /// </summary>
        public ConfVIP.DailyGift GetDailyGiftsByLevel(int level)
        {
            return Config.Get<ConfVIP>(level).daily_gifts;
        }

        public ConfVIP.WeeklyGift GetWeeklyGiftsByLevel(int level)
        {
            return Config.Get<ConfVIP>(level).weekly_gifts;
        }

        public ConfVIP.LevelGift GetLevelGiftsByLevel(int level)
        {
            return Config.Get<ConfVIP>(level).level_gifts;
        }

        /// <summary>
        /// CurView is only updated when a handler is attached.
        /// </summary>
        public void ChangeViewType(ViewType type)
        {
            if (OnChangeViewType != null)
            {
                CurView = type;
                OnChangeViewType();
            }
        }

        /// <summary>
        /// vip valid领取提示图标
        /// </summary>
        /// <returns></returns>
        public byte GetVipGiftState()
        {
            // Builds a bit mask: LevelGift when a daily gift can be claimed, and WeeklyGift when a
            // weekly gift can be claimed.
            byte state = (byte)VipGiftState.NO;
            int vipLv = GetVIPLevel();

            //等级奖励
            List<int> levels = new List<int>();
            // Levels below the current one are candidates only if they have no daily record at
            // all.
            for (int i = 0; i < vipLv; i++)
            {
                if (CanShowDailyGift(i))
                {
                    levels.Add(i);
                }
            }
            // The current level is always a candidate, so its gift is checked with the time-based
            // rule in HasAwarded.
            levels.Add(vipLv);
            if (!IsMaxVIPLevel(vipLv))
                levels.Add(vipLv + 1);

            for (int i = 0; i < levels.Count; i++)
            {
                if (!HasAwarded((int)AwardType.Daily, levels[i]) &&
                    levels[i] <= GetVIPLevel())
                {
                    state = (byte)VipGiftState.LevelGift;
                    break;
                }
            }

            //每周礼物
            if (!WeeklyGift && Bean<TimeMan>.Instance.IsMoreThanOneDay(Bean<TimeMan>.Instance.Now, Bean<SettingsMan>.Instance.LastVipWeeklyGiftTime))
            {
                // Runs only while the WeeklyGift flag is off and more than a day has passed since
                // the weekly gift time stored in settings. It then checks levels 0 through the
                // current level for an unclaimed weekly gift.
                for (int i = 0; i <= vipLv; i++)
                {
                    bool hasAwarded = HasAwarded((int)AwardType.Weekly, i);
                    if (!hasAwarded)
                    {
                        // OR keeps any LevelGift bit already set, so both states can be reported
                        // together.
                        state |= (byte)VipGiftState.WeeklyGift;
                        break;
                    }
                }
            }
            return state;
        }
    }
}
