/*
 * Tracks the rewards granted when preview-enabled modules unlock, and picks which locked module to
 * preview next. After a login or a debug command, Initialize rebuilds allModules in preview order
 * and places unacquired records into one of three min-heaps: available, waiting on dungeon
 * progress, or waiting on role level. GetNextDataReward later moves records whose conditions now
 * hold into the available heap, using probe parameters that look a set depth past the role's
 * current level and newest dungeon. A claim goes out as a network task, and its reply marks the
 * record acquired and raises AcquiredReward and AvailableCountChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CALTAVIA
{
    public class ModuleUnlockRewardMan : Bean<ModuleUnlockRewardMan>
    {
        /// <summary>
        /// Raised from RecvAcquireReward after the server accepts a claim, carrying the claimed
        /// ordinal and the bonus.
        /// </summary>
        public FFAction<ModuleUnlockRewardAcquisitionEventArgs> AcquiredReward;

        /// <summary>
        /// Raised when GetNextDataReward moves records into availableModules or when a claim reply
        /// removes one; Initialize itself does not raise it.
        /// </summary>
        public FFAction AvailableCountChanged;

        /// <summary>
        /// Built lazily through ProbeParams and reset to null by Clear, so it is sampled again on
        /// first use after each login.
        /// </summary>
        private ModuleUnlockProbeParams probeParams;

        /// <summary>
        /// Every preview-enabled module in preview order; a record's index here is its Ordinal,
        /// which claim replies use to find it again.
        /// </summary>
        private List<DataModuleUnlockReward> allModules;

        /// <summary>
        /// Locked records waiting on dungeon progress, with the lowest finish_dungeon_id on top.
        /// </summary>
        private BinaryMinHeap<DataModuleUnlockReward> dungeonModules;

        /// <summary>
        /// Locked records waiting on role level, with the lowest required level on top.
        /// </summary>
        private BinaryMinHeap<DataModuleUnlockReward> roleLevelModules;

        /// <summary>
        /// Unlocked but unclaimed records, with the lowest preview_priority value on top.
        /// </summary>
        private BinaryMinHeap<DataModuleUnlockReward> availableModules;

        public int AvailableCount
        {
            get
            {
                return availableModules.Count;
            }
        }

        public DataModuleUnlockReward Default
        {
            get
            {
                // Peek is checked for null to detect an empty heap, as elsewhere in this class;
                // the fallbacks are the next locked record, then the first record overall even if
                // it is already acquired, then null.
                if (availableModules.Peek() != null)
                {
                    return availableModules.Peek();
                }
                else
                {
                    var next = GetNextDataReward();
                    if (next != null)
                    {
                        return next;
                    }
                    else if (allModules.Count > 0)
                    {
                        return allModules[0];
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        public DataSystemPreview NextModuleToUnlock //logiicaly only one
        {
            get
            {
                // This call may move newly unlocked records into availableModules, and the count
                // check below then sees them.
                var next = GetNextDataReward();
                if (next != null)
                {
                    // The shared DataSystemPreview instance is reused, so each read overwrites the
                    // Data that earlier callers were handed.
                    DataSystemPreview.Instance.Data = next;
                    return DataSystemPreview.Instance;
                }
                else if(availableModules.Count > 0)
                {
                    // No locked record is left but some are still claimable, so an empty preview
                    // is returned instead of null.
                    return DataSystemPreviewEmpty.Instance;
                }
                else
                {
                    return null;
                }
            }
        }

        public TempList<DataModuleUnlockReward> FullList
        {
            get
            {
                // Returns a TempList from Alloc holding every record in Ordinal order, acquired
                // ones included.
                var tempList = TempList<DataModuleUnlockReward>.Alloc();
                tempList.AddRange(allModules);
                return tempList;
            }
        }

        private ModuleUnlockProbeParams ProbeParams
        {
            get
            {
                // The first access samples the current role level and dungeon; until then
                // UpdateProbeParams ignores level-up and dungeon-exit events.
                if (probeParams == null)
                {
                    SampleProbeParams();
                }
                return probeParams;
            }
        }

        #region Bean

        public override void OnInit()
        {
            base.OnInit();

            // Login and debug replies rebuild all state, logout wipes it, and level-ups and
            // dungeon exits refresh the probe window.
            Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLoginSuccess;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += OnDebugCommandSuccess;
            Bean<UserMan>.Instance.OnUserLogout += OnUserLogout;

            Bean<RoleMan>.Instance.OnRoleLevelUp += OnRoleLevelUp;

            Bean<DungeonMan>.Instance.OnDungeonExit += OnDungeonExit;

            // The comparer singletons fix each heap's order; see the comparer classes below.
            allModules = new List<DataModuleUnlockReward>();
            dungeonModules = new BinaryMinHeap<DataModuleUnlockReward>(Singleton<DungeonModuleComparer>.Instance);
            roleLevelModules = new BinaryMinHeap<DataModuleUnlockReward>(Singleton<RoleLevelModuleComparer>.Instance);
            availableModules = new BinaryMinHeap<DataModuleUnlockReward>(Singleton<ModulePreviewPriorityComparer>.Instance);
        }

        #endregion Bean

        #region public

        /// <summary>
        /// Only sends the request; record changes and events happen later in RecvAcquireReward.
        /// ordinal is the record's index in allModules.
        /// </summary>
        public void AcquireReward(int ordinal, int rewardId)
        {
            CommitAcquireReward(ordinal, rewardId);
        }

        protected virtual void OnAcquiredReward(ModuleUnlockRewardAcquisitionEventArgs e)
        {
            if (AcquiredReward != null)
            {
                AcquiredReward(e);
            }
        }

        protected virtual void OnAvailableCountChanged()
        {
            if (AvailableCountChanged != null)
            {
                AvailableCountChanged();
            }
        }

        #endregion public

        #region override

        private void OnRoleLoginSuccess(NetRoleData income)
        {
            // Clear also empties DataRun's reward data, so SetData must come after it, and
            // Initialize reads acquired flags from that data, so it must come last.
            Clear();

            var dataRun = Singleton<DataRun>.Instance;
            dataRun.moduleUnlockReward.SetData(income.moduleUnlockReward);

            Initialize();
        }

        private void OnDebugCommandSuccess(NetRoleData income)
        {
            // Same rebuild order as login: clear, store the server's reward data, then rebuild.
            Clear();

            var dataRun = Singleton<DataRun>.Instance;
            dataRun.moduleUnlockReward.SetData(income.moduleUnlockReward);

            Initialize();
        }

        private void OnUserLogout()
        {
            Clear();
        }

        private void OnDungeonExit(bool a, bool b)
        {
            // The bool arguments are unused; only the probe window is refreshed.
            UpdateProbeParams();
        }

        private void OnRoleLevelUp(object obj)
        {
            UpdateProbeParams();
        }

        private TaskAcquireModuleUnlockReward CommitAcquireReward(int ordinal, int rewardId)
        {
            return NetCommitTaskTools.CommitTask(new TaskAcquireModuleUnlockReward(ordinal, rewardId), RecvAcquireReward);
        }

        private void RecvAcquireReward(NetworkTask task)
        {
            var taskAcquireReward = NetCommitTaskTools.Recv<TaskAcquireModuleUnlockReward, TaskAcquireModuleUnlockReward.Result>(task);
            // Null when the task was rejected or its result is not of the expected type; nothing
            // is changed in that case.
            if (taskAcquireReward == null)
            {
                return;
            }

            DataModuleUnlockReward data = null;
            // An out-of-range ordinal leaves every record untouched, but the bonus is still synced
            // and both events still fire.
            if (taskAcquireReward.Ordinal >= 0 && taskAcquireReward.Ordinal < allModules.Count)
            {
                data = allModules[taskAcquireReward.Ordinal];
            }

            if (data != null)
            {
                data.Acquired = true;
                // Removing the record from the heap lowers AvailableCount before
                // AvailableCountChanged fires below.
                availableModules.Remove(data);
            }

            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(taskAcquireReward.Bonus);

            OnAcquiredReward(new ModuleUnlockRewardAcquisitionEventArgs { Ordinal = taskAcquireReward.Ordinal, Bonus = taskAcquireReward.Bonus });
            OnAvailableCountChanged();
        }

        #endregion override

        private void Initialize()
        {
            var data = Singleton<DataRun>.Instance.moduleUnlockReward;
            // Records come only from access-control entries with preview_enabled, and their
            // acquired flag comes from the server data stored just before.
            foreach (var item in Config.accesscontrols.Values)
            {
                if (!item.preview_enabled)
                {
                    continue;
                }

                var md = new DataModuleUnlockReward(item);
                md.Acquired = data.HasAcquiredReward(item.system_reward_identity);

                allModules.Add(md);
            }

            // Sorting before numbering makes each Ordinal equal the record's preview-priority
            // position, which is how RecvAcquireReward indexes allModules by the reply's Ordinal.
            allModules.Sort(Singleton<ModulePreviewPriorityComparer>.Instance);
            var num = allModules.Count;
            for (int i = 0; i < num; ++i)
            {
                var md = allModules[i];
                md.Ordinal = i;

                // Acquired records stay only in allModules; locked records whose method is neither
                // DungeonProgress nor RoleLevel also join no heap.
                if (md.Acquired)
                {
                    continue;
                }
                else if (md.Available)
                {
                    availableModules.Insert(md);
                }
                else
                {
                    if (md.Method == DataModuleUnlockReward.UnlockMethod.DungeonProgress)
                    {
                        dungeonModules.Insert(md);
                    }
                    else if (md.Method == DataModuleUnlockReward.UnlockMethod.RoleLevel)
                    {
                        roleLevelModules.Insert(md);
                    }
                }
            }
        }

        private void Clear()
        {
            // Also drops the probe params so the next ProbeParams read samples again, and clears
            // DataRun's reward data, which the login handlers refill right after.
            allModules.Clear();
            dungeonModules.Clear();
            roleLevelModules.Clear();
            availableModules.Clear();
            probeParams = null;

            Singleton<DataRun>.Instance.moduleUnlockReward.Clear();
        }

        private void SampleProbeParams()
        {
            // Created empty so that UpdateProbeParams, which does nothing while probeParams is
            // null, can fill it.
            probeParams = new ModuleUnlockProbeParams();
            UpdateProbeParams();
        }

        private void UpdateProbeParams()
        {
            if (probeParams == null)
            {
                return;
            }

            var rm = Bean<RoleMan>.Instance;
            var curLevel = rm.GetLevel();
            // Recomputed only when the level changes; e.g. level 20 with role_level_probe_depth 5
            // gives ProbeRoleLevel 25.
            if (curLevel != probeParams.CurrentRoleLevel)
            {
                probeParams.CurrentRoleLevel = curLevel;
                probeParams.ProbeRoleLevel = curLevel + Config.moduleunlockrewardconst.role_level_probe_depth;
            }

            var dm = Bean<DungeonMan>.Instance;
            // Only the normal chapter type is used to find the newest dungeon.
            var chapterType = DungeonChaptersType.DUNGEONCHAPTERS_NORMAL;
            var chapterId = dm.GetNewestDungeonChapterId(chapterType);
            var dungeonId = dm.GetNewestDungeonId(chapterId);
            // A newest dungeon id of 0 sets both the current and the probe dungeon ids to 0.
            if (dungeonId == 0)
            {
                probeParams.CurrentDungeonId = 0;
                probeParams.ProbeDungeonId = 0;
            }
            else if (dungeonId != probeParams.CurrentDungeonId)
            {
                probeParams.CurrentDungeonId = dungeonId;
                var probeDepth = Config.moduleunlockrewardconst.dungeon_probe_depth;
                for (int i = 0; i < probeDepth; ++i)
                {
                    // GetNextDungeonId also updates chapterId through its out argument, so the
                    // walk can cross chapters; e.g. depth 3 from 1005 with next ids 1006, 1007,
                    // 1008 gives ProbeDungeonId 1008.
                    dungeonId = dm.GetNextDungeonId(chapterId, dungeonId, out chapterId);
                    if (dungeonId == 0)
                    {
                        // If the dungeons run out before the depth is reached, the probe becomes
                        // int.MaxValue instead of 0.
                        dungeonId = int.MaxValue;
                        break;
                    }
                }
                probeParams.ProbeDungeonId = dungeonId;
            }
        }

        /// <summary>
        /// Returns the locked record to preview next, or null when both locked heaps are empty, and
        /// changes the heaps as a side effect.
        /// </summary>
        public DataModuleUnlockReward GetNextDataReward()
        {
            // 第一步，先将已满足解锁条件的记录迁移出来，放在availableModules
            var optDataDungeon = dungeonModules.Peek();
            var numAvailable = 0;
            // Moves dungeon-heap tops that are already unlocked; because the heap is ordered by
            // finish_dungeon_id, it stops at the first record that is still locked.
            while (optDataDungeon != null && optDataDungeon.Available)
            {
                ++numAvailable;
                availableModules.Insert(optDataDungeon);
                dungeonModules.Extract();
                optDataDungeon = dungeonModules.Peek();
            }
            // A partially unlocked top is rerouted by ConvertUnlockMethodType; an eidolon module
            // ends the loop and stays on top, which holds back the records below it.
            while (optDataDungeon != null && optDataDungeon.IsPartiallyUnlocked(ProbeParams))
            {
                if (optDataDungeon.Conf.module == ModuleName.MODULE_NAME_EIDOLON)
                {
                    break;
                }

                dungeonModules.Extract();

                // Only a RoleLevel result is reinserted; any other result is logged, and the
                // record leaves every heap and stays only in allModules.
                optDataDungeon.ConvertUnlockMethodType(ProbeParams);
                switch (optDataDungeon.Method)
                {
                    case DataModuleUnlockReward.UnlockMethod.RoleLevel:
                        roleLevelModules.Insert(optDataDungeon);
                        break;
                    case DataModuleUnlockReward.UnlockMethod.DungeonProgress:
                        LogMan.Error("dataDungeon wants back: " + optDataDungeon.Name);
                        break;
                    case DataModuleUnlockReward.UnlockMethod.None:
                    default:
                        if (optDataDungeon.Conf.module != ModuleName.MODULE_NAME_EIDOLON)
                        {
                            LogMan.Error("dataDungeon wouldn't settle: " + optDataDungeon.Name);
                        }
                        break;
                }

                optDataDungeon = dungeonModules.Peek();
            }

            var optDataRoleLevel = roleLevelModules.Peek();
            // Runs after the reroute so that records just moved into roleLevelModules are promoted
            // too if they are already unlocked.
            while (optDataRoleLevel != null && optDataRoleLevel.Available)
            {
                ++numAvailable;
                availableModules.Insert(optDataRoleLevel);
                roleLevelModules.Extract();
                optDataRoleLevel = roleLevelModules.Peek();
            }

            // Fires once per call, however many records moved.
            if (numAvailable > 0)
            {
                OnAvailableCountChanged();
            }

            // 第二步，从剩下的堆的堆顶中取优先级最高的
            var count = 0;
            DataModuleUnlockReward data = null;

            // Both locals now hold the heap tops, or null for an empty heap.
            if (optDataDungeon != null)
            {
                ++count;
                data = optDataDungeon;
            }
            if (optDataRoleLevel != null)
            {
                ++count;
                data = optDataRoleLevel;
            }

            if (count == 0)
            {
                return null;
            }
            else if (count == 1)
            {
                return data;
            }
            else
            {
                // When both heaps are non-empty, a top inside the probe window wins over one
                // outside it; if both or neither are inside, preview priority decides, and a tie
                // goes to the role-level record.
                count = 0;
                if (optDataDungeon.IsWithinProbeRange(ProbeParams))
                {
                    ++count;
                    data = optDataDungeon;
                }
                if (optDataRoleLevel.IsWithinProbeRange(ProbeParams))
                {
                    ++count;
                    data = optDataRoleLevel;
                }

                return count == 1 ? data : ((Singleton<ModulePreviewPriorityComparer>.Instance.Compare(optDataDungeon, optDataRoleLevel) < 0) ? optDataDungeon : optDataRoleLevel);
            }
        }

        #region comparers

        /// <summary>
        /// Orders allModules and availableModules: a null record, Conf or unlock_condition sorts
        /// last, then a lower preview_priority comes first.
        /// </summary>
        private class ModulePreviewPriorityComparer : Singleton<ModulePreviewPriorityComparer>, IComparer<DataModuleUnlockReward>
        {
            public int Compare(DataModuleUnlockReward x, DataModuleUnlockReward y)
            {
                var ret = Bean<ModuleUnlockRewardMan>.Instance.Compare(x, y);
                if (ret != 0)
                {
                    return ret;
                }

                return (x.Conf.preview_priority - y.Conf.preview_priority);
            }
        }

        /// <summary>
        /// Orders dungeonModules by finish_dungeon_id, then by preview_priority, after the shared
        /// null checks.
        /// </summary>
        private class DungeonModuleComparer : Singleton<DungeonModuleComparer>, IComparer<DataModuleUnlockReward>
        {
            public int Compare(DataModuleUnlockReward x, DataModuleUnlockReward y)
            {
                var ret = Bean<ModuleUnlockRewardMan>.Instance.Compare(x, y);
                if (ret != 0)
                {
                    return ret;
                }

                ret = x.Conf.unlock_condition.finish_dungeon_id - y.Conf.unlock_condition.finish_dungeon_id;
                if (ret != 0)
                {
                    return ret;
                }

                return (x.Conf.preview_priority - y.Conf.preview_priority);
            }
        }

        /// <summary>
        /// Orders roleLevelModules by required role level, then by preview_priority, after the
        /// shared null checks.
        /// </summary>
        private class RoleLevelModuleComparer : Singleton<RoleLevelModuleComparer>, IComparer<DataModuleUnlockReward>
        {
            public int Compare(DataModuleUnlockReward x, DataModuleUnlockReward y)
            {
                var ret = Bean<ModuleUnlockRewardMan>.Instance.Compare(x, y);
                if (ret != 0)
                {
                    return ret;
                }

                ret = x.Conf.unlock_condition.role_level - y.Conf.unlock_condition.role_level;
                if (ret != 0)
                {
                    return ret;
                }

                return (x.Conf.preview_priority - y.Conf.preview_priority);
            }
        }

        /// <summary>
        /// Null checks shared by the three comparers, which reach it through the Bean instance. A
        /// null record, then a null Conf, then a null unlock_condition gives +1 when on x and -1
        /// when on y, so such items sort after complete ones; 0 lets the caller's own keys decide.
        /// </summary>
        private int Compare(DataModuleUnlockReward x, DataModuleUnlockReward y)
        {
            var ret = 0;
            if (x == null)
            {
                ++ret;
            }

            if (y == null)
            {
                --ret;
            }

            if (ret != 0)
            {
                return ret;
            }

            if (x.Conf == null)
            {
                ++ret;
            }

            if (y.Conf == null)
            {
                --ret;
            }

            if (ret != 0)
            {
                return ret;
            }

            if (x.Conf.unlock_condition == null)
            {
                ++ret;
            }

            if (y.Conf.unlock_condition == null)
            {
                --ret;
            }

            return ret;
        }

        #endregion comparers
    }
}
