/*
 * Holds static helpers that the task UI uses to order task lists and to turn task configuration
 * and runtime task data into display text. The comparers apply ordered tie-breakers (award
 * readiness, status, a task-type rank from FormatTaskTypeNum) and all end with an id comparison.
 * The text formatters split on whether an item can only be accepted, in which case they read its
 * ConfTask, or is already accepted, in which case they read its DataTaskItem or the current
 * sub-task of a cycle task. Progress lines come from FormatTaskProgressDescription, which works
 * from a condition type, key, target value and current value, and hands any type without a C# case
 * to a Lua function. The other helpers pick achievement levels, NPC head icons and dialog flags,
 * and show finish tips, reading shared state only through Config and the Bean/Singleton managers.
 */
using System;
using LuaInterface;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Every member is static and the class keeps no state of its own. All data comes from
    /// arguments, Config tables and the manager singletons, so calls can be made in any order.
    /// </summary>
    public class TaskTool
    {
        public static int SortForCurrentTaskList(DataTaskItem a, DataTaskItem b)
        {
            // When award statuses differ, only a being TASK_AWARD_CAN_GOT moves a up. In every
            // other mismatch the result is 1, which places b first whatever b's status is.
            if (a.AwardType != b.AwardType)
                return a.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT ? -1 : 1;
            else if (a.taskType != b.taskType)
                return FormatTaskTypeNum(a.taskType).CompareTo(FormatTaskTypeNum(b.taskType));
            else
                return a.TaskId.CompareTo(b.TaskId);
        }
        
        /// <summary>
        /// Orders acceptable task configs only by ascending config id. No status or type is
        /// considered.
        /// </summary>
        public static int SortForAcceptableTaskList(ConfTask a, ConfTask b)
        {
            return a.id.CompareTo(b.id);
        }

        /// <summary>
        /// Orders task-bar items in three tiers: an accepted item whose reward can be claimed ranks
        /// first, then the task-type rank from FormatTaskTypeNum, then the ascending config id.
        /// taskData is dereferenced only after the &amp;&amp; guard has confirmed that the item
        /// being read is TASK_SHOW_ACCEPTED.
        /// </summary>
        public static int SortForShowTaskList(DataShowTaskItem a, DataShowTaskItem b)
        {
            if (a.ShowStatus != b.ShowStatus)
            {
                // When the show statuses differ, an accepted-and-claimable a goes first, and
                // failing that an accepted-and-claimable b goes first. If neither holds, control
                // falls through to the type and id tiers, so the status difference by itself does
                // not decide the order.
                if (a.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED && TaskAwardStatus.TASK_AWARD_CAN_GOT == a.taskData.AwardType)
                    return -1;

                if (b.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED && TaskAwardStatus.TASK_AWARD_CAN_GOT == b.taskData.AwardType)
                    return 1;
            }
            else
            {
                // Both statuses are equal here, so when a is accepted b is too, and both taskData
                // objects can be read. A claimable reward wins. If the award statuses differ and
                // a's is not CAN_GOT, the result is 1.
                if (a.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED && a.taskData.AwardType != b.taskData.AwardType)
                    return a.taskData.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT ? -1 : 1;
            }

            // Type and id are read from taskConf, not taskData, so this tier orders acceptable and
            // accepted items alike.
            if (a.taskConf.task_type != b.taskConf.task_type)
                return FormatTaskTypeNum(a.taskConf.task_type).CompareTo(FormatTaskTypeNum(b.taskConf.task_type));
            else
                return a.taskConf.id.CompareTo(b.taskConf.id);
        }

        /// <summary>
        /// Orders achievement tabs: tabs that are not all finished come before finished ones, then
        /// higher indicatorNum first, then ascending tab config id. Example: indicatorNum 3 on a
        /// and 1 on b gives 1.CompareTo(3) = -1, so the tab with 3 comes first; the operands are
        /// swapped to get a descending order.
        /// </summary>
        public static int SortForAchievementTabList(DataAchievementTabItem a, DataAchievementTabItem b)
        {
            if (a.allFinished != b.allFinished)
                return a.allFinished ? 1 : -1;
            else if (a.indicatorNum != b.indicatorNum)
                return b.indicatorNum.CompareTo(a.indicatorNum);
            else
                return a.tabConf.id.CompareTo(b.tabConf.id);
        }

        /// <summary>
        /// Puts NPC dialog function entries ahead of task entries, then orders the rest by
        /// task-type rank and config id. If a is a function entry the result is -1 without looking
        /// at b. taskConf is read only when neither item is a function entry.
        /// </summary>
        public static int SortForNPCDialogShowTaskList(DataShowNPCDialogItem a, DataShowNPCDialogItem b)
        {
            if (a.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_FUNCTION)
                return -1;
            else if (b.ItemStatus == NPCDialogItemStatus.NPC_DIALOG_ITEM_FUNCTION)
                return 1;
            else if (a.taskConf.task_type != b.taskConf.task_type)
                return FormatTaskTypeNum(a.taskConf.task_type).CompareTo(FormatTaskTypeNum(b.taskConf.task_type));
            else
                return a.taskConf.id.CompareTo(b.taskConf.id);
        }

        // 日常
        public static int SortForDailyTaskList(DataTaskItem a, DataTaskItem b)
        {
            // Finished tasks go below every other status: when statuses differ, a finished a gives
            // 1 and any other a gives -1. A claimable reward moves a task ahead only when both
            // tasks are accepted, and all other ties fall to ascending TaskId. Example:
            // accepted-claimable id 5 against accepted-unclaimable id 2 returns -1, so id 5 is
            // listed first despite its larger id.
            if (a.TaskStatus != b.TaskStatus)
                return a.TaskStatus == TaskStatus.TASK_HAS_FINISHED ? 1 : -1;
            else if (a.TaskStatus == TaskStatus.TASK_HAS_ACCEPTED && a.AwardType != b.AwardType)
                return a.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT ? -1 : 1;
            else
                return a.TaskId.CompareTo(b.TaskId);
        }

        // 成就
        public static int SortForAchievementTaskList(DataTaskItem a, DataTaskItem b)
        {
            // Uses the same three-step rule as the daily comparer: finished tasks last, claimable
            // tasks first among accepted ones, then ascending TaskId.
            if (a.TaskStatus != b.TaskStatus)
                return a.TaskStatus == TaskStatus.TASK_HAS_FINISHED ? 1 : -1;
            else if (a.TaskStatus == TaskStatus.TASK_HAS_ACCEPTED && a.AwardType != b.AwardType)
                return a.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT ? -1 : 1;
            else
                return a.TaskId.CompareTo(b.TaskId);
        }

        // 主，支，留
        private static int FormatTaskTypeNum(TaskType taskType)
        {
            switch (taskType)
            {
                case TaskType.TASK_TYPE_MAIN_LINE:
                    return 1;
                case TaskType.TASK_TYPE_CYCLE:
                    return 2;
                case TaskType.TASK_TYPE_BRANCH_LINE:
                    return 3;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Builds the "function opens" text for a module by passing the localized module name from
        /// its ConfAccess entry into the ui.module.function.open string.
        /// </summary>
        public static string FormatModuleFunctionDesc(ModuleName module)
        {
            // "???" is returned when no ConfAccess exists for the module. Most formatters in this
            // class use the same placeholder when their input is missing.
            string rt = "???";
            var conf = Config.Get_E<ModuleName, ConfAccess>(module, false);
            if (conf != null)
                rt = Locale.L("ui.module.function.open", Locale.L(conf.name));
            return rt;
        }

        // 任务：类型+名称
        public static string FormatShowTaskItemTypeAndName(DataShowTaskItem showTaskItem)
        {
            // Puts the localized task-type name in front of the task name. A null item returns
            // "???".
            string rt = "???";
            if (showTaskItem != null)
            {
                // Only TASK_SHOW_CAN_ACCEPT takes the config path. Accepted items and any other
                // status go through the runtime-data overload of FormatTaskName, which is where
                // cycle sub-task names are resolved.
                if (showTaskItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
                {
                    rt = string.Format("{0}{1}", showTaskItem.taskConf.task_type.LocaleName(), FormatTaskName(showTaskItem.taskConf));
                }
                else
                {
                    // Accepted items take the type from taskData.taskType. For a cycle task this
                    // is the cycle's own type, while the name part may come from the current
                    // sub-task.
                    rt = string.Format("{0}{1}", showTaskItem.taskData.taskType.LocaleName(), FormatTaskName(showTaskItem.taskData));
                }
            }
            return rt;
        }

        // 任务：名称
        public static string FormatShowTaskItemName(DataShowTaskItem showTaskItem)
        {
            // Uses the same config-versus-runtime split as FormatShowTaskItemTypeAndName, without
            // the type prefix. A null item yields "???".
            string rt = "???";
            if (showTaskItem != null)
            {
                if (showTaskItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
                {
                    rt = FormatTaskName(showTaskItem.taskConf);
                }
                else
                {
                    rt = FormatTaskName(showTaskItem.taskData);
                }
            }
            return rt;
        }

        // For 可接任务
        public static string FormatTaskName(ConfTask confTask)
        {
            // Returns the localized config name. When TaskMan's EveryWhereShowTaskId switch is on,
            // it appends the raw id with no separator, so a name "Rescue" with id 1001 becomes
            // "Rescue1001". A null config keeps "???".
            string rt = "???";
            if (confTask != null)
            {
                rt = Locale.L(confTask.name);

                if (Bean<TaskMan>.Instance.EveryWhereShowTaskId)
                    rt += confTask.id;
            }
            return rt;
        }

        // For 进行中任务
        public static string FormatTaskName(DataTaskItem dataTask)
        {
            // Picks the display name of an in-progress task by its type. A cycle task shows its
            // own name once finished, and while running shows the current sub-task's name with its
            // place in the cycle. Other types show their own Name. The id suffix follows the same
            // EveryWhereShowTaskId switch as the config overload.
            string rt = "???";
            if (dataTask != null)
            {
                if (dataTask.taskType == TaskType.TASK_TYPE_CYCLE)
                {
                    if (dataTask.TaskStatus == TaskStatus.TASK_HAS_FINISHED)
                    {
                        rt = dataTask.Name;
                        if (Bean<TaskMan>.Instance.EveryWhereShowTaskId)
                            rt += dataTask.TaskId;
                    }
                    else
                    {
                        // While a cycle task is unfinished, the name is formatted through
                        // ui.task.cycle.name with the current sub-task's Name, nowSubCycleIndex
                        // and maxSubCycleCount; sub-task "Patrol" at index 3 of 10 passes
                        // ("Patrol", 3, 10). The appended id is the sub-task's TaskId, not the
                        // cycle's. With no current sub-task, rt stays "???".
                        if (dataTask.cycleData.nowSubCycleTaskData != null)
                        {
                            rt = Locale.L("ui.task.cycle.name", dataTask.cycleData.nowSubCycleTaskData.Name, dataTask.cycleData.nowSubCycleIndex, dataTask.cycleData.maxSubCycleCount);

                            if (Bean<TaskMan>.Instance.EveryWhereShowTaskId)
                                rt += dataTask.cycleData.nowSubCycleTaskData.TaskId;
                        }
                    }
                }
                else if(dataTask.taskType == TaskType.TASK_TYPE_SUB_CYCLE)
                {
                    rt = dataTask.Name;
                    if (Bean<TaskMan>.Instance.EveryWhereShowTaskId)
                        rt += dataTask.TaskId;
                    rt += "(Test)";
                }
                else
                {
                    // All remaining types, such as main line, branch, daily and achievement, use
                    // Name plus the optional id.
                    rt = dataTask.Name;
                    if (Bean<TaskMan>.Instance.EveryWhereShowTaskId)
                        rt += dataTask.TaskId;
                }
            }
            return rt;
        }

        // 任务：描述
        public static string FormatShowTaskItemDesc(DataShowTaskItem showTaskItem)
        {
            // Works like FormatShowTaskItemName but for descriptions: acceptable items use the
            // config desc, and every other status uses the runtime description.
            string rt = "???";
            if (showTaskItem != null)
            {
                if (showTaskItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
                {
                    rt = FormatTaskDesc(showTaskItem.taskConf);
                }
                else
                {
                    rt = FormatTaskDesc(showTaskItem.taskData);
                }
            }
            return rt;
        }

        // For 可接任务
        public static string FormatTaskDesc(ConfTask confTask)
        {
            // Localizes ConfTask.desc. A null config keeps the "???" placeholder.
            string rt = "???";
            if (confTask != null)
            {
                rt = Locale.L(confTask.desc);
            }
            return rt;
        }

        // For 进行中任务
        public static string FormatTaskDesc(DataTaskItem dataTask)
        {
            // A cycle task shows its own Desc once finished and the current sub-task's Desc while
            // running. With no current sub-task the result stays "???". Every other type returns
            // Desc as the property gives it, with no Locale.L call here, unlike the config
            // overload.
            string rt = "???";
            if (dataTask != null)
            {
                if (dataTask.taskType == TaskType.TASK_TYPE_CYCLE)
                {
                    if (dataTask.TaskStatus == TaskStatus.TASK_HAS_FINISHED)
                    {
                        rt = dataTask.Desc;
                    }
                    else
                    {
                        if (dataTask.cycleData.nowSubCycleTaskData != null)
                        {
                            rt = dataTask.cycleData.nowSubCycleTaskData.Desc;
                        }
                    }
                }
                else
                {
                    rt = dataTask.Desc;
                }
            }
            return rt;
        }

        // 任务：进度描述
        public static string FormatShowTaskItemProgressDesc(DataShowTaskItem showTaskItem)
        {
            // Builds the progress line for the task bar. An acceptable item has no progress yet,
            // so it shows either the configured accept text or a prompt naming the NPC that offers
            // the task. Accepted items are passed on to FormatTaskProgressDesc without a
            // configDesc.
            string rt = "???";
            if (showTaskItem != null)
            {
                if (showTaskItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
                { //just show acceptable task without progress desc
                    // use_accept_config_desc chooses between a text key stored in the config,
                    // which is localized directly, and a prompt built from the accept NPC's name.
                    if (showTaskItem.taskConf.use_accept_config_desc)
                    {
                        rt = Locale.L(showTaskItem.taskConf.accept_config_desc);
                    }
                    else
                    {
                        // The accept NPC is looked up by taskConf.task_accept_npc. If no
                        // TalkingNPCTemplate is found, the placeholder "???" is returned.
                        Metadata.TalkingNPCTemplate npc = Config.Get<Metadata.TalkingNPCTemplate>(showTaskItem.taskConf.task_accept_npc, true);
                        if (npc != null)
                            rt = Locale.L("ui.maintown.task.acceptable", Locale.L(npc.name));
                    }
                }
                else
                {
                    rt = FormatTaskProgressDesc(showTaskItem.taskData);
                }
            }
            return rt;
        }

        // For 进行中任务
        public static string FormatTaskProgressDesc(DataTaskItem dataTask, string configDesc = "")
        {
            // Chooses the progress text of an accepted task along three paths. Multi-step tasks
            // show the current step's desc; for a cycle task that is the current sub-task's step,
            // or the finish text once the cycle is finished. Other tasks whose reward is ready
            // show where to hand them in, and every remaining task shows the progress of its first
            // finish condition. configDesc is only forwarded to FormatTaskProgressDescription and
            // has no effect on the other paths.
            string rt = "???";
            if (dataTask != null)
            {
                // IsMultiStepTask is checked before the task type. A cycle task not flagged as
                // multi-step therefore goes through the finish-condition path below instead of
                // reading its sub-task.
                if (dataTask.IsMultiStepTask)
                { //just for main line task which type is multi-step
                    if (dataTask.taskType == TaskType.TASK_TYPE_CYCLE)
                    {
                        // A finished cycle task gets text only when its finish type is
                        // TASK_FINISH_NPC: either the configured finish desc or a prompt naming
                        // Conf.task_finish_npc. Other finish types, or a missing NPC template,
                        // leave "???".
                        if (dataTask.TaskStatus == TaskStatus.TASK_HAS_FINISHED)
                        {
                            if (dataTask.Conf.finish_type == TaskFinishType.TASK_FINISH_NPC)
                            {
                                if (dataTask.Conf.use_finish_config_desc)
                                {
                                    rt = Locale.L(dataTask.Conf.finish_config_desc);
                                }
                                else
                                {
                                    Metadata.TalkingNPCTemplate npc = Config.Get<Metadata.TalkingNPCTemplate>(dataTask.Conf.task_finish_npc, true);
                                    if (npc != null)
                                        rt = Locale.L("ui.maintown.task.accepted.finish.npc", Locale.L(npc.name));
                                }
                            }
                        }
                        else
                        {
                            // An unfinished cycle task needs both a current sub-task and that
                            // sub-task's current step config. If either is null, the placeholder
                            // stays.
                            if (dataTask.cycleData.nowSubCycleTaskData != null && dataTask.cycleData.nowSubCycleTaskData.stepData.nowStepConf != null)
                                rt = Locale.L(dataTask.cycleData.nowSubCycleTaskData.stepData.nowStepConf.step_desc);
                        }
                    }
                    else
                    {
                        // Non-cycle multi-step tasks read the step desc from their own stepData. A
                        // null nowStepConf leaves "???".
                        if (dataTask.stepData.nowStepConf != null)
                            rt = Locale.L(dataTask.stepData.nowStepConf.step_desc);
                    }
                }
                else //all line task which consists of one or more finish cases excludes multi-step task
                {
                    // A claimable reward switches the text from progress to hand-in instructions.
                    // Daily and achievement tasks are the exception and keep showing their counter
                    // even when the reward can be claimed.
                    if (dataTask.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT && TaskType.TASK_TYPE_DAILY != dataTask.taskType
                        && TaskType.TASK_TYPE_ACHIEVEMENT != dataTask.taskType)
                    {
                        // The configured finish desc comes first. Without it, TASK_FINISH_UI and
                        // TASK_FINISH_NPC each get a hand-in prompt, and any other finish type, or
                        // a missing NPC template, keeps "???".
                        if (dataTask.Conf.use_finish_config_desc)
                        {
                            rt = Locale.L(dataTask.Conf.finish_config_desc);
                        }
                        else
                        {
                            if (dataTask.Conf.finish_type == TaskFinishType.TASK_FINISH_UI)
                            {
                                rt = Locale.L("ui.maintown.task.accepted.finish.ui");
                            }
                            else if (dataTask.Conf.finish_type == TaskFinishType.TASK_FINISH_NPC)
                            {
                                Metadata.TalkingNPCTemplate npc = Config.Get<Metadata.TalkingNPCTemplate>(dataTask.Conf.task_finish_npc, true);
                                if (npc != null)
                                    rt = Locale.L("ui.maintown.task.accepted.finish.npc", Locale.L(npc.name));
                            }
                        }
                    }
                    else
                    {
                        // Only the first finish situation is shown, even if the task has several.
                        // The use_config_desc flag is read from Conf.finish_conditions[0], so this
                        // relies on the config having at least one finish condition whenever
                        // FinishSituations is non-empty. With no situations at all, the task's
                        // Desc is shown.
                        if (dataTask.FinishSituations != null && dataTask.FinishSituations.Count > 0)
                        {
                            if (dataTask.Conf.finish_conditions[0].use_config_desc)
                            {
                                rt = Locale.L(dataTask.Conf.finish_conditions[0].finish_desc);
                            }
                            else
                            {
                                // The condition type, key, target and current value of the first
                                // situation are passed as they are. Clamping of the current value
                                // happens inside FormatTaskProgressDescription.
                                rt = FormatTaskProgressDescription(
                                    dataTask.FinishSituations[0].condition_type,
                                    dataTask.FinishSituations[0].key,
                                    dataTask.FinishSituations[0].value,
                                    dataTask.FinishSituations[0].now_value, configDesc);
                            }
                        }
                        else
                        {
                            rt = dataTask.Desc;
                        }
                    }
                }
            }
            return rt;
        }

        /// <summary>
        /// Clamps the current value shown in a progress counter against the target. For ordinary
        /// conditions the value is capped at the target: value 10 with nowValue 15 shows 10. For
        /// the two arena rank conditions the comparison is inverted and the value is floored at the
        /// target: value 100 with nowValue 50 shows 100, while nowValue 150 stays 150. key is
        /// accepted but not used.
        /// </summary>
        private static int TaskUIProgressShowNowValue(ObjectiveConditionType finishType, int key, int value, int nowValue)
        {
            if (finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK
                || finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK)
            {
                return nowValue < value ? value : nowValue;
            }
            return nowValue > value ? value : nowValue;
        }

        /// <summary>
        /// Builds one progress line from a finish condition's type, key, target value and current
        /// value. A non-empty configDesc becomes the text with a "(now/target)" counter appended.
        /// Otherwise the switch picks a localization key per condition type and usually passes
        /// value, nowValue and value in that order. Cases that cannot resolve their key data break
        /// out and return an empty string, and types with no case go to the Lua side.
        /// </summary>
        public static string FormatTaskProgressDescription(ObjectiveConditionType finishType, int key, int value, int _nowValue, string configDesc = "")
        {
            // rt stays empty unless configDesc is set, so every case that breaks without returning
            // yields "" rather than the "???" placeholder used by the other formatters.
            string rt = "";
            // The clamp is applied before either path runs, so the raw _nowValue never reaches the
            // text. TaskUIProgressShowNowValue decides the clamp direction for each type.
            int nowValue = TaskUIProgressShowNowValue(finishType, key, value, _nowValue);

            if (!string.IsNullOrEmpty(configDesc))
            {
                rt = configDesc;
                // Login-day counts are shown one higher on both sides: nowValue 0 with value 6
                // appends "(1/7)".
                if (finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_LOGIN_DAYS)
                {
                    rt += string.Format("({0}/{1})", (nowValue + 1).ToString(), (value + 1).ToString());
                }
                else if (finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR
                    || finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_HOUR)
                {
                    // Farm-hour conditions pass both numbers through TimeUtil.SecondsToHours, so
                    // both values are held in seconds and the already-clamped current value is
                    // converted after clamping.
                    rt += string.Format("({0}/{1})", TimeUtil.SecondsToHours(nowValue), TimeUtil.SecondsToHours(value));
                }
                else if (finishType != ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK
                    && finishType != ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR) {
                    // Top-arena military rank and hero-star conditions get no counter on this
                    // path. Every other type gets the plain suffix, so current 3 of 5 appends
                    // "(3/5)".
                    rt += string.Format("({0}/{1})", nowValue.ToString(), value.ToString());
                }
            }
            else
            {
                //翻译
                switch (finishType)
                {
                    // Most cases follow this pattern: one ui.task.track.* key per condition type,
                    // called with value, nowValue and value. Cases that need more context insert a
                    // name or key-derived text in front of these.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LEVEL:
                        return Locale.L("ui.task.track.global.level", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN_DAYS:
                        return Locale.L("ui.task.track.global.login.days", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION:
                        // Conditions without a count, such as having a faction here and the login
                        // condition below, pass no arguments.
                        return Locale.L("ui.task.track.global.has.faction");
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CHARGE:
                        return Locale.L("ui.task.track.global.charge", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FIGHT_POWER:
                        return Locale.L("ui.task.track.global.fightpower", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL:
                        return Locale.L("ui.task.track.global.vip.level", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN:
                        return Locale.L("ui.task.track.global.login");
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_MAX_NUM:
                        return Locale.L("ui.task.track.global.hero.max.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK:
                        return Locale.L("ui.task.track.global.arena.rank", value.ToString(), nowValue.ToString(), value.ToString());
                    // The key picks the summon variant: 0, 1 and 2 each have their own string. Any
                    // other key reaches the break and returns "".
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP:
                        if (0 == key)
                            return Locale.L("ui.task.track.global.hero.call.up", value.ToString(), nowValue.ToString(), value.ToString());
                        else if (1 == key)
                            return Locale.L("ui.task.track.global.hero.call.up.cash", value.ToString(), nowValue.ToString(), value.ToString());
                        else if (2 == key)
                            return Locale.L("ui.task.track.global.hero.call.up.money", value.ToString(), nowValue.ToString(), value.ToString());
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BOUNTY_MISSION_STAR:
                        return Locale.L("ui.task.track.global.bounty.mission", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT:
                        return Locale.L("ui.task.track.global.play.tower", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_WIN:
                        return Locale.L("ui.task.track.local.tower.win", value.ToString(), nowValue.ToString(), value.ToString());
                    // Farm hours are converted from seconds on all three arguments. nowValue was
                    // clamped in seconds before the conversion.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR:
                        return Locale.L("ui.task.track.global.farm.hour", TimeUtil.SecondsToHours(value), TimeUtil.SecondsToHours(nowValue), TimeUtil.SecondsToHours(value));
                    // A key of 1 or less uses the generic prestige text. A larger key is passed to
                    // CaptainTool.HeroElementName, and that name is placed before the counter
                    // values.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_PRESTIGE:
                        if (key <= 1)
                            return Locale.L("ui.task.track.global.captain.prestige", value.ToString(), nowValue.ToString(), value.ToString());
                        else
                            return Locale.L("ui.task.track.global.captain.prestige.element", CaptainTool.HeroElementName(key), value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE:
                        return Locale.L("ui.task.track.global.equip.grade", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE:
                        return Locale.L("ui.task.track.global.gem.grade", value.ToString(), nowValue.ToString(), value.ToString());
					case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM:
						return Locale.L ("ui.task.track.global.friend.num", value.ToString (), nowValue.ToString (), value.ToString ());
                    // From here on, several cases pass the int values themselves instead of their
                    // ToString() text. Locale.L receives them as arguments either way.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY:
                        return Locale.L("ui.task.track.global.gem.lottery",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY:
                        return Locale.L("ui.task.track.global.equip.lottery",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PET_LOTTERY:
                        return Locale.L("ui.task.track.global.pet.lottery",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_TRAINING_HELP_OTHER:
                        return Locale.L("ui.task.track.global.faction.training.help.other",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HELP_FRIEND_NUM:
                        return Locale.L("ui.task.track.global.farm.help.friend.num",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_WIN_NUM:
                        return Locale.L("ui.task.track.global.tournament.dungeon.win.num",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_DAN:
                        // value is used twice: as a ConfNormalTournamentRank id to fetch the rank
                        // name, and again as the last argument. When no rank config exists, the
                        // case breaks and returns "".
                        var tcf = Config.Get<ConfNormalTournamentRank>(value, false);
                        if (tcf != null)
                            return Locale.L("ui.task.track.global.tournament.dungeon.dan",
                            Locale.L(tcf.name),
                            nowValue,
                            value);
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_ROUTINE_DUNGEON_KILL_BOSS_NUM:
                        return Locale.L("ui.task.track.global.faction.routine.dungeon.kill.boss.num",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_PASS:
                        return Locale.L("ui.task.track.global.endless.challenge.pass",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM:
                        return Locale.L("ui.task.track.global.endless.challenge.star.num",
                            value,
                            nowValue,
                            value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_QUALITY_NUM:
                        // Quality text is found by appending key to "ui.equip.quality." and
                        // localizing the result, so key 4 looks up ui.equip.quality.4. The other
                        // quality-count cases below build it the same way.
                        return Locale.L("ui.task.track.global.hero.quality.num",
                            value.ToString(),
                            Locale.L("ui.equip.quality." + key),
                            nowValue.ToString(), 
                            value.ToString());                    
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TROOP_HERO_SKILL_BREAKTHROUGH_SUM:
                        return Locale.L("ui.task.track.global.hero.skill.break.through.sum",
                            value.ToString(),
                            nowValue.ToString(), 
                            value.ToString());                     
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_LEVEL_NUM:
                        // For these level, star, grade, strengthen, refine and resonance counts,
                        // key is passed as plain text between the target and the counter, with no
                        // lookup.
                        return Locale.L("ui.task.track.global.hero.level.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR_NUM:
                        return Locale.L("ui.task.track.global.hero.star.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GRADE_NUM:
                        return Locale.L("ui.task.track.global.hero.grade.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_QUALITY_NUM:
                        return Locale.L("ui.task.track.global.hero.equip.quality.num", 
                            value.ToString(),
                            Locale.L("ui.equip.quality." + key),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_QUALITY_NUM:
                        return Locale.L("ui.task.track.global.hero.treasure.quality.num", 
                            value.ToString(),
                            Locale.L("ui.equip.quality." + key),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_NUM:
                        return Locale.L("ui.task.track.global.hero.equip.strengthen.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_NUM:
                        return Locale.L("ui.task.track.global.hero.treasure.strengthen.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_NUM:
                        return Locale.L("ui.task.track.global.hero.equip.refine.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_NUM:
                        return Locale.L("ui.task.track.global.hero.treasure.refine.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_QUALITY_NUM:
                        return Locale.L("ui.task.track.global.gem.quality.num", 
                            value.ToString(),
                            Locale.L("ui.equip.quality." + key),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_QUALITY_NUM:
                        return Locale.L("ui.task.track.global.hero.gem.quality.num", 
                            value.ToString(),
                            Locale.L("ui.equip.quality." + key),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_RESONANCE_NUM: //角色水晶装备强化共鸣次数
                        return Locale.L("ui.task.track.global.hero.equip.strengthen.resonance.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    // Friend closeness also passes key as plain text in the second position.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_CLOSENESS_NUM:
                        return Locale.L("ui.task.track.global.friend.closeness.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_RESONANCE_NUM: //角色水晶装备精炼共鸣次数
                        return Locale.L("ui.task.track.global.hero.equip.refine.resonance.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_RESONANCE_NUM: //角色坐骑饰品强化共鸣次数
                        return Locale.L("ui.task.track.global.hero.treasure.strengthen.resonance.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_RESONANCE_NUM: //角色坐骑饰品精炼共鸣次数
                        return Locale.L("ui.task.track.global.hero.treasure.refine.resonance.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_STRENGTHEN_RESONANCE_NUM:
                        return Locale.L("ui.task.track.global.hero.gem.strengthen.resonance.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_REFINE_RESONANCE_NUM:
                        return Locale.L("ui.task.track.global.hero.gem.refine.resonance.num", 
                            value.ToString(),
                            key.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    // The assist resonance level uses the three-argument form with no key.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL://光环共鸣达到等级
                        return Locale.L("ui.task.track.global.hero.assist.resonance.num", 
                            value.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    // This type gets counter values here, although the configDesc path above
                    // appends no counter for it. Its nowValue has been floored at the target by
                    // the clamp.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK:
                        return Locale.L("ui.task.track.global.top.arena.military.rank", 
                            value.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    // key is an eidolon id, turned into a name by EidolonMan. The captain-grade
                    // case below does the same through HeroMan.GetHeroNameById.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL:
                        return Locale.L("ui.task.track.global.eidolon.level", 
                            Bean<EidolonMan>.Instance.GetEidolonNameById(key),
                            value.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_GRADE:
                        return Locale.L("ui.task.track.global.captain.grade", 
                            Bean<HeroMan>.Instance.GetHeroNameById(key),
                            value.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    // Hero star also shows a hero name taken from key. Like top arena rank, it
                    // gets no counter on the configDesc path but does pass counter values here.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR:
                        return Locale.L("ui.task.track.global.hero.star", 
                            Bean<HeroMan>.Instance.GetHeroNameById(key),
                            value.ToString(),
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED:
                        // key is an item id. When no ConfItem exists, the item name is an empty
                        // string and the line is still returned.
                        ConfItem congfItem = Config.Get<ConfItem>(key, false);
                        string itemName = (congfItem != null ? congfItem.NameWithColor : "");
                        return Locale.L("ui.task.track.global.package.has.items.to.be.consumed", 
                            value.ToString(),
                            itemName,
                            nowValue.ToString(), 
                            value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID:
                        // In the change-card and finish-task cases, key is a config id, and a
                        // missing config falls back to a .default string instead of returning
                        // empty.
                        var cconf = Config.Get<ConfItemChangeCard>(key, false);
                        if (cconf != null)
                            return Locale.L("ui.task.track.global.finish.change.card.id", cconf.NameWithColor);
                        return Locale.L("ui.task.track.global.finish.change.card.id.default");
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_TASK:
                        var tconf = Config.Get<ConfTask>(key, false);
                        if (tconf != null)
                            return Locale.L("ui.task.track.global.finish.task", tconf.Name);
                        return Locale.L("ui.task.track.global.finish.task.default");
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON:
                        // key selects the scope and is checked in this order: 0 means any dungeon;
                        // equality with a TaskDungeonChapterType value picks a chapter category;
                        // any other key is treated as a ConfDungeon id.
                        if (key == 0) {
                            return Locale.L("ui.task.track.global.finish.any.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.NORMAL_DUNGEON) {
                            return Locale.L("ui.task.track.global.finish.any.normal.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.HARD_DUNGEON) {
                            return Locale.L("ui.task.track.global.finish.any.hard.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.DAILY_DUNGEON) {
                            return Locale.L("ui.task.track.global.finish.any.daily.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.NIGHTMARE_DUNGEON) {
                            return Locale.L("ui.task.track.global.finish.any.nightmare.dungeon", value, nowValue, value);
                        } else {
                            // For a specific dungeon, DungeonMan maps the dungeon id to a chapter
                            // id. A positive chapter id leads to a chapter-type lookup; a
                            // non-positive one shows the bare localized name. A missing
                            // ConfDungeon breaks and returns "".
                            var dconf = Config.Get<ConfDungeon>(key, true);
                            if (dconf != null) {
                                int chapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(dconf.id);
                                if (chapterId > 0) {
                                    var chapterType = Bean<DungeonMan>.Instance.GetDungeonChapterType(chapterId);
                                    // Only DUNGEONCHAPTERS_HARD adds a prefix, the localized hard
                                    // label joined directly to the dungeon name. Other chapter
                                    // types get an empty prefix.
                                    var typePrefix = chapterType == DungeonChaptersType.DUNGEONCHAPTERS_HARD ? Locale.L("ui.fortune.dungeon.hard") : "";
                                    return Locale.L(
                                        "ui.task.track.global.finish.dungeon",
                                          typePrefix + Locale.L(dconf.name),
                                          value,
                                          nowValue,
                                          value);
                                } else { //notice: might come form TransitDungen
                                    return Locale.L(
                                        "ui.task.track.global.finish.dungeon",
                                          Locale.L(dconf.name),
                                          value,
                                          nowValue,
                                          value);
                                }
                            }
                        }
                        break;
                    // Resolves key the same way as the global finish-dungeon case, using the
                    // ui.task.track.local.* strings.
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON:
                        if (key == 0) {
                            return Locale.L("ui.task.track.local.finish.any.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.NORMAL_DUNGEON) {
                            return Locale.L("ui.task.track.local.finish.any.normal.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.HARD_DUNGEON) {
                            return Locale.L("ui.task.track.local.finish.any.hard.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.DAILY_DUNGEON) {
                            return Locale.L("ui.task.track.local.finish.any.daily.dungeon", value, nowValue, value);
                        } else if (key == (int)TaskDungeonChapterType.NIGHTMARE_DUNGEON) {
                            return Locale.L("ui.task.track.local.finish.any.nightmare.dungeon", value, nowValue, value);
                        } else {
                            var dconf = Config.Get<ConfDungeon>(key, true);
                            if (dconf != null)
                            {
                                int chapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(dconf.id);
                                if (chapterId > 0) {
                                    var chapterType = Bean<DungeonMan>.Instance.GetDungeonChapterType(chapterId);
                                    var typePrefix = chapterType == DungeonChaptersType.DUNGEONCHAPTERS_HARD ? Locale.L("ui.fortune.dungeon.hard") : "";
                                    return Locale.L(
                                        "ui.task.track.local.finish.dungeon",
                                          typePrefix + Locale.L(dconf.name),
                                          value,
                                          nowValue,
                                          value);
                                } else { //notice: might come form TransitDungen
                                    return Locale.L(
                                        "ui.task.track.local.finish.dungeon",
                                          Locale.L(dconf.name),
                                          value,
                                          nowValue,
                                          value);
                                }
                            }
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR:
                        // Star goals show no counter. A positive key is a ConfDungeon id;
                        // otherwise key is compared with the TaskDungeonChapterType categories. A
                        // value above 1 uses the count form with value as an argument, and a value
                        // of 1 or less uses the .one form. An unmatched key or a missing config
                        // returns "".
                        if (key > 0)
                        {
                            var conf = Config.Get<ConfDungeon>(key, true);
                            if(conf != null)
                            {
                                // Example: value 3 on a known dungeon passes (3, dungeon name),
                                // while value 1 passes only the name to the .one string. nowValue
                                // is not shown in any star case.
                                return value > 1 ? Locale.L("ui.task.track.global.finish.dungeon.star", value, Locale.L(conf.name))
                                : Locale.L("ui.task.track.global.finish.dungeon.star.one", Locale.L(conf.name));
                            }
                        }
                        else
                        {
                            if(key == (int)TaskDungeonChapterType.ANY_DUNGEON)
                            {
                                return value > 1 ? Locale.L("ui.task.track.global.finish.any.dungeon.star", value)
                                    : Locale.L("ui.task.track.global.finish.any.dungeon.star.one");
                            }
                            else if(key == (int)TaskDungeonChapterType.NORMAL_DUNGEON)
                            {
                                return value > 1 ? Locale.L("ui.task.track.global.finish.any.normal.dungeon.star", value)
                                    : Locale.L("ui.task.track.global.finish.any.normal.dungeon.star.one");
                            }
                            else if(key == (int)TaskDungeonChapterType.HARD_DUNGEON)
                            {
                                return value > 1 ? Locale.L("ui.task.track.global.finish.any.hard.dungeon.star", value)
                                    : Locale.L("ui.task.track.global.finish.any.hard.dungeon.star.one");
                            }
                            else if(key == (int)TaskDungeonChapterType.DAILY_DUNGEON)
                            {
                                return value > 1 ? Locale.L("ui.task.track.global.finish.any.daily.dungeon.star", value)
                                    : Locale.L("ui.task.track.global.finish.any.daily.dungeon.star.one");
                            }
                            else if(key == (int)TaskDungeonChapterType.NIGHTMARE_DUNGEON)
                            {
                                return value > 1 ? Locale.L("ui.task.track.global.finish.any.nightmare.dungeon.star", value)
                                    : Locale.L("ui.task.track.global.finish.any.nightmare.dungeon.star.one");
                            }
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR_NUM:
                        // Total-star goals by category: key must equal one of the five
                        // TaskDungeonChapterType values, otherwise the case returns "".
                        if(key == (int)TaskDungeonChapterType.ANY_DUNGEON)
                            return Locale.L("ui.task.track.global.finish.all.dungeon.star.num", value, nowValue, value);
                        else if(key == (int)TaskDungeonChapterType.NORMAL_DUNGEON)
                            return Locale.L("ui.task.track.global.finish.all.normal.dungeon.star.num", value, nowValue, value);
                        else if(key == (int)TaskDungeonChapterType.HARD_DUNGEON)
                            return Locale.L("ui.task.track.global.finish.all.hard.dungeon.star.num", value, nowValue, value);
                        else if(key == (int)TaskDungeonChapterType.DAILY_DUNGEON)
                            return Locale.L("ui.task.track.global.finish.all.daily.dungeon.star.num", value, nowValue, value);
                        else if(key == (int)TaskDungeonChapterType.NIGHTMARE_DUNGEON)
                            return Locale.L("ui.task.track.global.finish.all.nightmare.dungeon.star.num", value, nowValue, value);
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_CHAPTER_STAR_NUM:
                        // key is a ConfDungeonChapter id. The chapter's type chooses normal, hard
                        // or nightmare wording, and chapter.chapter_id is passed before the
                        // counter values. Other chapter types, a key of 0 or less, or a missing
                        // chapter return "".
                        if (key > 0) {
                            var chapter = Config.Get<ConfDungeonChapter>(key, false);
                            if (chapter != null) {
                                if (chapter.type == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                                    return Locale.L("ui.task.track.global.finish.normal.chapter.star.num", chapter.chapter_id, value, nowValue, value);
                                else if (chapter.type == DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                                    return Locale.L("ui.task.track.global.finish.hard.chapter.star.num", chapter.chapter_id, value, nowValue, value);
                                else if (chapter.type == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE)
                                    return Locale.L("ui.task.track.global.finish.nightmare.chapter.star.num", chapter.chapter_id, value, nowValue, value);
                            }
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER:
                        // key is a ConfHeroTrialChapter id, and chapter_count is passed as the
                        // first argument. A non-positive key or a missing chapter returns "".
                        if (key > 0) {
                            var chapter = Config.Get<ConfHeroTrialChapter>(key, false);
                            if (chapter != null) {
                                return Locale.L("ui.task.track.global.finish.hero.trial.chapter", chapter.chapter_count, value, nowValue, value);
                            }
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_CALL_UP:
                        // The local summon case uses the same 0, 1, 2 key mapping as the global
                        // one and also returns "" for any other key.
                        if (0 == key)
                            return Locale.L("ui.task.track.local.hero.call.up", value.ToString(), nowValue.ToString(), value.ToString());
                        else if (1 == key)
                            return Locale.L("ui.task.track.local.hero.call.up.cash", value.ToString(), nowValue.ToString(), value.ToString());
                        else if (2 == key)
                            return Locale.L("ui.task.track.local.hero.call.up.money", value.ToString(), nowValue.ToString(), value.ToString());
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_COUNT:
                        return Locale.L("ui.task.track.local.farm.count", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ARENA_WIN:
                        return Locale.L("ui.task.track.local.arena.win", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_PLUNDER_WIN:
                        return Locale.L("ui.task.track.local.treasure.plunder.win", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_WIN:
                        return Locale.L("ui.task.track.local.bounty.mission.win", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_DUNGEON_WIN:
                        return Locale.L("ui.task.track.local.tower.dungeon.win", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_STRENGTHEN:
                        return Locale.L("ui.task.track.local.equip.strengthen", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_REFINE:
                        return Locale.L("ui.task.track.local.equip.refine", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_STRENGTHEN:
                        return Locale.L("ui.task.track.local.treasure.strengthen", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_HOUR:
                        return Locale.L("ui.task.track.local.farm.hour", TimeUtil.SecondsToHours(value), TimeUtil.SecondsToHours(nowValue), TimeUtil.SecondsToHours(value));
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_FINISH_WIN:
                        // A key of 0 or above names a quality offset by one: key 0 localizes
                        // ui.equip.quality.1 and key 2 localizes ui.equip.quality.3. Key -1 uses
                        // the any-quality text, and keys below -1 return "". The plunder case
                        // below follows the same rule.
                        if (key >= 0)
                            return Locale.L("ui.task.track.local.crystal.transport.finish.win", value.ToString(), Locale.L("ui.equip.quality." + (key + 1)), nowValue.ToString(), value.ToString());
                        else if (key == -1)
                            return Locale.L("ui.task.track.local.crystal.transport.finish.win.any", value.ToString(), nowValue.ToString(), value.ToString());
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_PLUNDER_WIN:
                        if (key >= 0)
                            return Locale.L("ui.task.track.local.crystal.transport.plunder.win", value.ToString(), Locale.L("ui.equip.quality." + (key + 1)), nowValue.ToString(), value.ToString());
                        else if (key == -1)
                            return Locale.L("ui.task.track.local.crystal.transport.plunder.win.any", value.ToString(), nowValue.ToString(), value.ToString());
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TEAM_DUNGEON_WIN_NUM:
                        return Locale.L("ui.task.track.local.team.dungeon.win.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_ROOM_DUNGEON:
                        return Locale.L("ui.task.track.local.finish.room.dungeon");
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIN_NUM:
                        return Locale.L("ui.task.track.local.hero.trial.win.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ENDLESS_CHALLENGE_WIN_NUM:
                        return Locale.L("ui.task.track.local.endless.challenge.win.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_WORLD_BOSS_CHALLENGE_NUM:
                        return Locale.L("ui.task.track.local.world.boss.challenge.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_WORSHIP_NUM:
                        return Locale.L("ui.task.track.local.worship.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SEND_FLOWER:
                        // A key below 1 means any flower. Otherwise key is a ConfFlower id, whose
                        // count is formatted through ui.task.track.local.send.flower.key and
                        // placed before the counter values. A missing flower config returns "".
                        if (key < 1)
                            return Locale.L("ui.task.track.local.send.flower.any", value.ToString(), nowValue.ToString(), value.ToString());
                        var sendFlowerConf = Config.Get<ConfFlower>(key, false);
                        if (sendFlowerConf != null) {
                            return Locale.L("ui.task.track.local.send.flower", Locale.L("ui.task.track.local.send.flower.key", sendFlowerConf.count), value.ToString(), nowValue.ToString(), value.ToString());
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_SEND_FLOWER:
                        if (key < 1)
                            return Locale.L("ui.task.track.local.oath.send.flower.any", value.ToString(), nowValue.ToString(), value.ToString());
                        // Oath flower sending uses the same key rule and the same count sub-string
                        // as ordinary flower sending.
                        var oathSendFlowerConf = Config.Get<ConfFlower>(key, false);
                        if (oathSendFlowerConf != null) {
                            return Locale.L("ui.task.track.local.oath.send.flower", Locale.L("ui.task.track.local.send.flower.key", oathSendFlowerConf.count), value.ToString(), nowValue.ToString(), value.ToString());
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_SEND_GIFT:
                        return Locale.L("ui.task.track.local.oath.send.gift.any", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SEND_FLOWER_NUM:
                        return Locale.L("ui.task.track.local.send.flower.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOY_CARD_NUM:
                        return Locale.L("ui.task.track.local.joy.card.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_LUCKY_BOARD_STEP_NUM:
                        return Locale.L("ui.task.track.local.lucky.board.step.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_DRAW_HERO_NUM:
                        return Locale.L("ui.task.track.local.draw.hero.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOP_ARENA_WIN:
                        return Locale.L("ui.task.track.local.top.arena.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_WAR_NUM:
                        return Locale.L("ui.task.track.local.faction.war.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOURNAMENT_DUNGEON_NUM:
                        return Locale.L("ui.task.track.local.tournament.dungeon.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_ROUTINE_DUNGEON_NUM:
                        return Locale.L("ui.task.track.local.faction.routine.dungeon.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_NORMAL_DUNGEON_WIPE_NUM:
                        return Locale.L("ui.task.track.local.normal.dungeon.wipe.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_LEVEL_UP_NUM:
                        return Locale.L("ui.task.track.local.hero.level.up.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_UPGRADE_NUM:
                        return Locale.L("ui.task.track.local.hero.upgrade.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_SKILL_LEVEL_UP_NUM:
                        return Locale.L("ui.task.track.local.hero.skill.level.up.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EIDOLON_UPGRADE_NUM:
                        return Locale.L("ui.task.track.local.eidolon.upgrade.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_REFINE:
                        return Locale.L("ui.task.track.local.treasure.refine", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_DONATION_NUM:
                        return Locale.L("ui.task.track.local.faction.donation.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_CYCLE_TASK:
                        return Locale.L("ui.task.track.local.finish.cycle.task", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_COMPOSE:
                        return Locale.L("ui.task.track.local.treasure.compose", value.ToString(), nowValue.ToString(), value.ToString());               
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIPE_NUM:
                        return Locale.L("ui.task.track.local.hero.trial.wipe.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_MYSTERIOUS_SHOP_REFRESH_NUM:
                        return Locale.L("ui.task.track.local.mysterious.shop.refresh.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SHOP_TYPE_REFRESH_NUM:
                        // key is cast to ConfShopConst.ShopType and resolved through ShopMan, and
                        // the localized shop name comes before the counter values. The buy-count
                        // case below uses the same lookup.
                        ConfShopConst shC = Bean<ShopMan>.Instance.GetShopConstByType((ConfShopConst.ShopType)key);
                        return Locale.L("ui.task.track.local.type.shop.refresh.num", Locale.L(shC.name), value.ToString(), nowValue.ToString(), value.ToString());    
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SHOP_TYPE_BUY_NUM:
                        ConfShopConst shC2 = Bean<ShopMan>.Instance.GetShopConstByType((ConfShopConst.ShopType)key);
                        return Locale.L("ui.task.track.local.type.shop.buy.num", Locale.L(shC2.name), value.ToString(), nowValue.ToString(), value.ToString());   
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_MYSTERIOUS_SHOP_BUY_NUM:
                        return Locale.L("ui.task.track.local.mysterious.shop.buy.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_DELUXE_DONATION_NUM:
                        return Locale.L("ui.task.track.local.faction.dexule.donation.num", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_MYSTERIOUS_MONEY_COST_NUM:
                        // The five currency-cost conditions share one string and differ only in
                        // the EGoodsType whose name CurrencyMan supplies as the second argument.
                        return Locale.L("ui.task.track.local.currency.cost.num", 
                            value.ToString(),Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_MYSTERIOUS_MONEY),
                            nowValue.ToString(), value.ToString());       
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_ARENA_MONEY_COST_NUM:
                        return Locale.L("ui.task.track.local.currency.cost.num", value.ToString(),Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_ARENA_MONEY),
                            nowValue.ToString(), value.ToString());  
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_TOWER_MONEY_COST_NUM:
                        return Locale.L("ui.task.track.local.currency.cost.num", value.ToString(),Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_TOWER_MONEY),
                            nowValue.ToString(), value.ToString());   
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_HONOUR_POINT_COST_NUM:
                        return Locale.L("ui.task.track.local.currency.cost.num",value.ToString(),Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_HONOUR_POINT),
                            nowValue.ToString(), value.ToString());    
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CURRENCY_SUPERWEAPON_MONEY:
                        return Locale.L("ui.task.track.local.currency.cost.num", value.ToString(),Bean<CurrencyMan>.Instance.GetCurrencyName(EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY),
                            nowValue.ToString(), value.ToString());    
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CARD_EXCHANGE_NUM:
                        return Locale.L("ui.task.track.local.card.exchange.num",
                            value.ToString(),
                            nowValue.ToString(), value.ToString());  
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BUY_SHOP_ITEM:
                        // A positive key is a ConfShopItem id and shows the item's name. A
                        // non-positive key and a missing shop item both fall back to the any-item
                        // text, so this case never returns "".
                        if (key > 0)
                        {
                            var shopIemConf = Config.Get<ConfShopItem>(key, false);
                            if (shopIemConf != null)
                            {
                                return Locale.L("ui.task.track.local.buy.shop.item", value.ToString(), Locale.L(shopIemConf.item_name), nowValue.ToString(), value.ToString());
                            }
                            else
                            {
                                return Locale.L("ui.task.track.local.buy.shop.item.any", value.ToString(), nowValue.ToString(), value.ToString());
                            }
                        }
                        else
                            return Locale.L("ui.task.track.local.buy.shop.item.any", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SEND_FRIEND_GIFT:
                        return Locale.L("ui.task.track.local.send.friend.gift", value.ToString(), nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_USE_CASH:
                        return Locale.L("ui.task.track.local.use.cash", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_USE_MONEY:
                        return Locale.L("ui.task.track.local.use.money", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GET_CASH:
                        return Locale.L("ui.task.track.local.get.cash", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GET_MONEY:
                        return Locale.L("ui.task.track.local.get.money", value, nowValue, value);
					case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOIN_FACTION:
						return Locale.L("ui.task.track.local.join.faction", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_LOTTERY:
                        return Locale.L("ui.task.track.local.gem.lottery", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_LOTTERY:
                        return Locale.L("ui.task.track.local.equip.lottery", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_PET_LOTTERY:
                        return Locale.L("ui.task.track.local.pet.lottery", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_LOGIN_DAYS:
                        // Unlike the configDesc path, only the counter is shifted by one here:
                        // value 6 with nowValue 2 passes (6, 3, 7).
                        return Locale.L("ui.task.track.local.login.days", value, nowValue + 1, value + 1);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_STRENGTHEN:
                        return Locale.L("ui.task.track.local.gem.strengthen", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_COMPOSE:
                        return Locale.L("ui.task.track.local.gem.compose", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_TRAINING_HELP_OTHER:
                        return Locale.L("ui.task.track.local.faction.training.help.other", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_RESTAURANT_EAT:
                        return Locale.L("ui.task.track.local.faction.restaurant.eat", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_HELP_FRIEND_NUM:
                        return Locale.L("ui.task.track.local.farm.help.friend.num", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GET_SPIRIT_NUM:
                        return Locale.L("ui.task.track.local.get.spirit.num", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CHARGE:
                        return Locale.L("ui.task.track.local.charge", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TRANSPORT_ROLL_FREE_FIRST_NUM:
                        return Locale.L("ui.task.track.local.transport.roll.free.first.num",
                            value.ToString(),
                            Locale.L("ui.equip.quality." + (key+1)),
                            nowValue.ToString(), value.ToString());
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_GAMBLING_GET_NUM:
                        return Locale.L("ui.task.track.local.faction.gambling.get.num", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_STAR:
                        return Locale.L("ui.task.track.local.bounty.mission.star", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CARD_FRIEND_EXCHANGE_NUM:
                        return Locale.L("ui.task.track.local.card.friend.exchange.num", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CARD_FRIEND_EXCHANGED_NUM:
                        return Locale.L("ui.task.track.local.card.friend.exchanged.num", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_NPC_QUESTION:
                        // The NPC question and lottery conditions show a fixed target of 1 and
                        // leave value out of the text.
                        return Locale.L("ui.task.track.local.finish.npc.question", nowValue, 1);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_NPC_LOTTERY:
                        return Locale.L("ui.task.track.local.finish.npc.lottery", nowValue, 1);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_HOMELAND_PLANT:
                        return Locale.L("ui.task.track.local.finish.homeland.plant", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_HOMELAND_WISHBOTTLE_LOTTERY:
                        return Locale.L("ui.task.track.local.finish.homeland.wishbottle.lottery", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_DUNGEON:
                        return Locale.L("ui.task.track.local.oath.finish.dungeon.any", value, nowValue,value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_TEAM_DUNGEON:
                        // A key of 0 or below means any team dungeon. A positive key is a
                        // ConfTeamDungeon id whose Name is shown, and a missing config returns "".
                        if (key <= 0)
                        {
                            return Locale.L("ui.task.track.local.oath.finish.team.dungeon.any", value, nowValue, value);
                        }
                        else
                        {
                            var teamDungeonConf = Config.Get<ConfTeamDungeon>(key, false);
                            if (teamDungeonConf != null)
                            {
                                return Locale.L("ui.task.track.local.oath.finish.team.dungeon", 
                                    teamDungeonConf.Name, value, nowValue, value);
                            }
                        }
                        break;
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_RANDOM_DUNGEON:
                        return Locale.L("ui.task.track.local.oath.finish.random.dungeon.any", value, nowValue, value);
                    case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_FESTIVAL_DUNGEON:
                        return Locale.L("ui.task.track.local.oath.finish.festival.dungeon.any", value, nowValue, value);
                    default:
                        // Types with no C# case are formatted by the Lua function
                        // FF.TaskTool.FormatTaskProgressDescription, which receives the numeric
                        // type, key, target and clamped current value but not configDesc. The
                        // result is cast with as, so a null or non-string result falls through to
                        // a message naming the enum value.
                        string progress = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.TaskTool", "FormatTaskProgressDescription", 
                            (int)finishType, key, value, nowValue) as string;
                        if (progress != null)
                            return progress;
                        return "No Implementation Of GetTaskProgressingDescription :" + finishType.ToString();
                }
            }
            // Reached only from the configDesc path or from a case that breaks; in the second case
            // rt is still "".
            return rt;
        }

        // 成就等级
        public static ConfAchievementLevel NowAchievementLevelConf()
        {
            // Returns the next achievement level the player has not reached: the first level, from
            // key 1 upward, whose achievement_point is above the player's points. Entries are read
            // with keys i + 1, so the table is expected to be keyed 1..Count. Example: thresholds
            // 100, 200 and 300 with 150 points return level 2; with 300 or more points no
            // threshold is higher and the loop ends with null.
            int achievementPoint = Bean<RoleMan>.Instance.GetAchievementPoint();
            for(int i = 0,len = Config.ReadFullDict<ConfAchievementLevel>().Count; i < len; i++)
            {
                if (null != Config.ReadFullDict<ConfAchievementLevel>()[i+1])
                {
                    if (Config.ReadFullDict<ConfAchievementLevel>()[i+1].achievement_point > achievementPoint)
                        return Config.ReadFullDict<ConfAchievementLevel>()[i+1];
                }
                else
                {
                    // When the entry at key i + 1 is null and i is the last index, the entry at
                    // key i is returned instead.
                    if (i == len - 1)
                        return Config.ReadFullDict<ConfAchievementLevel>()[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Chooses the level the UI presents: the first level, from key 1 upward, whose reward has
        /// not been claimed or whose threshold is still above the player's points. Example: levels
        /// 1 and 2 claimed and level 3 at 300 points unclaimed, with the player at 350, returns
        /// level 3. Null entries are skipped, and if every level is both claimed and reached the
        /// result is null.
        /// </summary>
        public static ConfAchievementLevel UIShowAchievementLevelConf()
        {
            int achievementPoint = Bean<RoleMan>.Instance.GetAchievementPoint();;
            int confCount = Config.ReadFullDict<ConfAchievementLevel>().Count;
            ConfAchievementLevel rt = null;
            for (int i = 0; i < confCount; i++)
            {
                if (null != Config.ReadFullDict<ConfAchievementLevel>()[i + 1])
                {
                    // HasAchievementLevelAwardGot is asked with the same i + 1 used as the level
                    // key, so level keys and award ids are expected to match.
                    if (!Bean<TaskMan>.Instance.HasAchievementLevelAwardGot(i + 1)
                        || Config.ReadFullDict<ConfAchievementLevel>()[i + 1].achievement_point > achievementPoint)
                    {
                        rt = Config.ReadFullDict<ConfAchievementLevel>()[i + 1];
                        break;
                    }
                }
            }
            return rt;
        }

        /// <summary>
        /// Decides whether a task-bar item gets the fight marker. Only accepted items whose award
        /// status is TASK_AWARD_INVILID qualify. Multi-step tasks qualify when the current step is
        /// an NPC battle step. Other tasks qualify when their first configured finish condition is
        /// a dungeon-finish or dungeon-star condition.
        /// </summary>
        public static bool TaskBarItemNeedShowFightFlag(DataShowTaskItem taskShowItem)
        {
            bool rt = false;
            if (taskShowItem != null && taskShowItem.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED 
                && TaskAwardStatus.TASK_AWARD_INVILID == taskShowItem.taskData.AwardType)
            {
                if (taskShowItem.taskData.IsMultiStepTask)
                {//just for main line task which type is multi-step
                    // This cycle check reads task_type from taskConf, while the step is read from
                    // the runtime sub-task. A missing sub-task or step leaves the flag false.
                    if (taskShowItem.taskConf.task_type == TaskType.TASK_TYPE_CYCLE)
                    {
                        DataTaskItem cycleDataTask = taskShowItem.taskData.cycleData.nowSubCycleTaskData;
                        if (cycleDataTask != null && cycleDataTask.stepData.nowStepConf != null)
                        {
							rt = (cycleDataTask.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_NPC_BATTLE);
                        }
                    }
                    else
                    {
                        if (taskShowItem.taskData.stepData.nowStepConf != null)
                        {
							rt = (taskShowItem.taskData.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_NPC_BATTLE);
                        }
                    }
                }
                else
                {
                    // Only finish_conditions[0] is checked, so a dungeon condition in a later slot
                    // does not set the flag.
                    ObjectiveConditionType finishType = taskShowItem.taskConf.finish_conditions[0].condition_type;
                    rt = (finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR
                        || finishType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON);
                }
            }
            return rt;
        }

        /// <summary>
        /// True only for accepted items whose runtime award status is TASK_AWARD_CAN_GOT. Null
        /// items and items that can only be accepted give false.
        /// </summary>
        public static bool TaskBarItemNeedShowCanGotAwardFlag(DataShowTaskItem taskShowItem)
        {
            bool rt = false;
            if (taskShowItem != null && taskShowItem.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED 
                && taskShowItem.taskData.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
            {
                rt = true;
            }
            return rt;
        }
        
        // 获取循环任务配置通过玩家等级
        public static ConfCycleTask GetConfCycleTask(int roleLevel)
        {
            // Keeps the last ConfCycleTask, in the dictionary's enumeration order, whose level is
            // at or below roleLevel. Example: entries at levels 10, 20 and 30 in that order with
            // roleLevel 25 return the level-20 entry, and roleLevel 5 returns null. The result is
            // the highest qualifying level only when the entries are enumerated in ascending level
            // order.
            ConfCycleTask rt = null;
            var enumerator = Config.ReadFullDict<ConfCycleTask>().Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.level <= roleLevel)
                {
                    rt = enumerator.Current;
                }
            }
            return rt;
        }
        
        // 判断目标任务是否为主线
        public static bool IsTaskMainLine(int id)
        {
            // Returns false both when the task id has no config and when the type is not main
            // line.
            var conf = Config.Get<ConfTask>(id, true);
            if (conf != null && conf.task_type == TaskType.TASK_TYPE_MAIN_LINE)
                return true;
            return false;
        }

        // 多任务 NPC 获取头顶图标
        public static string NPCHeaderIconForTasks(int[] taskIds, int npcId)
        {
            // Picks one head icon for an NPC by scanning taskIds in order and stopping at the
            // first unfinished task that is either ready to hand in to this NPC or acceptable from
            // it. Within one task, hand-in is checked before acceptable, but an earlier task in
            // the array wins over a later one whichever check it passes. An empty array, or no
            // matching task, returns "".
            string rt = "";
            ConfTask confTask = null;
            foreach(var item in taskIds)
            {
                // Finished tasks are skipped entirely and never end the scan.
                if (Bean<TaskMan>.Instance.IsTaskFinished(item))
                    continue;
                if (Bean<TaskMan>.Instance.IsTaskAcceptedAndCanGotAwardForNPC(item, npcId))
                {
                    confTask = Config.Get<ConfTask>(item, false);
                    // A matching task with hide_head_icon set ends the scan with "", even if later
                    // tasks would have shown an icon. rt is still empty at this point because
                    // every earlier assignment is followed by a break.
                    if (confTask != null && confTask.hide_head_icon)
                    {
                        break;
                    }
                    // The hand-in icon depends only on the special icon type, not on whether the
                    // task is main line. A null config gets the normal icon.
                    if (confTask != null && confTask.npc_head_icon_type == TaskHeadIconTypeForNPC.TASK_HEAD_ICON_SPECIAL)
                        rt = Config.taskconst.maintown_npc_head_task_can_finish_icon_special;
                    else
                        rt = Config.taskconst.maintown_npc_head_task_can_finish_icon;
                    break;
                }
                if (Bean<TaskMan>.Instance.IsTaskAcceptableForNPC(item, npcId))
                {
                    confTask = Config.Get<ConfTask>(item, false);
                    if(confTask != null && confTask.hide_head_icon)
                    {
                        break;
                    }
                    // Acceptable icons vary on two axes, special icon type and main line, giving
                    // four Config.taskconst choices. IsTaskMainLine looks the config up again by
                    // id.
                    if (confTask != null && confTask.npc_head_icon_type == TaskHeadIconTypeForNPC.TASK_HEAD_ICON_SPECIAL)
                    {
                        if(IsTaskMainLine(item))
                            rt = Config.taskconst.maintown_npc_head_task_can_acceptable_mainline_icon_special;
                        else
                            rt = Config.taskconst.maintown_npc_head_task_can_acceptable_not_mainline_icon_special;
                    }
                    else
                    {
                        if(IsTaskMainLine(item))
                            rt = Config.taskconst.maintown_npc_head_task_can_acceptable_mainline_icon;
                        else
                            rt = Config.taskconst.maintown_npc_head_task_can_acceptable_not_mainline_icon;
                    }
                    break;
                }
            }
            return rt;
        }
        
        // 任务完成提示
        public static void TryShowTaskFinishTip(int taskId)
        {
            // Shows the task's localized finish tip through VirtualUIMan.ShowMessage. This happens
            // only when the config exists with at least one finish condition and has a non-empty
            // finish_tip key.
            ConfTask confTask = Config.Get<ConfTask>(taskId, true);
            if(confTask != null && confTask.finish_conditions != null && confTask.finish_conditions.Length > 0)
            {
                string finishTipId = confTask.finish_tip;
                if(!string.IsNullOrEmpty(finishTipId))
                {
                    string finishTip = Locale.L(finishTipId);
                    // Both the key and its localized text are checked, so a key that localizes to
                    // an empty string shows nothing.
                    if(!string.IsNullOrEmpty(finishTip))
                        Singleton<VirtualUIMan>.Instance.ShowMessage(finishTip);
                }
            }
        }
    
        // 任务子步骤完成提示
        public static void TryShowTaskStepFinishTip(ConfTaskStep confStep)
        {
            // The step version of TryShowTaskFinishTip, without the finish-condition check. A null
            // step, an empty key or an empty localized text shows nothing.
            if(confStep != null)
            {
                string finishTipId = confStep.finish_tip;
                if(!string.IsNullOrEmpty(finishTipId))
                {
                    string finishTip = Locale.L(finishTipId);
                    if(!string.IsNullOrEmpty(finishTip))
                        Singleton<VirtualUIMan>.Instance.ShowMessage(finishTip);
                }
            }
        }

        public static bool DoesNPCNeedShowUIDialog(Metadata.TalkingNPCTemplate npcTemplate)
        {
            // An NPC needs the dialog UI if it has a non-zero uiEntrance, or if any of its taskIds
            // is acceptable from it, ready to hand in to it, or a multi-step task currently going
            // at it. A null template returns false, and the task scan stops at the first match.
            if (npcTemplate == null)
                return false;
            else if (npcTemplate.uiEntrance != 0)
                return true;
            else
            {
                foreach (var taskId in npcTemplate.taskIds)
                {
                    if (Bean<TaskMan>.Instance.IsTaskAcceptableForNPC(taskId, npcTemplate.id) || Bean<TaskMan>.Instance.IsTaskAcceptedAndCanGotAwardForNPC(taskId, npcTemplate.id)
                       || Bean<TaskMan>.Instance.IsTaskMultiStepGoingForNPC(taskId, npcTemplate.id))
                        return true;
                }
                return false;
            }
        }

        public static int GetTaskRelatedAcceptDialogueId(int taskId)
        {
            // Returns the accept dialogue id from the task config, or 0 when the task id has no
            // config.
            ConfTask task = Config.Get<ConfTask>(taskId, true);
            if (task != null)
                return task.task_accept_npc_talkid;
            return 0;
        }

        public static int GetTaskRelatedFinishDialogueId(int taskId)
        {
            // The finish version of GetTaskRelatedAcceptDialogueId, returning 0 when no config
            // exists.
            ConfTask task = Config.Get<ConfTask>(taskId, true);
            if (task != null)
            {
                return task.task_finish_npc_talkid;
            }
            return 0;
        }
        
        public static bool CheckDialogTypeIsNPCTalk(int dialogue)
        {
            // True only when the dialogue config exists and its showType is
            // DIALOGUE_SHOW_NPC_TALK. An unknown id gives false.
            ConfDialogue confDialog = Config.Get<ConfDialogue>(dialogue, false);
            if (confDialog != null && confDialog.showType == DialogueShowType.DIALOGUE_SHOW_NPC_TALK)
                return true;
            return false;
        }
    }
}
