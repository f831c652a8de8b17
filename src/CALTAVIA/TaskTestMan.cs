/*
 * Provides console-driven task testing and configuration checks for the task system. One half lets
 * a console inject a single sub-cycle task, or a run of sub-cycle tasks taken from a cycle-task
 * config, as accepted DataTaskItem objects that GetAcceptedTaskItem then hands out by task id. The
 * reset methods call BroadCastChangeEvent on TaskMan when they succeed, the clear methods always
 * call it, and a role login drops both injected items. SimulateCommitTaskFinish moves the run
 * forward by rebuilding it one entry later. The other half walks every ConfTask and cross-checks
 * NPC references, NPC placement in stages, trigger types and finish-condition types. Each check
 * shows a one-line verdict through VirtualUIMan and writes details through LogMan; the NPC
 * dictionaries and the units buffer are fields shared by these checks.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CALTAVIA;

namespace CALTAVIA
{
    /// <summary>
    /// A singleton-style manager, reached the same way this class itself reaches UserMan and
    /// TaskMan through Bean&lt;T&gt;.Instance; all state below lives for the life of that one
    /// instance.
    /// </summary>
    public class TaskTestMan : Bean<TaskTestMan>
    {
        /// <summary>
        /// Id of the single injected sub-cycle task, kept in step with consoleSubCycleTask; zero
        /// means nothing is injected.
        /// </summary>
        private int consoleSubCycleTaskId;
        /// <summary>
        /// The single injected sub-cycle task, returned by GetAcceptedTaskItem when its TaskId
        /// matches. It is replaced by OnRefreshGoingMultiStepTask and nulled by the clear method
        /// and on login.
        /// </summary>
        public DataTaskItem consoleSubCycleTask;
        /// <summary>
        /// Only the head of the injected run is built as a DataTaskItem; the remaining ids wait in
        /// consoleSubCycleTaskIds until a rebuild moves the start forward.
        /// </summary>
        public DataTaskItem consoleSubCycleListFirstTask;

        // 循环任务池子相关
        private int consoleSubCycleListCycleTaskId;

        /// <summary>
        /// Sub-cycle task ids copied from the cycle-task config, from the chosen start entry to the
        /// end of its list. Login swaps in a fresh list rather than clearing this one.
        /// </summary>
        private List<int> consoleSubCycleTaskIds = new List<int>();

        // 当前任务列表处在的任务位置
        private int consoleSubCycleListNowIndex;

        // 任务列表配置中任务个数大小
        private int consoleSubCycleListMaxIndex;
        /// <summary>
        /// NPC id to the taskIds list read from that NPC's TalkingNPCTemplate. An NPC is loaded
        /// here only the first time a task references it, and this dictionary is never cleared, so
        /// later runs reuse the lists loaded by the first run.
        /// </summary>
        private Dictionary<int, List<int>> nowTalkingNPCRelatedTasks = new Dictionary<int, List<int>>();
        /// <summary>
        /// NPC id to the ids of tasks that reference the NPC but are absent from its template list.
        /// It is the only NPC dictionary cleared at the start of each check.
        /// </summary>
        private Dictionary<int, List<int>> wrongTalkingNPCRelatedTasks = new Dictionary<int, List<int>>();
        /// <summary>
        /// NPC id to every task id whose config references that NPC, without duplicates. Like
        /// nowTalkingNPCRelatedTasks it is never cleared, so a repeat run adds to the earlier
        /// records.
        /// </summary>
        private Dictionary<int, List<int>> rightTalkingNPCRelatedTasks = new Dictionary<int, List<int>>();
        /// <summary>
        /// Result buffer for GetNPCsByNPCID; each call clears and refills it, so callers must read
        /// it before the next call.
        /// </summary>
        List<Metadata.StageUnitMetadata> units = new List<Metadata.StageUnitMetadata>();

        /// <summary>
        /// Trigger type to the number of trigger entries of that type across the checked tasks,
        /// with duplicates inside one task counted too.
        /// </summary>
        Dictionary<TaskTriggerType, int> triggerTypeNums = new Dictionary<TaskTriggerType, int>();
        /// <summary>
        /// Scratch list of trigger types already seen in the task currently being checked, used to
        /// spot repeats inside that one task.
        /// </summary>
        List<TaskTriggerType> tempTriggerTypes = new List<TaskTriggerType>();
        /// <summary>
        /// Finish-condition type to the number of condition entries of that type, filled the same
        /// way as triggerTypeNums.
        /// </summary>
        Dictionary<ObjectiveConditionType, int> objectConditionTypeNums = new Dictionary<ObjectiveConditionType, int>();
        /// <summary>
        /// Per-task scratch list for repeated finish-condition types, cleared before each task.
        /// </summary>
        List<ObjectiveConditionType> tempObjectConditionTypes = new List<ObjectiveConditionType>();
        // 强行加上去的测试用
        public bool YanSongTaskTest { get; set; }


        /// <summary>
        /// Hooks role login so that console-injected tasks from a previous role do not carry over.
        /// </summary>
        public override void OnInit()
        {
            var userMan = Bean<UserMan>.Instance;
            userMan.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
        }


        /// <summary>
        /// Drops the single injected task and the whole injected run. The run's cycle-task id,
        /// current index and max index are left as they were.
        /// </summary>
        void RecvRoleBasicLoginSuccess(NetRoleData income)
        {
            consoleSubCycleTaskId = 0;
            consoleSubCycleTask = null;

            consoleSubCycleTaskIds = new List<int>();
            consoleSubCycleListFirstTask = null;
        }


        /// <summary>
        /// Checks the single injected task before the run's head, so if both carry the same id the
        /// single one wins. Any other id, or no injected items, gives null.
        /// </summary>
        public DataTaskItem GetAcceptedTaskItem(int taskId)
        {
            // 子任务
            if (consoleSubCycleTask != null && consoleSubCycleTask.TaskId == taskId)
                return consoleSubCycleTask;

            // 子任务列表
            if (consoleSubCycleListFirstTask != null && consoleSubCycleListFirstTask.TaskId == taskId)
                return consoleSubCycleListFirstTask;
            return null;
        }


        /// <summary>
        /// Replaces whichever injected slot matches the item's console show type; a null item or
        /// any other show type changes nothing. No change event is raised here.
        /// </summary>
        public void OnRefreshGoingMultiStepTask(DataTaskItem dataItem)
        {
            if (dataItem != null)
            {
                if (dataItem.consoleShowType == TaskConsoleShow.TASK_CONSOLE_SHOW_SUB_CYCLE)
                    consoleSubCycleTask = dataItem;
                else if (dataItem.consoleShowType == TaskConsoleShow.TASK_CONSOLE_SHOW_CYCLE_ALL)
                    consoleSubCycleListFirstTask = dataItem;
            }
        }


        /// <summary>
        /// 模拟完成任务
        /// </summary>
        public void SimulateCommitTaskFinish(DataTaskItem dataItem)
        {
            // A null item or an item with another show type does nothing.
            if (dataItem != null)
            {
                if (dataItem.consoleShowType == TaskConsoleShow.TASK_CONSOLE_SHOW_SUB_CYCLE)
                {
                    Singleton<VirtualUIMan>.Instance.ShowMessage("子任务完成");
                    // Finishing the single injected task simply removes it from the panel.
                    ConsoleClearSubCycleTaskId();
                }
                else if (dataItem.consoleShowType == TaskConsoleShow.TASK_CONSOLE_SHOW_CYCLE_ALL)
                {
                    Singleton<VirtualUIMan>.Instance.ShowMessage("子任务完成");
                    // Rebuilds the run one entry later without the nothing-to-test warning. A
                    // reset with index 0 or 1 leaves the current index at 1, so the first finish
                    // passes 2 and the run then starts at the second config entry; once the index
                    // passes the entry count the run is left empty.
                    ConsoleResetSubCycleTaskIdList(consoleSubCycleListCycleTaskId, consoleSubCycleListNowIndex + 1, true);
                }
            }
        }


        /// <summary>
        /// 强行把一个子任务显示到任务面板, 既是一个任务ID, 不进入环任务系统
        /// </summary>
        public void ConsoleResetSubCycleTaskId(int subCycleTaskId)
        {
            // The old task is dropped before validation, so an invalid id leaves nothing injected,
            // and that error path returns without raising a change event.
            consoleSubCycleTaskId = 0;
            consoleSubCycleTask = null;
            ConfTask confSubCycleTask = Config.Get<ConfTask>(subCycleTaskId, false);
            // Only a task config whose task_type is TASK_TYPE_SUB_CYCLE is accepted; a missing
            // config is treated the same way.
            if (confSubCycleTask == null || confSubCycleTask.task_type != TaskType.TASK_TYPE_SUB_CYCLE)
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage("请输入有效的师门子任务Id");
                return;
            }
            else
            {
                consoleSubCycleTaskId = subCycleTaskId;
                // Built directly in the accepted state and flagged for console display, so the
                // panel shows it without going through the normal accept flow.
                consoleSubCycleTask = new DataTaskItem(subCycleTaskId, TaskStatus.TASK_HAS_ACCEPTED, false);
                if (consoleSubCycleTask != null)
                {
                    consoleSubCycleTask.consoleShow = true;
                    consoleSubCycleTask.consoleShowType = TaskConsoleShow.TASK_CONSOLE_SHOW_SUB_CYCLE;
                }

                // Listeners of TaskMan's change event refresh here, which is how the injected task
                // reaches the panel.
                Bean<TaskMan>.Instance.BroadCastChangeEvent();
            }
        }


        /// <summary>
        /// Removes the single injected task and raises the change event even when nothing was
        /// injected.
        /// </summary>
        public void ConsoleClearSubCycleTaskId()
        {
            consoleSubCycleTaskId = 0;
            consoleSubCycleTask = null;

            Bean<TaskMan>.Instance.BroadCastChangeEvent();
        }


        /// <summary>
        /// Index is 1-based from the caller's side: the run starts at config entry max(index, 1) -
        /// 1, so 0 and 1 both start at the first entry. notWarn hides only the nothing-to-test
        /// message, not the invalid-config error.
        /// </summary>
        public void ConsoleResetSubCycleTaskIdList(int cycleTaskId, int index, bool notWarn = false)
        {
            // All run state is reset first, and the cycle-task id is stored even if the config
            // turns out to be missing, so SimulateCommitTaskFinish later rebuilds from this id.
            consoleSubCycleTaskIds.Clear();
            consoleSubCycleListFirstTask = null;
            consoleSubCycleListNowIndex = -1;
            consoleSubCycleListCycleTaskId = cycleTaskId;

            // On a missing cycle-task config the run stays empty and no change event is raised.
            ConfCycleTask confCycleTask = Config.Get<ConfCycleTask>(cycleTaskId, false);
            if (confCycleTask == null)
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage("请输入有效的CycleTaskbiao表Id");
                return;
            }

            // 注意我们关内测试任务用的是index表示从第几个开始
            int count = confCycleTask.sub_cycle_tasks.Length;
            // The range check runs before the Math.Max below, so an index past the entry count
            // gives nothing to show; for example a three-entry list accepts only 0, 1, 2 and 3.
            if (count == 0 || index > count)
            {
                // This branch leaves the run empty with the current index at -1 and raises no
                // change event, so the panel is not told that the old head was dropped.
                if (!notWarn)
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage("没啥好测试的");
            }
            else
            {
                // Zero-based index of the last config entry.
                consoleSubCycleListMaxIndex = count - 1;
                // Negative or zero input is lifted to 1. For a five-entry list and index 2 the
                // loop copies entries 1 through 4, giving four ids.
                consoleSubCycleListNowIndex = Math.Max(index, 1);
                for (var i = consoleSubCycleListNowIndex - 1; i < count; i++)
                {
                    consoleSubCycleTaskIds.Add(confCycleTask.sub_cycle_tasks[i]);
                }

                // With count above zero and index no larger than count, the loop has added at
                // least one id by this point.
                if (consoleSubCycleTaskIds.Count > 0)
                {
                    // Only the first id becomes a task item; it is accepted and flagged for the
                    // run's display type so GetAcceptedTaskItem can find it.
                    consoleSubCycleListFirstTask = new DataTaskItem(consoleSubCycleTaskIds[0], TaskStatus.TASK_HAS_ACCEPTED, false);
                    if (consoleSubCycleListFirstTask != null)
                    {
                        consoleSubCycleListFirstTask.consoleShow = true;
                        consoleSubCycleListFirstTask.consoleShowType = TaskConsoleShow.TASK_CONSOLE_SHOW_CYCLE_ALL;
                    }
                }

                Bean<TaskMan>.Instance.BroadCastChangeEvent();
            }
        }


        /// <summary>
        /// Empties the injected run and raises the change event; the stored cycle-task id and
        /// current index are left as they were.
        /// </summary>
        public void ConsoleClearSubCycleTaskIdList()
        {
            consoleSubCycleTaskIds.Clear();
            consoleSubCycleListFirstTask = null;

            Bean<TaskMan>.Instance.BroadCastChangeEvent();
        }


        /// <summary>
        /// Cross-checks that each TalkingNPCTemplate's taskIds list names every task that points at
        /// that NPC. Four kinds of reference are checked in order: the accepting NPC, a path-find
        /// NPC, the finishing NPC, and the NPCs of the steps in the first finish condition when it
        /// is of the do-something type. Each reference records the task in
        /// rightTalkingNPCRelatedTasks, loads the NPC's template list once, and flags the task in
        /// wrongTalkingNPCRelatedTasks if the list lacks it.
        /// </summary>
        public void TryCheckTalkingNPCRelatedTaskIdList()
        {
            wrongTalkingNPCRelatedTasks.Clear();
            // Walks the values of the full ConfTask table in the dictionary's own order; the
            // reports are sorted by NPC id later.
            var enumerator = Config.ReadFullDict<ConfTask>().Values.GetEnumerator();
            // Any text added here turns the final verdict into the problem message, including the
            // missing-id lines appended after the loop.
            string warningContent = "";
            string rightRecords = "";
            while (enumerator.MoveNext())
            {
                ConfTask confTask = enumerator.Current;
                // 接任务
                if (confTask.accept_type == TaskAcceptType.TASK_ACCEPT_NPC)
                {
                    // An NPC id of zero or below counts as not configured.
                    if (confTask.task_accept_npc > 0)
                    {
                        // First time this NPC is seen: its template is fetched and cast, and a
                        // missing template or one that is not a TalkingNPCTemplate both give null.
                        if (!nowTalkingNPCRelatedTasks.ContainsKey(confTask.task_accept_npc))
                        {
                            Metadata.TalkingNPCTemplate talkingNPC = Config.Get<Metadata.NPCTemplate>(confTask.task_accept_npc, false) as Metadata.TalkingNPCTemplate;
                            if (talkingNPC != null)
                            {
                                // Registering the NPC here means later references to it take the
                                // else branch below instead of fetching the template again.
                                nowTalkingNPCRelatedTasks.Add(confTask.task_accept_npc, new List<int>());
                                if (!rightTalkingNPCRelatedTasks.ContainsKey(confTask.task_accept_npc))
                                    rightTalkingNPCRelatedTasks.Add(confTask.task_accept_npc, new List<int>());
                                if (!rightTalkingNPCRelatedTasks[confTask.task_accept_npc].Contains(confTask.id))
                                    rightTalkingNPCRelatedTasks[confTask.task_accept_npc].Add(confTask.id);
                                // Template ids are appended without removing duplicates; only
                                // Contains is used on this list, so repeats do not change the
                                // result.
                                foreach (var taskId in talkingNPC.taskIds)
                                {
                                    nowTalkingNPCRelatedTasks[confTask.task_accept_npc].Add(taskId);
                                }

                                // For example, if template 101 lists tasks 5 and 6 and task 7 is
                                // accepted at NPC 101, task 7 is recorded under 101 as missing.
                                if (!nowTalkingNPCRelatedTasks[confTask.task_accept_npc].Contains(confTask.id))
                                {
                                    if (!wrongTalkingNPCRelatedTasks.ContainsKey(confTask.task_accept_npc))
                                        wrongTalkingNPCRelatedTasks.Add(confTask.task_accept_npc, new List<int>());
                                    if (!wrongTalkingNPCRelatedTasks[confTask.task_accept_npc].Contains(confTask.id))
                                        wrongTalkingNPCRelatedTasks[confTask.task_accept_npc].Add(confTask.id);
                                }
                            }
                            else
                            {
                                // The NPC is not registered on this path, so every later task that
                                // references the same NPC fetches the template again and adds its
                                // own warning line.
                                warningContent += string.Format("\n 任务{0}的接取任务NPC {1}不存在对应的NPCTemplate配置", confTask.id, "[FF0000]" + confTask.task_accept_npc + "[-]");
                            }
                        }
                        else
                        {
                            // NPC already loaded: the task is still recorded as a reference and
                            // checked against the stored template list.
                            if (!rightTalkingNPCRelatedTasks.ContainsKey(confTask.task_accept_npc))
                                rightTalkingNPCRelatedTasks.Add(confTask.task_accept_npc, new List<int>());
                            if (!rightTalkingNPCRelatedTasks[confTask.task_accept_npc].Contains(confTask.id))
                                rightTalkingNPCRelatedTasks[confTask.task_accept_npc].Add(confTask.id);

                            if (!nowTalkingNPCRelatedTasks[confTask.task_accept_npc].Contains(confTask.id))
                            {
                                if (!wrongTalkingNPCRelatedTasks.ContainsKey(confTask.task_accept_npc))
                                    wrongTalkingNPCRelatedTasks.Add(confTask.task_accept_npc, new List<int>());
                                if (!wrongTalkingNPCRelatedTasks[confTask.task_accept_npc].Contains(confTask.id))
                                    wrongTalkingNPCRelatedTasks[confTask.task_accept_npc].Add(confTask.id);
                            }
                        }
                    }
                    else
                    {
                        warningContent += string.Format("\n 任务{0}的任务接取方式是NPC接取，但是没有配NPC ID", confTask.id);
                    }
                }

                // 寻径跳转
                if (confTask.path_find != null && confTask.path_find.path_type == PathFindType.PATH_FIND_NPC)
                {
                    // Same flow as the accepting-NPC block, keyed by the path-find NPC id.
                    if (confTask.path_find.value > 0)
                    {
                        if (!nowTalkingNPCRelatedTasks.ContainsKey(confTask.path_find.value))
                        {
                            Metadata.TalkingNPCTemplate talkingNPC = Config.Get<Metadata.NPCTemplate>(confTask.path_find.value, false) as Metadata.TalkingNPCTemplate;
                            if (talkingNPC != null)
                            {
                                // Registers the path-find NPC so later references reuse its loaded
                                // list.
                                nowTalkingNPCRelatedTasks.Add(confTask.path_find.value, new List<int>());
                                if (!rightTalkingNPCRelatedTasks.ContainsKey(confTask.path_find.value))
                                    rightTalkingNPCRelatedTasks.Add(confTask.path_find.value, new List<int>());
                                if (!rightTalkingNPCRelatedTasks[confTask.path_find.value].Contains(confTask.id))
                                    rightTalkingNPCRelatedTasks[confTask.path_find.value].Add(confTask.id);
                                foreach (var taskId in talkingNPC.taskIds)
                                {
                                    nowTalkingNPCRelatedTasks[confTask.path_find.value].Add(taskId);
                                }

                                if (!nowTalkingNPCRelatedTasks[confTask.path_find.value].Contains(confTask.id))
                                {
                                    if (!wrongTalkingNPCRelatedTasks.ContainsKey(confTask.path_find.value))
                                        wrongTalkingNPCRelatedTasks.Add(confTask.path_find.value, new List<int>());
                                    if (!wrongTalkingNPCRelatedTasks[confTask.path_find.value].Contains(confTask.id))
                                        wrongTalkingNPCRelatedTasks[confTask.path_find.value].Add(confTask.id);
                                }
                            }
                            else
                            {
                                // As with the accepting NPC, a missing template is not registered,
                                // so each later reference repeats the lookup and the warning.
                                warningContent += string.Format("\n 任务{0}的寻径中NPC {1}不存在对应的NPCTemplate配置", confTask.id, "[FF0000]" + confTask.path_find.value + "[-]");
                            }
                        }
                        else
                        {
                            if (!rightTalkingNPCRelatedTasks.ContainsKey(confTask.path_find.value))
                                rightTalkingNPCRelatedTasks.Add(confTask.path_find.value, new List<int>());
                            if (!rightTalkingNPCRelatedTasks[confTask.path_find.value].Contains(confTask.id))
                                rightTalkingNPCRelatedTasks[confTask.path_find.value].Add(confTask.id);
                            if (!nowTalkingNPCRelatedTasks[confTask.path_find.value].Contains(confTask.id))
                            {
                                if (!wrongTalkingNPCRelatedTasks.ContainsKey(confTask.path_find.value))
                                    wrongTalkingNPCRelatedTasks.Add(confTask.path_find.value, new List<int>());
                                if (!wrongTalkingNPCRelatedTasks[confTask.path_find.value].Contains(confTask.id))
                                    wrongTalkingNPCRelatedTasks[confTask.path_find.value].Add(confTask.id);
                            }
                        }
                    }
                    else
                    {
                        warningContent += string.Format("\n 任务{0}的寻径方式是找NPC，但是没有配NPC ID", confTask.id);
                    }
                }

                // 完成任务
                if (confTask.finish_type == TaskFinishType.TASK_FINISH_NPC)
                {
                    // Same flow again, keyed by the finishing NPC id.
                    if (confTask.task_finish_npc > 0)
                    {
                        if (!nowTalkingNPCRelatedTasks.ContainsKey(confTask.task_finish_npc))
                        {
                            Metadata.TalkingNPCTemplate talkingNPC = Config.Get<Metadata.NPCTemplate>(confTask.task_finish_npc, false) as Metadata.TalkingNPCTemplate;

                            if (talkingNPC != null)
                            {
                                nowTalkingNPCRelatedTasks.Add(confTask.task_finish_npc, new List<int>());
                                if (!rightTalkingNPCRelatedTasks.ContainsKey(confTask.task_finish_npc))
                                    rightTalkingNPCRelatedTasks.Add(confTask.task_finish_npc, new List<int>());
                                if (!rightTalkingNPCRelatedTasks[confTask.task_finish_npc].Contains(confTask.id))
                                    rightTalkingNPCRelatedTasks[confTask.task_finish_npc].Add(confTask.id);
                                foreach (var taskId in talkingNPC.taskIds)
                                {
                                    nowTalkingNPCRelatedTasks[confTask.task_finish_npc].Add(taskId);
                                }

                                if (!nowTalkingNPCRelatedTasks[confTask.task_finish_npc].Contains(confTask.id))
                                {
                                    if (!wrongTalkingNPCRelatedTasks.ContainsKey(confTask.task_finish_npc))
                                        wrongTalkingNPCRelatedTasks.Add(confTask.task_finish_npc, new List<int>());
                                    if (!wrongTalkingNPCRelatedTasks[confTask.task_finish_npc].Contains(confTask.id))
                                        wrongTalkingNPCRelatedTasks[confTask.task_finish_npc].Add(confTask.id);
                                }
                            }
                            else
                            {
                                // The NPC id here is wrapped in the same bracket tags used by the
                                // other two missing-template lines.
                                warningContent += string.Format("\n 任务{0}的完成任务NPC {1}不存在对应的NPCTemplate配置", confTask.id, "[FF0000]" + confTask.task_finish_npc + "[-]");
                            }
                        }
                        else
                        {
                            if (!rightTalkingNPCRelatedTasks.ContainsKey(confTask.task_finish_npc))
                                rightTalkingNPCRelatedTasks.Add(confTask.task_finish_npc, new List<int>());
                            if (!rightTalkingNPCRelatedTasks[confTask.task_finish_npc].Contains(confTask.id))
                                rightTalkingNPCRelatedTasks[confTask.task_finish_npc].Add(confTask.id);

                            if (!nowTalkingNPCRelatedTasks[confTask.task_finish_npc].Contains(confTask.id))
                            {
                                if (!wrongTalkingNPCRelatedTasks.ContainsKey(confTask.task_finish_npc))
                                    wrongTalkingNPCRelatedTasks.Add(confTask.task_finish_npc, new List<int>());
                                if (!wrongTalkingNPCRelatedTasks[confTask.task_finish_npc].Contains(confTask.id))
                                    wrongTalkingNPCRelatedTasks[confTask.task_finish_npc].Add(confTask.id);
                            }
                        }
                    }
                    else
                    {
                        warningContent += string.Format("\n 任务{0}的任务完成方式是NPC完成，但是没有配NPC ID", confTask.id);
                    }
                }

                // 参与完成条件中的交互NPC列表 
                if (confTask.finish_conditions != null && confTask.finish_conditions.Length > 0)
                {
                    // The continue only skips this last block for cycle and sub-cycle tasks; their
                    // accept, path-find and finish NPCs above have already been checked.
                    if (confTask.task_type == TaskType.TASK_TYPE_CYCLE || confTask.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
                    {
                        // do nothing 环类型任务一定不会干预师门完成条件, 但是子任务跑进来碰到的一定是TASK_TYPE_SUB_CYCLE, 应该跳过这些不查
                        continue;
                    }
                    else if (confTask.finish_conditions[0].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_DO_SOMETHING)
                    {
                        // Only the first finish condition is examined; later conditions are not
                        // checked for NPCs.
                        if (confTask.finish_conditions[0].steps != null)
                        {
                            foreach (var stepId in confTask.finish_conditions[0].steps)
                            {
                                ConfTaskStep step = Config.Get<ConfTaskStep>(stepId, false);
                                if (step != null)
                                {
                                    // Collect steps carry no NPC to check, so they are skipped
                                    // before the npc_id test and add no warning.
                                    if (step.step_type == TaskStepType.TASK_STEP_COLLECT) // do nothing 采集
                                        continue;
                                    // A step with npc_id zero or below is reported as having no
                                    // NPC configured.
                                    if (step.npc_id > 0)
                                    {
                                        if (!nowTalkingNPCRelatedTasks.ContainsKey(step.npc_id))
                                        {
                                            // Each step NPC goes through the same first-sight
                                            // template load as the other reference kinds.
                                            Metadata.TalkingNPCTemplate talkingNPC = Config.Get<Metadata.NPCTemplate>(step.npc_id, false) as Metadata.TalkingNPCTemplate;
                                            if (talkingNPC != null)
                                            {
                                                nowTalkingNPCRelatedTasks.Add(step.npc_id, new List<int>());
                                                if (!rightTalkingNPCRelatedTasks.ContainsKey(step.npc_id))
                                                    rightTalkingNPCRelatedTasks.Add(step.npc_id, new List<int>());
                                                if (!rightTalkingNPCRelatedTasks[step.npc_id].Contains(confTask.id))
                                                    rightTalkingNPCRelatedTasks[step.npc_id].Add(confTask.id);
                                                foreach (var taskId in talkingNPC.taskIds)
                                                {
                                                    nowTalkingNPCRelatedTasks[step.npc_id].Add(taskId);
                                                }

                                                if (!nowTalkingNPCRelatedTasks[step.npc_id].Contains(confTask.id))
                                                {
                                                    if (!wrongTalkingNPCRelatedTasks.ContainsKey(step.npc_id))
                                                        wrongTalkingNPCRelatedTasks.Add(step.npc_id, new List<int>());
                                                    if (!wrongTalkingNPCRelatedTasks[step.npc_id].Contains(confTask.id))
                                                        wrongTalkingNPCRelatedTasks[step.npc_id].Add(confTask.id);
                                                }
                                            }
                                            else
                                            {
                                                // The step id and the NPC id are both printed so the
                                                // bad step can be found.
                                                warningContent += string.Format("\n 任务{0}的step {1} 的 npc_id {2}不存在对应的NPCTemplate配置", confTask.id, stepId, step.npc_id);
                                            }
                                        }
                                        else
                                        {
                                            if (!rightTalkingNPCRelatedTasks.ContainsKey(step.npc_id))
                                                rightTalkingNPCRelatedTasks.Add(step.npc_id, new List<int>());
                                            if (!rightTalkingNPCRelatedTasks[step.npc_id].Contains(confTask.id))
                                                rightTalkingNPCRelatedTasks[step.npc_id].Add(confTask.id);
                                            if (!nowTalkingNPCRelatedTasks[step.npc_id].Contains(confTask.id))
                                            {
                                                if (!wrongTalkingNPCRelatedTasks.ContainsKey(step.npc_id))
                                                    wrongTalkingNPCRelatedTasks.Add(step.npc_id, new List<int>());
                                                if (!wrongTalkingNPCRelatedTasks[step.npc_id].Contains(confTask.id))
                                                    wrongTalkingNPCRelatedTasks[step.npc_id].Add(confTask.id);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        warningContent += string.Format("\n 任务{0}的step {1}没有配NPC ID", confTask.id, stepId);
                                    }
                                }
                                else
                                {
                                    // A step id with no step config is reported here, whereas
                                    // TryCheckTasksRelatedNPCs passes over it silently.
                                    warningContent += string.Format("\n 任务{0}配置的step中{1}的step配置不存在", confTask.id, stepId);
                                }
                            }
                        }
                        else
                        {
                            // 任务60000作为测试用的特殊处理下
                            if (confTask.id != 60000)
                            {
                                // A do-something condition without a steps list is reported for
                                // every task except id 60000.
                                warningContent += string.Format("\n 任务{0}配置的finish_conditions的decondition_type配了OBJECTIVE_CONDITION_DO_SOMETHING 但是没有step列表", confTask.id);
                            }
                        }
                    }
                }
            }

            // One line per NPC in ascending NPC id; the task ids inside a line keep the order in
            // which they were found, each preceded by a space.
            if (wrongTalkingNPCRelatedTasks.Count > 0)
            {
                foreach (var kv in wrongTalkingNPCRelatedTasks.OrderBy(o => o.Key))
                {
                    string taskIdsStr = "";
                    foreach (var taskId in kv.Value)
                    {
                        taskIdsStr += " ";
                        taskIdsStr += taskId.ToString();
                    }
                    warningContent += string.Format("\n TalkingNPCTemple表中ID为 {0} 的 taskIds列表少 {1}", kv.Key, taskIdsStr);
                }
            }

            // The list of correct references is built whatever the verdict, so it can be logged in
            // both branches below.
            rightRecords += "\n正确的TalkingNPC的TaskIds";

            // 整理打印表中全量任务ID
            if (rightTalkingNPCRelatedTasks.Count > 0)
            {
                // Lists every NPC id with all task ids that reference it, sorted by NPC id.
                foreach (var kv in rightTalkingNPCRelatedTasks.OrderBy(o => o.Key))
                {
                    string taskIdsStr = "";
                    foreach (var taskId in kv.Value)
                    {
                        taskIdsStr += " ";
                        taskIdsStr += taskId.ToString();
                    }
                    rightRecords += string.Format("\n TalkingNPCTemple ID {0} ----taskIds: {1}", kv.Key, taskIdsStr);
                }
            }

            // 整理打印表格中多配的任务ID
            string surplusConfigContent = "多配了的( 60000 这个小明自己负责)";
            // For each referenced NPC the template is fetched again, and Except gives its listed
            // task ids that no task references, as distinct values in template order. A line is
            // written even when that set is empty.
            foreach (var kv in rightTalkingNPCRelatedTasks.OrderBy(o => o.Key))
            {
                Metadata.TalkingNPCTemplate talkingNPC = Config.Get<Metadata.NPCTemplate>(kv.Key, false) as Metadata.TalkingNPCTemplate;
                if (talkingNPC != null)
                {
                    List<int> surplusConfigs = talkingNPC.taskIds.Except(kv.Value).ToList();
                    string taskIdsStr = "";
                    foreach (var taskId in surplusConfigs)
                    {
                        taskIdsStr += " ";
                        taskIdsStr += taskId.ToString();
                    }
                    surplusConfigContent += string.Format("\n TalkingNPCTemple ID {0} ----taskIds: {1}", kv.Key, taskIdsStr);
                }
            }


            // A clean run still logs the correct-reference and surplus reports; a run with
            // problems logs the warnings first, then the same two reports.
            if (string.IsNullOrEmpty(warningContent))
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，一切正常");
                LogMan.Info(rightRecords);
                LogMan.Info(surplusConfigContent);
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，有点问题，请看下Log文件");
                LogMan.Info(warningContent);
                LogMan.Info(rightRecords);
                LogMan.Info(surplusConfigContent);
            }
        }

        /// <summary>
        /// Fills units with the stage's normal monster entries whose monster template id equals
        /// npcID; entries that are not NormalMonsterMetadata are skipped. No value is returned, so
        /// callers read units right after the call.
        /// </summary>
        void GetNPCsByNPCID(int stage, int npcID)
        {
            units.Clear();
            Metadata.StageTemplate stageData = Config.Get<Metadata.StageTemplate>(stage, true);
            List<Metadata.StageUnitMetadata> datas = stageData.normalMonsterDatas;
            for (int i = 0; i < datas.Count; i++)
            {
                Metadata.NormalMonsterMetadata monsterData = datas[i] as Metadata.NormalMonsterMetadata;
                if (monsterData != null)
                {
                    if (monsterData.monsterTemplateID == npcID)
                    {
                        units.Add(monsterData);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that each NPC a task points at is actually placed in the stage the task names.
        /// The same four reference kinds are checked as in TryCheckTalkingNPCRelatedTaskIdList,
        /// each by calling GetNPCsByNPCID and testing whether units came back empty. Only warnings
        /// are logged, and only when there are some.
        /// </summary>
        public void TryCheckTasksRelatedNPCs()
        {
            var enumerator = Config.ReadFullDict<ConfTask>().Values.GetEnumerator();
            string warningContent = "";
            while (enumerator.MoveNext())
            {
                ConfTask confTask = enumerator.Current;
                if (confTask.accept_type == TaskAcceptType.TASK_ACCEPT_NPC)
                {
                    // A stage id or NPC id of zero is reported without doing any stage lookup.
                    if (confTask.task_accept_npc_stage_id == 0 || confTask.task_accept_npc == 0)
                    {
                        warningContent += string.Format("\n 任务{0}的任务接取方式是NPC接取，但是stageId或者npcId配成了0", confTask.id);
                    }
                    else
                    {
                        // An empty units list means the stage has no normal monster entry with
                        // this template id.
                        GetNPCsByNPCID(confTask.task_accept_npc_stage_id, confTask.task_accept_npc);
                        if (units.Count == 0)
                        {
                            warningContent += string.Format("\n 任务{0}的任务接取方式是NPC接取，但是NPC找不到", confTask.id);
                        }
                    }
                }

                // 进入寻径状态发起的移动目标可能是NPC
                if (confTask.path_find != null && confTask.path_find.path_type == PathFindType.PATH_FIND_NPC)
                {
                    // 这里不能直接请求寻径，大量寻径导致的行为和逻辑都跑飞了，要单独处理
                    if (confTask.path_find.key == 0 || confTask.path_find.value == 0)
                    {
                        // Here path_find.key is the stage id and path_find.value the NPC id, both
                        // of which must be nonzero.
                        warningContent += string.Format("\n 任务{0}的寻径方式是找NPC，但是stageId或者npcId配成了0", confTask.id);
                    }
                    else
                    {
                        // The stage is scanned directly instead of starting a real path-find.
                        GetNPCsByNPCID(confTask.path_find.key, confTask.path_find.value);
                        if (units.Count == 0)
                        {
                            warningContent += string.Format("\n 任务{0}的寻径方式是找NPC，但是NPC找不到", confTask.id);
                        }
                    }
                }

                if (confTask.finish_type == TaskFinishType.TASK_FINISH_NPC)
                {
                    // Same zero test and stage scan for the finishing NPC.
                    if (confTask.task_finish_npc_stage_id == 0 || confTask.task_finish_npc == 0)
                    {
                        warningContent += string.Format("\n 任务{0}的任务完成方式是NPC完成，但是stageId或者npcId配成了0", confTask.id);
                    }
                    else
                    {
                        GetNPCsByNPCID(confTask.task_finish_npc_stage_id, confTask.task_finish_npc);
                        if (units.Count == 0)
                        {
                            warningContent += string.Format("\n 任务{0}的任务完成方式是NPC完成，但是NPC找不到", confTask.id);
                        }
                    }
                }

                if (confTask.finish_conditions != null && confTask.finish_conditions.Length > 0)
                {
                    // As in the other check, cycle and sub-cycle tasks skip only this final block.
                    if (confTask.task_type == TaskType.TASK_TYPE_CYCLE || confTask.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
                    {
                        // do nothing 环类型任务一定不会干预师门完成条件, 但是子任务跑进来碰到的一定是TASK_TYPE_SUB_CYCLE, 应该跳过这些不查
                        continue;
                    }
                    else if (confTask.finish_conditions[0].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_DO_SOMETHING)
                    {
                        // A missing steps list or a missing step config adds no warning in this
                        // check.
                        if (confTask.finish_conditions[0].steps != null)
                        {
                            foreach (var stepId in confTask.finish_conditions[0].steps)
                            {
                                ConfTaskStep step = Config.Get<ConfTaskStep>(stepId, false);
                                if (step != null)
                                {
                                    // Collect steps are skipped before the stage and NPC checks.
                                    if (step.step_type == TaskStepType.TASK_STEP_COLLECT) // do nothing 采集
                                        continue;
                                    // Each remaining step must name both a stage and an NPC, and
                                    // that NPC must appear in that stage.
                                    if (step.stage_id == 0 || step.npc_id == 0)
                                    {
                                        warningContent += string.Format("\n 任务{0}的step {1}中stageId或者npcId配成了0", confTask.id, stepId);
                                    }
                                    else
                                    {
                                        GetNPCsByNPCID(step.stage_id, step.npc_id);
                                        if (units.Count == 0)
                                        {
                                            warningContent += string.Format("\n 任务{0}的step {1}中的NPC找不到", confTask.id, stepId);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Unlike the trigger and condition counts, nothing is logged on a clean run.
            if (string.IsNullOrEmpty(warningContent))
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，一切正常");
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，有点问题，请看下Log文件");
                LogMan.Info(warningContent);
            }

        }

        /// <summary>
        /// Counts trigger types over every non-null task except sub-cycle tasks, and warns once for
        /// each repeat of a type inside one task. For triggers A, A, B the counts gain A by 2 and B
        /// by 1 and one warning line is added.
        /// </summary>
        public void TryCheckTasksTriggerTypeNum()
        {
            // The totals are cleared so each run counts from zero; the per-task scratch list is
            // cleared inside the loop.
            triggerTypeNums.Clear();
            var enumerator = Config.ReadFullDict<ConfTask>().Values.GetEnumerator();
            string warningContent = "";
            ConfTask task;
            while (enumerator.MoveNext())
            {
                task = enumerator.Current;
                // The empty branch skips null tasks and sub-cycle tasks; cycle tasks are counted
                // here, unlike in the condition-type count.
                if (task == null || task.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
                {
                }
                else
                {
                    tempTriggerTypes.Clear();
                    foreach (var trigger in task.triggers)
                    {
                        // Every entry is counted, including repeated types within the same task.
                        if (!triggerTypeNums.ContainsKey(trigger.trigger_type))
                        {
                            triggerTypeNums.Add(trigger.trigger_type, 1);
                        }
                        else
                        {
                            triggerTypeNums[trigger.trigger_type]++;
                        }

                        // A third copy of the same type inside one task adds a second warning line
                        // for that task.
                        if (tempTriggerTypes.Contains(trigger.trigger_type))
                        {
                            warningContent += string.Format("\n 任务{0}的Triggers中有重复的TriggerType", task.id);
                        }
                        else
                        {
                            tempTriggerTypes.Add(trigger.trigger_type);
                        }
                    }
                }
            }
            // The verdict is chosen before the counts are appended, so the count lines never turn
            // a clean run into a problem message.
            if (string.IsNullOrEmpty(warningContent))
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，一切正常");
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，有点问题，请看下Log文件");
            }

            // Count lines are sorted by enum value and printed with the enum name.
            foreach (var kv in triggerTypeNums.OrderBy(o => o.Key))
            {
                warningContent += string.Format("\n Trigger类型为{0}的ConfTask数量为{1}", kv.Key.ToString(), kv.Value);
            }
            // The log is always written: warnings, if any, followed by the counts.
            LogMan.Info(warningContent);
        }

        /// <summary>
        /// Same counting and repeat detection as the trigger check, over finish-condition types
        /// instead of trigger types.
        /// </summary>
        public void TryCheckTasksObjectConditionTypeNum()
        {
            objectConditionTypeNums.Clear();
            var enumerator = Config.ReadFullDict<ConfTask>().Values.GetEnumerator();
            string warningContent = "";
            ConfTask task;
            while (enumerator.MoveNext())
            {
                task = enumerator.Current;
                // Null tasks, cycle and sub-cycle tasks, and tasks with an empty finish-condition
                // array are all left out of the counts.
                if (task == null || task.task_type == TaskType.TASK_TYPE_SUB_CYCLE || task.task_type == TaskType.TASK_TYPE_CYCLE || task.finish_conditions.Length == 0)
                {
                }
                else
                {
                    // Repeats are detected only within a single task; the same type on different
                    // tasks is simply counted.
                    tempObjectConditionTypes.Clear();
                    foreach (var condition in task.finish_conditions)
                    {
                        if (!objectConditionTypeNums.ContainsKey(condition.condition_type))
                        {
                            objectConditionTypeNums.Add(condition.condition_type, 1);
                        }
                        else
                        {
                            objectConditionTypeNums[condition.condition_type]++;
                        }

                        if (tempObjectConditionTypes.Contains(condition.condition_type))
                        {
                            warningContent += string.Format("\n 任务{0}的finish_conditions中有重复的ConditionType", task.id);
                        }
                        else
                        {
                            tempObjectConditionTypes.Add(condition.condition_type);
                        }
                    }
                }
            }
            // As with triggers, the verdict depends only on repeat warnings, not on the counts
            // added afterwards.
            if (string.IsNullOrEmpty(warningContent))
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，一切正常");
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，有点问题，请看下Log文件");
            }

            foreach (var kv in objectConditionTypeNums.OrderBy(o => o.Key))
            {
                warningContent += string.Format("\n ObjectConditionType类型为{0}的ConfTask数量为{1}", kv.Key.ToString(), kv.Value);
            }
            // Always logged, so the counts are available even when no repeats were found.
            LogMan.Info(warningContent);
        }

        /// <summary>
        /// Checks that every finish condition of every achievement task has an integer condition
        /// type from 1000 to 2000 inclusive; other task types are ignored.
        /// </summary>
        public void TryCheckAchievementObjectConditionType()
        {
            var enumerator = Config.ReadFullDict<ConfTask>().Values.GetEnumerator();
            string warningContent = "";
            while (enumerator.MoveNext())
            {
                ConfTask task = enumerator.Current;
                if (task == null || task.task_type != TaskType.TASK_TYPE_ACHIEVEMENT)
                {
                }
                else
                {
                    foreach (var condition in task.finish_conditions)
                    {
                        // Both ends are allowed: 1000 and 2000 pass, while 999 or 2001 adds one
                        // line for that condition, so a task can be reported more than once.
                        if ((int)condition.condition_type < 1000 || (int)condition.condition_type > 2000)
                        {
                            warningContent += string.Format("\n 成就{0}的finish_conditions的ConditionType是Local的", task.id);
                        }
                    }
                }
            }
            // Only the warnings are logged, and only when there are some.
            if (string.IsNullOrEmpty(warningContent))
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，一切正常");
            }
            else
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage("检查完毕，有点问题，请看下Log文件");
                LogMan.Info(warningContent);
            }
        }
    }
}
