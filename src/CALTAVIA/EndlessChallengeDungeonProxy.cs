/*
 * Handles the endless-challenge mode, reading a floor id and a section star count from param;
 * every enter, over and wipe request carries that floor id. After entry it caches the floor and
 * dungeon ids in EndlessChallengeMan. After an over it first extracts the doubled-drop awards into
 * multipleBonus and then lets the base handling run. A wipe with floor id 0 is a sweep that spends
 * a reset and copies the new round state. A wipe with a non-zero floor id is a floor skip that
 * applies costs and rewards and updates the floor's stars.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class EndlessChallengeDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// Read from param[0] on every access, so param[0] must hold a boxed int whenever this is
        /// used.
        /// </summary>
        public int floorId
        {
            get
            {
                return (int)param[0];
            }
        }

        /// <summary>
        /// Read from param[1], but only by GetTaskWipe when floorId is non-zero, so a sweep with
        /// floor id 0 needs no second parameter.
        /// </summary>
        public int sectionStarCount
        {
            get
            {
                return (int)param[1];
            }
        }

        /// <summary>
        /// Holds the doubled-drop awards of the last finished battle, merged by bonus type, or by
        /// item id for items. ClassifyMultipleDropped rebuilds it on each over response.
        /// </summary>
        public List<ConfBonus> multipleBonus = new List<ConfBonus>();  //临时缓存翻倍掉落的奖励

        public EndlessChallengeDungeonProxy():base(DungeonPlayType.EndlessChallenge)
        {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ENDLESS_CHALLENGE_WIN_NUM);
        }

        protected override MarshalData EnterRequest
        {
            get
            {
                return new GEndlessChallengeDungeonRequest{
                    floorId= floorId
                };
            }        
        }

        /// <summary>
        /// Over and wipe reuse the same request type as entry, each with only floorId set.
        /// </summary>
        protected override MarshalData OverRequest
        {
            get
            {
                return new GEndlessChallengeDungeonRequest
                {
                    floorId = floorId,
                };
            }
        }

        protected override MarshalData WipeRequest
        {
            get
            {
                return new GEndlessChallengeDungeonRequest
                {
                    floorId = floorId,
                };
            }
        }

        /// <summary>
        /// Builds the base wipe task. For a floor skip (non-zero floorId) it attaches
        /// sectionStarCount to the task; a sweep leaves that value unset.
        /// </summary>
        protected override TaskDungeonWipe GetTaskWipe()
        {
            TaskDungeonWipe o = base.GetTaskWipe();
            if (floorId != 0)
            {
                o.endlessChallengeSectionStar = sectionStarCount;
            }
            return o;
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // The request is cast without a null check, so this hook expects the enter result to
            // carry a GEndlessChallengeDungeonRequest.
            GEndlessChallengeDungeonRequest request = r.request as GEndlessChallengeDungeonRequest;
            Bean<EndlessChallengeMan>.Instance.CachedData.CachedFloorIdForDungeonNet = request.floorId;    //玩法id
            Bean<EndlessChallengeMan>.Instance.CachedData.CachedDungeonIdForDungeonNet = r.dungeon.id;     //关卡id
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            // All state changes after an over are delegated to EndlessChallengeMan.
            Bean<EndlessChallengeMan>.Instance.UpdateDataAfterDungeonOver(r);
        }

        /// <summary>
        /// Doubled drops are classified before base.OnRecvOver, so multipleBonus is filled by the
        /// time the base over handling runs. If the task or its result is not of the expected type,
        /// neither step runs, not even the base handling.
        /// </summary>
        protected override  void OnRecvOver(NetworkTask t)
        {
            TaskDungeonOver task = t as TaskDungeonOver;
            if (task != null)
            {
                TaskDungeonOver.Result r = task.GetResult() as TaskDungeonOver.Result;
                if (r != null)
                {
                    GEndlessChallengeDungeonResponse response = r.response as GEndlessChallengeDungeonResponse;
                    if (response != null)
                    {
                        ClassifyMultipleDropped(response.extraAwards);
                    }
                    base.OnRecvOver(t);
                }
            }
        }        

        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
        {
            GEndlessChallengeDungeonRequest request = r.request as GEndlessChallengeDungeonRequest;
            DataEndlessChallengeRun dataRun = Bean<EndlessChallengeMan>.Instance.CachedData;
            if (request.floorId == 0)      // 扫荡
            {
                // Guarded so the local reset count never goes below zero: a value of 1 becomes 0
                // and stays 0 on a further sweep.
                if (dataRun.remainingResetCount > 0)
                {
                    --dataRun.remainingResetCount;  //重置次数减1
                }

                GEndlessChallengeDungeonResponse response = r.response as GEndlessChallengeDungeonResponse;
                if (response != null)
                {
                    // The current floor comes from challengingFloorId. The buff map, buffs in use
                    // and star totals are replaced wholesale, not merged.
                    Bean<EndlessChallengeMan>.Instance.CurrFloorId = response.challengingFloorId;
                    dataRun.BuffMap = response.buffMap;                                                                                       //buff id,buff等级
                    dataRun.BuffInUseList = response.buffInUseList;                                                                           //已使用buff id
                    Bean<EndlessChallengeMan>.Instance.HighestStarCountCurrRound = response.star;                                            //本轮最高星数
                    Bean<EndlessChallengeMan>.Instance.RemainingStarCount = response.starRemain;                                              //剩余星数
                }

                // The sweep-success callback fires even when the response was not the
                // endless-challenge type, after whatever state could be updated.
                if (Bean<EndlessChallengeMan>.Instance.ActWipeSuccess != null) Bean<EndlessChallengeMan>.Instance.ActWipeSuccess();
            }
            else                           // 跳层
            {
                // Each cost result, then each award in every award list, is passed to ItemMan one
                // by one so the client's holdings reflect the skip.
                for (int i = 0; i < r.costList.Count; ++i)
                {
                    Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(r.costList[i]);
                }

                for (int i = 0; i < r.dungeonOverAwardLists.Count; ++i)
                {
                    for (int j = 0; j < r.dungeonOverAwardLists[i].Count; ++j)
                    {
                        Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(r.dungeonOverAwardLists[i][j]);
                    }
                }

                GEndlessChallengeDungeonResponse response = r.response as GEndlessChallengeDungeonResponse;
                if (response != null)
                {
                    Bean<EndlessChallengeMan>.Instance.UpdateNumericalFloorInfo(dataRun.currFloorId, r.endlessChallengeSectionStar);      //更新关卡星数
                    dataRun.BuffMap = response.buffMap;                                                                                   //buff id,buff等级
                    dataRun.BuffInUseList = response.buffInUseList;                                                                       //已使用buff id
                    Bean<EndlessChallengeMan>.Instance.HighestStarCountCurrRound = response.star;                                        //本轮最高星数
                    Bean<EndlessChallengeMan>.Instance.RemainingStarCount = response.starRemain;                                          //剩余星数
                    dataRun.challengingFloor = response.challengingFloorId;                                                               //挑战中的层id
                    // Unlike the sweep path, the floor-skip callback fires only when the response
                    // has the expected type.
                    if (Bean<EndlessChallengeMan>.Instance.ActFloorSkip != null) Bean<EndlessChallengeMan>.Instance.ActFloorSkip();
                }
            }
        }

        //分类翻倍掉落信息
        private void ClassifyMultipleDropped(Dictionary<int, GCostOrBonusResult> rewards)
        {
            // Clearing first means a null or empty reward map leaves multipleBonus empty rather
            // than still holding the previous battle's drops.
            multipleBonus.Clear();

            if (rewards == null || rewards.Count == 0)
                return;

            // Entries from every value in the map are merged into one list, so the same reward
            // appearing in two results ends up as a single entry.
            Dictionary<int, LANRAREL.Realm.GCostOrBonusResult>.Enumerator itor = rewards.GetEnumerator();
            while (itor.MoveNext())
            {
                GCostOrBonusResult result = itor.Current.Value;
                if (result == null)
                    continue;

                for (int i = 0; result.bonuses != null && i < result.bonuses.Count; ++i)
                {
                    // Non-item bonuses match on type alone, so two bonuses of the same type with
                    // counts 10 and 5 become one entry with count 15.
                    ConfBonus reward = multipleBonus.Find(o => (int)o.bonus_type == result.bonuses[i].type);
                    if (reward == null)
                    {
                        // New bonus entries are created with id 0 because they are identified by
                        // type only.
                        multipleBonus.Add(ItemMan.NewConfBounus((EGoodsType)result.bonuses[i].type, 0, (int)result.bonuses[i].count));
                    }
                    else
                    {
                        reward.bonus_count += (int)result.bonuses[i].count;
                    }
                }

                for (int i = 0; result.bags != null && i < result.bags.Count; ++i)
                {
                    for (int j = 0; result.bags[i].gItems != null && j < result.bags[i].gItems.Count; ++j)      //扫荡时已有背包中的道具不可见
                    {
                        ConfBonus reward = multipleBonus.Find(o => o.bonus_type == EGoodsType.GOODS_ITEM && o.bonus_id == result.bags[i].gItems[j].itemid);
                        // The gained amount is the reported count minus what ItemMan already holds
                        // for that bag type and item id; for example, 12 reported with 9 held
                        // gives 3.
                        int itemCount = result.bags[i].gItems[j].count - Bean<ItemMan>.Instance.GetItemCountWithCfgId((BagType)result.bags[i].type, result.bags[i].gItems[j].itemid);
                        // A negative difference, such as 5 reported with 9 held, becomes 0 so it
                        // cannot lower an already merged count.
                        itemCount = FFMathf.Clamp(itemCount, 0, int.MaxValue);
                        if (reward == null)
                        { 
                            multipleBonus.Add(ItemMan.NewConfBounus(EGoodsType.GOODS_ITEM, result.bags[i].gItems[j].itemid, itemCount));
                        }
                        else
                        {
                            // An item id seen before is summed, so the same item in two bags or
                            // two results adds both differences.
                            reward.bonus_count += itemCount;
                        }
                    }
                }
            }         
        }
        			
    }
}
