/*
 * Tracks the player's tasks on the client and keeps them in step with the server. A
 * once-per-second tick calls RefreshTasks on every sixth tick while the main city is open.
 * RefreshTasks re-tests unhandled task ids for acceptability, drops timed tasks that have expired
 * and re-reads progress values. It then collects ids that need auto accept, auto finish or a
 * completion backup, and sends one network request for each group. Game events feed progress in
 * two ways: RefreshOrUpdateTaskFinishValue passes local counters to the accepted tasks, and
 * PostObjectiveConditionMessage re-reads global values only for condition types that an
 * uncompleted task is watching. Each reply handler updates the task data, clears the
 * taskAcceptGoing gate and runs RefreshTasks again, so a new pass never starts while a request is
 * still outstanding.
 */
using LuaInterface;
using Metadata;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace CALTAVIA
{
  /// <summary>
  /// Other managers reach the single shared instance through Bean&lt;TaskMan&gt;.Instance. Most
  /// state is kept in the per-pass lists and category sets declared at the end of the class, and
  /// many methods read or change them.
  /// </summary>
  public class TaskMan : Bean<TaskMan>
  {
    #region 显示rewardUI
    /// <summary>
    /// Achievement and gallery ids wait here to be shown one at a time. They are trimmed to
    /// configured maximums, and the oldest ids are dropped first.
    /// </summary>
    private Queue<int> toShowAchievements = new Queue<int>();
    private Queue<int> toShowGalleries = new Queue<int>();
    /// <summary>
    /// RefreshAchievementShow does nothing while this is true, so a bar that is still showing is
    /// not replaced by the next queued id.
    /// </summary>
    public bool IsAchievementGotBarAnimating { get; set; }
    /// <summary>
    /// Holds the achievement id most recently dequeued for display. It is set just before the
    /// achievement-got UI command is issued, and the init and clear methods reset it to zero.
    /// </summary>
    public int ToShowAchievementId { get; set; }

    public int ToShowGalleryId { get; set; }

    /// <summary>
    /// While true, completions found by PostObjectiveConditionMessage are not queued for the
    /// in-game achievement popup. RecvAllTaskInfoGet sets it around its refresh so that a
    /// day-change reload does not flood the popup queue.
    /// </summary>
    public bool ForbidAchievementsGotCheck { get; set; }

    /// <summary>
    /// Called from OnInit. Unlike ClearAchievementPart, it leaves the animating flag untouched.
    /// </summary>
    void InitAchievementPart()
    {
      toShowAchievements.Clear();
      ToShowAchievementId = 0;
      toShowGalleries.Clear();
      ToShowGalleryId = 0;
    }

    /// <summary>
    /// Called on entering the main city. It also clears the animating flag, so the queue can start
    /// showing again right away.
    /// </summary>
    public void ClearAchievementPart()
    {
      IsAchievementGotBarAnimating = false;
      toShowAchievements.Clear();
      ToShowAchievementId = 0;
      toShowGalleries.Clear();
      ToShowGalleryId = 0;
    }

    /// <summary>
    /// The list must not be null, because foreach over null throws. After the ids are added, the
    /// queue is trimmed to the configured cap.
    /// </summary>
    public void AddToShowAchievements(List<int> shows)
    {
      foreach (var s in shows)
      {
        toShowAchievements.Enqueue(s);
      }
      // Trimming removes from the head, so the newest ids survive. With a cap of 3, a queue
      // holding 2 ids plus 3 new ones drops the 2 older ids and keeps the 3 new ones.
      CheckShowAchievementsCount();
    }

    public void AddToShowGalleries(List<int> shows)
    {
      foreach (var s in shows)
      {
        toShowGalleries.Enqueue(s);
      }
      CheckShowGalleriesCount();
    }

    public void AddOneToShowGalleries(int showId)
    {
      toShowGalleries.Enqueue(showId);
      CheckShowGalleriesCount();
    }

    /// <summary>
    /// Runs once per tick from OnSencondTick. Each call shows at most one achievement and one
    /// gallery id, and both go through the same achievement-got UI command. Each call also
    /// overwrites the matching ToShow id, so the UI sees the latest values.
    /// </summary>
    void RefreshAchievementShow()
    {
      if (IsAchievementGotBarAnimating) return;
      if (toShowAchievements.Count > 0)
      {
        ToShowAchievementId = toShowAchievements.Dequeue();
        Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdAchievementGot);
      }
      if (toShowGalleries.Count > 0)
      {
        ToShowGalleryId = toShowGalleries.Dequeue();
        Singleton<VirtualUIMan>.Instance.ShowUI(CmdID.CmdAchievementGot);
      }
    }

    /// <summary>
    /// Does nothing until the achievement module is unlocked. Only ids inside the configured
    /// achievement id range, with both ends included, count as achievements. For a range of 5000 to
    /// 5999, id 5000 is queued and id 6000 is ignored. Ids outside the range are other task types,
    /// and completing them pops nothing.
    /// </summary>
    void CheckChangedCompletedForAchievement(List<int> changed)
    {
      if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT)) return;
      if (changed == null || changed.Count == 0) return;
      foreach (var c in changed)
      {
        if (c >= Config.taskconst.task_achievement_id_start && c <= Config.taskconst.task_achievement_id_end)
        {
          LogMan.Log("成就完成 Id:" + c);
          toShowAchievements.Enqueue(c);
        }
      }
      CheckShowAchievementsCount();
    }

    /// <summary>
    /// Uses the same module and range checks as the in-game path. It sends a notice at once for
    /// each id that has a ConfAchievementForOutside entry, with no queue and no cap. Ids without
    /// that config are skipped without any message.
    /// </summary>
    void CheckChangedCompletedForAchievementOutside(List<int> changed)
    {
      if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ACHIEVEMENT)) return;
      if (changed == null || changed.Count == 0) return;
      foreach (var c in changed)
      {
        if (c >= Config.taskconst.task_achievement_id_start && c <= Config.taskconst.task_achievement_id_end)
        {
          var conf = Config.Get<ConfAchievementForOutside>(c);
          if (conf != null)
          {
            Singleton<VirtualUIMan>.Instance.NoticeAchievementOutside(conf);
          }
        }
      }
    }

    /// <summary>
    /// The loop stops once the count is at most show_achievement_got_count. A cap of zero empties
    /// the queue completely.
    /// </summary>
    void CheckShowAchievementsCount()
    {
      while (toShowAchievements.Count > Config.taskconst.show_achievement_got_count)
      {
        toShowAchievements.Dequeue();
      }
    }

    void CheckShowGalleriesCount()
    {
      while (toShowGalleries.Count > Config.galleryconst.show_gallery_got_count)
      {
        toShowGalleries.Dequeue();
      }
    }
    #endregion

    #region task相关的触发common需求
    /// <summary>
    /// Days are one bit each, from Monday = 1 to Sunday = 64, so a config value can OR several days
    /// together.
    /// </summary>
    public const int Monday = 1 << 0;
    public const int Tuesday = 1 << 1;
    public const int Wednesday = 1 << 2;
    public const int Thursday = 1 << 3;
    public const int Friday = 1 << 4;
    public const int Saturday = 1 << 5;
    public const int Sunday = 1 << 6;

    /// <summary>
    /// Turns the DayOfWeek enum from the .NET library into the bit flags above. Every enum value
    /// has an entry, so the lookup cannot miss.
    /// </summary>
    public static readonly Dictionary<DayOfWeek, int> DayOfWeekMap = new Dictionary<DayOfWeek, int>()
    {
            { DayOfWeek.Monday, Monday },
            { DayOfWeek.Tuesday, Tuesday },
            { DayOfWeek.Wednesday, Wednesday },
            { DayOfWeek.Thursday, Thursday },
            { DayOfWeek.Friday, Friday },
            { DayOfWeek.Saturday, Saturday },
            { DayOfWeek.Sunday, Sunday }
        };

    /// <summary>
    /// Checks whether the test day's single bit is set in the configured mask. For mask 33 (32 + 1,
    /// Saturday and Monday), Saturday gives 32 &amp; 33 = 32, which is true, and Tuesday gives 2
    /// &amp; 33 = 0, which is false. A mask of 0 matches no day.
    /// </summary>
    public static bool DayOfWeekCompatible(int confDayOfWeek, DayOfWeek testDayOfWeek)
    {
      int b = DayOfWeekMap[testDayOfWeek];
      return (b & confDayOfWeek) == b;
    }

    #endregion

    #region 重新刷新所有Tasks

    /// <summary>
    /// 必要的时候会发起同步索取奖励请求，没有前置条件则与MSG同步，否则与AckImmi同步
    /// </summary>
    /// <param name="forceUpdateUI">true则即便协议成功了，也会强刷UI如果发起了同步请求的话，否则，还是一定会刷UI</param>
    public bool AwardStatusChanged { get; set; }
    /// <summary>
    /// True only while RefreshTasks is running. The TryShow*Crash loggers check it, so diagnostic
    /// logs come only from inside a refresh pass.
    /// </summary>
    public bool Refreshing { get; set; }

    /// <summary>
    /// Does nothing while a request sent by an earlier pass is unanswered. The pass runs in a fixed
    /// order: reset the scratch lists, test acceptability, expire timed tasks, re-read global
    /// progress if dirty, collect auto-finish ids, decide which requests are needed, refresh the
    /// indicators, then send requests or broadcast. forceUpdateUI makes the change broadcast happen
    /// even when nothing changed. needTutorialTriggerTest schedules a tutorial check afterwards.
    /// </summary>
    public void RefreshTasks(bool forceUpdateUI = false, bool needTutorialTriggerTest = false)
    {
      if (taskAcceptGoing) return;
      Refreshing = true;
      // Also resets refreshTick, so a direct call from a reply handler pushes the next tick-driven
      // pass back by a full cycle.
      ResetRefreshTasksVariableData();
      // Acceptability is tested before expiry, so ids collected here come from the unhandled sets
      // as they were before any vanish in this pass.
      CheckUnhandledTasksCanAccept();
      CheckAcceptedTasksVanished();
      // Re-reading every global condition is costly, so it runs only after an event has marked
      // progress dirty. The flag is cleared straight afterwards.
      if (UncompletedDirty)
      {
        PostAllGlobalObjectiveConditionMessages();
        UncompletedDirty = false;
      }
      bool awardStatusChanged = AwardStatusChanged;
      // An expired task disappears from the lists, so the UI counts as changed even when no award
      // status moved.
      if (taskIdsNeedVanish.Count > 0) awardStatusChanged = true;

      // A task is finished automatically only when its config says auto finish and its award is
      // claimable. Each time it is scheduled, AddAutoFinishFailed raises its counter first. The
      // counter goes 1, 2, 3 on the first three passes, and from the fourth pass on
      // IsTaskIdAlreadyFailedMore (count > 2) skips it. So a task is tried at most three times.
      foreach(DataTaskItem tempDataTaskItem in data.GoingAcceptedNormalTasks.Values)
      {
        if(tempDataTaskItem.Conf.finish_type == TaskFinishType.TASK_FINISH_AUTO
          && tempDataTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT 
          && !IsTaskIdAlreadyFailedMore(tempDataTaskItem.TaskId))
        {
          AddAutoFinishFailed(tempDataTaskItem.TaskId);
          taskIdsNeedAutoFinish.Add(tempDataTaskItem.TaskId);
        }
      }
      // Virtual tasks follow the same auto-finish rule and share the same retry counter.
      foreach (DataTaskItem tempDataTaskItem in data.GoingAcceptedVirtualTasks.Values)
      {
        if (tempDataTaskItem.Conf.finish_type == TaskFinishType.TASK_FINISH_AUTO
          && tempDataTaskItem.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT
          && !IsTaskIdAlreadyFailedMore(tempDataTaskItem.TaskId))
        {
          AddAutoFinishFailed(tempDataTaskItem.TaskId);
          taskIdsNeedAutoFinish.Add(tempDataTaskItem.TaskId);
        }
      }

      //AutoAccept
      if (taskIdsNeedAutoAccept.Count > 0)
      {
        TryShowAcceptCrash(taskIdsNeedAutoAccept);
        syncTaskAcceptNeed = true;
        taskAcceptGoing = true;
      }

      //AutoFinish
      if (taskIdsNeedAutoFinish.Count > 0)
      {
        syncTaskFinishNeed = true;
        taskAcceptGoing = true;
      }

      // Ids gathered since the last pass by message posts, award rechecks or
      // SetAwardStatusChangedTrueAndCheckComplete are reported to the server here. This also holds
      // the gate until RecvTaskComplete arrives.
      if (taskIdsNeedCompleteServerBackup.Count > 0)
      {
        syncTaskCompleteServerBackupNeed = true;
        taskAcceptGoing = true;
      }

      // Cycle Manual Accept
      if (cycleTaskIdsNeedManualAccept.Count > 0)
      {
        TryShowAcceptCrash(cycleTaskIdsNeedManualAccept);
        RemoveFromUnhandled(cycleTaskIdsNeedManualAccept);
        awardStatusChanged = true;
      }
      //Manual Accept
      if (taskIdsNeedManualAccept.Count > 0)
      {
        TryShowAcceptCrash(taskIdsNeedManualAccept);
        RemoveFromUnhandled(taskIdsNeedManualAccept);
        data.OnRefreshAcceptalbeTasks(taskIdsNeedManualAccept);
        awardStatusChanged = true;
      }

      // Indicator counts are rebuilt only when something visible may have changed, or when the
      // caller asks for a forced update.
      if (awardStatusChanged || forceUpdateUI)
      {
        data.RefreshNumOfNewIndicator();
        if (OnTaskIndicatorChanged != null) OnTaskIndicatorChanged();
      }

      // The per-pass flags are cleared before requests go out and events are raised, so callbacks
      // that run during them start from a clean state.
      AwardStatusChanged = false;
      DirtyShowCrash = false;
      Refreshing = false;

      // Each request is sent only if its list has entries. When requests are sent, the plain
      // change broadcast is skipped, because the reply handler will refresh and broadcast again.
      if (syncTaskAcceptNeed || syncTaskCompleteServerBackupNeed || syncTaskFinishNeed)
      {
        if (syncTaskAcceptNeed && taskIdsNeedAutoAccept.Count > 0)
          CommitTasksAutoAccept();
        if (syncTaskCompleteServerBackupNeed && taskIdsNeedCompleteServerBackup.Count > 0)
          CommitTasksCompleteServerBackup();
        if (syncTaskFinishNeed && taskIdsNeedAutoFinish.Count > 0)
        {
          CheckAutoFinished();
          CommitTasksAutoFinish();
        }
      }
      else
      {
        // The !forceUpdateUI check stops a double broadcast, since a forced update broadcasts just
        // below in any case.
        if (!forceUpdateUI && awardStatusChanged) BroadCastChangeEvent();
      }
      // A forced update broadcasts even when requests were sent during this pass.
      if (forceUpdateUI) BroadCastChangeEvent();

      // The tutorial check runs after a 0.1 wait, through TimeMan, instead of inside this pass.
      if (needTutorialTriggerTest)
      {
        Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
        {
          Bean<TaskMan>.Instance.BroadCastTutorialNeedCheckEvent();
        });
      }

      // Cleared only at the end, after CommitTasksCompleteServerBackup has built its request from
      // the list. Each id gathered before this pass is sent once.
      taskIdsNeedCompleteServerBackup.Clear();
    }

    /// <summary>
    /// Empties every per-pass collection and request flag. taskIdsNeedCompleteServerBackup is not
    /// cleared here because it builds up between passes.
    /// </summary>
    void ResetRefreshTasksVariableData()
    {
      refreshTick = 0;

      taskIdSetNeedAutoAccept.Clear();
      taskIdsNeedAutoAccept.Clear();
      taskIdsNeedManualAccept.Clear();
      cycleTaskIdsNeedManualAccept.Clear();
      taskIdsNeedAutoFinish.Clear();
      taskIdsNeedVanish.Clear();
      syncTaskCompleteServerBackupNeed = false;
      syncTaskAcceptNeed = false;
      syncTaskFinishNeed = false;
    }
    #endregion

    #region 刷新任务是否可接取
    /// <summary>
    /// Cycle tasks and the "other" category are tested on every pass, because their triggers (time,
    /// date, weekday, activity and so on) can change without any event. The level, VIP, dungeon and
    /// task categories are tested only when their dirty flag is set. Each flag is cleared before
    /// its check, so an event that arrives during the check sets it again for the next pass.
    /// </summary>
    void CheckUnhandledTasksCanAccept()
    {
      foreach (int taskId in CycleRelatedUnhandledTaskIds)
      {
        tempAcceptTaskConf = Config.Get<ConfTask>(taskId);
        if (CanAcceptTask(tempAcceptTaskConf))
        {
          // A cycle task that becomes acceptable is added to the data at once with TASK_CAN_ACCEPT
          // status. The client creates it without asking the server.
          data.OnAcceptedTask(new DataTaskItem(taskId, TaskStatus.TASK_CAN_ACCEPT, false));
          cycleTaskIdsNeedManualAccept.Add(taskId);
        }
      }

      if (LevelUnhandledDirty)
      {
        LevelUnhandledDirty = false;
        CheckTasksCanAccept(LevelRelatedUnhandledTaskIds);
      }

      if (VipUnhandledDirty)
      {
        VipUnhandledDirty = false;
        CheckTasksCanAccept(VipRelatedUnhandledTaskIds);
      }
      if (DungeonUnhandledDirty)
      {
        DungeonUnhandledDirty = false;
        CheckTasksCanAccept(DungeonRelatedUnhandledTaskIds);
      }
      if (TaskUnhandledDirty)
      {
        TaskUnhandledDirty = false;
        CheckTasksCanAccept(TaskRelatedUnhandledTaskIds);
      }
      CheckTasksCanAccept(OtherRelatedUnhandledTaskIds);
    }

    /// <summary>
    /// A task can sit in several category sets because InitTaskIds adds it once per trigger type.
    /// The skip at the top stops the same id from being collected twice in one pass. Auto-accept
    /// ids go into both a set, for fast Contains checks, and a list, which becomes the request.
    /// </summary>
    void CheckTasksCanAccept(HashSet<int> tasks)
    {
      if (tasks == null || tasks.Count == 0) return;
      foreach (int taskId in tasks)
      {
        if (taskIdSetNeedAutoAccept.Contains(taskId) || taskIdsNeedManualAccept.Contains(taskId)) continue;
        tempAcceptTaskConf = Config.Get<ConfTask>(taskId);
        if (CanAcceptTask(tempAcceptTaskConf))
        {
          if (tempAcceptTaskConf.accept_type == TaskAcceptType.TASK_ACCEPT_AUTO)
          {
            taskIdSetNeedAutoAccept.Add(taskId);
            taskIdsNeedAutoAccept.Add(taskId);
          }
          else taskIdsNeedManualAccept.Add(taskId);
        }
      }
    }

    /// <summary>
    /// 检测各项触发条件是否满足
    /// </summary>
    /// <returns></returns>
    public bool CanAcceptTask(ConfTask confTask)
    {
      if (confTask == null || checkTaskMutexIsNotAcceptable(confTask)) return false;
      for (int i = 0; i < confTask.triggers.Length; ++i)
      {
        if (!TriggerRequirementFullfilled(confTask.triggers[i])) return false;
      }
      return true;
    }

    /// <summary>
    /// A task is blocked if any task in its mutex list is already queued for accept in this pass,
    /// acceptable, accepted or finished. If two mutex partners are both unhandled, whichever is
    /// reached first in the pass is collected, and it then blocks the other.
    /// </summary>
    bool checkTaskMutexIsNotAcceptable(ConfTask confTask)
    {
      bool result = false;
      if (confTask != null && confTask.mutex_tasks != null)
      {
        foreach (int taskId in confTask.mutex_tasks)
        {
          if (taskIdSetNeedAutoAccept.Contains(taskId) ||
            taskIdsNeedManualAccept.Contains(taskId) ||
            IsTaskAcceptable(taskId) ||
            IsTaskFinished(taskId)
            || IsTaskAccepted(taskId))
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Cases that fall through to the final return false fail. Every trigger type not listed here
    /// also fails.
    /// </summary>
    bool TriggerRequirementFullfilled(ConfTask.Trigger_Requirement triggerRequirement)
    {
      switch (triggerRequirement.trigger_type)
      {
        // Passes when every listed prerequisite task is finished. A null list passes with no
        // condition.
        case TaskTriggerType.TASK_TRIGGER_TASK:
          if (triggerRequirement.param_set != null)
          {
            foreach (int taskId in triggerRequirement.param_set)
            {
              if (!IsTaskFinished(taskId)) return false;
            }
          }
          return true;
        // Both ends of the range are included. With min 10 and max 20, level 20 passes and level
        // 21 fails.
        case TaskTriggerType.TASK_TRIGGER_LEVEL_UP:
          if (roleMan.GetLevel() >= triggerRequirement.min_value && roleMan.GetLevel() <= triggerRequirement.max_value) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_INAMORATO_LEVEL_UP:
          // Uses the mate level from WeddingTool, with both ends included.
          int mateLevel = WeddingTool.GetMateLevel();
          if (mateLevel >= triggerRequirement.min_value && mateLevel <= triggerRequirement.max_value) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_DUNGEON:
          // Passes once the single dungeon named in param counts as finished.
          if (dungeonMan.IsFinished(triggerRequirement.param)) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_TUTORIAL:
          if (Singleton<DataRun>.Instance.role.tutorial.ContainsTutorial(triggerRequirement.param))
            return true;
          return true;
        case TaskTriggerType.TASK_TRIGGER_FIGHT_POWER:
          if (roleMan.GetRole().historical_max_fightpower >= triggerRequirement.min_value
            && roleMan.GetRole().historical_max_fightpower <= triggerRequirement.max_value) return true;
          break;
        // Both ends of the date window are shrunk by the gap. now - gap must be later than
        // min_date and now + gap earlier than max_date, so the task opens one gap after min_date
        // and closes one gap before max_date.
        case TaskTriggerType.TASK_TRIGGER_DATE:
          long now = timeMan.Now;
          long gapTime = TimeUtil.TimePeriod(0, 0, 20);
          if (timeMan.IsLaterThan(now - gapTime, triggerRequirement.min_date)
             && timeMan.IsEarlierThan(now + gapTime, triggerRequirement.max_date)) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_WEEK:
          // Uses the weekday bit mask. See DayOfWeekCompatible.
          if (DayOfWeekCompatible(triggerRequirement.param, timeMan.DayOfWeek())) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_TIME:
          // The time-of-day test is strict and shrunk by the same gap at both ends. The current
          // time of day must lie after min_time + gap and before max_time - gap.
          long gapTimeForDayOfWeek = TimeUtil.TimePeriod(0, 0, 20);
          long nowNow = timeMan.Now;
          if (TimeUtil.ParseFormattedTimeSpan(triggerRequirement.min_time) + gapTimeForDayOfWeek < timeMan.TimeOfDay(nowNow)
            && timeMan.TimeOfDay(nowNow) < TimeUtil.ParseFormattedTimeSpan(triggerRequirement.max_time) - gapTimeForDayOfWeek) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_SERVER_BORN_TIME:
          long nowServerTest = timeMan.Now;
          // Day counts start at the beginning of the day the server was created. With min 0 and
          // max 2, the window runs from just after that midnight to the end of the third day (24 ×
          // 3 hours later). The exact start instant fails because the comparison is strict.
          long bornTimeRefreshBeginning = timeMan.BeginningOfDay(Singleton<DataRun>.Instance.server.connected.bornTime);
          if (bornTimeRefreshBeginning + TimeUtil.TimePeriod(24 * triggerRequirement.min_value, 0, 0) < nowServerTest
            && nowServerTest < bornTimeRefreshBeginning + TimeUtil.TimePeriod(24 * (triggerRequirement.max_value + 1), 0, 0))
          {
            return true;
          }
          break;
        case TaskTriggerType.TASK_TRIGGER_HERO:
          // Passes only if the player owns every listed hero config id.
          foreach (int hero_cfg_id in triggerRequirement.param_set)
          {
            if (!heroMan.HasHeroWithStarByCfgId(hero_cfg_id))
              return false;
          }
          return true;
        case TaskTriggerType.TASK_TRIGGER_NO_HERO:
          // The opposite of the hero trigger: it fails if any listed hero is owned.
          foreach (int hero_cfg_id in triggerRequirement.param_set)
          {
            if (heroMan.HasHeroWithStarByCfgId(hero_cfg_id))
              return false;
          }
          return true;
        case TaskTriggerType.TASK_TRIGGER_DUNGEON_FULL_STAR:

          break;
        case TaskTriggerType.TASK_TRIGGER_VIP:
          // VIP level must lie in the range, with both ends included.
          if (vipMan.GetVIPLevel() >= triggerRequirement.min_value && vipMan.GetVIPLevel() <= triggerRequirement.max_value)
            return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_ACTIVITY_OPEN:
          // An activity parameter of NONE falls through and fails. Otherwise the result is
          // whatever ActivityMan reports.
          if (triggerRequirement.activity_param != ActivityType.NONE)
          {
            return Bean<ActivityMan>.Instance.IsActivityOpened(triggerRequirement.activity_param);
          }
          break;
        case TaskTriggerType.TASK_TRIGGER_CHANGE_CARD_ID:
          // Passes only when the current change card matches param exactly.
          if (triggerRequirement.param == roleMan.ChangeCardId) return true;
          break;
        case TaskTriggerType.TASK_TRIGGER_CHANGE_CARD_ELEMENT:
          // ChangeCardElement trigger: passes when RoleMan's IsNowChangeNPCMatchElement returns
          // true for param.
          if (roleMan.IsNowChangeNPCMatchElement(triggerRequirement.param)) return true;
          break;
      }
      return false;
    }
    #endregion

    #region 刷新任务剩余值

    /// <summary>
    /// Passes a local progress event, such as a dungeon clear, to the accepted tasks and to
    /// ActivityMan. Dungeon clears also fill total keys: 0 for all dungeons, -1 normal, -2 hard, -4
    /// nightmare, -3 daily. For example, clearing normal dungeon 3005 twice sends count 2 under
    /// keys 0, -1 and 3005. Daily dungeons fill only -3 and their own id, not 0. A dungeon event
    /// with id 0 or less does nothing.
    /// </summary>
    public void RefreshOrUpdateTaskFinishValue(ObjectiveConditionType objType, int id = 0, int count = 1)
    {
      switch (objType)
      {
        case ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON:
          if (id > 0)
          {
            if (dungeonMan.IsNormalDungeon(id))
            {
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, 0, count);
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, -1, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, 0, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, -1, count);
            }
            else if (dungeonMan.IsHardDungeon(id))
            {
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, 0, count);
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, -2, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, 0, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, -2, count);
            }
            else if (dungeonMan.IsNightmareDungeon(id))
            {
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, 0, count);
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, -4, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, 0, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, -4, count);
            }
            else if (Bean<DailyPlayMan>.Instance.IsDailyDungeon(id))
            {
              RefreshOrUpdateTaskFinishValueForUnCompleted(objType, -3, count);
              Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, -3, count);
            }
            RefreshOrUpdateTaskFinishValueForUnCompleted(objType, id, count);
            Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, id, count);
          }
          break;
        default:
          RefreshOrUpdateTaskFinishValueForUnCompleted(objType, id, count);
          Bean<ActivityMan>.Instance.RefreshOrUpdateTaskFinishValue(objType, id, count);
          break;
      }
    }

    void RefreshOrUpdateTaskFinishValueForUnCompleted(ObjectiveConditionType objType, int id, int count)
    {
      // Only tasks listed under this condition type in the uncompleted index are visited. The list
      // is a pooled copy, so the index can change while the loop runs. Each DataTaskItem decides
      // how to apply id and count.
      if (Bean<TaskMan>.Instance.HasGoingUncompleted(objType))
      {
        var tasks = Bean<TaskMan>.Instance.GetGoingUncompleted(objType);
        if (tasks != null && tasks.Count > 0)
        {
          for (int i = 0, icount = tasks.Count; i < icount; ++i)
          {
            DataTaskItem task = Bean<TaskMan>.Instance.GetAcceptedTaskItem(tasks[i]);
            if (task != null)
            {
              task.TryRefreshOrUpdateTaskFinishValue(objType, id, count);
            }
          }
        }
        tasks.Dispose();
      }
    }

    /// <summary>
    /// conditions的数据是否完成，以及当前完成值
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="nowValue"></param>
    /// <returns></returns>
    public bool CheckObjectiveConditionDataFinished(ObjectiveConditionType targetType, int key, int value, out int nowValue)
    {
      nowValue = 0;
      CheckDataTaskItemFinishValueChange(targetType, key, value, 0, out nowValue);
      if (targetType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK || targetType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK)
      {
        if (nowValue >= value || nowValue <= 0) return false;
      }
      else
      {
        if (nowValue < value) return false;
      }
      return true;
    }

    /// <summary>
    /// 客户端版的描述
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="nowValue"></param>
    /// <returns></returns>
    public string FormatObjectConditionDesc(ObjectiveConditionType targetType, int key, int value, int nowValue)
    {
      // Produces the generated description. It is used only when a condition has no desc text of
      // its own.
      return TaskTool.FormatTaskProgressDescription(targetType, key, value, nowValue, "");
    }

    /// <summary>
    /// 判断条件列表是否完成，得到完成状态
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="desclist"></param>
    /// <returns></returns>
    public bool CheckObjectiveConditionDataState(ObjectiveCondition[] condition, out string desclist)
    {
      bool result = true;
      desclist = "";

      if (condition == null)
      {
        return true;
      }

      for (int i = 0; i < condition.Length; i++)
      {
        int key = 0;
        int value = 0;
        int.TryParse(condition[i].key, out key);
        int.TryParse(condition[i].value, out value);

        int nowValue = 0;
        if (CheckObjectiveConditionDataFinished(condition[i].condition_type, key, value, out nowValue))
        {
          desclist = desclist + Locale.L("ui.homeland.decoration.finished",
                string.IsNullOrEmpty(condition[i].desc) ? FormatObjectConditionDesc(condition[i].condition_type, key, value, nowValue) : condition[i].Description);
        }
        else
        {
          desclist = desclist + Locale.L("ui.homeland.decoration.not.finish",
                string.IsNullOrEmpty(condition[i].desc) ? FormatObjectConditionDesc(condition[i].condition_type, key, value, nowValue) : condition[i].Description);
          result = false;
        }
      }
      return result;
    }

    /// <summary>
    /// 通过静态数据Id查询，转换成Int类型
    /// 当Type为OBJECTIVE_CONDITION_GLOBAL_HERO_GRADE_NUM
    /// value（oldValue） 被启用为“阶位数量达到”的计数值
    /// 当Type为OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION
    /// value（oldValue） 被启用为“打开军团界面的标记”
    /// 当Type为OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON，key用来区分类型，-1=普通副本，-2=困难副本，0=全部副本, -3=日常副本
    /// 当Type为OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR，key用来区分类型，-1=普通副本，-2=困难副本，0=全部副本, -3=日常副本
    /// 当Type为OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR_NUM，key用来区分类型，-1=普通副本，-2=困难副本，0=全部副本, -3=日常副本
    /// 当Type为OBJECTIVE_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER，key用来区分类型，大于0是宠物试炼指定章节，0=宠物试炼全部完成，-1=开启了宠物试炼功能
    /// </summary>
    /// <param name="targetType"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    /// <param name="newValue"></param>
    /// <returns></returns>
    public bool CheckDataTaskItemFinishValueChange(ObjectiveConditionType targetType, int key, int value, int oldValue, out int newValue)
    {
      bool result = false;
      newValue = 0;
      switch (targetType)
      {
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LEVEL:
          newValue = roleMan.GetLevel();
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_STOCK_FUND_NUM:
          newValue = roleMan.StockFund;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN_DAYS:
          newValue = roleMan.OnlineDayCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION:
          newValue = Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction ? 1 : 0;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CHARGE:
          newValue = oldValue;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FIGHT_POWER:
          newValue = (int)roleMan.GetRole().historical_max_fightpower;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL:
          newValue = vipMan.GetVIPLevel();
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN:
          // Login reports a change unconditionally and leaves newValue at 0.
          result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_MAX_NUM:
          newValue = heroMan.GetTotalHeroCount();
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK:
          newValue = Bean<TrialMan>.Instance.CurHistoryHighRank;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP:
          newValue = roleMan.GetAllHeroLotteryTimes();
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BOUNTY_MISSION_STAR:
          newValue = Bean<TrialMan>.Instance.TotalBountyMissionStarCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT:
          // When every tower chapter is passed, the current difficulty grade counts as cleared.
          // Otherwise one grade less does. With a chapter count of 10 and 7 chapters passed at
          // grade 3, the value is 2.
          if (Bean<TrialMan>.Instance.CurPassMaxTowerChapterId >= Config.towerconst.tower_chapter_count) //打通最大章节则为打通当前章节
          {
            newValue = Bean<TrialMan>.Instance.CurTowerDifficultyGrade;
          } else
          {
            newValue = Bean<TrialMan>.Instance.CurTowerDifficultyGrade - 1; //没打通最大章节则为当前章节-1
          }
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR:
          newValue = (int)roleMan.FarmTotalSecond;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_PRESTIGE:
          // A key of 1 or less reads prestige for HERO_ELEMENT_NONE. A larger key is cast directly
          // to a HeroElement.
          if (key <= 1)
            newValue = roleMan.GetPrestige(HeroElement.HERO_ELEMENT_NONE);
          else
            newValue = roleMan.GetPrestige((HeroElement)key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE:
          newValue = Bean<WearablesGradingMan>.Instance.LocalEquipmentsScore;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE:
          newValue = Bean<WearablesGradingMan>.Instance.LocalGemsScore;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM:
          newValue = roleMan.FriendHistoryMaxCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY:
          newValue = roleMan.GemLotteryTotalCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY:
          newValue = roleMan.EquipmentLotteryTotalCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PET_LOTTERY:
          newValue = roleMan.PetLotteryTotalCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HELP_FRIEND_NUM:
          newValue = roleMan.FarmHelpFriendHistoryNum;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_WIN_NUM:
          newValue = roleMan.TournamentWinCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_DAN:
          var rankConf = tournamentMan.GetCurrentRank();
          // If no current rank config exists, the old value is kept, so nothing counts as changed.
          newValue = rankConf != null ? rankConf.id : oldValue;
          if (oldValue != newValue) result = true;
          break;         
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_ROUTINE_DUNGEON_KILL_BOSS_NUM:
          newValue = roleMan.HistoryFactionRoutineDungeonFatalCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_PASS:
          newValue = endlessChallengeMan.CurrFloorId;
          newValue = oldValue;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM:
          newValue = endlessChallengeMan.HistoryHighestStarCount;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_TRAINING_HELP_OTHER:
          newValue = roleMan.FactionTrainingHelpOtherHistoryNum;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_QUALITY_NUM:
          // The hero count conditions count heroes whose attribute is at least key. For example,
          // key 5 under star count counts every hero with 5 or more stars.
          newValue = heroMan.GetHeroCount(x => x.Quality >= key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TROOP_HERO_SKILL_BREAKTHROUGH_SUM:
          newValue = heroMan.GetTroopSkillLevelSum();
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_LEVEL_NUM:
          newValue = heroMan.GetHeroCount(x => x.level >= key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR_NUM:
          newValue = heroMan.GetHeroCount(x => x.Star >= key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GRADE_NUM:
          newValue = heroMan.GetHeroCount(x => x.grade >= key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_NUM:
          newValue = equipmentMan.CountOfTroopPosFullOfEquipsWithStrengthenLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_NUM:
          newValue = equipmentMan.CountOfTroopPosFullOfEquipsWithRefineLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_QUALITY_NUM:
          newValue = equipmentMan.CountOfTroopPosFullOfEquipsWithQuality(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_NUM:
          newValue = treasureMan.CountOfTroopPosFullOfTreasuresWithStrengthenLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_NUM:
          newValue = treasureMan.CountOfTroopPosFullOfTreasuresWithRefineLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_QUALITY_NUM:
          newValue = treasureMan.CountOfTroopPoslFullOfTreasuresWithQuality(key);
          if (oldValue != newValue) result = true;
          break;

        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_QUALITY_NUM:
          newValue = itemMan.CountOfGemWithQuality(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_QUALITY_NUM:
          newValue = gemMan.CountOfGemWhichEquipedAndHasQuality(key);
          if (oldValue != newValue) result = true;
          break;


        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_RESONANCE_NUM:
          newValue = resonanceMan.CountOfTroopPosWithEquipStrengthenResonanceLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_RESONANCE_NUM:
          newValue = resonanceMan.CountOfTroopPosWithEquipRefineResonanceLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_RESONANCE_NUM:
          newValue = resonanceMan.CountOfTroopPosWithTreasureStrengthenResonanceLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_RESONANCE_NUM:
          newValue = resonanceMan.CountOfTroopPosWithTreasureRefineResonanceLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_STRENGTHEN_RESONANCE_NUM:
          newValue = resonanceMan.CountOfTroopPosWithGemStrengthenResonanceLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_REFINE_RESONANCE_NUM:
          newValue = resonanceMan.CountOfTroopPosWithGemRefineResonanceLevel(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_CLOSENESS_NUM:
          newValue = friendMan.CountOfFriendNumWithCloseness(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL:
          newValue = heroMan.GetCurrentAssistResonanceLevel();
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK:
          newValue = oldValue;
          // The Lua call returns an object array. Its first element is treated as a boxed double
          // and truncated. An empty or null result keeps oldValue.
          var array = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TopArenaMan", "GetCurMltryRank");
          if (array != null && array.Length > 0)
          {
            newValue = (int)(double)array[0];
          }
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL:
          // An eidolon that does not exist yet gives newValue 0 and no change, whatever oldValue
          // was.
          var data = eidolonMan.GetEidolonById(key);
          if (data != null)
          {
            newValue = data.Level;
            if (oldValue != newValue) result = true;
          }
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_GRADE:
          newValue = captainMan.GetCaptainGrade(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR:
          // A hero the player does not own reads as 0 stars.
          var heroData = heroMan.GetHeroByCfgId(key, true);
          newValue = heroData != null ? heroData.Star : 0;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED:

          newValue = itemMan.GetItemCountByID(key);
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID:
          newValue = roleMan.ChangeCardId == key ? 1 : 0;
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_TASK:
          // Finish-task status is written as 1 or 0, and result stays false.
          newValue = Bean<TaskMan>.Instance.IsTaskFinished(key) ? 1 : 0;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON:
          // Starts from oldValue, so a key outside the listed ones reports no change. Key 0 adds
          // normal, hard and nightmare together and leaves daily dungeons out, for example 12 + 5
          // + 1 = 18. A positive key reads the count for that one dungeon.
          newValue = oldValue;
          if (key > 0)
          {
            newValue = dungeonMan.GetFinishedCount(key);
          }
          else if (key == -1)
          {
            newValue = dungeonMan.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
          }
          else if (key == -2)
          {
            newValue = dungeonMan.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
          }
          else if (key == -4)
          {
            newValue = dungeonMan.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
          }
          else if (key == 0)
          {
            newValue = dungeonMan.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                + dungeonMan.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                + dungeonMan.GetAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
          }
          else if (key == -3)
          {
            newValue = dungeonMan.GetAccumulativeDailyDungeonsFinishCount();
          }
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR:
          // Uses the same key scheme as finish counts, but reads stars instead of clears.
          newValue = oldValue;
          if (key > 0)
          {
            newValue = dungeonMan.GetStarCount(key);
          }
          else if (key == -1)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
          }
          else if (key == -2)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
          }
          else if (key == -4)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
          }
          else if (key == 0)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                + dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                + dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
          }
          else if (key == -3)
          {
            newValue = dungeonMan.GetAccumulativeDailyDungeonsStar();
          }
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR_NUM:
          // Unlike the star condition above, a positive key has no branch here and keeps oldValue.
          newValue = oldValue;
          if (key == -1)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
          }
          else if (key == -2)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
          }
          else if (key == -4)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
          }
          else if (key == 0)
          {
            newValue = dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                + dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                + dungeonMan.GetAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
          }
          else if (key == -3)
          {
            newValue = dungeonMan.GetAccumulativeDailyDungeonsStar();
          }
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_CHAPTER_STAR_NUM:
          // Only a positive chapter id is read. Any other key keeps oldValue.
          newValue = oldValue;
          if (key > 0)
          {
            newValue = dungeonMan.GetDungeonChapterStar(key);
          }
          if (oldValue != newValue) result = true;
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER:
          // Only a positive chapter key is read here, giving 1 or 0. Any other key keeps oldValue.
          newValue = oldValue;
          if (key > 0)
          {
            newValue = heroTrialMan.IsChapterDone(key) ? 1 : 0;
          }
          if (oldValue != newValue) result = true;
          break;
        default:
          double rt = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.TaskTool", "CheckObjectiveConditionFinishValue", (int)targetType, key, value, oldValue);
          newValue = (int)rt;
          if (newValue != oldValue) result = true;
          break;
      }

      return result;
    }
    #endregion

    #region 刷新任务AwardType
    /// <summary>
    /// Each of the four lists is refreshed, even after an earlier one reports a change, because the
    /// ifs do not short-circuit each other.
    /// </summary>
    public bool CheckGoingTasksAwardTypeChanged()
    {
      bool result = false;
      if (RefreshGoingTasksAwardType(data.GoingDailyTaskList)) result = true;
      if (RefreshGoingTasksAwardType(data.GoingAchievementTaskList)) result = true;
      if (RefreshGoingTasksAwardType(data.GoingAcceptedNormalTaskList)) result = true;
      if (RefreshGoingTasksAwardType(data.GoingAcceptedVirtualTaskList)) result = true;
      return result;
    }

    /// <summary>
    /// For each task, writes fresh condition values back into FinishSituations, then lets the task
    /// recompute its award status. When that status changes and the config asks for a server backup
    /// on completion, the id is queued once for the next backup request.
    /// </summary>
    bool RefreshGoingTasksAwardType(IEnumerable<DataTaskItem> tasks)
    {
      bool result = false;
      int newValue = 0;
      var taskItemEmu = tasks.GetEnumerator();
      while (taskItemEmu.MoveNext())
      {
        for (int i = 0; i < taskItemEmu.Current.FinishSituations.Count; ++i)
        {
          // Claimable tasks are skipped unless their first condition is one that must be
          // rechecked. The recheck sets the award back to invalid, so the task's remaining
          // conditions are no longer skipped either.
          if (taskItemEmu.Current.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT && FinishedCanGotNeedRecheck(taskItemEmu.Current) == false) continue;
          if (CheckDataTaskItemFinishValueChange(taskItemEmu.Current.FinishSituations[i].condition_type
            , taskItemEmu.Current.FinishSituations[i].key
            , taskItemEmu.Current.FinishSituations[i].value
            , taskItemEmu.Current.FinishSituations[i].now_value
            , out newValue))
          {
            result = true;
            // A value is written back only when it changed.
            taskItemEmu.Current.FinishSituations[i].now_value = newValue;            
          }
        }
        if (taskItemEmu.Current.RefreshTaskAwardType())
        {
          if(taskItemEmu.Current.Conf.server_backup_when_complete && !taskIdsNeedCompleteServerBackup.Contains(taskItemEmu.Current.TaskId)) taskIdsNeedCompleteServerBackup.Add(taskItemEmu.Current.TaskId);

          result = true;
        }
      }
      return result;
    }

    //以下条件需要重新检查，检查到不能领才可以
    bool FinishedCanGotNeedRecheck(DataTaskItem taskItem)
    {
      bool canShow = false;
      if (taskItem != null)
      {
        ObjectiveConditionType conditionType = ObjectiveConditionType.OBJECTIVE_CONDITION_DO_SOMETHING;
        ConfTask confTask = taskItem.Conf;
        if (confTask != null && confTask.finish_conditions != null && confTask.finish_conditions.Length > 0)
          conditionType = confTask.finish_conditions[0].condition_type;
        canShow = conditionType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED
            || conditionType == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID;
        //任务完成后不退卡片，为了防止任务完成后背包物品减少，这里保险地修改一下任务的当前状态，让背包数量和文本显示一致
        if (canShow)
        {
          taskItem.AwardType = TaskAwardStatus.TASK_AWARD_INVILID;
        }
      }
      return canShow;
    }
    #endregion

    #region 区分任务Ids
    /// <summary>
    /// Rebuilds the full category sets from every task config. Null configs, sub-cycle tasks, tasks
    /// with no triggers and masked tasks are skipped. Cycle tasks go only into the cycle set, and
    /// their mutex lists are not collected. Any other task joins one category per trigger, so a
    /// task with both a level trigger and a date trigger sits in the Level set and the Other set.
    /// </summary>
    void InitTaskIds()
    {
      LevelRelatedTaskIds.Clear();
      VipRelatedTaskIds.Clear();
      DungeonRelatedTaskIds.Clear();
      TaskRelatedTaskIds.Clear();
      OtherRelatedTaskIds.Clear();
      CycleRelatedTaskIds.Clear();
      AllMutexTaskIds.Clear();
      var emu = Config.ReadFullDict<ConfTask>().Values.GetEnumerator();
      while (emu.MoveNext())
      {
        ConfTask conf = emu.Current;
        if (conf == null || conf.task_type == TaskType.TASK_TYPE_SUB_CYCLE || emu.Current.triggers.Length == 0) continue; //方便测试
        //是否屏蔽 任务 _ 改回每帧刷新模式
        if (Bean<ModuleMan>.Instance.CheckTaskIsMask(conf.id))
        {
          continue;
        }
        if (conf.task_type == TaskType.TASK_TYPE_CYCLE)
        {
          CycleRelatedTaskIds.Add(conf.id);
        }
        else
        {
          if (conf.mutex_tasks != null && conf.mutex_tasks.Length > 0)
          {
            foreach(int mutexId in conf.mutex_tasks)
            {
              // Collects every id that some task names as a mutex. OnTaskAcceptableMutexRecheck
              // uses this set to re-test those ids.
              AllMutexTaskIds.Add(mutexId);
            }
          }
          for (int i = 0, count = conf.triggers.Length; i < count; ++i)
          {
            switch (conf.triggers[i].trigger_type)
            {
              case TaskTriggerType.TASK_TRIGGER_LEVEL_UP:
                LevelRelatedTaskIds.Add(conf.id);
                break;
              case TaskTriggerType.TASK_TRIGGER_DUNGEON:
              case TaskTriggerType.TASK_TRIGGER_DUNGEON_FULL_STAR:
                DungeonRelatedTaskIds.Add(conf.id);
                break;
              case TaskTriggerType.TASK_TRIGGER_TASK:
                TaskRelatedTaskIds.Add(conf.id);
                break;
              case TaskTriggerType.TASK_TRIGGER_VIP:
                VipRelatedTaskIds.Add(conf.id);
                break;
              default:
                OtherRelatedTaskIds.Add(conf.id);
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Resets every unhandled set to a copy of its full category set, then removes tasks the server
    /// reports as finished, so they are never tested for accept again.
    /// </summary>
    public void BigRefreshUnhandled(List<int> finish_task_list)
    {
      LevelRelatedUnhandledTaskIds.Clear();
      LevelRelatedUnhandledTaskIds.UnionWith(LevelRelatedTaskIds);
      VipRelatedUnhandledTaskIds.Clear();
      VipRelatedUnhandledTaskIds.UnionWith(VipRelatedTaskIds);
      DungeonRelatedUnhandledTaskIds.Clear();
      DungeonRelatedUnhandledTaskIds.UnionWith(DungeonRelatedTaskIds);
      TaskRelatedUnhandledTaskIds.Clear();
      TaskRelatedUnhandledTaskIds.UnionWith(TaskRelatedTaskIds);
      OtherRelatedUnhandledTaskIds.Clear();
      OtherRelatedUnhandledTaskIds.UnionWith(OtherRelatedTaskIds);
      CycleRelatedUnhandledTaskIds.Clear();
      CycleRelatedUnhandledTaskIds.UnionWith(CycleRelatedTaskIds);
      if (finish_task_list != null && finish_task_list.Count > 0)
      {
        foreach (int fTaskId in finish_task_list)
        {
          RemoveFromUnhandled(fTaskId);
        }
      }
    }

    /// <summary>
    /// Removes one id from every unhandled set, including the cycle set. An id that is missing is
    /// ignored.
    /// </summary>
    public void RemoveFromUnhandled(int taskId)
    {
      if (LevelRelatedUnhandledTaskIds.Contains(taskId)) LevelRelatedUnhandledTaskIds.Remove(taskId);
      if (VipRelatedUnhandledTaskIds.Contains(taskId)) VipRelatedUnhandledTaskIds.Remove(taskId);
      if (DungeonRelatedUnhandledTaskIds.Contains(taskId)) DungeonRelatedUnhandledTaskIds.Remove(taskId);
      if (TaskRelatedUnhandledTaskIds.Contains(taskId)) TaskRelatedUnhandledTaskIds.Remove(taskId);
      if (OtherRelatedUnhandledTaskIds.Contains(taskId)) OtherRelatedUnhandledTaskIds.Remove(taskId);
      if (CycleRelatedUnhandledTaskIds.Contains(taskId)) CycleRelatedUnhandledTaskIds.Remove(taskId);
    }

    /// <summary>
    /// Removes each id from all six sets. HashSet.Remove returns false for an id that is absent, so
    /// no Contains check is needed. A null or empty list does nothing.
    /// </summary>
    public void RemoveFromUnhandled(List<int> taskIds)
    {
      if (taskIds != null && taskIds.Count > 0)
      {
        foreach (int taskId in taskIds)
        {
          LevelRelatedUnhandledTaskIds.Remove(taskId);
          VipRelatedUnhandledTaskIds.Remove(taskId);
          DungeonRelatedUnhandledTaskIds.Remove(taskId);
          TaskRelatedUnhandledTaskIds.Remove(taskId);
          OtherRelatedUnhandledTaskIds.Remove(taskId);
          CycleRelatedUnhandledTaskIds.Remove(taskId);
        }
      }
    }

    /// <summary>
    /// Puts a task back using its trigger types, the same way InitTaskIds does. It never adds to
    /// the cycle set. A task with no triggers, or an id with no config, is added nowhere.
    /// </summary>
    public void ReAddToUnhandled(int taskId)
    {
      var conf = Config.Get<ConfTask>(taskId);
      if (conf != null)
      {
        for (int i = 0, count = conf.triggers.Length; i < count; ++i)
        {
          switch (conf.triggers[i].trigger_type)
          {
            case TaskTriggerType.TASK_TRIGGER_LEVEL_UP:
              LevelRelatedUnhandledTaskIds.Add(conf.id);
              break;
            case TaskTriggerType.TASK_TRIGGER_DUNGEON:
            case TaskTriggerType.TASK_TRIGGER_DUNGEON_FULL_STAR:
              DungeonRelatedUnhandledTaskIds.Add(conf.id);
              break;
            case TaskTriggerType.TASK_TRIGGER_TASK:
              TaskRelatedUnhandledTaskIds.Add(conf.id);
              break;
            case TaskTriggerType.TASK_TRIGGER_VIP:
              VipRelatedUnhandledTaskIds.Add(conf.id);
              break;
            default:
              OtherRelatedUnhandledTaskIds.Add(conf.id);
              break;
          }
        }
      }
    }
    #endregion

    #region 动态vanish计时类型任务

    /// <summary>
    /// The watch list holds only timed tasks that have already been accepted.
    /// CheckAcceptedTasksVanished tests the ids in it on each pass.
    /// </summary>
    public void ClearVanishCheck()
    {
      VanishCheckAcceptedTaskIds.Clear();
    }

    /// <summary>
    /// Duplicates are ignored, so each id is checked once per pass.
    /// </summary>
    public void AddVanishCheck(int taskId)
    {
      if (!VanishCheckAcceptedTaskIds.Contains(taskId)) VanishCheckAcceptedTaskIds.Add(taskId);
    }

    public void ClearVanishCheck(int taskId)
    {
      if (VanishCheckAcceptedTaskIds.Contains(taskId))
      {
        VanishCheckAcceptedTaskIds.Remove(taskId);
      }
    }

    /// <summary>
    /// A watched task expires when NetDataUtil says its time has passed since createTime. It also
    /// expires when it is no longer in the accepted data. Expired ids are finished in the data,
    /// removed from the uncompleted index and dropped from the watch list. The removal happens
    /// after the loop, so the list being enumerated is not changed during enumeration.
    /// </summary>
    public void CheckAcceptedTasksVanished()
    {
      taskIdsNeedVanish.Clear();
      long nowServer = timeMan.Now;
      foreach (int taskId in VanishCheckAcceptedTaskIds)
      {
        DataTaskItem item = GetAcceptedTaskItem(taskId);
        if (item != null)
        {
          if (NetDataUtil.IsTaskVanished(item.Conf, item.createTime, nowServer))
          {
            taskIdsNeedVanish.Add(taskId);
          }
        }
        else
        {
          taskIdsNeedVanish.Add(taskId);
        }
      }
      if (taskIdsNeedVanish.Count > 0)
      {
        data.OnFinishTasks(taskIdsNeedVanish);
        foreach (int vanishId in taskIdsNeedVanish)
        {
          RemoveGoingUncompleted(vanishId);
          ClearVanishCheck(vanishId);
        }
      }
    }
    #endregion

    #region 任务状态刷新优化脏标记
    /// <summary>
    /// Events set these flags. RefreshTasks uses them to decide which unhandled categories and
    /// progress values it must re-read.
    /// </summary>
    public bool LevelUnhandledDirty { get; set; }
    public bool VipUnhandledDirty { get; set; }
    public bool DungeonUnhandledDirty { get; set; }
    public bool TaskUnhandledDirty { get; set; }
    public bool DirtyShowAcceptCrash { get; set; }
    public bool UncompletedDirty { get; set; }
    public bool DirtyShowCrash { get; set; }
    public bool QueueShowCrash { get; set; }

    /// <summary>
    /// Marks all four trigger categories for a recheck. Progress values are marked separately by
    /// SetAllUncompletedDirty.
    /// </summary>
    public void SetAllUnhandledDirty()
    {
      LevelUnhandledDirty = true;
      VipUnhandledDirty = true;
      DungeonUnhandledDirty = true;
      TaskUnhandledDirty = true;
    }

    public void SetAllUncompletedDirty()
    {
      UncompletedDirty = true;
    }

    /// <summary>
    /// Forces a diagnostic full pass. If any category or progress flag is already pending, the pass
    /// is postponed: QueueShowCrash makes the next tick try again. Otherwise every flag is set
    /// together with DirtyShowCrash. During that pass, TryShowAcceptCrash and TryShowAwardCrash log
    /// ids that only the forced pass found, which are ids no event reported. RefreshTasks clears
    /// DirtyShowCrash at the end.
    /// </summary>
    public void SetAllDirtyAndShowCrash()
    {
      if (LevelUnhandledDirty
        || VipUnhandledDirty
        || DungeonUnhandledDirty
        || TaskUnhandledDirty
        || UncompletedDirty)
      {
        QueueShowCrash = true;
        DirtyShowCrash = false;
      }
      else
      {
        DirtyShowCrash = true;
        QueueShowCrash = false;
        LevelUnhandledDirty = true;
        VipUnhandledDirty = true;
        DungeonUnhandledDirty = true;
        TaskUnhandledDirty = true;
        UncompletedDirty = true;
      }
    }

    /// <summary>
    /// Logs the ids only during a forced pass inside RefreshTasks. At other times the ids were
    /// found through normal dirty flags and are not logged.
    /// </summary>
    void TryShowAcceptCrash(List<int> tasks)
    {
      if (DirtyShowCrash && Refreshing)
        LogMan.Log("估计某处漏通知刷新接取查询 Id为: {0}", string.Join("\n", tasks.Select(o => string.Format("{0}", o)).ToArray()));
    }

    void TryShowAwardCrash(List<int> tasks)
    {
      if (DirtyShowCrash && Refreshing)
        LogMan.Log("估计某处漏通知刷新AwardStatus Id为: {0}", string.Join("\n", tasks.Select(o => string.Format("{0}", o)).ToArray()));
    }
    #endregion

    #region 任务达成条件进度 保存策划任务 (goingUnCompletedTasks)
    /// <summary>
    /// Rebuilds the index from condition type to the ids of tasks that still need progress, using
    /// all four lists. Claimable tasks are left out unless always_uncompleted_check is set, so
    /// progress messages skip them.
    /// </summary>
    public void BigRefreshGoingUnCompleted()
    {
      goingUnCompletedTasks.Clear();
      BigRefreshGoingUnCompleted(data.GoingDailyTaskList);
      BigRefreshGoingUnCompleted(data.GoingAchievementTaskList);
      BigRefreshGoingUnCompleted(data.GoingAcceptedNormalTaskList);
      BigRefreshGoingUnCompleted(data.GoingAcceptedVirtualTaskList);
    }

    /// <summary>
    /// Adds to the index without clearing it. The accept and finish reply handlers call this
    /// overload to add only the tasks they just received. A task with two conditions of the same
    /// type is listed twice under that type.
    /// </summary>
    public void BigRefreshGoingUnCompleted(IEnumerable<DataTaskItem> tasks)
    {
      var emu = tasks.GetEnumerator();
      while (emu.MoveNext())
      {
        if (emu.Current.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT && !emu.Current.always_uncompleted_check) continue; //目前客户端，总是检查的任务，只有Virutal任务
        for (int i = 0; i < emu.Current.FinishSituations.Count; ++i)
        {
          ObjectiveConditionType conditionType = emu.Current.FinishSituations[i].condition_type;
          if (!goingUnCompletedTasks.ContainsKey(conditionType))
          {
            goingUnCompletedTasks.Add(conditionType, new List<int>());
          }
          goingUnCompletedTasks[conditionType].Add(emu.Current.TaskId);
        }
      }
    }

    /// <summary>
    /// Builds the entries from the config's finish_conditions rather than from an item's
    /// FinishSituations.
    /// </summary>
    void AddGoingUncompleted(int taskId)
    {
      ConfTask confTaskItem = Config.Get<ConfTask>(taskId);
      if (confTaskItem != null)
      {
        for (int i = 0; i < confTaskItem.finish_conditions.Length; ++i)
        {
          ObjectiveConditionType conditionType = confTaskItem.finish_conditions[i].condition_type;
          if (!goingUnCompletedTasks.ContainsKey(conditionType))
          {
            goingUnCompletedTasks.Add(conditionType, new List<int>());
          }
          goingUnCompletedTasks[conditionType].Add(taskId);
        }
      }
    }

    /// <summary>
    /// List.Remove removes one occurrence per condition entry. Condition types with no entry in the
    /// index are skipped.
    /// </summary>
    void RemoveGoingUncompleted(int taskId)
    {
      ConfTask confTaskItem = Config.Get<ConfTask>(taskId);
      if (confTaskItem != null)
      {
        for (int i = 0; i < confTaskItem.finish_conditions.Length; ++i)
        {
          ObjectiveConditionType conditionType = confTaskItem.finish_conditions[i].condition_type;
          if (goingUnCompletedTasks.ContainsKey(conditionType))
          {
            goingUnCompletedTasks[conditionType].Remove(taskId);
          }
        }
      }
    }

    /// <summary>
    /// PostObjectiveConditionMessage and the local counter path both call this first, so they skip
    /// all work for types that no task is watching.
    /// </summary>
    public bool HasGoingUncompleted(ObjectiveConditionType conditionType)
    {
      return goingUnCompletedTasks.ContainsKey(conditionType) && goingUnCompletedTasks[conditionType] != null && goingUnCompletedTasks[conditionType].Count > 0;
    }

    /// <summary>
    /// Always returns a list from TempList.Alloc, which is empty when the type is not indexed. The
    /// caller in this class releases it with Dispose after use.
    /// </summary>
    public TempList<int> GetGoingUncompleted(ObjectiveConditionType conditionType)
    {
      TempList<int> result = TempList<int>.Alloc();
      if (goingUnCompletedTasks.ContainsKey(conditionType) && goingUnCompletedTasks[conditionType] != null)
      {
        result.AddRange(goingUnCompletedTasks[conditionType]);
      }
      return result;
    }
    #endregion

    #region 任务触发分享 (WelfareMan)

    /// <summary>
    /// One list reused for every notification. OnAutoShareTaskFinished handlers get the same
    /// instance, which is cleared on the next call, so a handler must copy it to keep the ids.
    /// </summary>
    List<int> taskIdsForShare = new List<int>();
    public FFAction<List<int>> OnAutoShareTaskFinished = null;

    /// <summary>
    /// Runs just before the auto-finish request. It picks out the ids that have a ConfShareTask
    /// entry and raises the share event only when at least one is found.
    /// </summary>
    void CheckAutoFinished()
    {
      taskIdsForShare.Clear();
      if (taskIdsNeedAutoFinish.Count > 0)
      {
        foreach (int taskId in taskIdsNeedAutoFinish)
        {
          ConfShareTask confShare = Config.Get<ConfShareTask>(taskId);
          if (confShare != null) taskIdsForShare.Add(taskId);
        }
      }
      if (taskIdsForShare.Count > 0)
      {
        if (OnAutoShareTaskFinished != null) OnAutoShareTaskFinished(taskIdsForShare);
      }
    }
    #endregion

    #region 自动完成任务失败计数

    /// <summary>
    /// Maps task id to the number of times it has been scheduled for auto finish.
    /// IsTaskIdAlreadyFailedMore stops scheduling after the third time.
    /// </summary>
    Dictionary<int, int> taskIdsAutoFinishFailed = new Dictionary<int, int>();

    void AddAutoFinishFailed(int id)
    {
      if (!taskIdsAutoFinishFailed.ContainsKey(id)) taskIdsAutoFinishFailed.Add(id, 1);
      else taskIdsAutoFinishFailed[id]++;
    }

    bool IsTaskIdAlreadyFailedMore(int id)
    {
      return taskIdsAutoFinishFailed.ContainsKey(id) && taskIdsAutoFinishFailed[id] > 2;
    }
#endregion

    #region 任务状态快速传递（静态数据配置了 backup_after_raw，监听AwardStatus发送信息）
    /// <summary>
    /// Lets other code report an award status change without a refresh pass. The id is queued for a
    /// server backup if its config asks for one on completion.
    /// </summary>
    public void SetAwardStatusChangedTrueAndCheckComplete(int taskId)
    {
      AwardStatusChanged = true;
      ConfTask conf = Config.Get<ConfTask>(taskId);
      if (conf != null && conf.server_backup_when_complete)
      {
        if (!taskIdsNeedCompleteServerBackup.Contains(taskId)) taskIdsNeedCompleteServerBackup.Add(taskId);
      }
    }

    /// <summary>
    /// Does nothing unless some uncompleted task watches message.Target. The message first
    /// refreshes its data and then lists the tasks whose award status changed. Each changed task is
    /// queued for backup if configured and removed from the uncompleted index, so later messages no
    /// longer visit it. The same ids are then used for diagnostics, the achievement popup queue
    /// (unless suppressed) and the outside achievement notice (when its function switch is on).
    /// </summary>
    public void PostObjectiveConditionMessage(ObjectiveConditionMessage message)
    {
      if (message == null) return;
      bool hasGoingUncompleted = HasGoingUncompleted(message.Target);
      string debugStr = "";
      if (hasGoingUncompleted)
      {
        debugStr += string.Format("消息目标{0}：有任务 ", message.Target);
        message.RefreshData();
        messageChangedTasks.Clear();
        message.RefreshTaskStatus(messageChangedTasks);
        if (messageChangedTasks.Count > 0)
        {
          debugStr += string.Format("其中 {0} AwardStatus有改变 ", string.Join("\n", messageChangedTasks.Select(o => string.Format("{0}", o)).ToArray()));
          // The debug text is logged only when at least one task changed, to keep the log quiet
          // otherwise.
          LogMan.Log(debugStr);
          AwardStatusChanged = true;
          foreach (int taskId in messageChangedTasks)
          {
            ConfTask conf = Config.Get<ConfTask>(taskId);
            if (conf != null && conf.server_backup_when_complete)
            {
              if (!taskIdsNeedCompleteServerBackup.Contains(taskId)) taskIdsNeedCompleteServerBackup.Add(taskId);
            }
            RemoveGoingUncompleted(taskId);
          }
          TryShowAwardCrash(messageChangedTasks);
          if (!ForbidAchievementsGotCheck) CheckChangedCompletedForAchievement(messageChangedTasks);
          if (AppConfig.functionswitchconst.check_outside_achievement_got)
            CheckChangedCompletedForAchievementOutside(messageChangedTasks);
        }
      }
    }

    /// <summary>
    /// Runs from RefreshTasks when progress is dirty. It posts every global condition type handled
    /// in C#, then the four dungeon messages, then asks Lua to post its own global conditions. Each
    /// post costs little when no task watches that type, because of the HasGoingUncompleted check.
    /// </summary>
    public void PostAllGlobalObjectiveConditionMessages()
    {
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LEVEL));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN_DAYS));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FIGHT_POWER));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_MAX_NUM));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BOUNTY_MISSION_STAR));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_TRAINING_HELP_OTHER));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HELP_FRIEND_NUM));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_WIN_NUM));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_DAN));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_ROUTINE_DUNGEON_KILL_BOSS_NUM));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_PASS));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PET_LOTTERY));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_PRESTIGE));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE));
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK));
      PostObjectiveConditionMessage(ObjectiveConditionHeroCallupMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroTrialChapterMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionCaptainGradeMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionEidolonLevelMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionGemQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroGradeNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroLevelNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroStarNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroStarMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionFriendClosenessNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopEquipRefineResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopEquipStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipRefineNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipStrengthenNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureRefineNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureStrengthenNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopGemQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopGemStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopHeroSkillBreakthroughSumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureRefineResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage.New());
      PostAllDungeonMessages();
      Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.TaskTool", "PostAllGlobalLuaObjectiveConditionMessages");
    }

    /// <summary>
    /// Collects the distinct condition types of the given tasks, leaving out claimable ones, and
    /// posts one message per type. New tasks then pick up their current progress at once instead of
    /// waiting for a change event. The shared scratch set is cleared first.
    /// </summary>
    public void PostTaskRelatedMessages(List<DataTaskItem> tasks)
    {
      if (tasks == null || tasks.Count == 0) return;
      tempObjectiveConditionTypes.Clear();
      for (int i = 0, count = tasks.Count; i < count; ++i)
      {
        if (tasks[i].AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT) continue;
        for (int j = 0; j < tasks[i].FinishSituations.Count; ++j)
        {
          if (!tempObjectiveConditionTypes.Contains(tasks[i].FinishSituations[j].condition_type)) tempObjectiveConditionTypes.Add(tasks[i].FinishSituations[j].condition_type);
        }
      }
      PostRelatedMessages(tempObjectiveConditionTypes);
    }

    /// <summary>
    /// A dungeon win or sweep can change any of the four dungeon totals, so all four are posted
    /// together.
    /// </summary>
    public void PostAllDungeonMessages()
    {
      PostObjectiveConditionMessage(ObjectiveConditionDungeonMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionDungeonStarMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionDungeonStarNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionDungeonChapterStarNumMessage.New());
    }

    public void PostRelatedMessages(HashSet<ObjectiveConditionType> conditionTypes)
    {
      if (conditionTypes == null || conditionTypes.Count == 0) return;
      foreach (ObjectiveConditionType type in conditionTypes)
      {
        PostRelatadMessage(type);
      }
    }

    /// <summary>
    /// Only enum values from 1000 to 1999 are handled. Anything outside that range returns without
    /// a message. A value inside the range with no case is logged as unsupported. Unlike
    /// PostAllGlobalObjectiveConditionMessages, this switch also covers finish-task, package-items
    /// and change-card conditions.
    /// </summary>
    public void PostRelatadMessage(ObjectiveConditionType conditionType)
    {
      if ((int)conditionType < 1000 || (int)conditionType > 1999) return;
      switch (conditionType)
      {    
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON:
          PostObjectiveConditionMessage(ObjectiveConditionDungeonMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_TASK:
          PostObjectiveConditionMessage(ObjectiveConditionTaskMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR:
          PostObjectiveConditionMessage(ObjectiveConditionDungeonStarMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionDungeonStarNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_CHAPTER_STAR_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionDungeonChapterStarNumMessage.New());
          break;


        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LEVEL:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FIGHT_POWER:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_VIP_LEVEL:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_LOGIN_DAYS:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_MAX_NUM:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_BOUNTY_MISSION_STAR:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HOUR:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_TRAINING_HELP_OTHER:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FARM_HELP_FRIEND_NUM:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_WIN_NUM:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_DAN:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FACTION_ROUTINE_DUNGEON_KILL_BOSS_NUM:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_PASS:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ENDLESS_CHALLENGE_STAR_NUM:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_PRESTIGE:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PET_LOTTERY:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL:
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOP_ARENA_MILITARY_RANK:
          PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(conditionType));
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_CALL_UP:
          PostObjectiveConditionMessage(ObjectiveConditionHeroCallupMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_CAPTAIN_GRADE:
          PostObjectiveConditionMessage(ObjectiveConditionCaptainGradeMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EIDOLON_LEVEL:
          PostObjectiveConditionMessage(ObjectiveConditionEidolonLevelMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_HERO_TRIRL_CHAPTER:
          PostObjectiveConditionMessage(ObjectiveConditionHeroTrialChapterMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_QUALITY_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionGemQualityNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GRADE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionHeroGradeNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_LEVEL_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionHeroLevelNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_QUALITY_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionHeroQualityNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionHeroStarNumMessage.New());
          break;

        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_STAR:
          PostObjectiveConditionMessage(ObjectiveConditionHeroStarMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_RESONANCE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopEquipRefineResonanceNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_RESONANCE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopEquipStrengthenResonanceNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_QUALITY_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipQualityNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_REFINE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipRefineNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_EQUIP_STRENGTHEN_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipStrengthenNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_QUALITY_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureQualityNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureRefineNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureStrengthenNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_QUALITY_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopGemQualityNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_GEM_STRENGTHEN_RESONANCE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopGemStrengthenResonanceNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TROOP_HERO_SKILL_BREAKTHROUGH_SUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopHeroSkillBreakthroughSumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_REFINE_RESONANCE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureRefineResonanceNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_TREASURE_STRENGTHEN_RESONANCE_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_CLOSENESS_NUM:
          PostObjectiveConditionMessage(ObjectiveConditionFriendClosenessNumMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED:
          PostObjectiveConditionMessage(ObjectiveConditionPackageHasItemsMessage.New());
          break;
        case ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID:
          PostObjectiveConditionMessage(ObjectiveConditionFinishChangeCardIDMessage.New());
          break;
        default:
          LogMan.Log("TaskMan.PostRelatadMessage中缺少对{0}的支持", conditionType);
          break;
      }
    }

    /// <summary>
    /// Subscribed to tournament status updates at login and removed at logout.
    /// </summary>
    void OnTournamentDanChanged()
    {
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOURNAMENT_DUNGEON_DAN));
    }

    /// <summary>
    /// Gaining or losing a hero changes every count-above-threshold measure and the total hero
    /// count.
    /// </summary>
    public void OnHeroGetOrVanish()
    {
      PostObjectiveConditionMessage(ObjectiveConditionHeroGradeNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroLevelNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroStarMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroStarNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_MAX_NUM));
    }

    /// <summary>
    /// Moving a hero in or out of the troop changes only the troop skill sum among the task
    /// measures, so nothing else is posted.
    /// </summary>
    public void OnHeroOnOff()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopHeroSkillBreakthroughSumMessage.New());
    }

    /// <summary>
    /// A star-up can change quality, star counts and the troop skill sum, so all of them are posted
    /// again.
    /// </summary>
    public void OnHeroStarUp()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopHeroSkillBreakthroughSumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroStarNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionHeroStarMessage.New());
    }

    public void OnHeroSkillUp()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopHeroSkillBreakthroughSumMessage.New());
    }

    /// <summary>
    /// A level-up changes the hero level counts and the assist resonance level, which these posts
    /// re-read.
    /// </summary>
    public void OnHeroLevelUp()
    {
      PostObjectiveConditionMessage(ObjectiveConditionHeroLevelNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL));
    }

    public void OnHeroGradeUp()
    {
      PostObjectiveConditionMessage(ObjectiveConditionHeroGradeNumMessage.New());
    }

    /// <summary>
    /// Putting on or taking off equipment changes every troop equipment count, the equipment
    /// resonances and the equipment score.
    /// </summary>
    public void OnEquipOnOff()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopEquipRefineResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopEquipStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipRefineNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipStrengthenNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    /// <summary>
    /// Treasures use the same equipment-grade score as equipment, so it is posted again alongside
    /// the treasure counts.
    /// </summary>
    public void OnTreasureOnOff()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureRefineNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureStrengthenNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureRefineResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    /// <summary>
    /// Changing gems affects the troop gem counts, gem resonance and the gem score.
    /// </summary>
    public void OnGemOnOff()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopGemQualityNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopGemStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE));
    }

    /// <summary>
    /// Strengthening changes only the strengthen-based counts and the score. Refine and quality
    /// counts stay as they are.
    /// </summary>
    public void OnEquipStrengthen()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopEquipStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipStrengthenNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    public void OnEquipRefine()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopEquipRefineResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullEquipRefineNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    /// <summary>
    /// A star-up affects only the overall equipment score among these measures.
    /// </summary>
    public void OnEquipStarUp()
    {
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    public void OnTreasureStrengthen()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureStrengthenNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    public void OnTreasureRefine()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopFullTreasureRefineNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionTroopTreasureRefineResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    public void OnTreasureStarUp()
    {
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_GRADE));
    }

    /// <summary>
    /// Counts gems owned by quality, whether equipped or not.
    /// </summary>
    public void OnGemGetOrVanish()
    {
      PostObjectiveConditionMessage(ObjectiveConditionGemQualityNumMessage.New());
    }

    public void OnGemStrengthen()
    {
      PostObjectiveConditionMessage(ObjectiveConditionTroopGemStrengthenResonanceNumMessage.New());
      PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_GRADE));
    }

    public void OnFriendClosenessNumChanged()
    {
      PostObjectiveConditionMessage(ObjectiveConditionFriendClosenessNumMessage.New());
    }
    #endregion

    #region 打后端领奖励
    /// <summary>
    /// Marks dungeon-triggered tasks dirty on every result, including losses, so they are tested
    /// again. Most play types add progress only on a win. Tournament, faction routine, faction
    /// battle and peak arena count every match. The gallery hears about every dungeon that has a
    /// config. A dungeon id without config changes nothing, although the dirty flag is already set.
    /// </summary>
    public void OnDungeonOver(int dungeonId, int count, bool win = false)
    {
      DungeonUnhandledDirty = true;
      ConfDungeon conf = Config.Get<ConfDungeon>(dungeonId);
      if (conf != null)
      {
        switch (conf.playType)
        {
          case DungeonPlayType.Standard:
          case DungeonPlayType.DailyDungeon:
          case DungeonPlayType.TaskDungeon:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON, dungeonId, count);
              PostAllDungeonMessages();
              // Task dungeons also report the clear to CaptainMan.
              if (conf.playType == DungeonPlayType.TaskDungeon)
              {
                //通知银鹰
                captainMan.OnTaskDungeonOver(dungeonId);
              }
            }
            break;
          case DungeonPlayType.Arena:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ARENA_WIN, 0, count);
            }
            break;
          case DungeonPlayType.TreasurePlunder:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_PLUNDER_WIN, 0, count);
            }
            break;
          case DungeonPlayType.BountyMission:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_WIN, 0, count);
            }
            break;
          case DungeonPlayType.Tower:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_DUNGEON_WIN, 0, count);
              // A tower win can raise the difficulty grade, so the derived tower count is posted
              // again at once.
              PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT));
            }
            break;
          case DungeonPlayType.CrystalTransport:
            if (win)
            {
              // Adds exactly 1 twice: once under key -1 for a plunder of any color, and once under
              // the current plunder max color. The count argument is not used.
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_PLUNDER_WIN, -1, 1); //不区分任何具体颜色的水晶押镖，
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_PLUNDER_WIN, (int)Singleton<DataRun>.Instance.crystalTransportData.plunderMaxColor, 1);
            }
            break;
          case DungeonPlayType.CrystalTransportRevenge:
            // A revenge records the revenged id whatever the result, and it adds no task progress.
            Bean<CrystalTransportMan>.Instance.AddLocalRevenged(Bean<CrystalTransportMan>.Instance.lastRevengedId);
            break;
          case DungeonPlayType.HeroTrial:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIN_NUM, 0, count);
            }
            break;
          case DungeonPlayType.Tournament:
          case DungeonPlayType.PeakTournament:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOURNAMENT_DUNGEON_NUM, 0, count);
            break;
          case DungeonPlayType.EndlessChallenge:
            if (win)
            {
              RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ENDLESS_CHALLENGE_WIN_NUM, 0, count);
            }
            break;
          case DungeonPlayType.FactionRoutineDungeon:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_ROUTINE_DUNGEON_NUM, 0, count);
            break;
          case DungeonPlayType.FactionBattle:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_WAR_NUM, 0, count);
            break;
          case DungeonPlayType.PeakArena:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOP_ARENA_WIN, 0, count);
            break;
        }

        Bean<GalleryMan>.Instance.OnDungeonOver(dungeonId, count, win);
      }
    }

    /// <summary>
    /// A sweep counts like a win for each play type but does not set the dungeon dirty flag.
    /// Standard sweeps also add to the normal-sweep counter. Play types without progress tasks have
    /// empty cases.
    /// </summary>
    public void OnDungeonWipe(int dungeonId, int count)
    {
      ConfDungeon conf = Config.Get<ConfDungeon>(dungeonId);
      if (conf != null)
      {
        switch (conf.playType)
        {
          case DungeonPlayType.Standard:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON, dungeonId, count);
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_NORMAL_DUNGEON_WIPE_NUM, 0, count);
            PostAllDungeonMessages();
            break;
          case DungeonPlayType.DailyDungeon:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_DUNGEON, dungeonId, count);
            PostAllDungeonMessages();
            break;
          case DungeonPlayType.Arena:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_ARENA_WIN, 0, count);
            break;
          case DungeonPlayType.TreasurePlunder:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_PLUNDER_WIN, 0, count);
            break;
          case DungeonPlayType.BountyMission:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_BOUNTY_MISSION_WIN, 0, count);
            break;
          case DungeonPlayType.HeroTrial:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIN_NUM, 0, count);
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIPE_NUM, 0, count);
            break;
          case DungeonPlayType.PeakArena:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOP_ARENA_WIN, 0, count);
            break;
          case DungeonPlayType.Tower:
            RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TOWER_DUNGEON_WIN, 0, count);
            PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_TOWER_FIGHT_COUNT));
            break;
          case DungeonPlayType.FarmUnlock:

            break;
          case DungeonPlayType.TaskDungeon:

            break;
          case DungeonPlayType.TeamCoopBattle:

            break;
          case DungeonPlayType.CoopBossBattle:

            break;
          case DungeonPlayType.CrystalTransport:

            break;
        }
      }
    }

    #region 刷新任务状态和列表展示
    /// <summary>
    /// 接取任务
    /// </summary>
    /// <param name="taskId"></param>
    public TaskAcceptTask CommitTaskAccept(int taskId)
    {
      syncTaskAcceptNeed = false;
      TaskAcceptTask t = new TaskAcceptTask(taskId);
      t.OnFinish(RecvTaskAccept);
      net.SyncCommit(t);
      return t;
    }

    /// <summary>
    /// Sends the ids collected by the current pass. The pass already set the gate, and
    /// RecvTaskAccept clears it.
    /// </summary>
    public TaskAcceptTask CommitTasksAutoAccept()
    {
      syncTaskAcceptNeed = false;
      TaskAcceptTask t = new TaskAcceptTask(taskIdsNeedAutoAccept);
      t.OnFinish(RecvTaskAccept);
      net.SyncCommit(t);
      return t;
    }

    /// <summary>
    /// Every reply that is a TaskAcceptTask clears taskAcceptGoing, whatever the outcome. A reply
    /// with a single id that is already accepted is a repeat and is ignored. Otherwise the new
    /// tasks, the blacklist, the unhandled sets and the progress index are updated before
    /// RefreshTasks runs. The gate must be cleared first, because RefreshTasks returns early while
    /// it is set.
    /// </summary>
    void RecvTaskAccept(NetworkTask t)
    {
      TaskAcceptTask task = t as TaskAcceptTask;
      if (task != null)
      {
        if (task.IsAccpeted)
        {
          TaskAcceptTask.Result r = task.GetResult() as TaskAcceptTask.Result;
          if (r != null)
          {
            bool onlyAcceptedItself = r.TaskIds.Count == 1 && this.TaskIdListAlreadyAllAccepted(r.TaskIds);
            if (!onlyAcceptedItself)
            {
              data.OnAcceptTasks(r.JustAcceptedTaskItems);
              data.OnRefreshBlackList(r.BlackTaskIdList);

              RemoveFromUnhandled(r.TaskIds);
              BigRefreshGoingUnCompleted(r.JustAcceptedTaskItems);
              PostTaskRelatedMessages(r.JustAcceptedTaskItems);

              taskAcceptGoing = false;
              // When the accepted ids include 10101, the follow-up refresh also schedules the
              // tutorial check.
              if (r.TaskIds.Contains(10101)) RefreshTasks(true, true);
              else RefreshTasks(true, false);

              if (OnTaskAccepted != null) OnTaskAccepted();

              BroadCastAchievementChangeEvent();

              // The reply's needShowInfo flag decides whether the tracking tip is shown.
              if (r.needShowInfo) Bean<TrackerMan>.Instance.ShowTrackingTipInfo(TrackingType.TRACKING_NONE);
            }
            else
            {
              //这是刷新后即应该接取后端任务的
              taskAcceptGoing = false;
            }
          }
          else
          {
            taskAcceptGoing = false;
          }
        }
        else
        {
          taskAcceptGoing = false;
        }
      }
    }

    /// <summary>
    /// Sends the auto-finish ids collected by the current pass. RecvTaskFinish handles the reply.
    /// </summary>
    public TaskFinishTask CommitTasksAutoFinish()
    {
      syncTaskFinishNeed = false;
      TaskFinishTask t = new TaskFinishTask(taskIdsNeedAutoFinish, true);
      t.OnFinish(RecvTaskFinish);
      net.SyncCommit(t);
      return t;
    }

    /// <summary>
    /// 给后端领奖
    /// </summary>
    /// <param name="taskId"></param>
    /// <param name="showSpecialPerformance"></param>
    public TaskFinishTask CommitTaskFinish(int taskId, bool showSpecialPerformance = true)
    {
      // Records the id so other code can tell which manual finish happened last. Auto finishes do
      // not update it.
      lastFinishTaskId = taskId;
      TaskFinishTask t = new TaskFinishTask(taskId, showSpecialPerformance);
      t.OnFinish(RecvTaskFinish);
      net.SyncCommit(t);
      return t;
    }

    /// <summary>
    /// A finish reply that only repeats a single task already finished is ignored. The reward,
    /// changed tasks and finished ids are applied before RefreshTasks, so the next pass sees the
    /// new state. This handler clears taskAcceptGoing whenever the reply is a finish task.
    /// </summary>
    void RecvTaskFinish(NetworkTask t)
    {
      TaskFinishTask task = t as TaskFinishTask;
      if (task != null)
      {
        if (task.IsAccpeted)
        {
          TaskFinishTask.Result r = task.GetResult() as TaskFinishTask.Result;
          if (r != null)
          {
            bool onlyFinishItself = r.finishedTaskIds.Count == 1 && this.TaskIdListAlreadyAllFinished(r.finishedTaskIds);
            if (!onlyFinishItself)
            {
              // StartTrack and StopTrack wrap the reward and refresh steps. The reward is applied
              // to items before the task lists change.
              Bean<TrackerMan>.Instance.StartTrack();
              LogMan.Log("1 RecvTaskFinish--r.item_bonus :" + r.item_bonus.ToString() );
              Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(r.item_bonus, false, TrackingType.TRACKING_NONE);
              Bean<RoleMan>.Instance.BroadCastChangeEvent();

              data.OnAcceptTasks(r.changedTasks);
              RemoveFromUnhandled(r.changedTaskIds);
              // Only the first finished id gets a finish tip.
              if (r.finishedTaskIds.Count > 0) TaskTool.TryShowTaskFinishTip(r.finishedTaskIds[0]);
              data.OnFinishTasks(r.finishedTaskIds);

              BigRefreshGoingUnCompleted(r.changedTasks);
              PostTaskRelatedMessages(r.changedTasks);

              // A finished task can satisfy TASK_TRIGGER_TASK prerequisites, so that category is
              // marked dirty before the refresh.
              TaskUnhandledDirty = true;
              taskAcceptGoing = false;
              RefreshTasks(true, false);
              BroadCastAchievementChangeEvent();

              if (OnTaskFinished != null) OnTaskFinished();
              Bean<TrackerMan>.Instance.StopTrack();

              if (r.finishedTaskIds.Count > 0)
              {
                // Only the first finished id is kept here for later stage-change handling.
                forChangeStageTaskId = r.finishedTaskIds[0];
              }
              //把NPC创建/销毁代码移植于此，为了保证状态跳转还是在时间淡出后
              if (r.toChangeNPCCardId > 0) itemMan.ForceChange(0, r.toChangeNPCCardId, r.toChangeNPCTaskId);

              // The reply's showSpecialPerformance value chooses which tracking type the stop-show
              // event carries.
              if (r.showSpecialPerformance)
                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_TASK_FINISH);
              else Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);
            }
            else
            {
              taskAcceptGoing = false;
            }
          }
          else
          {
            taskAcceptGoing = false;
            LogMan.Log("2 RecvTaskFinish--r == null");
          }
        }
        else
        {
          taskAcceptGoing = false;
          LogMan.Log("3 task--IsAccpeted false");
        }
      }
      else
      {
        LogMan.Log("4 task == null");
      }
    }
    
    /// <summary>
    /// Returns null and sends nothing when no backup ids are queued. The request flag is cleared
    /// either way.
    /// </summary>
    public TaskCompleteTask CommitTasksCompleteServerBackup()
    {
      syncTaskCompleteServerBackupNeed = false;
      if (taskIdsNeedCompleteServerBackup.Count > 0)
      {
        TaskCompleteTask t = new TaskCompleteTask(taskIdsNeedCompleteServerBackup);
        t.OnFinish(RecvTaskComplete);
        net.SyncCommit(t);
        return t;
      }
      return null;
    }

    /// <summary>
    /// Clears the gate when the reply is rejected or carries a result. There is no other
    /// client-side effect.
    /// </summary>
    void RecvTaskComplete(NetworkTask t)
    {
      TaskCompleteTask task = t as TaskCompleteTask;
      if (task != null)
      {
        if (task.IsAccpeted)
        {
          TaskCompleteTask.Result r = task.GetResult() as TaskCompleteTask.Result;
          if (r != null)
          {
            taskAcceptGoing = false;
          }
        }
        else
        {
          taskAcceptGoing = false;
        }
      }
    }

    /// <summary>
    /// Asks for the full task info again. OnRefreshTime calls it when the day changes.
    /// </summary>
    public TaskAllTaskInfoGet CommitTaskAllTaskInfoGet() { TaskAllTaskInfoGet t = new TaskAllTaskInfoGet(); t.OnFinish(RecvAllTaskInfoGet); net.SyncCommit(t); return t; }
    /// <summary>
    /// Replaces the task data with a day-refresh copy built for the current role level and resets
    /// the activity point. It then marks every category and progress value dirty and rebuilds the
    /// uncompleted index. The refresh runs with achievement popups suppressed, so tasks re-read
    /// after the day change do not pop up as new achievements.
    /// </summary>
    void RecvAllTaskInfoGet(NetworkTask t)
    {
      TaskAllTaskInfoGet task = t as TaskAllTaskInfoGet;
      if (task != null)
      {
        if (task.IsAccpeted)
        {
          TaskAllTaskInfoGet.Result r = task.GetResult() as TaskAllTaskInfoGet.Result;
          data.SetBySpanDayRefresh(NetDataUtil.ToDataTasksRunWithOnlyTaskData(roleMan.GetLevel(), r.taskInfo));
          // 日福利刷新
          Singleton<DataRun>.Instance.role.activity_point = 0;
          QueueShowCrash = false;
          DirtyShowCrash = false;
          SetAllUnhandledDirty();
          SetAllUncompletedDirty();
          Bean<TaskMan>.Instance.BigRefreshGoingUnCompleted();
          ForbidAchievementsGotCheck = true;
          RefreshTasks(false, false);
          ForbidAchievementsGotCheck = false;
          BroadCastAchievementChangeEvent();
        }
      }
    }
    #endregion

    /// <summary>
    /// After the reward is applied and the id is recorded, the refresh runs with forceUpdateUI, so
    /// the indicators update even if no task changed.
    /// </summary>
    public TaskActivityPointAward CommitActivityPointAwardGot(int taskId) { TaskActivityPointAward t = new TaskActivityPointAward(taskId); t.OnFinish(RecvActivityPointAward); net.SyncCommit(t); return t; }
    void RecvActivityPointAward(NetworkTask t)
    {
      TaskActivityPointAward task = t as TaskActivityPointAward;
      if (task != null)
      {
        if (task.IsAccpeted)
        {
          TaskActivityPointAward.Result r = task.GetResult() as TaskActivityPointAward.Result;
          if (r != null)
          {
            Bean<TrackerMan>.Instance.StartTrack();
            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(r.item_bonus, false, TrackingType.TRACKING_NONE);
            Bean<RoleMan>.Instance.BroadCastChangeEvent();

            data.OnActivityPointAwardGotIdAdded(r.id);
            RefreshTasks(true, false);

            Bean<TrackerMan>.Instance.StopTrack();
            BroadCastAchievementChangeEvent();
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);
          }
        }
      }
    }

    /// <summary>
    /// Records the claimed level before applying the bonus and refreshing. It notifies box-award
    /// listeners instead of the tracker stop-show event.
    /// </summary>
    public TaskAchievementPointAward CommitAchievementPointAwardGot(int taskId) { TaskAchievementPointAward t = new TaskAchievementPointAward(taskId); t.OnFinish(RecvAchievementPointAward); net.SyncCommit(t); return t; }
    void RecvAchievementPointAward(NetworkTask t)
    {
      TaskAchievementPointAward task = t as TaskAchievementPointAward;
      if (task != null)
      {
        if (task.IsAccpeted)
        {
          TaskAchievementPointAward.Result r = task.GetResult() as TaskAchievementPointAward.Result;
          if (r != null)
          {
            Bean<TrackerMan>.Instance.StartTrack();

            data.OnAchievementPointAwardGotIdAdded(r.id);

            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(r.item_bonus, true, TrackingType.TRACKING_NONE);
            Bean<RoleMan>.Instance.BroadCastChangeEvent();
            RefreshTasks(true, false);

            if (OnAchievementBoxAwardChanged != null) OnAchievementBoxAwardChanged();
          }
        }
      }
    }
    #endregion

    public DataTasksRun GetData()
    {
      return data;
    }

    public int BackAchievementUITabId { get; set; }

    #region 主城音符+感叹号切换 （TaskMan.IsMainTownTaskBarAnimating）
    public bool IsMainTownTaskBarAnimating { get; set; }
    public bool mainTownTaskBarFold;
    #endregion

    #region 关于任意界面展示箭头 （TaskMan.EveryWhereShowTaskId）
    public bool EveryWhereShowTaskId { get; set; }
    // 跳转到任务对应UI的任务Id 
    public int MainTownTaskBarUIPathTaskId { get; set; }
    // 跳转到成就任务对应UI
    public bool NeedShowPathFindAchievementPage { get; set; }
    #endregion

    #region 无尽的旷野悬赏活动

    public bool MultiBattleWithOath { get; set; }
    #endregion

    #region 事件广播
    public void BroadCastChangeEvent()
    {
      if (OnTasksChanged != null) OnTasksChanged();
    }

    public void BroadCastAchievementChangeEvent()
    {
      if (OnAchievementChanged != null) OnAchievementChanged();
    }

    public FFAction OnTasksChanged = null;
    public FFAction OnAchievementChanged = null;
    public FFAction OnAchievementBoxAwardChanged = null;
    public FFAction OnTaskAccepted = null;
    public FFAction OnTaskFinished = null;
    public FFAction OnTaskIndicatorChanged = null;
    /// <summary>
    /// Set only by CommitTaskFinish, never by auto finish.
    /// </summary>
    public int lastFinishTaskId = 0;
    /// <summary>
    /// Set from the first id in each finish reply.
    /// </summary>
    public int forChangeStageTaskId = 0;

    public FFAction<int> OnSubTaskTryToFinish = null;
    /// <summary>
    /// Passes a sub-cycle task id to the OnSubTaskTryToFinish listeners.
    /// </summary>
    public void BroadCastSubCycleTryToFinishEvent(int taskId)
    {
      if (OnSubTaskTryToFinish != null) OnSubTaskTryToFinish(taskId);
    }

    public FFAction OnEnableTutorialMainTownJump = null;
    public FFAction OnMainTownTutorialNeedCheck = null;
    /// <summary>
    /// The tutorial check handler takes priority. The main-town jump runs only when no check
    /// handler is registered.
    /// </summary>
    public void BroadCastTutorialNeedCheckEvent()
    {
      if (OnMainTownTutorialNeedCheck != null)
        OnMainTownTutorialNeedCheck();
      else if (OnEnableTutorialMainTownJump != null)
        OnEnableTutorialMainTownJump();
    }
    #endregion

    #region 游戏时间管理回调
    /// <summary>
    /// The handle returned by the day-change registration. OnRefreshTime ignores calls that carry
    /// any other uid.
    /// </summary>
    int refreshTimeEventUID = 0;
    /// <summary>
    /// Caches the managers used across the class and subscribes to config load, login, logout,
    /// debug commands and faction membership. The category sets are built later, when config loads,
    /// not here.
    /// </summary>
    public override void OnInit()
    {
      net = Bean<NetworkMan>.Instance;
      data = Singleton<DataRun>.Instance.tasks;

      roleMan = Bean<RoleMan>.Instance;
      heroMan = Bean<HeroMan>.Instance;
      equipmentMan = Bean<EquipmentMan>.Instance;
      timeMan = Bean<TimeMan>.Instance;
      dungeonMan = Bean<DungeonMan>.Instance;
      vipMan = Bean<VIPMan>.Instance;
      treasureMan = Bean<TreasureMan>.Instance;
      heroTrialMan = Bean<HeroTrialMan>.Instance;
      itemMan = Bean<ItemMan>.Instance;
      gemMan = Bean<ItemGemMan>.Instance;
      resonanceMan = Bean<ResonanceMan>.Instance;
      friendMan = Bean<FriendMan>.Instance;
      endlessChallengeMan = Bean<EndlessChallengeMan>.Instance;
      tournamentMan = Bean<TournamentMan>.Instance;
      taskTestMan = Bean<TaskTestMan>.Instance;
      captainMan = Bean<CaptainMan>.Instance;
      eidolonMan = Bean<EidolonMan>.Instance;

      Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
      Bean<UserMan>.Instance.OnDebugCommandSuccess += RecvDebugCommandSuccess;
      Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
      Bean<UserMan>.Instance.OnUserLogout += RecvRoleLoginOut;
      Bean<LocalUserFactionMan>.Instance.GainedMembership += OnGainedMembership;

      InitAchievementPart();
    }

    /// <summary>
    /// Joining a faction updates both the global has-faction condition and the local join counter.
    /// </summary>
    private void OnGainedMembership()
    {
      Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HAS_FACTION));
      Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOIN_FACTION, 0, 1);
    }

    /// <summary>
    /// A first load and a reload both rebuild the task category sets.
    /// </summary>
    void OnConfigLoadOrReload(bool isFirstLoad)
    {
      if (isFirstLoad)
        OnConfigLoad();
      else
        OnConfigReload();
    }

    private void OnConfigLoad()
    {
      InitTaskIds();
    }

    void OnConfigReload()
    {
      OnConfigLoad();
    }
    public void OnLocalDataOK()
    {
      data.OnLocalDataOK();
    }

    /// <summary>
    /// Loads the server's task data, starts the second tick and the day-change refresh, and listens
    /// for tournament updates. It then marks everything dirty and rebuilds the progress index, so
    /// the first pass re-reads all categories.
    /// </summary>
    void RecvRoleBasicLoginSuccess(NetRoleData income)
    {
      data.Set(income.tasks);
      OnLocalDataOK();
      EveryWhereShowTaskId = false;
      Bean<TimeMan>.Instance.SecondTickEvent += OnSencondTick;
      refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(OnRefreshTime, false);
      Bean<TournamentMan>.Instance.OnStatusUpdate += OnTournamentDanChanged;
      QueueShowCrash = false;
      DirtyShowCrash = false;
      SetAllUnhandledDirty();
      SetAllUncompletedDirty();
      Bean<TaskMan>.Instance.BigRefreshGoingUnCompleted();
    }

    /// <summary>
    /// A debug command can change any value, so everything is marked dirty and the index is
    /// rebuilt, without reloading task data.
    /// </summary>
    void RecvDebugCommandSuccess(NetRoleData income)
    {
      QueueShowCrash = false;
      DirtyShowCrash = false;
      SetAllUnhandledDirty();
      SetAllUncompletedDirty();
      Bean<TaskMan>.Instance.BigRefreshGoingUnCompleted();
    }

    /// <summary>
    /// Undoes the login subscriptions and clears the task data.
    /// </summary>
    void RecvRoleLoginOut()
    {
      Bean<TournamentMan>.Instance.OnStatusUpdate -= OnTournamentDanChanged;
      Bean<TimeMan>.Instance.SecondTickEvent -= OnSencondTick;
      Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(refreshTimeEventUID);
      refreshTimeEventUID = 0;
      data.Clear();
    }

    void OnRefreshTime(int uid)
    {
      if (uid == refreshTimeEventUID)
      {
        CommitTaskAllTaskInfoGet();
      }
    }

    /// <summary>
    /// Opens tick-driven refreshes and clears pending popups. It forces a diagnostic full pass and
    /// clears the gate, so a reply that never arrived cannot block refreshes here.
    /// </summary>
    public void OnGameMainCityStateEnter()
    {
      taskListRefreshOpen = true;
      ClearAchievementPart();

      QueueShowCrash = false;
      SetAllDirtyAndShowCrash();

      taskAcceptGoing = false;
    }

    /// <summary>
    /// Stops tick-driven refreshes outside the main city and clears the gate for the next entry.
    /// </summary>
    public void OnGameMainCityStateExit()
    {
      taskListRefreshOpen = false;
      taskAcceptGoing = false;
    }

    /// <summary>
    /// Starts at 5, so the first tick after login refreshes straight away. After that, a pass runs
    /// on every sixth tick.
    /// </summary>
    int refreshTick = 5;
    /// <summary>
    /// Set by RefreshTasks when it sends a request and cleared by the reply handlers and the
    /// main-city enter and exit methods. RefreshTasks returns early while it is true.
    /// </summary>
    bool taskAcceptGoing = false;

    /// <summary>
    /// Does nothing outside the main city. A postponed diagnostic pass is retried on every tick.
    /// The counter goes 0 to 5 and the pass runs on the tick after it reaches 5. The achievement
    /// popup is checked on every tick.
    /// </summary>
    void OnSencondTick()
    {
      if (!taskListRefreshOpen) return;
      if (QueueShowCrash)
      {
        SetAllDirtyAndShowCrash();
      }
      if (refreshTick < 5) { ++refreshTick; }
      else
      { 
        refreshTick = 0;
        RefreshTasks();
      }

      RefreshAchievementShow();
    }
    #endregion

    /// <summary>
    /// Changing the change card can change the change-card and package-items conditions and the
    /// mutex results, so all three are re-checked.
    /// </summary>
    public void OnChangeNPCChanged()
    {
      PostRelatadMessage(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_CHANGE_CARD_ID);
      PostRelatadMessage(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED);
      OnTaskAcceptableMutexRecheck();
    }

    /// <summary>
    /// Every task named as a mutex is removed from acceptable and, unless already accepted or
    /// finished, put back into unhandled, so the mutex rules are evaluated again on the next tick.
    /// </summary>
    public void OnTaskAcceptableMutexRecheck()
    {
      foreach (int mutextaskId in AllMutexTaskIds)
      {
        if (data.GoingAcceptableNormalTaskIds.Contains(mutextaskId)) data.GoingAcceptableNormalTaskIds.Remove(mutextaskId);
        if (!IsTaskAccepted(mutextaskId) && !IsTaskFinished(mutextaskId)) ReAddToUnhandled(mutextaskId);
      }
      SetAllUnhandledDirty();
      // Setting the counter to 10 (5 or more) makes the next tick run a pass at once instead of
      // waiting for the rest of the cycle.
      refreshTick = 10;
    }

    #region 任务通用查询
    /// <summary>
    /// Both checks return false while the id sets are null.
    /// </summary>
    public bool HasAchievementLevelAwardGot(int level) { return data.AchievementPointAwardGotIds != null && data.AchievementPointAwardGotIds.Contains(level); }
    public bool HasActivityPointAwardGot(int id) { return data.ActivityPointAwardGotIds != null && data.ActivityPointAwardGotIds.Contains(id); }

    #region List查询和IDList查询 （TaskMan.TaskIdListAlreadyAllAccepted）
    /// <summary>
    /// A null list returns false and an empty list returns true. The reply handlers call these only
    /// when a reply holds a single id, to spot a repeated reply.
    /// </summary>
    public bool TaskIdListAlreadyAllFinished(List<int> idList) { if (idList == null) return false; else { foreach (int id in idList) { if (!IsTaskFinished(id)) return false; } return true; } }
    public bool TaskIdListAlreadyAllAccepted(List<int> idList) { if (idList == null) return false; else { foreach (int id in idList) { if (!IsTaskAccepted(id)) return false; } return true; } }
    #endregion

    #region 属性查询 （TaskMan.IsTaskAccepted）
    /// <summary>
    /// Counts a normal accepted task, or a cycle task whose status is accepted or finished. Daily,
    /// achievement and virtual tasks are not checked here.
    /// </summary>
    public bool IsTaskAccepted(int taskId) { return data.GoingAcceptedNormalTasks.ContainsKey(taskId) || (data.GoingCycleTasks.ContainsKey(taskId) &&
      (data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_HAS_ACCEPTED || data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_HAS_FINISHED)); }
    /// <summary>
    /// True when a normal accepted task finishes at this NPC or path-finds to it, or when a cycle
    /// task is finished and its finish NPC is this one.
    /// </summary>
    public bool IsTaskAcceptedForNPC(int taskId, int npcId) { return (data.GoingAcceptedNormalTasks.ContainsKey(taskId) && (data.GoingAcceptedNormalTasks[taskId].Conf.task_finish_npc == npcId) || 
      ((data.GoingAcceptedNormalTasks.ContainsKey(taskId)) && data.GoingAcceptedNormalTasks[taskId].Conf.path_find != null && data.GoingAcceptedNormalTasks[taskId].Conf.path_find.path_type == PathFindType.PATH_FIND_NPC && data.GoingAcceptedNormalTasks[taskId].Conf.path_find.value == npcId)) ||
      (data.GoingCycleTasks.ContainsKey(taskId) && data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_HAS_FINISHED && data.GoingCycleTasks[taskId].Conf.task_finish_npc == npcId); }
    /// <summary>
    /// Checks whether the current step of a multi-step normal task, or of an accepted cycle task's
    /// current sub-task, takes place at this NPC.
    /// </summary>
    public bool IsTaskMultiStepGoingForNPC(int taskId, int npcId)
    {
      if (data.GoingAcceptedNormalTasks.ContainsKey(taskId))
      {
        DataTaskItem t = data.GoingAcceptedNormalTasks[taskId];
        if (t.IsMultiStepTask)
        {
          ConfTaskStep c = t.stepData.nowStepConf;
          if (c != null && c.npc_id == npcId) return true;
        }
      }
      if (data.GoingCycleTasks.ContainsKey(taskId))
      {
        DataTaskItem t = data.GoingCycleTasks[taskId];
        if (t.taskType == TaskType.TASK_TYPE_CYCLE && t.TaskStatus == TaskStatus.TASK_HAS_ACCEPTED)
        {
          DataTaskItem c = t.cycleData.nowSubCycleTaskData;
          if (c != null && c.stepData.nowStepConf != null && c.stepData.nowStepConf.npc_id == npcId) return true;
        }
      }
      return false;
    }
    /// <summary>
    /// Counts a normal task in the acceptable set, or a cycle task with status TASK_CAN_ACCEPT.
    /// </summary>
    public bool IsTaskAcceptable(int taskId) { return data.GoingAcceptableNormalTaskIds.Contains(taskId) || (data.GoingCycleTasks.ContainsKey(taskId) && data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_CAN_ACCEPT); }
    public bool IsTaskAcceptableForNPC(int taskId, int npcId) { 
      if(data.GoingAcceptableNormalTaskIds.Contains(taskId)) { var conf = Config.Get<ConfTask>(taskId); if(conf != null && conf.task_accept_npc == npcId) return true; }
      else if(data.GoingCycleTasks.ContainsKey(taskId) && data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_CAN_ACCEPT && data.GoingCycleTasks[taskId].Conf.task_accept_npc == npcId) return true;
      return false; }
    /// <summary>
    /// A normal task must have a claimable award. A cycle task counts once its status is finished.
    /// </summary>
    public bool IsTaskAcceptedAndCanGotAward(int taskId) { if (data.GoingAcceptedNormalTasks.ContainsKey(taskId)) { if (data.GoingAcceptedNormalTasks[taskId].AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT) return true; } else if (data.GoingCycleTasks.ContainsKey(taskId) && data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_HAS_FINISHED) { return true; } return false; }

    /// <summary>
    /// 不在乎是前端领取奖励还是后端领取奖励，如果已经领取过了，则返回false
    /// </summary>
    /// <param name="taskId"></param>
    /// <returns></returns>
    public bool IsTaskAcceptedAndCannotGotAward(int taskId)
    {
      if (data.GoingAcceptedNormalTasks.ContainsKey(taskId))
      {
        // Only the invalid award status counts for normal tasks. A claimable task returns false.
        if (data.GoingAcceptedNormalTasks[taskId].AwardType == TaskAwardStatus.TASK_AWARD_INVILID) return true;
      }
      else if (data.GoingCycleTasks.ContainsKey(taskId) && data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_HAS_FINISHED)
      {
        return true;
      }
      return false;
    }

    public bool IsTaskAcceptedAndCanGotAwardForNPC(int taskId, int npcId) { if (data.GoingAcceptedNormalTasks.ContainsKey(taskId)) { if (data.GoingAcceptedNormalTasks[taskId].AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT && data.GoingAcceptedNormalTasks[taskId].Conf.task_finish_npc == npcId) return true; } else if (data.GoingCycleTasks.ContainsKey(taskId) && data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_HAS_FINISHED && data.GoingCycleTasks[taskId].Conf.task_finish_npc == npcId) { return true; } return false; }
    /// <summary>
    /// A task counts as finished if it is in the finished set, or if it is a cycle task whose
    /// status is NONE or OVER.
    /// </summary>
    public bool IsTaskFinished(int taskId) { return data.FinishedTaskIds.Contains(taskId) || (data.GoingCycleTasks.ContainsKey(taskId) && (data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_NONE || data.GoingCycleTasks[taskId].TaskStatus == TaskStatus.TASK_OVER)); }

    /// <summary>
    /// 用来判断对应步骤阶段的任务数据（主要是sub-cycle类型任务）
    /// </summary>
    /// <param name="stepTaskId"></param>
    /// <param name="step"></param>
    /// <returns></returns>
    public bool IsStepTaskAndStepWorking(int stepTaskId, int step)
    {
      // Sub-cycle tasks are found through the configured cycle task, which must be accepted, on
      // this sub-task and at the given step. The two console test tasks are also accepted as
      // matches. Any other task matches only when it is a normal accepted task at that step index.
      ConfTask confTask = Config.Get<ConfTask>(stepTaskId);
      if (confTask != null)
      {
        if (confTask.task_type == TaskType.TASK_TYPE_SUB_CYCLE)
        {
          tempQueryStepTaskData = null;
          int cycleId = Config.taskconst.task_cycle_id;
          if (data.GoingCycleTasks.ContainsKey(cycleId))
          {
            tempQueryStepTaskData = data.GoingCycleTasks[cycleId];
            if (tempQueryStepTaskData != null && tempQueryStepTaskData.TaskStatus == TaskStatus.TASK_HAS_ACCEPTED && tempQueryStepTaskData.cycleData.nowSubCycleTaskId == stepTaskId)
            {
              if (tempQueryStepTaskData.cycleData.nowSubCycleTaskData != null && tempQueryStepTaskData.cycleData.nowSubCycleTaskData.stepData.nowStepIndex == step)
              {
                return true;
              }
            }
          }
          if (taskTestMan.consoleSubCycleTask != null && taskTestMan.consoleSubCycleTask.TaskId == stepTaskId && taskTestMan.consoleSubCycleTask.stepData.nowStepIndex == step)
          {
            return true;
          }
          if (taskTestMan.consoleSubCycleListFirstTask != null && taskTestMan.consoleSubCycleListFirstTask.TaskId == stepTaskId && taskTestMan.consoleSubCycleListFirstTask.stepData.nowStepIndex == step)
          {
            return true;
          }
        }
        else
        {
          if (data.GoingAcceptedNormalTasks.ContainsKey(stepTaskId))
          {
            tempQueryStepTaskData = data.GoingAcceptedNormalTasks[stepTaskId];
            if (tempQueryStepTaskData != null && tempQueryStepTaskData.stepData.nowStepIndex == step)
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// True only for a virtual accepted task whose award is claimable.
    /// </summary>
    public bool IsVirtualTaskCompleted(int taskId) { return data.GoingAcceptedVirtualTasks.ContainsKey(taskId) && data.GoingAcceptedVirtualTasks[taskId].AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT; }
    #endregion

    #region 获得任务记录类型 （TaskMan.GetAcceptedNormalTaskItem）
    /// <summary>
    /// Looks only in the normal and cycle collections.
    /// </summary>
    public DataTaskItem GetAcceptedNormalTaskItem(int taskId) { if (data.GoingAcceptedNormalTasks.ContainsKey(taskId)) return data.GoingAcceptedNormalTasks[taskId]; else if (data.GoingCycleTasks.ContainsKey(taskId)) return data.GoingCycleTasks[taskId]; else return null; }//注意估计不需要虚拟跟踪
    /// <summary>
    /// Searches in a fixed order: normal, daily, achievement, virtual, then cycle. The first match
    /// wins.
    /// </summary>
    public DataTaskItem GetAcceptedTaskItem(int taskId) { if (data.GoingAcceptedNormalTasks.ContainsKey(taskId)) return data.GoingAcceptedNormalTasks[taskId]; else if (data.GoingDailyTasks.ContainsKey(taskId)) return data.GoingDailyTasks[taskId]; else if (data.GoingAchievementTasks.ContainsKey(taskId)) return data.GoingAchievementTasks[taskId]; else if (data.GoingAcceptedVirtualTasks.ContainsKey(taskId)) return data.GoingAcceptedVirtualTasks[taskId]; else if (data.GoingCycleTasks.ContainsKey(taskId)) return data.GoingCycleTasks[taskId]; else return null; }
    #endregion

    #region 更多关于NEW的查询 (TaskMan.NumOfNormalNewIndicator)
    public int NumOfNormalNewIndicator() { return data.NumOfNormalNewIndicator(); }
    public int NumOfNormalCanGetAwardNewIndicator() { return data.NumOfNormalCanGetAwardNewIndicator(); }
    public int NumOfAcceptableNewIndicator() { return data.NumOfAcceptableNewIndicator(); }
    /// <summary>
    /// The cycle indicator is 1 while the configured cycle task can be accepted, and 0 otherwise.
    /// </summary>
    public int NumOfCycleNewIndicator() { return IsTaskAcceptable(Config.taskconst.task_cycle_id) ? 1 : 0; }
    public int NumOfPageAchievementNewIndicator() { return NumOfAchievementNewIndicator() + NumOfDailyNewIndictor(); }
    public int NumOfAchievementNewIndicator() { return data.NumOfAchievementNewIndicator() + NumOfAchievementLevelAwardNewIndicator(); }
    /// <summary>
    /// A tab id below 1 always gives 0 instead of a total.
    /// </summary>
    public int NumOfAchieventTabNewIndicator(int tabId) { if (tabId > 0) return data.NumOfAchievementTabNewIndicator(tabId); else return 0; }
    public int NumOfDailyTabNewIndicator(int tabId) { if (tabId > 0) return data.NumOfDailyTabNewIndicator(tabId); else return 0; }
    public int NumOfDailyNewIndictor() { return data.NumOfDailyNewIndicator() + NumOfDailyBoxNewIndicator(); }
    /// <summary>
    /// Returns at most 1, meaning some box can be claimed. With 60 activity points, a box that
    /// needs 50 and has not been claimed returns 1 at once. Boxes needing 80 are not counted.
    /// </summary>
    public int NumOfDailyBoxNewIndicator()
    {
      int activityPoint = roleMan.GetActivityPoint();
      var emu = Config.ReadFullDict<ConfActivityPointAward>().Values.GetEnumerator();
      while (emu.MoveNext()) { if (emu.Current.activity_point <= activityPoint && !HasActivityPointAwardGot(emu.Current.id)) return 1; } 
      return 0;
    }
    /// <summary>
    /// Returns 1 when fewer level awards have been claimed than the levels passed. At level 4 with
    /// 2 claimed, 2 &lt; 3 gives 1. At level 1 or below it is always 0.
    /// </summary>
    public int NumOfAchievementLevelAwardNewIndicator() { ConfAchievementLevel lconf = TaskTool.NowAchievementLevelConf(); if (lconf != null && lconf.level > 1 && data.AchievementPointAwardGotIds != null && data.AchievementPointAwardGotIds.Count < lconf.level - 1) return 1; else return 0; }

    public bool IsAchievementTabAllFinished(int tabId)
    {
      return data.IsAchievementTabAllFinished(tabId);
    }

    // 提取是否可见的一些性质判断
    public bool IsDataTaskItemInvisible(DataTaskItem taskItem)
    {
      // Partner tasks are hidden from a player who is not married.
      if (taskItem != null)
      {
        if (taskItem.isInamoratoTask && !WeddingTool.IsMarried()) return true;
      }
      return false;
    }
    #endregion

    #region 获取列表接口

    #region 与NPC会话类型 （TaskMan.DoesNPCHasTaskToTalk）
    /// <summary>
    /// Checks the NPC's tasks in order of priority: a claimable award, then an acceptable task,
    /// then an active multi-step step, then any accepted task. The first match in that order wins.
    /// The out ids not used for the match stay 0. The claimable case and the accepted case both
    /// report through acceptedTaskId.
    /// </summary>
    public bool DoesNPCHasTaskToTalk(int[] taskIds, int npcId, out int acceptedTaskId, out int multiStepTaskId, out int acceptableTaskId)
    {
      acceptedTaskId = 0;
      acceptableTaskId = 0;
      multiStepTaskId = 0;
      if (taskIds != null && taskIds.Length > 0)
      {
        for (int ii = 0; ii < taskIds.Length; ++ii)
        {
          if (IsTaskAcceptedAndCanGotAwardForNPC(taskIds[ii], npcId)) { acceptedTaskId = taskIds[ii]; return true; }
        }
        for (int ii = 0; ii < taskIds.Length; ++ii)
        {
          if (IsTaskAcceptableForNPC(taskIds[ii], npcId)) { acceptableTaskId = taskIds[ii]; return true; }
        }
        for (int ii = 0; ii < taskIds.Length; ++ii)
        {
          if (IsTaskMultiStepGoingForNPC(taskIds[ii], npcId)) { multiStepTaskId = taskIds[ii]; return true; }
        }
        for (int ii = 0; ii < taskIds.Length; ++ii)
        {
          if (IsTaskAcceptedForNPC(taskIds[ii], npcId)) { acceptedTaskId = taskIds[ii]; return true; }
        }
      }
      return false;
    }
    #endregion

    #region 每日任务列表 （TaskMan.GetDailyTaskPack）
    /// <summary>
    /// A tab id below 1 returns every daily task. The list comes from TempList.Alloc and is sorted
    /// for the daily view.
    /// </summary>
    public TempList<DataTaskItem> GetDailyTaskPack(int tabId)
    {
      TempList<DataTaskItem> result = TempList<DataTaskItem>.Alloc();
      var emu = data.GoingDailyTaskList.GetEnumerator();
      while (emu.MoveNext())
      {
        if (tabId < 1 || (emu.Current != null && emu.Current.Conf.task_special_type_id == tabId)) result.Add(emu.Current);
      }
      result.Sort(TaskTool.SortForDailyTaskList);
      return result;
    }
    #endregion

    #region 成就任务列表 （TaskMan.GetAchievementTaskPack）
    /// <summary>
    /// Uses the same tab filter as the daily pack, sorted for the achievement view.
    /// </summary>
    public TempList<DataTaskItem> GetAchievementTaskPack(int tabId)
    {
      TempList<DataTaskItem> result = TempList<DataTaskItem>.Alloc();
      var emu = data.GoingAchievementTaskList.GetEnumerator();
      while (emu.MoveNext())
      {
        if (tabId < 1 || (emu.Current != null && emu.Current.Conf.task_special_type_id == tabId)) result.Add(emu.Current);
      }
      result.Sort(TaskTool.SortForAchievementTaskList);
      return result;
    }

    /// <summary>
    /// Uses the same tab filter as GetAchievementTaskPack, but only counts.
    /// </summary>
    public int NumOfAchievementTaskTab(int tabId)
    {
      int result = 0;
      var emu = data.GoingAchievementTaskList.GetEnumerator();
      while (emu.MoveNext())
      {
        if (tabId < 1 || (emu.Current != null && emu.Current.Conf.task_special_type_id == tabId)) ++result;
      }
      return result;
    }
    #endregion

    #region 可接受任务列表 （TaskMan.GetAcceptableTaskPack）
    /// <summary>
    /// Ids without config log a warning and are skipped. Tasks flagged hide-when-acceptable are
    /// left out.
    /// </summary>
    public TempList<ConfTask> GetAcceptableTaskPack()
    {
      TempList<ConfTask> result = TempList<ConfTask>.Alloc();
      var emu = data.GoingAcceptableNormalTaskIds.GetEnumerator();
      while (emu.MoveNext())
      {
        ConfTask c = Config.Get<ConfTask>(emu.Current);
        if (c == null) Config.WarnConfigInvalid<ConfTask>(emu.Current);
        else
        {
          if (!c.hide_in_taskui_when_acceptable) result.Add(c);
        }
      }
      result.Sort(TaskTool.SortForAcceptableTaskList);
      return result;
    }
    #endregion

    #region 每日任务标签ConfList （TaskMan.GetDailyTabPack）
    /// <summary>
    /// The partner daily tab is included only while the player is married. All other tabs are
    /// always included.
    /// </summary>
    public TempList<ConfDailyTaskTab> GetDailyTabPack()
    {
      TempList<ConfDailyTaskTab> result = TempList<ConfDailyTaskTab>.Alloc();
      var emu = Config.ReadFullDict<ConfDailyTaskTab>().Values.GetEnumerator();
      while (emu.MoveNext())
      {
        if (emu.Current.id == Config.weddingconst.inamorato_daily_task_tab)
        {
          if (WeddingTool.IsMarried())
          {
            result.Add(emu.Current);
          }
        }
        else
        {
          result.Add(emu.Current);
        }
      }
      return result;
    }
    #endregion

    #region 成就任务标签记录列表 （TaskMan.GetAchievementTabPack
    public TempList<DataAchievementTabItem> GetAchievementTabPack()
    {
      TempList<DataAchievementTabItem> result = TempList<DataAchievementTabItem>.Alloc();
      var emu = Config.ReadFullDict<ConfAchievementTaskTab>().Values.GetEnumerator();
      int numOfTabTask = 0;
      while (emu.MoveNext())
      {
        // In the app store audit mode, tabs flagged for audit are hidden. Tabs with no tasks are never
        // returned.
        if (Bean<ServerMan>.Instance.GetSelectedServerMode() == ServerMode.AppStoreAudit &&
            Bean<ServerMan>.Instance.CheckModuleIsAudit(emu.Current.id, ConfAppStoreAudit.ModuleType.Achievement))
        {
          continue;
        }
        // Each listed tab carries its own indicator count and all-finished flag, filled in here.
        numOfTabTask = NumOfAchievementTaskTab(emu.Current.id);
        if (numOfTabTask > 0)
        {
          result.Add(new DataAchievementTabItem() { tabConf = emu.Current, indicatorNum = NumOfAchieventTabNewIndicator(emu.Current.id), allFinished = IsAchievementTabAllFinished(emu.Current.id) });
        }
      }
      result.Sort(TaskTool.SortForAchievementTabList);
      return result;
    }
    #endregion

    #region 任务主城列表记录 （TaskMan.GetTaskPack）
    /// <summary>
    /// Builds the main-city list in four parts. Accepted normal tasks come first unless hidden.
    /// Then come acceptable tasks, which carry no data item. Then come cycle tasks that are not
    /// over, split into can-accept and accepted. Last are the console test tasks. Everything is
    /// then sorted.
    /// </summary>
    public TempList<DataShowTaskItem> GetTaskPack()
    {
      TempList<DataShowTaskItem> result = TempList<DataShowTaskItem>.Alloc();
      var emu = data.GoingAcceptedNormalTaskList.GetEnumerator();
      while (emu.MoveNext())
      {
        if (!emu.Current.Conf.hide_in_taskui) result.Add(new DataShowTaskItem() { ShowStatus = TaskShowStatus.TASK_SHOW_ACCEPTED, taskData = emu.Current, taskConf = emu.Current.Conf });
      }
      var emu2 = data.GoingAcceptableNormalTaskIds.GetEnumerator();
      while (emu2.MoveNext())
      {
        ConfTask c = Config.Get<ConfTask>(emu2.Current);
        if (c == null) Config.WarnConfigInvalid<ConfTask>(emu2.Current);
        else
        {
          if (!c.hide_in_taskui_when_acceptable) result.Add(new DataShowTaskItem() { ShowStatus = TaskShowStatus.TASK_SHOW_CAN_ACCEPT, taskConf = c });
        }
      }
      var emu3 = data.GoingCycleTaskList.GetEnumerator();
      while (emu3.MoveNext())
      {
        if (emu3.Current.TaskStatus != TaskStatus.TASK_OVER)
        {
          if (emu3.Current.TaskStatus == TaskStatus.TASK_CAN_ACCEPT) result.Add(new DataShowTaskItem() { ShowStatus = TaskShowStatus.TASK_SHOW_CAN_ACCEPT, taskData = emu3.Current, taskConf = emu3.Current.Conf });
          else result.Add(new DataShowTaskItem() { ShowStatus = TaskShowStatus.TASK_SHOW_ACCEPTED, taskData = emu3.Current, taskConf = emu3.Current.Conf });
        }
      }

      if (Bean<TaskTestMan>.Instance.consoleSubCycleTask != null) result.Add(new DataShowTaskItem() { ShowStatus = TaskShowStatus.TASK_SHOW_ACCEPTED, taskData = Bean<TaskTestMan>.Instance.consoleSubCycleTask, taskConf = Bean<TaskTestMan>.Instance.consoleSubCycleTask.Conf });
      if (Bean<TaskTestMan>.Instance.consoleSubCycleListFirstTask != null) result.Add(new DataShowTaskItem() { ShowStatus = TaskShowStatus.TASK_SHOW_ACCEPTED, taskData = Bean<TaskTestMan>.Instance.consoleSubCycleListFirstTask, taskConf = Bean<TaskTestMan>.Instance.consoleSubCycleListFirstTask.Conf });

      result.Sort(TaskTool.SortForShowTaskList);
      return result;
    }
    #endregion

    #region NPC点击列表记录 （TaskMan.GetNPCDialogShowItemList）
    /// <summary>
    /// A module NPC first gets its function entry, if the module is unlocked and has an entrance.
    /// Each task then adds at most one item: claimable first, then an active multi-step step, then
    /// acceptable. An accepted task that is not yet claimable and not at a step here adds nothing.
    /// </summary>
    public TempList<DataShowNPCDialogItem> GetNPCDialogShowItemList(TalkingNPCTemplate npcTemplate)
    {
      TempList<DataShowNPCDialogItem> result = TempList<DataShowNPCDialogItem>.Alloc();
      if (npcTemplate.isModuleNPC && Bean<ModuleMan>.Instance.IsModuleUnlocked(npcTemplate.module) && npcTemplate.uiEntrance != CmdID.CmdNone)
      {
        TalkingNPCPresentTemplate m = npcTemplate.Present as Metadata.TalkingNPCPresentTemplate;
        string normalAudio = m != null ? m.normalAudio : "";
        result.Add(new DataShowNPCDialogItem() { ItemStatus = NPCDialogItemStatus.NPC_DIALOG_ITEM_FUNCTION, relatedUI = npcTemplate.uiEntrance, relatedUIDesc = npcTemplate.entranceDesc, relatedUIVoice = normalAudio });
      }
      foreach (int taskId in npcTemplate.taskIds)
      {
        if (IsTaskAcceptedAndCanGotAwardForNPC(taskId, npcTemplate.id))
        {
          DataTaskItem d = GetAcceptedNormalTaskItem(taskId);
          if (d != null) result.Add(new DataShowNPCDialogItem() { ItemStatus = NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_GOING, taskData = d, taskConf = d.Conf });
        }
        else if (IsTaskMultiStepGoingForNPC(taskId, npcTemplate.id))
        {
          DataTaskItem d = GetAcceptedNormalTaskItem(taskId);
          if (d != null) result.Add(new DataShowNPCDialogItem() { ItemStatus = NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_GOING, taskData = d, taskConf = d.Conf });
        }
        else if (IsTaskAcceptableForNPC(taskId, npcTemplate.id))
        {
          ConfTask c = Config.Get<ConfTask>(taskId);
          if (c == null) Config.WarnConfigInvalid<ConfTask>(taskId);
          else
          {
            result.Add(new DataShowNPCDialogItem() { ItemStatus = NPCDialogItemStatus.NPC_DIALOG_ITEM_TASK_ACCEPTABLE, taskData = null, taskConf = c });
          }
        }
      }

      return result;
    }
    #endregion
    #endregion

    #region 交互方法
    /// <summary>
    /// Finds the first collect step for this gadget. It looks in the current step of multi-step
    /// normal tasks, then in the current sub-task of cycle tasks, then in the two console test
    /// tasks. The out values stay 0 when nothing matches.
    /// </summary>
    public bool CheckGadgetNeedActive(int gadgetTemplateId, out int defaultState, out int taskState, out int taskId)
    {
      defaultState = 0;
      taskState = 0;
      taskId = 0;
      
      var emu = data.GoingAcceptedNormalTasks.GetEnumerator();
      while (emu.MoveNext())
      {
        DataTaskItem d = emu.Current.Value;
        if (d.IsMultiStepTask)
        {
          if (d.stepData.nowStepConf != null && d.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_COLLECT && d.stepData.nowStepConf.npc_id == gadgetTemplateId)
          {
            taskId = d.TaskId;
            defaultState = d.stepData.nowStepConf.default_state;
            taskState = d.stepData.nowStepConf.task_state;
            return true;
          }
        }
      }
      emu = data.GoingCycleTasks.GetEnumerator();
      while (emu.MoveNext())
      {
        DataTaskItem d = emu.Current.Value;
        if (d.cycleData.nowSubCycleTaskData != null && d.cycleData.nowSubCycleTaskData.stepData.nowStepConf != null && d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_COLLECT
          && d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.npc_id == gadgetTemplateId)
        {
          taskId = d.TaskId;
          defaultState = d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.default_state;
          taskState = d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.task_state;
          return true;
        }
      }
      DataTaskItem d2 = Bean<TaskTestMan>.Instance.consoleSubCycleTask;
      if (d2 != null && d2.IsMultiStepTask)
      {
        if (d2.stepData.nowStepConf != null && d2.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_COLLECT && d2.stepData.nowStepConf.npc_id == gadgetTemplateId)
        {
          taskId = d2.TaskId;
          defaultState = d2.stepData.nowStepConf.default_state;
          taskState = d2.stepData.nowStepConf.task_state;
          return true;
        }
      }
      d2 = Bean<TaskTestMan>.Instance.consoleSubCycleListFirstTask;
      if (d2 != null && d2.IsMultiStepTask)
      {
        if (d2.stepData.nowStepConf != null && d2.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_COLLECT && d2.stepData.nowStepConf.npc_id == gadgetTemplateId)
        {
          taskId = d2.TaskId;
          defaultState = d2.stepData.nowStepConf.default_state;
          taskState = d2.stepData.nowStepConf.task_state;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// A cycle task is matched through its current sub-task's step, and any other task through its
    /// own step. If neither matches, the test manager's copy of the task is checked. The out values
    /// stay 0 and empty when nothing matches.
    /// </summary>
    public bool CheckGadgetRelatedData(int taskId, int gadgetId, out int defaultState, out int taskState, out string progressDesc, out string itemIcon)
    {
      defaultState = 0;
      taskState = 0;
      progressDesc = "";
      itemIcon = "";
      DataTaskItem d = GetAcceptedNormalTaskItem(taskId);
      if (d != null && d.IsMultiStepTask)
      {
        if (d.taskType == TaskType.TASK_TYPE_CYCLE)
        {
          if (d.cycleData.nowSubCycleTaskData != null && d.cycleData.nowSubCycleTaskData.stepData.nowStepConf != null && d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.npc_id == gadgetId)
          {
            defaultState = d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.default_state;
            taskState = d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.task_state;
            progressDesc = d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.progress_desc;
            itemIcon = d.cycleData.nowSubCycleTaskData.stepData.nowStepConf.item_icon;
            return true;
          }
        }
        else
        {
          if (d.stepData.nowStepConf != null && d.stepData.nowStepConf.npc_id == gadgetId)
          {
            defaultState = d.stepData.nowStepConf.default_state;
            taskState = d.stepData.nowStepConf.task_state;
            progressDesc = d.stepData.nowStepConf.progress_desc;
            itemIcon = d.stepData.nowStepConf.item_icon;
            return true;
          }
        }
      }
      DataTaskItem d2 = Bean<TaskTestMan>.Instance.GetAcceptedTaskItem(taskId);
      if (d2 != null && d2.IsMultiStepTask)
      {
        if (d2.stepData.nowStepConf != null && d2.stepData.nowStepConf.npc_id == gadgetId)
        {
          defaultState = d2.stepData.nowStepConf.default_state;
          taskState = d2.stepData.nowStepConf.task_state;
          progressDesc = d2.stepData.nowStepConf.progress_desc;
          itemIcon = d2.stepData.nowStepConf.item_icon;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// 根据关卡副本Id 和 敌方阵容存在性来判断是否是多任务
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <param name="stageId"></param>
    /// <param name="taskId"></param>
    /// <param name="confStep"></param>
    /// <returns></returns>
    public bool CheckBattleRelatedTaskStepData(int dungeonId, int stageId, out int taskId, out ConfTaskStep confStep)
    {
      taskId = 0;
      confStep = null;
      var emu = data.GoingAcceptedNormalTaskList.GetEnumerator();
      while (emu.MoveNext())
      {
        if (emu.Current.IsMultiStepTask)
        {
          if (emu.Current.stepData.nowStepConf != null && emu.Current.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_NPC_BATTLE
           && emu.Current.stepData.nowStepConf.battle_params != null
           && emu.Current.stepData.nowStepConf.battle_params.dungeon_id == dungeonId )
          {
            taskId = emu.Current.TaskId;
            confStep = emu.Current.stepData.nowStepConf;
            return true;
          }
        }
      }

      var emu3 = data.GoingCycleTaskList.GetEnumerator();
      while (emu3.MoveNext())
      {
        if (emu3.Current.cycleData.nowSubCycleTaskData != null && emu3.Current.cycleData.nowSubCycleTaskData.stepData.nowStepConf != null && emu3.Current.cycleData.nowSubCycleTaskData.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_NPC_BATTLE
          && emu3.Current.cycleData.nowSubCycleTaskData.stepData.nowStepConf.battle_params != null
          && emu3.Current.cycleData.nowSubCycleTaskData.stepData.nowStepConf.battle_params.dungeon_id == dungeonId)
        {
          taskId = emu3.Current.TaskId;
          confStep = emu3.Current.cycleData.nowSubCycleTaskData.stepData.nowStepConf;
          return true;
        }
      }

      DataTaskItem d = Bean<TaskTestMan>.Instance.consoleSubCycleTask;
      if (d != null && d.IsMultiStepTask)
      {
        if (d.stepData.nowStepConf != null && d.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_NPC_BATTLE && d.stepData.nowStepConf.battle_params != null && d.stepData.nowStepConf.battle_params.dungeon_id == dungeonId
          )
        {
          taskId = d.TaskId;
          confStep = d.stepData.nowStepConf;
          return true;
        }
      }
      d = Bean<TaskTestMan>.Instance.consoleSubCycleListFirstTask;
      if (d != null && d.IsMultiStepTask)
      {
        if (d.stepData.nowStepConf != null && d.stepData.nowStepConf.step_type == TaskStepType.TASK_STEP_NPC_BATTLE && d.stepData.nowStepConf.battle_params != null && d.stepData.nowStepConf.battle_params.dungeon_id == dungeonId
          )
        {
          taskId = d.TaskId;
          confStep = d.stepData.nowStepConf;
          return true;
        }
      }
      return false;
    }
    #endregion

    #region 其他的判断形式（TaskMan.IsTaskInStatus）
    /// <summary>
    /// The plain statuses test a single stage. The AFTER statuses test that a task has reached at
    /// least that stage. For example, a finished task is true for AFTERACCEPTED and COMPLETED but
    /// false for CANGETREWARD. An unknown status returns false.
    /// </summary>
    public bool IsTaskInStatus(int taskID, TaskConditionStatus taskStatus)
    {
      bool taskAcceptable = false;
      bool taskAccepted = false;
      bool taskAwawrdcan = false;
      bool taskFinished = false;

      switch (taskStatus)
      {
        case TaskConditionStatus.NOTACCEPTABLE:
          taskAcceptable = this.IsTaskAcceptable(taskID);
          taskAccepted = this.IsTaskAccepted(taskID);
          taskAwawrdcan = this.IsTaskAcceptedAndCanGotAward(taskID);
          taskFinished = this.IsTaskFinished(taskID);
          return (!taskAcceptable && !taskAccepted && !taskAwawrdcan && !taskFinished);
        case TaskConditionStatus.ACCEPTABLE:
          taskAcceptable = this.IsTaskAcceptable(taskID);
          return taskAcceptable;
        case TaskConditionStatus.ACCEPTED:
          taskAccepted = this.IsTaskAccepted(taskID);
          taskAwawrdcan = this.IsTaskAcceptedAndCanGotAward(taskID);
          taskFinished = this.IsTaskFinished(taskID);
          return (taskAccepted && !taskAwawrdcan && !taskFinished);
        case TaskConditionStatus.CANGETREWARD:
          taskAwawrdcan = this.IsTaskAcceptedAndCanGotAward(taskID);
          taskFinished = this.IsTaskFinished(taskID);
          return (taskAwawrdcan && !taskFinished);
        case TaskConditionStatus.COMPLETED:
          taskFinished = this.IsTaskFinished(taskID);
          return taskFinished;
        case TaskConditionStatus.AFTERACCEPTABLE:
          taskAcceptable = this.IsTaskAcceptable(taskID);
          taskAccepted = this.IsTaskAccepted(taskID);
          taskAwawrdcan = this.IsTaskAcceptedAndCanGotAward(taskID);
          taskFinished = this.IsTaskFinished(taskID);
          return (taskAcceptable || taskAccepted || taskAwawrdcan || taskFinished);
        case TaskConditionStatus.AFTERACCEPTED:
          taskAccepted = this.IsTaskAccepted(taskID);
          taskAwawrdcan = this.IsTaskAcceptedAndCanGotAward(taskID);
          taskFinished = this.IsTaskFinished(taskID);
          return (taskAccepted || taskAwawrdcan || taskFinished);
        case TaskConditionStatus.AFTERCANGETREWARD:
          taskAwawrdcan = this.IsTaskAcceptedAndCanGotAward(taskID);
          taskFinished = this.IsTaskFinished(taskID);
          return (taskAwawrdcan || taskFinished);
        default:
          return false;
      }
    }
    #endregion
    #endregion

    #region 日志信息
    public string CurrentTaskInfo()
    {
      string s = "";
      return s;
    }

    /// <summary>
    /// Debug text listing every dirty flag and the gate.
    /// </summary>
    public string CurrentUnhandledInfo()
    {
      string s = "";
      s += "Dirty Variables: ";
      s += string.Format(" [LevelUnhandledDirty:{0}] ", LevelUnhandledDirty);
      s += string.Format(" [VipUnhandledDirty:{0}] ", VipUnhandledDirty);
      s += string.Format(" [DungeonUnhandledDirty:{0}] ", DungeonUnhandledDirty);
      s += string.Format(" [TaskUnhandledDirty:{0}] ", TaskUnhandledDirty);
      s += string.Format(" [DirtyShowAcceptCrash:{0}] ", DirtyShowAcceptCrash);
      s += string.Format(" [UncompletedDirty:{0}] ", UncompletedDirty);
      s += string.Format(" [DirtyShowCrash:{0}] ", DirtyShowCrash);
      s += string.Format(" [taskAcceptGoing:{0}] ", taskAcceptGoing);
      return s;
    }

    #endregion

    #region ugly resident-tasks
    /// Unhandled的意思是，还没有 接取成功 为目的对某个任务Id分析的。接取成功的任务会被删除
    bool syncTaskAcceptNeed = false;
    /// <summary>
    /// The request flags are set while a pass decides what to send and are cleared by the commit
    /// methods.
    /// </summary>
    bool syncTaskFinishNeed = false;
    bool syncTaskCompleteServerBackupNeed = false;
    /// <summary>
    /// Copies the auto-accept list as a set, so Contains checks during a pass stay fast. The list
    /// keeps the ids for the request.
    /// </summary>
    HashSet<int> taskIdSetNeedAutoAccept = new HashSet<int>();
    List<int> taskIdsNeedAutoAccept = new List<int>();
    List<int> taskIdsNeedAutoFinish = new List<int>();
    List<int> taskIdsNeedManualAccept = new List<int>();
    List<int> cycleTaskIdsNeedManualAccept = new List<int>();
    /// <summary>
    /// The only per-pass list not cleared by ResetRefreshTasksVariableData. It builds up between
    /// passes and is emptied at the end of RefreshTasks.
    /// </summary>
    List<int> taskIdsNeedCompleteServerBackup = new List<int>();
    List<int> taskIdsNeedVanish = new List<int>();

    /// <summary>
    /// A scratch variable shared by CheckUnhandledTasksCanAccept and CheckTasksCanAccept,
    /// overwritten for each id.
    /// </summary>
    ConfTask tempAcceptTaskConf = null;

    /// <summary>
    /// The full category sets are built from config. BigRefreshUnhandled copies them into the
    /// unhandled sets below, which then shrink as tasks are accepted or finished.
    /// </summary>
    HashSet<int> LevelRelatedTaskIds = new HashSet<int>(Int32EqualityComparer.Instance); //跟等级相关的任务
    HashSet<int> VipRelatedTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> DungeonRelatedTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> TaskRelatedTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> OtherRelatedTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> CycleRelatedTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> AllMutexTaskIds = new HashSet<int>(Int32EqualityComparer.Instance); //每次任务可接查询没有哪个任务互斥

    /// <summary>
    /// These ids are still waiting to be tested for accept. RemoveFromUnhandled and
    /// ReAddToUnhandled keep them in step with the task data.
    /// </summary>
    HashSet<int> LevelRelatedUnhandledTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> VipRelatedUnhandledTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> DungeonRelatedUnhandledTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> TaskRelatedUnhandledTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> OtherRelatedUnhandledTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);
    HashSet<int> CycleRelatedUnhandledTaskIds = new HashSet<int>(Int32EqualityComparer.Instance);

    /// <summary>
    /// Timed tasks that have been accepted and are watched by CheckAcceptedTasksVanished.
    /// </summary>
    List<int> VanishCheckAcceptedTaskIds = new List<int>(); //只检查已经接过的限时任务
    
    /// <summary>
    /// Maps each condition type to the ids of tasks still making progress on it. Progress events
    /// look up only the tasks listed here.
    /// </summary>
    Dictionary<ObjectiveConditionType, List<int>> goingUnCompletedTasks = new Dictionary<ObjectiveConditionType, List<int>>(); //进度未达成的任务(<Conditiontype,List<int>>)

    /// <summary>
    /// Scratch list that each message fills with its changed task ids. It is cleared before every
    /// use.
    /// </summary>
    List<int> messageChangedTasks = new List<int>();
    /// <summary>
    /// Scratch set used to collect distinct condition types in PostTaskRelatedMessages.
    /// </summary>
    HashSet<ObjectiveConditionType> tempObjectiveConditionTypes = new HashSet<ObjectiveConditionType>(ObjectiveConditionTypeEqualityComparer.Instance);
    #endregion

    #region preresident-tasks
    /// <summary>
    /// 和Unhandled有些不同的是，接取的前端任务会保留在GoingTasks里，不会减
    /// </summary>
    DataTasksRun data;
    /// <summary>
    /// OnInit assigns every manager reference once, and the rest of the class uses these cached
    /// values.
    /// </summary>
    NetworkMan net;
    RoleMan roleMan;
    HeroMan heroMan;
    EquipmentMan equipmentMan;
    TimeMan timeMan;
    DungeonMan dungeonMan;
    VIPMan vipMan;
    TreasureMan treasureMan;
    HeroTrialMan heroTrialMan;
    ItemMan itemMan;
    ItemGemMan gemMan;
    ResonanceMan resonanceMan;
    FriendMan friendMan;
    EndlessChallengeMan endlessChallengeMan;
    TournamentMan tournamentMan;
    TaskTestMan taskTestMan;
    CaptainMan captainMan;
    EidolonMan eidolonMan;
    #endregion

    #region 临时变量用以复查状态
    /// <summary>
    /// Scratch variable for IsStepTaskAndStepWorking, reset to null before each cycle lookup.
    /// </summary>
    DataTaskItem tempQueryStepTaskData = null;
    /// <summary>
    /// True only between entering and leaving the main city. OnSencondTick does nothing while it is
    /// false.
    /// </summary>
    public bool taskListRefreshOpen;
    #endregion
  }
}
