/*
 * Holds the client-side task state: finished and acceptable task ids, one dictionary of going
 * tasks per task kind keyed by task id, claimed award ids and a blacklist. Full snapshots arrive
 * through Set or SetBySpanDayRefresh, which take the incoming collections by reference. Later
 * events route single tasks into the right dictionary by type, or mark or remove them when they
 * finish or vanish. Finishing and vanishing also clear the saved step progress through SettingsMan
 * and save settings locally. Red-dot counts for the normal, daily and achievement lists are cached
 * and computed lazily, while the per-tab counts are recomputed on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class DataTasksRun
	{
		/// <summary>
		/// Ids reported finished, filled by OnLoginInitFinishedTask and OnFinishTasks; within this
		/// class only Clear or a replacing Set ever empties it.
		/// </summary>
		public HashSet<int> 		FinishedTaskIds = new HashSet<int> ();
		/// <summary>
		/// Normal task ids that can be accepted. An id leaves this set when OnAcceptedTask stores
		/// the matching normal task, and the set's size is the acceptable red-dot count.
		/// </summary>
		public HashSet<int> 		GoingAcceptableNormalTaskIds = new HashSet<int> ();
		public HashSet<int> 		ActivityPointAwardGotIds = new HashSet<int> ();
		/// <summary>
		/// Unlike ActivityPointAwardGotIds, this set keeps its contents through
		/// SetBySpanDayRefresh.
		/// </summary>
		public HashSet<int>   AchievementPointAwardGotIds = new HashSet<int> ();

		/// <summary>
		/// Each Going dictionary is keyed by TaskId. The List property under it is a live view of
		/// the values, not a copy, so enumerating it while this class adds or removes entries
		/// throws.
		/// </summary>
		public Dictionary<int, DataTaskItem>  GoingDailyTasks = new Dictionary<int, DataTaskItem>();
		public IEnumerable<DataTaskItem>      GoingDailyTaskList { get { return GoingDailyTasks.Values; } }

		public Dictionary<int, DataTaskItem>  GoingAchievementTasks = new Dictionary<int, DataTaskItem>(); 
		public IEnumerable<DataTaskItem>      GoingAchievementTaskList { get { return GoingAchievementTasks.Values; } }

		/// <summary>
		/// Holds every accepted task whose type is not daily, achievement, virtual or cycle.
		/// </summary>
		public Dictionary<int, DataTaskItem>  GoingAcceptedNormalTasks = new Dictionary<int, DataTaskItem>();
		public IEnumerable<DataTaskItem>      GoingAcceptedNormalTaskList { get { return GoingAcceptedNormalTasks.Values; } }

		public Dictionary<int, DataTaskItem>  GoingAcceptedVirtualTasks = new Dictionary<int, DataTaskItem>();
		public IEnumerable<DataTaskItem>      GoingAcceptedVirtualTaskList { get { return GoingAcceptedVirtualTasks.Values; } }

		public Dictionary<int, DataTaskItem>  GoingCycleTasks = new Dictionary<int, DataTaskItem>();
		public IEnumerable<DataTaskItem>      GoingCycleTaskList { get { return GoingCycleTasks.Values; } }

		/// <summary>
		/// OnRefreshBlackList only adds to this set, and Set and SetBySpanDayRefresh empty it.
		/// Clear leaves it as it is.
		/// </summary>
		public HashSet<int> 		TaskIdsBlackList = new HashSet<int> ();

		public void OnInit()
		{
		}

		/// <summary>
		/// Adopts the incoming snapshot by reference, so afterwards this object and income share
		/// the same sets and dictionaries and a change through either is seen by both. The
		/// blacklist is emptied rather than taken from income.
		/// </summary>
		public void Set(DataTasksRun income)
		{
			TaskIdsBlackList.Clear ();
			FinishedTaskIds = income.FinishedTaskIds;
			GoingAcceptableNormalTaskIds = income.GoingAcceptableNormalTaskIds;

			GoingDailyTasks = income.GoingDailyTasks;
			GoingAchievementTasks = income.GoingAchievementTasks;
			GoingAcceptedNormalTasks = income.GoingAcceptedNormalTasks;
			GoingAcceptedVirtualTasks = income.GoingAcceptedVirtualTasks;
			GoingCycleTasks = income.GoingCycleTasks;
			ActivityPointAwardGotIds = income.ActivityPointAwardGotIds;
			AchievementPointAwardGotIds = income.AchievementPointAwardGotIds;
		}

		/// <summary>
		/// Day-change variant of Set. It takes the same task collections by reference, keeps the
		/// current AchievementPointAwardGotIds and empties ActivityPointAwardGotIds, so the record
		/// of claimed activity awards starts over.
		/// </summary>
		public void SetBySpanDayRefresh(DataTasksRun income)
		{
			TaskIdsBlackList.Clear ();
			FinishedTaskIds = income.FinishedTaskIds;
			GoingAcceptableNormalTaskIds = income.GoingAcceptableNormalTaskIds;
			
			GoingDailyTasks = income.GoingDailyTasks;
			GoingAchievementTasks = income.GoingAchievementTasks;
			GoingAcceptedNormalTasks = income.GoingAcceptedNormalTasks;
			GoingAcceptedVirtualTasks = income.GoingAcceptedVirtualTasks;
			GoingCycleTasks = income.GoingCycleTasks;
			ActivityPointAwardGotIds.Clear();
		}

		/// <summary>
		/// Empties every collection except TaskIdsBlackList. The cached red-dot counts keep their
		/// old values until RefreshNumOfNewIndicator runs again.
		/// </summary>
		public void Clear()
		{
			FinishedTaskIds.Clear ();
			GoingAcceptableNormalTaskIds.Clear ();
			
			GoingDailyTasks.Clear ();
			GoingAchievementTasks.Clear ();
			GoingAcceptedNormalTasks.Clear ();
			GoingAcceptedVirtualTasks.Clear ();
			GoingCycleTasks.Clear ();
			ActivityPointAwardGotIds.Clear ();
			AchievementPointAwardGotIds.Clear();
		}

		/// <summary>
		/// Routes an accepted task into one dictionary by taskType and replaces any entry with the
		/// same TaskId. A null item is ignored, and any type not matched below is treated as
		/// normal.
		/// </summary>
		public void OnAcceptedTask(DataTaskItem taskItem)
		{
			if (taskItem != null) 
			{
				if(taskItem.taskType == TaskType.TASK_TYPE_DAILY)
				{
					GoingDailyTasks[taskItem.TaskId] = taskItem;
				}
				else if(taskItem.taskType == TaskType.TASK_TYPE_ACHIEVEMENT)
				{
					GoingAchievementTasks[taskItem.TaskId] = taskItem;
				}
				else if(taskItem.taskType == TaskType.TASK_TYPE_VIRTUAL)
				{
					// 虚拟任务只保存在接收列表里面，方便TaskMan_Virtual处理
					GoingAcceptedVirtualTasks[taskItem.TaskId] = taskItem;
				}
				else if(taskItem.taskType == TaskType.TASK_TYPE_CYCLE)
				{
					// 循环任务
					GoingCycleTasks[taskItem.TaskId] = taskItem;
				}
				else
				{
					// Only normal tasks leave the acceptable set. If normal task 1001 was listed
					// as acceptable, accepting it lowers NumOfAcceptableNewIndicator by one.
					GoingAcceptedNormalTasks[taskItem.TaskId] = taskItem;
					if(GoingAcceptableNormalTaskIds.Contains(taskItem.TaskId)) GoingAcceptableNormalTaskIds.Remove(taskItem.TaskId);
				}
			}
		}

		/// <summary>
		/// Stores subcycleTask as the cycle's current sub-task only when the cycle is going, is in
		/// the accepted state and expects exactly this sub-task id; in every other case the call
		/// does nothing.
		/// </summary>
		public void OnCycleTaskMeetsSubCycleTask(int cycleTaskId, DataTaskItem subcycleTask)
		{
			if(GoingCycleTasks.ContainsKey(cycleTaskId) && GoingCycleTasks[cycleTaskId].TaskStatus == TaskStatus.TASK_HAS_ACCEPTED
			   && GoingCycleTasks[cycleTaskId].cycleData.nowSubCycleTaskId == subcycleTask.TaskId)
			{
				GoingCycleTasks[cycleTaskId].cycleData.nowSubCycleTaskData = subcycleTask;
				
				// 如果循环任务，完成了所有小循环任务
				if(subcycleTask.TaskStatus == TaskStatus.TASK_OVER
				   && GoingCycleTasks[cycleTaskId].cycleData.nowSubCycleIndex >= GoingCycleTasks[cycleTaskId].cycleData.maxSubCycleCount)
				{
					// Completion needs the sub-task to be over and the index to have reached the
					// maximum. With maxSubCycleCount 5, an over sub-task at index 5 finishes the
					// cycle and makes its award claimable, while one at index 4 leaves the cycle
					// accepted.
					GoingCycleTasks[cycleTaskId].TaskStatus = TaskStatus.TASK_HAS_FINISHED;
					GoingCycleTasks[cycleTaskId].AwardType = TaskAwardStatus.TASK_AWARD_CAN_GOT;
				}
			}
		}

		/// <summary>
		/// Replaces the stored item of a going normal or cycle task with a refreshed one. An id
		/// found in neither dictionary is ignored, so this method never adds a task.
		/// </summary>
		public void OnRefreshGoingMultiStepTask(DataTaskItem dataItem)
		{
			if (dataItem != null) 
			{
				if (GoingAcceptedNormalTasks.ContainsKey(dataItem.TaskId)) 
				{
					GoingAcceptedNormalTasks [dataItem.TaskId] = dataItem;
				}
				else if(GoingCycleTasks.ContainsKey(dataItem.TaskId))
				{
					GoingCycleTasks[dataItem.TaskId] = dataItem;
				}
			}
		}

		// 刷新单个步骤任务的进度
		public void OnRefreshGoingCycleTaskStep(DataTaskItem dataItem, DataTaskItem subDataItem)
		{
			// Unlike OnCycleTaskMeetsSubCycleTask, this sets the current sub-task data without
			// checking the cycle's status or its expected sub-task id.
			if (dataItem != null && GoingCycleTasks.ContainsKey(dataItem.TaskId)) 
			{
				GoingCycleTasks[dataItem.TaskId].cycleData.nowSubCycleTaskData = subDataItem;
			}
		}

		public void OnLoginInitFinishedTask(int taskId)
		{
			FinishedTaskIds.Add (taskId);		
		}

		public void OnLocalDataOK()
		{
			foreach (var item in GoingAcceptedNormalTasks.Values) 
			{
				// Only multi-step normal and cycle tasks are told that local data is ready; daily,
				// achievement and virtual tasks are not visited.
				if(item.IsMultiStepTask) item.OnLocalDataOK();		
			}

			foreach (var item in GoingCycleTasks.Values) 
			{
				if(item.IsMultiStepTask) item.OnLocalDataOK();		
			}
		}

		public void OnActivityPointAwardGotIdAdded(int aId)
		{
			ActivityPointAwardGotIds.Add (aId);		
		}

		public void OnAchievementPointAwardGotIdAdded(int aId)
		{
			AchievementPointAwardGotIds.Add (aId);
		}

		// 添加刷新可显示可接任务列表
		public void OnRefreshAcceptalbeTasks(IEnumerable<int> taskIds)
		{
			// A null list is a no-op. Ids are only added here, and the set absorbs duplicates.
			if(taskIds == null) return;
			
			foreach (var taskId in taskIds) 
			{
				GoingAcceptableNormalTaskIds.Add(taskId);
			}
		}

		// 添加刷新已接任务列表
		public void OnAcceptTasks(IEnumerable<DataTaskItem> taskItems)
		{
			foreach (var item in taskItems) 
			{
				OnAcceptedTask(item);
			}
		}

		// 添加完成任务id
		public void OnFinishTasks(IEnumerable<int> taskIds)
		{
			// For each id this records it as finished, drops its saved step progress and saves
			// settings, so one save happens per id.
			foreach (var taskId in taskIds) {
				FinishedTaskIds.Add (taskId);

                Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.ClearTaskStep(taskId);
                Bean<SettingsMan>.Instance.SaveLocal();

				// 将正在进行的任务字典信息链表换为已完成
				if(GoingDailyTasks.ContainsKey(taskId)) GoingDailyTasks[taskId].ChangeTaskStatusToFinished();
				
				// Daily and achievement tasks stay in their dictionaries marked as finished, while
				// normal and virtual tasks are removed. Cycle tasks are not touched here.
				if(GoingAchievementTasks.ContainsKey(taskId)) GoingAchievementTasks[taskId].ChangeTaskStatusToFinished();
				else if(GoingAcceptedNormalTasks.ContainsKey(taskId)) GoingAcceptedNormalTasks.Remove(taskId);
				else if(GoingAcceptedVirtualTasks.ContainsKey(taskId)) GoingAcceptedVirtualTasks.Remove(taskId);
			}
		}

		// 添加消失的任务id
		public void OnVanishTasks(IEnumerable<int> taskIds)
		{
			// A vanished id is not added to FinishedTaskIds. It is removed only from the first of
			// the normal, daily, achievement and virtual dictionaries that holds it, and cycle
			// tasks are not checked.
			foreach (var taskId in taskIds) 
			{
                Bean<SettingsMan>.Instance.dataSaveLocal.taskInfo.ClearTaskStep(taskId);
				if(GoingAcceptedNormalTasks.ContainsKey(taskId)) GoingAcceptedNormalTasks.Remove(taskId);
				else if(GoingDailyTasks.ContainsKey(taskId)) GoingDailyTasks.Remove(taskId);
				else if(GoingAchievementTasks.ContainsKey(taskId)) GoingAchievementTasks.Remove(taskId);
				else if(GoingAcceptedVirtualTasks.ContainsKey(taskId)) GoingAcceptedVirtualTasks.Remove(taskId);
			}
            // Settings are saved once after all ids, not once per id as in OnFinishTasks.
            Bean<SettingsMan>.Instance.SaveLocal();
		}

		// 添加刷新黑名单列表
		public void OnRefreshBlackList(IEnumerable<int> blackList)
		{
			// A null list is a no-op; ids are only added.
			if(blackList == null) return;

			foreach (var bId in blackList) 
			{
				TaskIdsBlackList.Add(bId);
			}
		}

		/// <summary>
		/// Cached red-dot counts. Nothing here clears the flag once the first refresh sets it, so
		/// the NumOf getters return the last computed counts until RefreshNumOfNewIndicator is
		/// called again after the task data changes.
		/// </summary>
		bool hasRefreshNumOfNewIndicator = false;
		int numOfNormalNewIndicator = 0;
		int numOfDailyNewIndicator = 0;
		int numOfAchievementNewIndicator = 0;
		int numOfNormalCanGetAwardNewIndicator = 0;

		public void RefreshNumOfNewIndicator()
		{
			hasRefreshNumOfNewIndicator = true;

			numOfNormalNewIndicator = 0;
			numOfNormalCanGetAwardNewIndicator = 0;

			// 刷新主线任务数量红点
			foreach (var item in GoingAcceptedNormalTasks) 
			{
				// Both normal counters are reset and increased together, so they always hold the
				// same value.
				if(item.Value.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
				{
					numOfNormalNewIndicator++;
					numOfNormalCanGetAwardNewIndicator++;
				}
			}
			
			// 刷新每日任务红点
			numOfDailyNewIndicator = 0;
			var itr = GoingDailyTasks.GetEnumerator ();
			var taskMan = CALTAVIA.Bean<CALTAVIA.TaskMan>.Instance;
			while(itr.MoveNext())
			{
				var item = itr.Current.Value;
				// Daily tasks that TaskMan reports as invisible are skipped; the achievement count
				// below has no such filter.
				if(taskMan.IsDataTaskItemInvisible(item)) continue;
				// A daily task counts when its award is claimable but its status is not yet
				// TASK_HAS_FINISHED.
				if(item.TaskStatus != TaskStatus.TASK_HAS_FINISHED && item.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
				{
					numOfDailyNewIndicator ++;
				}
			}
			
			// 刷新成就任务红点
			numOfAchievementNewIndicator = 0;
			itr = GoingAchievementTasks.GetEnumerator ();
			while(itr.MoveNext())
			{
				var item = itr.Current.Value;
				if(item.TaskStatus != TaskStatus.TASK_HAS_FINISHED && item.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
				{
					numOfAchievementNewIndicator ++;
				}
			}
		}

		public int NumOfNormalNewIndicator()
		{
			// The first query triggers a full recount; later queries return the cached value.
			if(!hasRefreshNumOfNewIndicator) RefreshNumOfNewIndicator();

			return numOfNormalNewIndicator;
		}

	    public int NumOfNormalCanGetAwardNewIndicator()
	    {
	        if (!hasRefreshNumOfNewIndicator) RefreshNumOfNewIndicator();

	        return numOfNormalCanGetAwardNewIndicator;
	    }

		public int NumOfAcceptableNewIndicator()
		{
			// Read straight from the acceptable set, so unlike the cached counts it is always
			// current.
			return GoingAcceptableNormalTaskIds.Count;
		}

		public int NumOfDailyNewIndicator()
		{
			if(!hasRefreshNumOfNewIndicator) RefreshNumOfNewIndicator();

			return numOfDailyNewIndicator;
		}

		public int NumOfAchievementNewIndicator()
		{
			if(!hasRefreshNumOfNewIndicator) RefreshNumOfNewIndicator();
			
			return numOfAchievementNewIndicator;
		}

		// 成就任务各分页红点
		public int NumOfAchievementTabNewIndicator(int tabId)
		{
			// Counted on every call and not cached: achievement tasks whose config special type
			// equals tabId, whose status is not finished and whose award is claimable.
			int num = 0;
			foreach (var item in GoingAchievementTasks.Values) 
			{
				if(item.Conf.task_special_type_id == tabId
				   && item.TaskStatus != TaskStatus.TASK_HAS_FINISHED && item.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
				{
					num++;
				}
			}

			return num;
		}

		public int NumOfDailyTabNewIndicator(int tabId)
		{
			int num = 0;
			// Uses the same rule as the achievement tab count but over daily tasks, and without
			// the invisibility filter used in RefreshNumOfNewIndicator.
			foreach (var item in GoingDailyTasks.Values) 
			{
				if(item.Conf.task_special_type_id == tabId
				   && item.TaskStatus != TaskStatus.TASK_HAS_FINISHED && item.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT)
				{
					num++;
				}
			}

			return num;
		}

		// 成就任务是否完成了该分页所有任务
		public bool IsAchievementTabAllFinished(int tabId)
		{
			// Returns false at the first unfinished task in the tab, so a tab with no tasks at all
			// also counts as finished.
			foreach (var item in GoingAchievementTasks.Values) 
			{
				if(item.Conf.task_special_type_id == tabId
				   && item.TaskStatus != TaskStatus.TASK_HAS_FINISHED)
				{
					return false;
				}
			}

			return true;
		}
	}
}
