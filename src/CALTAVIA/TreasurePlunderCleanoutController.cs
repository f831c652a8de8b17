/*
 * Sweeps the treasure plunder dungeon against one opponent until every wanted fragment has dropped
 * or the run target is reached. Each FetchData asks for one round aimed at the first fragment
 * still needed. CreateCleanoutData sorts that round's classified rewards and removes every
 * fragment it sees from fragmentIds, so the next request targets the next fragment. Once the list
 * is empty, GotFragments and IsCleanoutFinished return true and FetchData sends nothing more.
 */
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TreasurePlunderCleanoutController : CleanoutController
    {
        public override bool IsCleanoutFinished()
        {
            // Finished when no fragment is left to collect or when as many rounds are displayed as
            // RealCount.
            return GotFragments()||displayList.Count >= RealCount;
        }

        public  bool GotFragments()
        {
            // True means nothing is left to collect: the fragment list is null or empty.
            return fragmentIds == null || fragmentIds.Count == 0;
        }

        /// <summary>
        /// 夺宝重建构
        /// </summary>
        /// <param name="fragmentIds">需要进行扫荡的夺宝碎片id</param>
        /// <param name="targetCount">目标层数</param>
        public TreasurePlunderCleanoutController(List<int>fragmentIds,long opponentid, int targetCount)
        {
            this.fragmentIds = fragmentIds;
            this.opponentid = opponentid;
            // targetCount serves both as the again-count and as the run target given to Init.
            cleanoutAgainCount = targetCount;
            Init(targetCount);
        }

        public override int DungeonId
        {
            get
            {
                return Config.treasureplunderconst.dungeon_id;
            }
        }

        public override int LimitCount
        {
            get
            {
                // Taken from DungeonMan's maximum number of times this dungeon's cost can be paid.
                return DungeonMan.GetMaxTimesForDungeonCost(DungeonId);
            }
        }

       

        public override bool CanCleanoutAgain()
        {
           // Another sweep is offered only while fragments remain and the count is below
           // int.MaxValue.
           return cleanoutAgainCount < int.MaxValue && fragmentIds != null &&fragmentIds.Count>0;
        }

        public override int CleanoutAgainCount
        {
            get
            {
                return cleanoutAgainCount;
            }
        }

        protected override void FetchData(int count)
        {
            if (GotFragments()) return;
            // The first remaining fragment becomes the main drop and is sent with the request.
            // count is not used, because each request asks for a single round.
            MainDropId = fragmentIds[0];
            Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.TreasurePlunder, Config.treasureplunderconst.dungeon_id, 
                opponentid, 1, CreateData,MainDropId);
        }

         private void CreateData(TaskDungeonWipe.Result result)
        {
            if (result == null || result.dungeonOverAwardLists == null)
            {
                StopCleanout();
                return;
            }
            //扫荡只返回一层的结果
            if (result.count == 1 && result.dungeonOverAwardLists.Count == 1)
            {
                // A missing cost is allowed and passed on as null.
                GCostOrBonusResult cost = null;
                if (result.costList != null && result.costList.Count > 0)
                    cost = result.costList[0];
                CleanoutData data = CreateCleanoutData(cost, result.dungeonOverAwardLists[0]);
                ProcessCleanoutData(data);
            }
            else
            {
                LogMan.Error("夺宝扫荡返回的数据格式不正确");
                StopCleanout();
            }
        }

        protected override CleanoutData CreateCleanoutData(GCostOrBonusResult cost, List<GCostOrBonusResult> awardList, bool isCritical = false)
        {
            CleanoutData data = new CleanoutData
            {
                awardList = new List<ConfBonus>(),
                moneyList = new List<ConfBonus>(),
                isCritical = isCritical
            };
            // Money here comes from the classified reward dictionary, but the same base rule
            // applies: a positive base is listed on the money line and subtracted from the first
            // money reward. Example: base 200 and a reward of 260 shows 60 more.
            int baseMoneyCache = DungeonId != 0 ? DungeonMan.GetDungeonBaseMoney(DungeonId) : 0;
            if (baseMoneyCache > 0)
            {
                data.moneyList.Add(new ConfBonus { bonus_type = EGoodsType.GOODS_MONEY, bonus_count = baseMoneyCache });
            }
            else
            {
                baseMoneyCache = 0; //可能有小于0的值，要求置0
            }
            if (cost != null)
            {
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost);
            }


            //获取掷骰等信息
            Bean<DungeonMan>.Instance.ClassifyDungeonReward(awardList);
            // preDungeonRewardDic is read right after ClassifyDungeonReward runs on the award
            // list, and LoseReturn entries are skipped.
            var res = Bean<DungeonMan>.Instance.Data.preDungeonRewardDic.GetEnumerator();
            while (res.MoveNext())
            {
                if (res.Current.Key == DungeonFinishAwardType.LoseReturn)
                    continue;
                var bonusArray = res.Current.Value;

                if (res.Current.Key == DungeonFinishAwardType.ProbableDrop && bonusArray.Count > 0)
                {
                    // Created only when the probable category has entries, so probableDropList
                    // stays null otherwise.
                    data.probableDropList = new List<ConfBonus>();
                }

                for (int j = 0; j < bonusArray.Count; ++j)
                {
                    var bonus = bonusArray[j];
                    // Removal matches by bonus id alone. Shrinking fragmentIds is what moves the
                    // next FetchData on to the next fragment and finally ends the sweep.
                    if (fragmentIds.Contains(bonus.bonus_id))
                    {
                        fragmentIds.Remove(bonus.bonus_id);
                    }
                    // The main drop is counted here and added to no other list, and probable drops
                    // also bypass the stamina and money rules.
                    if (MainDropId != 0 && bonus.bonus_id == MainDropId)
                    {
                        data.mainDropId = MainDropId;
                        data.mainDropCount += bonus.bonus_count;
                    }
                    else if (res.Current.Key == DungeonFinishAwardType.ProbableDrop)
                    {
                        data.probableDropList.Add(bonus);
                    }
                    else
                    {
                        // 忽略体力或精力
                        if (bonus.bonus_type == EGoodsType.GOODS_STAMINA || bonus.bonus_type == EGoodsType.GOODS_SPIRIT) continue;
                        if (bonus.bonus_type == EGoodsType.GOODS_MONEY)
                        {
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
                            data.moneyList.Add(bonus);
                        }
                        else
                        {
                            data.awardList.Add(bonus);
                        }
                    }
                }
            }
            // A base still above zero means no money reward came through in any category.
            if (baseMoneyCache > 0)
            {
                LogMan.Warning("扫荡预计得到的金币实际没有得到");
            }
            return data;
        }

        private List<int>fragmentIds;
        private long opponentid;
        private int cleanoutAgainCount;
    }
}
