/*
 * Runs an endless challenge sweep. FetchData sends one wipe request for the current dungeon.
 * ProcessData then gets, for each floor, a cost and a list of award results. It handles the floors
 * in order: it records the pre-floor counts of the items that floor awards, then syncs the cost
 * and awards to build that floor's CleanoutData. It also totals the floor's item gains into a
 * CriticalInfo keyed by 1-based floor. Extra awards from the response then fill the matching
 * CriticalInfo and mark the floor critical, and the list goes to ProcessCleanoutData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class EndlessChallengeController : CleanoutController
    {
        /// <summary>
        /// Always 0, so CreateCleanoutData looks up no base money here and the money subtraction
        /// there changes nothing.
        /// </summary>
        public override int DungeonId { get { return 0; } }

        /// <summary>
        /// Reward summary for one floor: floor is 1-based, orgBonuses totals the floor's normal
        /// rewards, and extraBonuses totals the entries the response lists as extra for that floor.
        /// </summary>
        public class CriticalInfo
        {
            public int floor;
            public List<ConfBonus> orgBonuses; // 非暴击奖励
            public List<ConfBonus> extraBonuses; // 不是额外获得的奖励。暴击奖励=orgBonues+extraBonuses
        }

        /// <summary>
        /// Keyed by 1-based floor and rebuilt on every ProcessData call.
        /// </summary>
        public Dictionary<int, CriticalInfo> dicCriticalInfoes = new Dictionary<int, CriticalInfo>();
        private List<ConfBonus> bonuses = null;
        /// <summary>
        /// One dictionary per floor, in floor order, mapping item id to the inventory count read
        /// just before that floor's awards were synced; list index equals floor minus one.
        /// </summary>
        List<Dictionary<int, int>> dicCachedOriginalItemCountForEveryFloor = new List<Dictionary<int, int>>();

        protected override void FetchData(int count)
        {
            // The count argument is not used, and the number of floors comes from the result. A
            // missing dungeon config sends id 0.
            var dun = Bean<EndlessChallengeMan>.Instance.GetCurrentConfDungeon(0);
            {
                int did = dun != null ? dun.id : 0;
                Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.EndlessChallenge, did, 0, 1, ProcessData, 0);
            }
        }

        /// <summary>
        /// Folds several award results into one: list fields are concatenated, money, exp and cash
        /// are summed, and captainPlaneMap values are added per key. Returns null for a null or
        /// empty list, and the loop stops at the first null entry.
        /// </summary>
        GCostOrBonusResult MergeCostOrBonus(List<GCostOrBonusResult> list)
        {
            if (list == null || list.Count <= 0) return null;
            GCostOrBonusResult r = new GCostOrBonusResult();
            for (int i = 0; i < list.Count && list[i] != null; ++i)
            {
                r.bags.AddRange(list[i].bags);
                r.money += list[i].money;
                r.exp += list[i].exp;
                r.cash += list[i].cash;
                r.heros.AddRange(list[i].heros);
                r.herofashions.AddRange(list[i].herofashions);
                r.eidolons.AddRange(list[i].eidolons);
                r.bonuses.AddRange(list[i].bonuses);
                r.currentValues.AddRange(list[i].currentValues);
                r.effectResults.AddRange(list[i].effectResults);
                r.captains.AddRange(list[i].captains);
                r.titles.AddRange(list[i].titles);
                if (list[i].captainPlaneMap != null)
                {
                    var res = list[i].captainPlaneMap.GetEnumerator();
                    while (res.MoveNext())
                    {
                        if (r.captainPlaneMap.ContainsKey(res.Current.Key))
                        {
                            r.captainPlaneMap[res.Current.Key] += res.Current.Value;
                        }
                        else
                        {
                            r.captainPlaneMap.Add(res.Current.Key, res.Current.Value);
                        }
                    }
                }
            }
            return r;
        }

        protected override CleanoutData CreateCleanoutData(GCostOrBonusResult cost, List<GCostOrBonusResult> awardList, bool isCritical = false)
        {
            CleanoutData data = new CleanoutData
            {
                awardList = new List<ConfBonus>(),
                moneyList = new List<ConfBonus>(),
                isCritical = isCritical
            };
            // A positive base would be shown as its own money line and subtracted from the tracked
            // money gain. Example: base 100 and a tracked gain of 150 shows an award of 50.
            int baseMoneyCache = DungeonId != 0 ? DungeonMan.GetDungeonBaseMoney(DungeonId) : 0;
            if (baseMoneyCache > 0)
            {
                data.moneyList.Add(new ConfBonus { bonus_type = EGoodsType.GOODS_MONEY, bonus_count = baseMoneyCache });
            }
            else
            {
                baseMoneyCache = 0; //可能有小于0的值，要求置0
            }
            // The cost is synced before StartTrack, keeping it outside the span that
            // GetChangedBonuses reports on.
            if (cost != null)
            {
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost);
            }

            Bean<TrackerMan>.Instance.StartTrack();
            var mergedBonus = MergeCostOrBonus(awardList);
            if (mergedBonus != null)
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(mergedBonus);
            Bean<TrackerMan>.Instance.StopTrack();
            List<ConfBonus> changes = Bean<TrackerMan>.Instance.GetChangedBonuses();
            for (int j = 0; j < changes.Count; ++j)
            {
                if (changes[j] == null) continue;
                var bonus = changes[j];
                // The main drop is counted before the stamina filter and is still sorted into the
                // lists below.
                if (MainDropId != 0 && bonus.bonus_id == MainDropId)
                {
                    data.mainDropId = MainDropId;
                    data.mainDropCount += bonus.bonus_count;
                }
                // 忽略体力或精力
                if (bonus.bonus_type == EGoodsType.GOODS_STAMINA || bonus.bonus_type == EGoodsType.GOODS_SPIRIT) continue;
                if (bonus.bonus_type == EGoodsType.GOODS_MONEY)
                {
                    // Only the first money entry has the base deducted, because baseMoneyCache is
                    // zeroed right after. A result of 0 is dropped silently, and a negative one is
                    // dropped with a warning.
                    bonus.bonus_count -= baseMoneyCache;
                    baseMoneyCache = 0;
                    if (bonus.bonus_count > 0) data.awardList.Add(bonus);
                    else if (bonus.bonus_count < 0)
                    {
                        LogMan.Warning("扫荡实际得到的金币比预计的少");
                    }
                }
                else if (bonus.bonus_type == EGoodsType.GOODS_EXP || bonus.bonus_type == EGoodsType.GOODS_ARENA_MONEY)
                {
                    // Exp and arena money go on the money line beside the base money rather than
                    // into the award list.
                    data.moneyList.Add(bonus);
                }
                else
                {
                    data.awardList.Add(bonus);
                }
            }

            if (baseMoneyCache > 0)
            {
                LogMan.Warning("扫荡预计得到的金币实际没有得到");
            }

            // Entries of type EXP move ahead of the rest, and entries of equal type compare as
            // equal.
            data.moneyList.Sort((l, r) =>
            {
                if (l == r || l.bonus_type == r.bonus_type) return 0;
                if (r.bonus_type == EGoodsType.GOODS_EXP) return 1;
                return -1;
            });

            return data;
        }

        private CriticalInfo GetCriInfo(int floor)
        {
            CriticalInfo criInfo = null;
            if (!dicCriticalInfoes.ContainsKey(floor))
            {
                criInfo = new CriticalInfo();
                dicCriticalInfoes.Add(floor, criInfo);
            }
            else
            {
                criInfo = dicCriticalInfoes[floor];
            }
            return criInfo;
        }

        /// <summary>
        /// Scans the cached snapshots from index floorMinusOne back to 0, so the nearest earlier
        /// snapshot holding the item wins. If no snapshot has it, the live inventory count is used.
        /// Example: item 501 cached as 10 only at index 0 returns 10 for index 2. Every index down
        /// to floorMinusOne must already exist.
        /// </summary>
        int GetCachedOrgItemCount(int floorMinusOne, int itemId)
        {
            for (int i = floorMinusOne; i > -1; --i)
            {
                if (dicCachedOriginalItemCountForEveryFloor[i].ContainsKey(itemId))
                    return dicCachedOriginalItemCountForEveryFloor[i][itemId];
            }
            return Bean<ItemMan>.Instance.GetItemCountByID(itemId);
        }

        /// <summary>
        /// Adds one award result into lstBonus, creating the list if it is null. Plain bonuses
        /// merge by type, with counts summed. Bag items merge by item id, and their gain is the
        /// reported bag count minus the pre-floor count. Example: a pre-floor count of 10 and a bag
        /// count of 13 adds 3, while a bag count of 8 gives -2, which is clamped to 0.
        /// </summary>
        List<ConfBonus> ClassifyConfBouned(int floorMinusOne, List<ConfBonus> lstBonus, GCostOrBonusResult r)
        {
            if (lstBonus == null) lstBonus = new List<ConfBonus>();
            for (int i = 0; r.bonuses != null && i < r.bonuses.Count; ++i)
            {
                var confBonus = lstBonus.Find(o => (int)o.bonus_type == r.bonuses[i].type);
                if (confBonus == null)
                {
                    lstBonus.Add(ItemMan.NewConfBounus(r.bonuses[i].type, 0, (int)r.bonuses[i].count, 0,false));
                }
                else
                {
                    confBonus.bonus_count += (int)r.bonuses[i].count;
                }
            }

            for (int i = 0; r.bags != null && i < r.bags.Count; ++i)
            {
                for (int j = 0; r.bags[i].gItems != null && j < r.bags[i].gItems.Count; ++j)
                {
                    var confBnous = lstBonus.Find(o =>
                    {
                        return o.bonus_type == EGoodsType.GOODS_ITEM && o.bonus_id == r.bags[i].gItems[j].itemid;
                    });
                    int numDiff = r.bags[i].gItems[j].count - GetCachedOrgItemCount(floorMinusOne, r.bags[i].gItems[j].itemid);
                    numDiff = FFMathf.Clamp(numDiff, 0, Int32.MaxValue); // 取差值时不应为负
                    if (confBnous == null)
                    {
                        lstBonus.Add(ItemMan.NewConfBounus(EGoodsType.GOODS_ITEM, r.bags[i].gItems[j].itemid, numDiff,0,false));
                    }
                    else
                    {
                        confBnous.bonus_count += numDiff;
                    }
                }
            }
            return lstBonus;
        }

        // 缓存第floor层开战前物品的数量，有个要求，服务器发回来的东西必须全有，不能少
        // 否则获取差值的时候，会出现负数的情况。这种情况下只能牺牲错误的显示去容忍代码可能将来出现的bug
        void CachedOriginalItemCountForEveryFloor(List<GCostOrBonusResult> bonuses) {
            // A dictionary is appended on every call, even when the floor has no items, so list
            // index stays aligned with floor index. Only the first sighting of an item id is
            // recorded.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            dicCachedOriginalItemCountForEveryFloor.Add(dic);
            for (int i = 0; bonuses != null && i < bonuses.Count; ++i)
            {
                for (int j = 0; bonuses[i] != null && bonuses[i].bags != null && j < bonuses[i].bags.Count; ++j)
                {
                    for (int k = 0; bonuses[i].bags[j].gItems != null && k < bonuses[i].bags[j].gItems.Count; ++k)
                    {
                        if(!dic.ContainsKey(bonuses[i].bags[j].gItems[k].itemid))
                            dic.Add(bonuses[i].bags[j].gItems[k].itemid, Bean<ItemMan>.Instance.GetItemCountByID(bonuses[i].bags[j].gItems[k].itemid));
                    }
                }
            }
        }

        private void ProcessData(TaskDungeonWipe.Result r)
        {
            // Each award list is one floor, and TargetCount and the objective both take that
            // number.
            TargetCount = r.dungeonOverAwardLists.Count;
            // Clearing first lets a repeated call start fresh, since dicCriticalInfoes.Add below
            // would throw on a floor key it already holds.
            dicCriticalInfoes.Clear();
            dicCachedOriginalItemCountForEveryFloor.Clear();
            Init(TargetCount);
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ENDLESS_CHALLENGE_WIN_NUM, 0, TargetCount);
            // Change broadcasts are held off while all floors sync, then sent once after the loop.
            Bean<RoleMan>.Instance.enableBroadCastChangeEvent = false;
            List<CleanoutData> list = new List<CleanoutData>();

            for (int i = 0; i < r.dungeonOverAwardLists.Count; ++i) // 层数
            {
                // The snapshot must come before CreateCleanoutData, which syncs this floor's
                // awards and so changes the counts being read.
                CachedOriginalItemCountForEveryFloor(r.dungeonOverAwardLists[i]);
                CleanoutData data = CreateCleanoutData(r.costList[i], r.dungeonOverAwardLists[i]);
                list.Add(data);

                CriticalInfo criInfo = new CriticalInfo()
                {
                    floor = i + 1,
                };
                
                for (int j = 0; j < r.dungeonOverAwardLists[i].Count; ++j) // 非暴击与暴击同一层奖励数
                {
                    criInfo.orgBonuses = ClassifyConfBouned(i, criInfo.orgBonuses, r.dungeonOverAwardLists[i][j]);
                }
                dicCriticalInfoes.Add(criInfo.floor, criInfo);
            }

            Bean<RoleMan>.Instance.enableBroadCastChangeEvent = true;
            Bean<RoleMan>.Instance.BroadCastChangeEvent();

            // extraAwards is keyed by 1-based floor, and a key with no CriticalInfo leaves that
            // floor non-critical.
            var resp = r.response as GEndlessChallengeDungeonResponse;
            if (resp != null && resp.extraAwards != null)
            { 
                var res = resp.extraAwards.GetEnumerator();
                while (res.MoveNext()) // 层数
                {
                    bool isCritical = false;
                    if (dicCriticalInfoes.ContainsKey(res.Current.Key)) // 层数
                    {
                        // Uses floor key-1's snapshot, which exists by now for every floor in
                        // dicCriticalInfoes.
                        dicCriticalInfoes[res.Current.Key].extraBonuses = ClassifyConfBouned(res.Current.Key - 1, dicCriticalInfoes[res.Current.Key].extraBonuses, res.Current.Value);

                        // A floor counts as critical once any extra entry has a nonzero count, so
                        // an all-zero extra set keeps it normal.
                        for (int jj = 0; jj < dicCriticalInfoes[res.Current.Key].extraBonuses.Count; ++jj)
                        {
                            if (dicCriticalInfoes[res.Current.Key].extraBonuses[jj].bonus_count != 0)
                            {
                                isCritical = true;
                                break;
                            }
                        }
                    }

                    if (list.Count > res.Current.Key - 1)
                    {
                        list[res.Current.Key - 1].isCritical = isCritical; // 层数
                    }
                }
            }

            Bean<EndlessChallengeMan>.Instance.CachedData.ResetChallengeCount();
            ProcessCleanoutData(list);
        }

        public List<ConfBonus> GetCleanoutBonuses()
        {
            return bonuses;
        }
    }
}
