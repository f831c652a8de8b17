/*
 * Tracks one task's runtime progress, built from its task configuration. Plain conditions become
 * finish situations whose counters rise through TryRefreshOrUpdateTaskFinishValue.
 * RefreshTaskAwardType flips the award to claimable once every situation is met, and TaskMan is
 * then told about the change. Step-based tasks instead keep a current step index, read from the
 * local save at construction and again in OnLocalDataOK once that save is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataTaskItemFinishSituation
    {
        public ObjectiveConditionType condition_type;
        public int key;
        public int value;
        public int now_value;

        /// <summary>
        /// For the two rank conditions a lower rank is better: with target 10, a rank of 3 is
        /// finished, while 10, 12 or a non-positive "no rank" value is not. Every other condition
        /// is finished once now_value reaches value, so 5 of 5 counts as done.
        /// </summary>
        public bool IsFinished()
        {
            if (condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK
                || condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK)
            {
                if (now_value >= value
                    || now_value <= 0)
                    return false;
            }
            else
            {
                if (now_value < value)
                    return false;
            }

            return true;
        }
    }

    public class DataTaskItem
    {
        /// <summary>
        /// Passing completed, or a status of TASK_HAS_FINISHED, starts each counter at its target.
        /// The task id must map to a config entry, which the assert checks.
        /// </summary>
        public DataTaskItem(int taskId, TaskStatus taskStatus, bool completed = false)
        {
            TaskId = taskId;

            ConfTask conf = Conf;

            Global.Assert(conf != null);

            taskType = conf.task_type;

            TaskStatus = taskStatus;

            consoleShow = false;

            always_uncompleted_check = false;

            // Only daily tasks whose special type matches the wedding constant's inamorato tab
            // count as inamorato tasks.
            isInamoratoTask = conf.task_type == TaskType.TASK_TYPE_DAILY && conf.task_special_type_id == Config.weddingconst.inamorato_daily_task_tab;

            if (completed)
                AwardType = TaskAwardStatus.TASK_AWARD_CAN_GOT;
            FinishSituations = new List<DataTaskItemFinishSituation>();

            // With no finish conditions, FinishSituations stays an empty list, so
            // RefreshTaskAwardType and counter updates do nothing for this task.
            if (conf.finish_conditions == null || conf.finish_conditions.Length == 0)
                return;

            for (int i = 0; i < conf.finish_conditions.Length; ++i)
            {
                // A do-something condition with a step list fills stepData instead of adding a
                // finish situation.
                if ((conf.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_DO_SOMETHING)
                    && conf.finish_conditions[i].steps != null
                    && conf.finish_conditions[i].steps.Length != 0)
                {
                    stepData = new StepData();

                    // The stored step index is 1-based; when the local save isn't loaded yet, the
                    // task starts at step 1 and OnLocalDataOK later corrects it.
                    if (Bean<SettingsMan>.Instance.dataSaveLocal != null &&
                        Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo != null)
                    {
                        stepData.nowStepIndex = Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.GetTaskStep(conf.id);
                    }
                    else
                    {
                        stepData.nowStepIndex = 1;
                    }

                    stepData.maxStepCount = conf.finish_conditions[i].steps.Length;

                    // An index of 0 or one past the step count falls back to the first step's
                    // config. With 3 steps, index 4 shows step 1.
                    if (stepData.nowStepIndex > 0 && stepData.nowStepIndex <= stepData.maxStepCount)
                        stepData.nowStepConf = Config.Get<ConfTaskStep>(conf.finish_conditions[i].steps[stepData.nowStepIndex - 1]);
                    else
                        stepData.nowStepConf = Config.Get<ConfTaskStep>(conf.finish_conditions[i].steps[0]);

                    stepData.stepIds = conf.finish_conditions[i].steps;

                    
                }
                else
                {
                    // These two condition types mark the task for an always-run incomplete check;
                    // they still get a finish situation below.
                    if (conf.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID
                       || conf.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED)
                    {
                        always_uncompleted_check = true;
                    }
                    // A login condition makes the award claimable at once and adds no counter.
                    if (conf.finish_conditions[i].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN)
                    {
                        AwardType = TaskAwardStatus.TASK_AWARD_CAN_GOT;
                    }
                    else
                    {
                        FinishSituations.Add(new DataTaskItemFinishSituation()
                        {
                            condition_type = conf.finish_conditions[i].condition_type,
                            key = conf.finish_conditions[i].key,
                            value = conf.finish_conditions[i].value,
                            now_value = (completed || taskStatus == TaskStatus.TASK_HAS_FINISHED) ? conf.finish_conditions[i].value : 0
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads step positions once the local save is available. It expects dataSaveLocal and
        /// taskInfo to be loaded, and expects stepIds to be set on the step data it touches. For
        /// cycle tasks only the current sub-task's steps are updated, using the same 1-based range
        /// rule as the constructor.
        /// </summary>
        public void OnLocalDataOK()
        {
            if (taskType == TaskType.TASK_TYPE_CYCLE)
            {
                if (cycleData.nowSubCycleTaskData != null)
                {
                    cycleData.nowSubCycleTaskData.stepData.nowStepIndex = Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.GetTaskStep(cycleData.nowSubCycleTaskData.TaskId);

                    if (cycleData.nowSubCycleTaskData.stepData.nowStepIndex > 0 && cycleData.nowSubCycleTaskData.stepData.nowStepIndex <= cycleData.nowSubCycleTaskData.stepData.stepIds.Length)
                        cycleData.nowSubCycleTaskData.stepData.nowStepConf = Config.Get<ConfTaskStep>(cycleData.nowSubCycleTaskData.stepData.stepIds[cycleData.nowSubCycleTaskData.stepData.nowStepIndex - 1]);
                    else
                        cycleData.nowSubCycleTaskData.stepData.nowStepConf = Config.Get<ConfTaskStep>(cycleData.nowSubCycleTaskData.stepData.stepIds[0]);
                }

            }
            else
            {
                stepData.nowStepIndex = Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.GetTaskStep(TaskId);
                if (stepData.nowStepIndex > 0 && stepData.nowStepIndex <= stepData.stepIds.Length)
                    stepData.nowStepConf = Config.Get<ConfTaskStep>(stepData.stepIds[stepData.nowStepIndex - 1]);
                else
                    stepData.nowStepConf = Config.Get<ConfTaskStep>(stepData.stepIds[0]);
            }
        }

        /// <summary>
        /// Looked up in the config table on every access and not cached, so it is null when the id
        /// is unknown.
        /// </summary>
        public ConfTask Conf
        {
            get { return Config.Get<ConfTask>(TaskId); }
        }

        /// <summary>
        /// Falls back to an empty string when the task has no config entry, as Desc and ItemIcon
        /// do.
        /// </summary>
        public string Name
        {
            get
            {
                ConfTask conf = Conf;
                return conf != null ? Locale.L(conf.name) : "";
            }
        }

        public string Desc
        {
            get
            {
                ConfTask conf = Conf;
                return conf != null ? Locale.L(conf.desc) : "";
            }
        }

        public string ItemIcon
        {
            get
            {
                ConfTask conf = Conf;
                return conf != null ? conf.item_icon_path : "";
            }
        }

        /// <summary>
        /// Cycle and sub-cycle tasks always count as multi-step. Otherwise only the first finish
        /// condition is checked for the do-something type.
        /// </summary>
        public bool IsMultiStepTask
        {
            get
            {
                ConfTask conf = Conf;

                if (conf == null) return false;

                if (conf.task_type == TaskType.TASK_TYPE_CYCLE ||
                 conf.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
                    return true;

                if (conf.finish_conditions != null && conf.finish_conditions.Length > 0 && conf.finish_conditions[0].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_DO_SOMETHING)
                    return true;

                return false;
            }
        }

        public int TaskId;
        public long createTime;

        public TaskStatus TaskStatus = CALTAVIA.TaskStatus.TASK_CAN_ACCEPT;

        public TaskType taskType;

        public TaskAwardStatus AwardType = TaskAwardStatus.TASK_AWARD_INVILID;

        public List<DataTaskItemFinishSituation> FinishSituations;


        /// <summary>
        /// The sub-cycle index and count describe progress through a cycle task, and
        /// nowSubCycleTaskData holds the active sub-task's own item.
        /// </summary>
        public struct CycleData
        {
            public int maxSubCycleCount;
            public int nowSubCycleIndex;
            public int nowSubCycleTaskId;
            public DataTaskItem nowSubCycleTaskData;
        }

        public CycleData cycleData;

        public struct StepData
        {
            public int maxStepCount;
            /// <summary>
            /// This index is 1-based, and values outside 1..maxStepCount are shown as the first
            /// step.
            /// </summary>
            public int nowStepIndex;
            public int[] stepIds;
            public ConfTaskStep nowStepConf;
        }

        public StepData stepData;

        /// <summary>
        /// Set by the constructor when a card-change or consumable-items condition is present.
        /// </summary>
        public bool always_uncompleted_check = false;
        /// <summary>
        /// RefreshTaskAwardType sets this to 0 when the award is or becomes claimable and to 1 when
        /// a condition is unmet, which puts claimable tasks first when sorting.
        /// </summary>
        public int OrderValue = 1;

        public int fatherTaskId;

        public bool isInamoratoTask;

        public bool consoleShow;

        public TaskConsoleShow consoleShowType;

        /// <summary>
        /// Returns true only on the change from TASK_AWARD_INVILID to TASK_AWARD_CAN_GOT, which is
        /// the case callers use to notify TaskMan. An award that is already claimable returns false
        /// without touching OrderValue.
        /// </summary>
        public bool RefreshTaskAwardType()
        {
            if (AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
                return false;

            // Multi-step tasks are not checked against counters here; they fall through to
            // OrderValue 0 and return false.
            if (IsMultiStepTask)
            {
            }
            else
            {
                if (FinishSituations == null || FinishSituations.Count == 0)
                    return false;


                bool hasUnFinished = false;

                // Any other award status skips the check and also ends with OrderValue 0.
                if (AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
                {
                    for (int i = 0; i < FinishSituations.Count; ++i)
                    {
                        if (FinishSituations[i].IsFinished() == false)
                        {
                            hasUnFinished = true;
                            break;
                        }
                    }

                    // With situations at 3/5 and 5/5, the first is unfinished, so the task keeps
                    // OrderValue 1 and stays unclaimable.
                    if (hasUnFinished)
                    {
                        OrderValue = 1;
                        return false;
                    }

                    AwardType = TaskAwardStatus.TASK_AWARD_CAN_GOT;
                    OrderValue = 0;
                    return true;
                }

            }

            OrderValue = 0;
            return false;
        }

        /// <summary>
        /// Changes only the status; counters and award state stay as they are.
        /// </summary>
        public void ChangeTaskStatusToFinished()
        {
            TaskStatus = TaskStatus.TASK_HAS_FINISHED;
        }

        /// <summary>
        /// Adds count to the first situation whose condition type and key both match; any later
        /// matches are left alone. For example, now 3 plus count 2 against target 5 reaches the
        /// target, so the award becomes claimable.
        /// </summary>
        public void TryRefreshOrUpdateTaskFinishValue(ObjectiveConditionType objectiveType, int key, int count, bool needCheckComplete = false)
        {
            if (FinishSituations == null || FinishSituations.Count == 0)
                return;

            bool find = false;
            for (int i = 0; i < FinishSituations.Count; ++i)
            {
                if (FinishSituations[i].condition_type == objectiveType && FinishSituations[i].key == key)
                {
                    FinishSituations[i].now_value += count;
                    find = true;
                    break;
                }
            }

            // TaskMan is notified only when this update made the award newly claimable.
            // needCheckComplete chooses between a call that also checks completion and just
            // raising the changed flag.
            if (find && RefreshTaskAwardType())
            {
				if (needCheckComplete)
					Bean<TaskMan> .Instance.SetAwardStatusChangedTrueAndCheckComplete (TaskId);
				else
					Bean<TaskMan>.Instance.AwardStatusChanged = true;
            }

        }
    }

}
