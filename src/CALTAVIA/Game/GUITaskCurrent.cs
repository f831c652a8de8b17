/*
 * Shows the player's tasks from TaskMan as a list, and shows the selected task's name,
 * description, progress, awards and action buttons beside it. Start runs its setup once, and
 * OnEnable, OnDisable and RefreshContent all call it, so the TaskMan reference and the list
 * listener exist whichever of them runs first. While the component is enabled, it listens for list
 * clicks and for TaskMan.OnTasksChanged. Each refresh rebuilds the list, works out the selection
 * again into nowTaskItem, then redraws the detail area from it.
 */
using UnityEngine;
using CALTAVIA.Game;
using System.Linq;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUITaskCurrent : GUIView
	{
		#region Area component exprot

		public UIList taskList;
		public UILabel nameLabel;
		public UILabel progressLabel;
		public UILabel descLabel;
		public UIList dropAwardList;
		public Collider btnGotAward;
		public Collider btnPathFind;
		public Collider btnGoToNPCGotAward;
		public Collider btnGoToNPCAccept;
		#endregion
		/// <summary>
		/// Set on the first Start call so later calls return at once; without it a second listener
		/// would be created and OnDisable could not remove the one OnEnable added.
		/// </summary>
		private bool started = false;
		/// <summary>
		/// Currently selected task; null blanks the detail area and hides every button.
		/// </summary>
		private DataShowTaskItem nowTaskItem = null;
		private TaskMan taskMan;
		private ListEventListener listEventListener;
		private void Start()
		{
			if (started)
				return;
			started = true;
			nowTaskItem = null;
			taskMan = Bean<TaskMan>.Instance;
			InitEvents();
		}

		private void OnEnable()
		{
			// Unity runs OnEnable before Start, so setup is forced here to have taskMan and the
			// listener ready.
			Start();
			if (taskList != null)
				taskList.AddEventListener(listEventListener);
			TaskMan _localTaskMan = Bean<TaskMan>.Instance;
			_localTaskMan.OnTasksChanged += OnTasksChanged;
			// Passing true lets the task bar's path task id pick the initial selection.
			RefreshContent(true);
		}
		
		private void OnDisable()
		{
			Start();
			if (taskList != null)
				taskList.RemoveEventListener(listEventListener);
			TaskMan _localTaskMan = Bean<TaskMan>.Instance;
			_localTaskMan.OnTasksChanged -= OnTasksChanged;
			// Cleared so the next enable chooses a selection from scratch.
			nowTaskItem = null;
		}

		private void InitEvents()
		{
			listEventListener = new ListEventListener();
			listEventListener.onClickItem = OnClickListItem;

			// Existing click handlers are reset before binding so repeated setup does not stack
			// handlers.
			UIEventUtils.ResetOnClick(btnGotAward);
			UIEventUtils.ResetOnClick(btnGoToNPCGotAward);
			UIEventUtils.ResetOnClick(btnPathFind);
			UIEventUtils.ResetOnClick(btnGoToNPCAccept);
			UIEventUtils.OnClick(btnPathFind, OnBtnPathFind);
			UIEventUtils.OnClick(btnGotAward, OnBtnGotAward);
			UIEventUtils.OnClick(btnGoToNPCGotAward, OnBtnGoToNPCGotAward);
			UIEventUtils.OnClick(btnGoToNPCAccept, OnBtnGoToNPCAccept);
		}

		private void OnClickListItem(ListEvent evt)
		{
			// Clicks on rows holding other data leave the current selection unchanged.
			if (!(evt.ObjectParam is DataShowTaskItem))
				return;

			nowTaskItem = evt.ObjectParam as DataShowTaskItem;
			RefreshTaskContent();
		}

		/// <summary>
		/// Multi-step cycle tasks path-find to the current step of their current sub cycle task,
		/// and only when that sub-task exists and is itself multi-step. Other multi-step tasks use
		/// their own current step, and single-step tasks use the config's path_find. The task
		/// config id goes with every call.
		/// </summary>
		private void OnBtnPathFind()
		{
			if (nowTaskItem != null && nowTaskItem.taskData != null)
			{
				if(nowTaskItem.taskData.IsMultiStepTask)
				{
					if(nowTaskItem.taskConf.task_type == TaskType.TASK_TYPE_CYCLE)
					{
						var curTaskData = nowTaskItem.taskData.cycleData.nowSubCycleTaskData;
						if(curTaskData!=null && curTaskData.IsMultiStepTask)
						{
							Bean<UIPathFindingMan>.Instance.TryTaskStepPathFind(curTaskData.stepData.nowStepConf, false,nowTaskItem.taskConf.id);
						}
					}
					else
					{
						Bean<UIPathFindingMan>.Instance.TryTaskStepPathFind(nowTaskItem.taskData.stepData.nowStepConf, false,nowTaskItem.taskConf.id);
					}
				}
				else
				{
					Bean<UIPathFindingMan>.Instance.TryPathFinding(nowTaskItem.taskConf.path_find, false,nowTaskItem.taskConf.id);
				}
			}
		}

		private void OnBtnGotAward()
		{
			if (nowTaskItem != null && nowTaskItem.taskData != null)
			{
				taskMan.CommitTaskFinish(nowTaskItem.taskData.TaskId, true);
			}
		}

		private void OnBtnGoToNPCGotAward()
		{
			// Only tasks finished at an NPC travel here; other finish types make the button do
			// nothing.
			if (nowTaskItem != null && nowTaskItem.taskData != null && nowTaskItem.taskConf.finish_type == TaskFinishType.TASK_FINISH_NPC)
			{
				Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(nowTaskItem.taskConf.task_finish_npc_stage_id, nowTaskItem.taskConf.task_finish_npc,false,nowTaskItem.taskConf.id);
			}
		}

		private void OnBtnGoToNPCAccept()
		{
			if (nowTaskItem != null)
			{
				Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(nowTaskItem.taskConf.task_accept_npc_stage_id, nowTaskItem.taskConf.task_accept_npc,false,nowTaskItem.taskConf.id);
			}
		}

		private void OnTasksChanged()
		{
			// Passes false so ordinary task updates do not consume the task bar's path task id.
			RefreshContent(false);
		}

		public void RefreshContent(bool usePathTaskId = false)
		{
			Start();
			RefreshTaskList(usePathTaskId);
			RefreshTaskContent();
		}

		private void RefreshTaskList(bool usePathTaskId = false)
		{
			if (taskList != null)
			{
				// The provider gets its own list from ToList; the pack itself is only read inside
				// this block.
				using(var list = taskMan.GetTaskPack())
				{
					taskList.SetData(new ListProvider(list.ToList()), true);
					if (nowTaskItem != null)
					{
						// An accepted selection is dropped if TaskMan reports it finished.
						// Otherwise it is replaced by the new pack's item with the same TaskId,
						// which is null when the task is gone. Selections with other show statuses
						// keep the old object.
						if(nowTaskItem.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED)
						{
							if(taskMan.IsTaskFinished(nowTaskItem.taskConf.id))
								nowTaskItem = null;
							else
								nowTaskItem = list.Find(o => o.taskData.TaskId == nowTaskItem.taskData.TaskId);
						}
					}
					if (nowTaskItem == null)
					{

						if (taskList.Count > 0)
						{
							// The path id is used once: it is reset to 0 whether or not a row
							// matched. If no row matches, nothing is selected. For example, id
							// 1001 found at index 3 selects, scrolls to and toggles row 3.
							if (usePathTaskId && taskMan.MainTownTaskBarUIPathTaskId > 0)
							{
								for (int i = 0; i < list.Count; i++)
								{
									var item = list[i];
									if (item != null && item.taskConf.id == taskMan.MainTownTaskBarUIPathTaskId)
									{
										nowTaskItem = item;
										taskList.ScrollToIndex(i);
										UIUtils.TrySetDefaultListToggle(taskList, i);
										break;
									}
								}
								taskMan.MainTownTaskBarUIPathTaskId = 0;
							}
							else
							{
								// With no path id, the list's first row becomes the selection.
								nowTaskItem = taskList.GetData()[0] as DataShowTaskItem;
								UIUtils.TrySetDefaultListToggle(taskList, 0);
							}
						}
					}
				}
				
			}
		}

		private void RefreshTaskContent()
		{
			if (nowTaskItem != null)
			{
				nameLabel.SetTextEx(TaskTool.FormatShowTaskItemName(nowTaskItem));
				descLabel.SetTextEx(TaskTool.FormatShowTaskItemDesc(nowTaskItem));
				RefreshAward(nowTaskItem);
				progressLabel.SetTextEx(TaskTool.FormatShowTaskItemProgressDesc(nowTaskItem));
				// Exactly one button is shown for a selected task, chosen by show status, then
				// award status, then finish type.
				if (nowTaskItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
				{
					btnGoToNPCAccept.SetActiveEx(true);
					btnGotAward.SetActiveEx(false);
					btnPathFind.SetActiveEx(false);
					btnGoToNPCGotAward.SetActiveEx(false);
				}
				else
				{
					// Any status other than can-accept reads taskData here, so such items need
					// task data.
					if (nowTaskItem.taskData.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
					{
						btnGotAward.SetActiveEx(false);
						btnPathFind.SetActiveEx(true);
						btnGoToNPCGotAward.SetActiveEx(false);
						btnGoToNPCAccept.SetActiveEx(false);
					}
					else
					{
						if (nowTaskItem.taskConf.finish_type == TaskFinishType.TASK_FINISH_NPC)
						{
							btnGotAward.SetActiveEx(false);
							btnPathFind.SetActiveEx(false);
							btnGoToNPCGotAward.SetActiveEx(true);
							btnGoToNPCAccept.SetActiveEx(false);
						}
						else
						{
							btnGotAward.SetActiveEx(true);
							btnPathFind.SetActiveEx(false);
							btnGoToNPCGotAward.SetActiveEx(false);
							btnGoToNPCAccept.SetActiveEx(false);
						}
					}
				}
			}
			else
			{
				nameLabel.SetTextEx("");
				descLabel.SetTextEx("");
				progressLabel.SetTextEx("");
				btnGotAward.SetActiveEx(false);
				btnPathFind.SetActiveEx(false);
				btnGoToNPCGotAward.SetActiveEx(false);
				btnGoToNPCAccept.SetActiveEx(false);
			}
		}
		
		/// <summary>
		/// Tasks that can be accepted show their config bonuses. For accepted multi-step cycle
		/// tasks whose award is not yet claimable, the bonuses come from the cycle config for the
		/// role level, using nowSubCycleIndex as a 1-based index. Index 2 with three entries uses
		/// cycle_bonuses[1], while 0 or an out-of-range index falls back to the task's own bonuses.
		/// Other statuses leave the list as it was.
		/// </summary>
		private void RefreshAward(DataShowTaskItem showItem)
		{
			if (dropAwardList)
			{
				if (showItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
					dropAwardList.SetData(new ListProvider(showItem.taskConf.bonuses.ToList()), true);
				else if (showItem.ShowStatus == TaskShowStatus.TASK_SHOW_ACCEPTED)
				{
					if(showItem.taskData.IsMultiStepTask && showItem.taskConf.task_type == TaskType.TASK_TYPE_CYCLE && showItem.taskData.AwardType != TaskAwardStatus.TASK_AWARD_CAN_GOT)
					{
						var cycleTaskConf = TaskTool.GetConfCycleTask(Bean<RoleMan>.Instance.GetLevel());
						if(cycleTaskConf != null && cycleTaskConf.cycle_bonuses.Length >= showItem.taskData.cycleData.nowSubCycleIndex && showItem.taskData.cycleData.nowSubCycleIndex > 0)
						{
							dropAwardList.SetData(new ListProvider(cycleTaskConf.cycle_bonuses[showItem.taskData.cycleData.nowSubCycleIndex-1].bonuses.ToList()), true);
						}
						else
							dropAwardList.SetData(new ListProvider(showItem.taskData.Conf.bonuses.ToList()), true);
					}
					else
						dropAwardList.SetData(new ListProvider(showItem.taskData.Conf.bonuses.ToList()), true);
				}

			}
		}


	}
}
