/*
 * Client-side manager for the treasure-fragment plunder feature. It reads fragment counts and
 * opponent caches from the shared DataRun.plunders object and answers UI questions from that data
 * and the Config tables: the red-dot hint, composable treasures, plunder odds, cost and opponent
 * lists. Compose, opponent-match and record requests go out through NetworkMan as tasks with a
 * Recv* callback attached by OnFinish; the callback writes the server result back into data or
 * ItemMan and most then raise one of the public FFAction events. OnInit must run before anything
 * else, because it binds data and hooks the background loss notification and the logout handler
 * that clears data.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Bean&lt;T&gt; singleton; like the other managers here it is reached as
    /// Bean&lt;TreasurePlunderMan&gt;.Instance.
    /// </summary>
    public class TreasurePlunderMan : Bean<TreasurePlunderMan>
    {
        // 夺宝碎片监听
        public FFAction OnTreasureComposeSuccess;

        // 夺宝碎片快速监听
        public FFAction
            <List<ConfBonus>> OnTreasureQuickComposeSuccess;

        // 夺宝碎片被夺走监听
        public FFAction OnFragmentBePlundered;
        // 夺宝碎片数据
        DataTreasurePlunderRun data;

        // 1 初始化
        public override void OnInit()
        {
            base.OnInit();
            // data is the shared DataRun object, not a copy, so the fragment dictionary, opponents
            // and records written here are the same ones other readers see.
            data = Singleton<DataRun>.Instance.plunders;
            // 收到别人夺取记录
            // 加后台通知任务，已有则不会重新添加
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskTreasurePlunderNotify>.CreateInstance());
            BGTaskTreasurePlunderNotify task = BackgroundSingletonTask<
                BGTaskTreasurePlunderNotify
            >.Instance;
            // Delegate.Combine appends RecvPlunderNotify, so handlers already on OnNewMailRecv
            // stay subscribed; each push of a lost-fragment notice then reaches this manager.
            task.OnNewMailRecv = (Action<PlunderTreasureLoseNotify>)
                                 Delegate.Combine(
                                     task.OnNewMailRecv,
                                     new Action<PlunderTreasureLoseNotify>(RecvPlunderNotify)
                                 );

            UserMan um = Bean<UserMan>.Instance;
            // Hooks logout so the plunder cache is emptied before another role can log in and see
            // it.
            um.OnUserLogout = (FFAction)
                              Delegate.Combine(
                                  um.OnUserLogout,
                                  new FFAction(RecvRoleLogout)
                              );
        }

        // ==========================================================================
        // 其他接口

        // 特产品夺宝角色登出回调
        public void RecvRoleLogout()
        {
            // Clears fragment, opponent and record state in the shared data object, so the next
            // opponent request goes back to the server.
            data.Clear();
        }

        // 显示关闭按钮上的小红点提示
        public bool ShowHint {
            get
            {
                // HasCanbeComposedTreasure refreshes data.fragmentDict first, so reading this hint
                // also rebuilds the fragment dictionary.
                return HasCanbeComposedTreasure() || HasPlunderRecord();
            }
        }

        // 获取碎片夺宝概率文本描述
        public string GetProbabilityLocale(int probability)
        {
            // Locale bands are matched in array order, so the config is expected in ascending
            // max_probability_multiply_100.
            ConfTreasurePlunderLocale[] locales = Config.treasureplunderconst.locales;

            if (locales == null || locales.Length == 0)
            {
                LogMan.Warning("ConfTreasurePlunderLocale is null");
                return string.Empty;
            }

            foreach (ConfTreasurePlunderLocale item in locales)
            {
                // First band whose upper bound reaches the value wins; with bounds 3000, 6000 and
                // 10000, a probability of 4500 picks the second band's text.
                if (probability <= item.max_probability_multiply_100)
                {
                    return Locale.L(item.locale_key);
                }
            }

            // A probability above every band's bound falls back to the last band's text.
            return Locale.L(locales[locales.Length - 1].locale_key);
        }

        // 夺宝对手符合一屠配置规则
        public bool IsCleanoutPlayerPermitted(DataPlunderOpponentItem role)
        {
            // 人物等级需形成压制
            if (Bean<RoleMan>.Instance.GetLevel() >= Config.treasureplunderconst.plunder_player_cleanout.level)
            {
                // 战力比配置值小
                if (role.info.fightPower * 100 < Bean<HeroMan>.Instance.GetTotalFightPower()
                                             * Config.treasureplunderconst.cleanout_player_fight_power_ratio_multiply_100)
                {
                    // Both conditions must hold: the player's level reaches
                    // plunder_player_cleanout.level and the opponent is weaker by the ratio. With
                    // ratio 80 and own power 10000 the limit is 800000; an opponent of 7000 gives
                    // 700000 and passes, 8000 gives 800000 and fails.
                    return true;
                }
            }

            return false;
        }

        // 1屠特权判断
        public bool IsCleanoutMultiplePermitted()
        {
            // Multi-run cleanout depends only on the VIP privilege TREASURE_PLUNDER_CLEANOUT_XN.
            return Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.TREASURE_PLUNDER_CLEANOUT_XN, false);
        }

        // 获取夺宝概率
        public int GetPlunderProbability(ConfItemTreasureFragment fragment, long fightpower, PlunderType type)
        {
            // With no probability table at all the odds are 0 and a warning is logged.
            if (Config.plunderprobabilities == null
                || Config.plunderprobabilities.Length == 0)
            {
                LogMan.Warning("ConfTreasurePlunderProbability is null");
                return 0;
            }

            // Scaling the opponent's power by 100 lets it be compared with the band limits times
            // own power without division: the band matches when min*self < opp*100 <= max*self.
            long oppFightPower = fightpower * 100;
            long selfFightPower = Bean<HeroMan>.Instance.GetTotalFightPower();
            foreach (ConfTreasurePlunderProbability item in Config.plunderprobabilities)
            {
                // Only the first entry with the fragment's quality and the plunder type is used;
                // the search does not continue past it.
                if (item.quality == fragment.quality && item.type == type)
                {
                    if (item.probabilities == null
                        || item.probabilities.Length == 0)
                    {
                        LogMan.Warning("probabilities is null");
                        return 0;
                    }

                    foreach (ConfTreasurePlunderProbability.Probability pro in item.probabilities)
                    {
                        // Example: own power 10000, opponent 12000 gives 1200000; a band of min
                        // 100 and max 150 covers (1000000, 1500000], so its probability is
                        // returned.
                        if (oppFightPower > pro.fight_power_min_multiply_100 * selfFightPower
                            && oppFightPower <= pro.fight_power_max_multiply_100 * selfFightPower)
                        {
                            return pro.probability_multiply_100;
                        }
                    }

                    // An opponent outside every band of the matching entry gets the last band's
                    // probability.
                    return item.probabilities[item.probabilities.Length - 1].probability_multiply_100;
                }
            }

            // No entry matches this quality and type, so the odds are 0.
            LogMan.Warning("没有合适的概率可选");
            return 0;
        }

        // 获取夺宝消耗(仅获得签到奖励货币)
        public ConfCost GetTreasurePlunderCost()
        {
            // The cost comes from the plunder dungeon's config; null is returned when the dungeon
            // or its cost list is missing or empty.
            ConfDungeon confDungeon = Config.Get<ConfDungeon>(Config.treasureplunderconst.dungeon_id);
            if (confDungeon == null
                || confDungeon.dungeonCosts == null
                || confDungeon.dungeonCosts.Length == 0)
            {
                return null;
            }

            // Only the first cost entry is used.
            return confDungeon.dungeonCosts[0];
        }

        // 获取随机机器人等级
        public int GetRobotRandomLevel()
        {
            // 等级
            int roleLevel = Bean<RoleMan>.Instance.GetLevel() + Rand.RandomInt(-5, 3);
            // The level is offset by Rand.RandomInt(-5, 3) and clamped to [1, max_level]; at level
            // 3 with an offset of -5 the result -2 becomes 1.
            return MathUtil.Clamp(roleLevel, 1, Config.roleconst.max_level);
        }

        // 获取当前宝物对应碎片合成列表
        public List<ConfItemTreasureFragment> GetTreasureFragments()
        {
            // Works on data.TargetTreasure; with no target treasure chosen it returns null rather
            // than an empty list.
            if (data.TargetTreasure == null)
            {
                return null;
            }

            List<ConfItemTreasureFragment> fragments = new List<ConfItemTreasureFragment>();

            for (int i = 0; i < data.TargetTreasure.compose_fragments.Length; ++i)
            {
                ConfItemTreasureFragment fragment =
                    Config.Get<ConfItemTreasureFragment>(data.TargetTreasure.compose_fragments[i]);
                // Fragment ids with no config entry are left out, so the list can be shorter than
                // compose_fragments.
                if (null != fragment)
                {
                    fragments.Add(fragment);
                }
            }

            return fragments;
        }

        // 获取该宝物未拥有的碎片ID列表
        public List<int> GetPlunderFragemtIds(ConfItemTreasure treasure)
        {
            // Fragments the player lacks are the ones worth plundering; this list is what
            // CommitPlunderOpponents sends to the server.
            if (treasure == null)
            {
                return null;
            }

            List<int> fragmentIds = new List<int>();
            for (int i = 0; i < treasure.compose_fragments.Length; i++)
            {
                ConfItemTreasureFragment fragment = Config.Get<ConfItemTreasureFragment>(treasure.compose_fragments[i]);
                if (fragment == null)
                {
                    continue;
                }

                // A fragment counts as missing whether it has no dictionary entry or an entry with
                // count 0.
                if (!data.fragmentDict.ContainsKey(fragment.id) || data.fragmentDict[fragment.id].count == 0)
                    fragmentIds.Add(fragment.id);
            }

            return fragmentIds;
        }

        /// <summary>
        /// 获取该宝物未拥有的碎片ID列表
        /// </summary>
        /// <returns></returns>
        public List<int> GetPlunderFragemtIds()
        {
            // Same rule as the overload above, but applied to data.TargetTreasure.
            if (data.TargetTreasure == null)
            {
                return null;
            }

            List<int> fragmentIds = new List<int>();
            for (int i = 0; i < data.TargetTreasure.compose_fragments.Length; i++)
            {
                ConfItemTreasureFragment fragment =
                    Config.Get<ConfItemTreasureFragment>(data.TargetTreasure.compose_fragments[i]);
                if (fragment == null)
                {
                    continue;
                }

                if (!data.fragmentDict.ContainsKey(fragment.id) || data.fragmentDict[fragment.id].count == 0)
                    fragmentIds.Add(fragment.id);
            }

            return fragmentIds;
        }

        // 获取碎片剩余数量
        public int GetFragmentCount(ConfItemTreasureFragment fragment)
        {
            // A null fragment or one absent from the dictionary reads as 0, so callers can pass
            // Config.Get results without checking them.
            if (fragment == null || !data.fragmentDict.ContainsKey(fragment.id))
            {
                return 0;
            }

            return data.fragmentDict[fragment.id].count;
        }

        // 判断是否有合成宝物，用于显示提示
        public bool HasCanbeComposedTreasure()
        {
            // Refresh first so the counts read below reflect the current inventory.
            data.RefreshFragmentDictionary();
            var fragmentList = data.fragmentDict;
            foreach (KeyValuePair<int, DataItemTreasureFragment> item in fragmentList)
            {
                DataItemTreasureFragment dataFragment = item.Value;
                if (dataFragment != null)
                {
                    // Each held fragment leads to its target treasure; the scan stops at the first
                    // treasure that has every fragment.
                    ConfItemTreasureFragment fragment = dataFragment.Conf as ConfItemTreasureFragment;
                    if (fragment != null)
                    {
                        ConfItemTreasure treasure = Config.Get<ConfItemTreasure>(fragment.target_treasure_id);
                        if (treasure != null && CanComposeTreasure(treasure))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        // 判断是否可以合成指定宝物
        public bool CanComposeTreasure(ConfItemTreasure treasure)
        {
            if (treasure == null)
            {
                return false;
            }

            // Every listed fragment needs a count of at least 1; an id with no config gives
            // GetFragmentCount(null) = 0 and therefore false.
            for (int i = 0; i < treasure.compose_fragments.Length; i++)
            {
                ConfItemTreasureFragment fragment =
                    Config.Get<ConfItemTreasureFragment>(treasure.compose_fragments[i]);

                if (GetFragmentCount(fragment) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        // 获得指定宝物可以合成的数量
        public int GetCanComposeCount(ConfItemTreasure treasure)
        {
            if (treasure == null)
            {
                return 0;
            }

            // The composable count is the smallest count among the listed fragments; counts 3, 1
            // and 2 give 1.
            int count = Int32.MaxValue;

            for (int i = 0; i < treasure.compose_fragments.Length; i++)
            {
                ConfItemTreasureFragment fragment =
                    Config.Get<ConfItemTreasureFragment>(treasure.compose_fragments[i]);

                if (GetFragmentCount(fragment) < count)
                {
                    count = GetFragmentCount(fragment);
                }
            }

            return count;
        }

        // 获取可以合成的宝物列表
        public TempList<int> GetAllCanComposeTreasure()
        {
            // Built from the treasures data.GetTreasuresCanBePlundered(false) returns, allocated
            // from TempList like GetPlunderOpponents' result.
            TempList<int> canTreasures = TempList<int>.Alloc();
            var treasuresCanBePlunderedList = data.GetTreasuresCanBePlundered(false);
            for (int i = 0; i < treasuresCanBePlunderedList.Count; i++)
            {
                var treasure = treasuresCanBePlunderedList[i];
                var num = GetCanComposeCount(treasure);
                if (num == 0)
                {
                    return canTreasures;
                }

                // A treasure id is added once per copy that can be composed, so a treasure
                // composable twice appears twice.
                for (int j = 0; j < num; j++)
                {
                    canTreasures.Add(treasure.id);
                }
            }

            return canTreasures;
        }

        // 合成宝物任务
        public void CommitComposeTreasure(int treasureId)
        {
            // Result handling is in RecvTreasureComposeRe, attached before the commit.
            TaskTreasureCompose task = new TaskTreasureCompose(treasureId);
            task.OnFinish(RecvTreasureComposeRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvTreasureComposeRe(NetworkTask t)
        {
            // Rejected tasks or a missing result change nothing and raise no event.
            TaskTreasureCompose task = t as TaskTreasureCompose;
            if (task != null && task.IsAccpeted)
            {
                var re = task.GetResult() as TaskTreasureCompose.Result;
                if (re != null)
                {
                    // 合成宝物成功
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(re.result);
                    // A single compose always adds 1 to the local treasure-compose objective.
                    Bean<TaskMan>
                        .Instance.RefreshOrUpdateTaskFinishValue(
                            ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_COMPOSE,
                            0,
                            1
                        );

                    if (OnTreasureComposeSuccess != null)
                    {
                        OnTreasureComposeSuccess();
                    }
                }
            }
        }

        // 快速合成宝物任务
        public void CommitQuickComposeTreasure(int count, Dictionary<int, int> treasure_list)
        {
            // treasure_list is passed to the task as given, together with count; the reply goes to
            // RecvTreasureQuickComposeRe.
            TaskTreasureQuickCompose task = new TaskTreasureQuickCompose(count, treasure_list);
            task.OnFinish(RecvTreasureQuickComposeRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvTreasureQuickComposeRe(NetworkTask t)
        {
            TaskTreasureQuickCompose task = t as TaskTreasureQuickCompose;
            if (task != null && task.IsAccpeted)
            {
                var re = task.GetResult() as TaskTreasureQuickCompose.Result;
                if (re != null)
                {
                    // 合成宝物成功
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(re.result);
                    List<ConfBonus> changedBonus = Bean<TrackerMan>.Instance.GetChangedBonuses();
                    Bean<TrackerMan>.Instance.StopTrack();

                    // The objective grows by the server-reported re.count, not by the requested
                    // count.
                    Bean<TaskMan>
                        .Instance.RefreshOrUpdateTaskFinishValue(
                            ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_COMPOSE,
                            0,
                            re.count
                        );

                    if (OnTreasureQuickComposeSuccess != null)
                    {
                        OnTreasureQuickComposeSuccess(changedBonus);
                    }
                }
            }
        }

        // 根据碎片获取对手列表
        // dataPlunderOpponentItems:         临时列表，需释放
        public TempList<DataPlunderOpponentItem> GetPlunderOpponents(ConfItemTreasureFragment fragment)
        {
            // Always returns a list, empty when no opponents are cached for this fragment; see
            // RequestPlunderOpponents for filling the cache.
            TempList<DataPlunderOpponentItem> tempList = TempList<DataPlunderOpponentItem>.Alloc();
            if (data.HasOpponent(fragment) == false)
            {
                return tempList;
            }

            int index = 0;
            // Up to 2 real players are taken; index counts only those actually added.
            for (int i = 0; i < 2; i++)
            {
                var role = data.GetOpponentRole(fragment);

                if (role == null)
                {
                    continue;
                }

                tempList.Add(role);
                index++;
            }

            // Robots fill the remaining slots up to 6 in total, so one real player leaves 5 robot
            // draws; a null robot leaves its slot empty and the list shorter.
            for (int i = index; i < 6; i++)
            {
                var robot = data.GetOpponentRobot();
                if (robot != null)
                    tempList.Add(robot);
            }

            return tempList;
        }

        // 请求对手列表
        // 根据碎片获取对手列表
        public void RequestPlunderOpponents(
            ConfItemTreasureFragment fragment,
            Action onFinish
        )
        {
            // Cached opponents for this fragment make the callback run at once with no request.
            if (data.HasOpponent(fragment))
            {
                if (onFinish != null)
                    onFinish();
            }
            else
            {
                // Opponents are requested for the fragment's whole target treasure, not for the
                // single fragment.
                var t = Config.Get<ConfItemTreasure>(fragment.target_treasure_id);
                CommitPlunderOpponents(t, onFinish);
            }
        }

        void CommitPlunderOpponents(
            ConfItemTreasure treasure,
            Action onFinish
        )
        {
            // With no treasure config nothing is sent and onFinish is not called.
            if (treasure == null)
            {
                return;
            }

            List<int> fragmentIds = GetPlunderFragemtIds(treasure);
            // The third argument asks the server for robots only when none are cached yet.
            TaskPlunderMatchOpponent task = new TaskPlunderMatchOpponent(
                treasure,
                fragmentIds,
                !data.HasRobotReady()
            );
            // onFinish runs after the result is stored, whether the task was accepted or not.
            task.OnFinish(t =>
            {
                RecvPlunderOpponents(t);
                if (onFinish != null)
                    onFinish();
            });

            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvPlunderOpponents(NetworkTask t)
        {
            TaskPlunderMatchOpponent task = t as TaskPlunderMatchOpponent;
            if (task != null && task.IsAccpeted)
            {
                var re = task.GetResult() as TaskPlunderMatchOpponent.Result;
                if (re != null)
                {
                    // Robots are replaced only when the server says it sent them and the list is
                    // non-empty, so cached robots survive other replies.
                    if (re.receive_robots)
                    {
                        if (re.robots != null && re.robots.Count > 0)
                        {
                            data.SetRobots(re.robots);
                        }
                    }

                    if (re.roles != null)
                    {
                        data.SetRoles(re.roles);
                    }

                    if (re.plundered_battle_records != null)
                    {
                        data.SetRecords(re.plundered_battle_records);
                    }

                    // Remembers that this treasure has been requested, adding each id once.
                    if (data.requestedTreasures != null
                        && task.treasure != null
                        && !data.requestedTreasures.Contains(task.treasure.id))
                    {
                        data.requestedTreasures.Add(task.treasure.id);
                    }
                }
            }
        }

        // ==========================================================================
        // 玩家碎片被夺走相关接口

        // 判断是否有夺取记录
        public bool HasPlunderRecord()
        {
            // The hint needs both stored records and the HasNewRecord flag on data.
            return data.plunderedRecords != null
                   && data.plunderedRecords.Count > 0
                   && data.HasNewRecord;
        }

        // 获取夺取记录列表
        public void CommitPlunderRecords()
        {
            TaskPlunderRecords task = new TaskPlunderRecords();
            task.OnFinish(RecvPlunderRecords);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RecvPlunderRecords(NetworkTask t)
        {
            TaskPlunderRecords task = t as TaskPlunderRecords;
            if (task != null && task.IsAccpeted)
            {
                var re = task.GetResult() as TaskPlunderRecords.Result;
                // An empty or missing record list changes nothing and raises no event.
                if (re != null
                    && re.plundered_battle_records != null
                    && re.plundered_battle_records.Count > 0)
                {
                    data.SetRecords(re.plundered_battle_records);
                    if (OnFragmentBePlundered != null)
                        OnFragmentBePlundered();
                }
            }
        }

        void RecvPlunderNotify(PlunderTreasureLoseNotify notify)
        {
            // Pushed loss notices arrive here through the background task hooked in OnInit.
            if (notify == null)
            {
                return;
            }

            // 收到夺取通知
            if (notify.lose_treasures != null)
            {
                for (int i = 0; i < notify.lose_treasures.Count; i++)
                {
                    // Each lost item result is applied to the inventory one at a time.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(notify.lose_treasures[i]);
                }
            }

            // Records are appended to the stored ones, unlike RecvPlunderRecords, which sets them.
            if (data != null && notify.plunder_lose_record != null)
            {
                data.AddRecords(notify.plunder_lose_record);
            }

            // Fires even when the notice carried no items or records.
            if (OnFragmentBePlundered != null)
                OnFragmentBePlundered();
        }
    }
}
