/*
 * Shows one row of the main-town task bar. OnItemDataUpdated fills the labels, flags, item icon
 * and a dungeon-lock hint from a DataShowTaskItem. GoTaskPathFind chooses a path-finding target
 * using the same show-status, award-type, multi-step and cycle-task checks. While enabled, the row
 * listens to TaskMan.OnSubTaskTryToFinish to show its finish effect, and LateUpdate shows the
 * path-find flag each frame while the leader moves toward this row's task.
 */
using CALTAVIA.Unity;
using Client.Character;

namespace CALTAVIA.Game
{
	public class GUIMainTownTaskInfoItem : CALTAVIA.Unity.UILayoutViewItem
	{
		public UILabel nameLabel;
		public UILabel descLabel;
		public UISprite itemIcon;
		public UnityEngine.GameObject finishEffect;
		public UnityEngine.GameObject fightFlag;
		public UnityEngine.GameObject canGotAwardFlag;
		public UnityEngine.GameObject pathFindFlag;
		public VerticalLayout layout;
		public UILabel dungeonLockedLabel;
		
		/// <summary>
		/// True between OnEnable and OnDisable; LateUpdate does nothing otherwise.
		/// </summary>
		private bool isWorking = false;
		/// <summary>
		/// 0 means no task is bound; reset on enable and disable, and set from the row data.
		/// </summary>
		private int taskId = 0;
		private DataShowTaskItem taskShowItem = null;
		
		/// <summary>
		/// The handler added here is removed in OnDisable with the same method group, so the row
		/// receives finish events only while it is enabled.
		/// </summary>
		protected void OnEnable()
		{
			isWorking = true;
			var taskMan = Bean<TaskMan>.Instance;
			taskMan.OnSubTaskTryToFinish += OnSubCycleTaskTryToFinish;
			
			this.taskId = 0;
		}

		protected void OnDisable()
		{
			this.taskId = 0;
			isWorking = false;
			var taskMan = Bean<TaskMan>.Instance;
			taskMan.OnSubTaskTryToFinish -= OnSubCycleTaskTryToFinish;
		}

		/// <summary>
		/// If d is not a DataShowTaskItem, taskShowItem becomes null: the flags are computed from
		/// null by TaskTool, the labels and icon keep their previous state, taskId is unchanged and
		/// the lock label is hidden.
		/// </summary>
		protected override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			this.taskShowItem = d as DataShowTaskItem;
			
			// Hidden on every rebind; only OnSubCycleTaskTryToFinish turns it back on.
			this.finishEffect.SetActiveEx(false);
			this.fightFlag.SetActiveEx(TaskTool.TaskBarItemNeedShowFightFlag(this.taskShowItem));
			this.canGotAwardFlag.SetActiveEx(TaskTool.TaskBarItemNeedShowCanGotAwardFlag(this.taskShowItem));
			
			// 未解锁关卡提示
			var isLocked = false;

			if (this.taskShowItem != null)
			{
				this.taskId = this.taskShowItem.taskConf.id;
				this.nameLabel.SetTextEx(TaskTool.FormatShowTaskItemName(this.taskShowItem));
				this.descLabel.SetTextEx(TaskTool.FormatShowTaskItemProgressDesc(this.taskShowItem));

				if (this.taskShowItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
				{
					this.itemIcon.SetActiveEx(false);
				}
				else
				{
					// 任务进度中的任务显示图标
					if (taskShowItem.taskData.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
					{
						// Only in-progress cycle tasks whose current sub-task step names an icon
						// show one, darkened as the step config says; if the sub-task or its step
						// config is null, the icon keeps its previous state.
						if (this.taskShowItem.taskData.IsMultiStepTask)
						{
							// 循环任务
							if (this.taskShowItem.taskConf.task_type == TaskType.TASK_TYPE_CYCLE)
							{
								var subCycleTaskData = this.taskShowItem.taskData.cycleData.nowSubCycleTaskData;
								if (subCycleTaskData != null && subCycleTaskData.stepData.nowStepConf != null)
								{
									if (string.IsNullOrEmpty(subCycleTaskData.stepData.nowStepConf.item_icon))
										this.itemIcon.SetActiveEx(false);
									else
									{
										this.itemIcon.SetActiveEx(true);
										this.itemIcon.SetSpriteEx(subCycleTaskData.stepData.nowStepConf.item_icon);
										this.itemIcon.SetDarkenEx(subCycleTaskData.stepData.nowStepConf.default_dark);	
									}
								}
							}
							else
							{
								this.itemIcon.SetActiveEx(false);
							}
						}
						else
						{
							this.itemIcon.SetActiveEx(false);
							
							// 杀关卡未解锁
							if (this.taskShowItem.taskConf.finish_conditions != null && this.taskShowItem.taskConf.finish_conditions[0] != null)
							{
								// Only the first finish condition is checked. For a dungeon or
								// dungeon-star condition with a positive key, the dungeon's open
								// level is compared with the role level: for example, open level
								// 20 against role level 15 shows the lock text with 20.
								if (this.taskShowItem.taskConf.finish_conditions[0].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON
								    || this.taskShowItem.taskConf.finish_conditions[0].condition_type == ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FINISH_DUNGEON_STAR
									)
								{
									if (this.taskShowItem.taskConf.finish_conditions[0].key > 0)
									{
										var level = Config.Get<ConfDungeon>(this.taskShowItem.taskConf.finish_conditions[0].key, warn: true);
										if (level != null && level.open_role_level > Bean<RoleMan>.Instance.GetLevel())
										{
											isLocked = true;
											this.dungeonLockedLabel.SetTextEx(Locale.L("ui.dungeon.canfight.openlevel", level.open_role_level));
										}
									}
								}
							}
						}
					}
					else
					{
						this.itemIcon.SetActiveEx(false);
					}
				}
			}

			// Hidden unless the dungeon check above set isLocked.
			this.dungeonLockedLabel.SetActiveEx(isLocked);
			
			this.layout.Relayout();  // 如果全都自身渲染会造成两个任务进度条的刷新是断断续续的，所以应该前面大家在ItemData里先填任务条的内容。
			this.Widget.UpdateAnchors();	// 必须要
		}

		/// <summary>
		/// Ignored while the bar animates, during NPC task dialogue, with no bound data, or when
		/// this task is TaskMan.lastFinishTaskId.
		/// </summary>
		private void OnClick()
		{
			if (Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating) return;

			if (!Singleton<DialogueMan>.Instance.IsInteractingTaskWithNPC()
			    && this.taskShowItem != null
			    && this.taskShowItem.taskConf.id != Bean<TaskMan>.Instance.lastFinishTaskId)
			    GoTaskPathFind();
		}

		/// <summary>
		/// Clears MainTownTaskBarUIPathTaskId first; only the branch for an award-ready task not
		/// finished at an NPC sets it again, just before opening the task page. needLockUI reaches
		/// only the NPC path finds.
		/// </summary>
		public void GoTaskPathFind(bool needLockUI = false)
		{
			Bean<TaskMan>.Instance.MainTownTaskBarUIPathTaskId = 0;
			
			if (this.taskShowItem != null)
			{
				if (this.taskShowItem.ShowStatus == TaskShowStatus.TASK_SHOW_CAN_ACCEPT)
				{
					Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(this.taskShowItem.taskConf.task_accept_npc_stage_id,
						this.taskShowItem.taskConf.task_accept_npc, needLockUI, this.taskShowItem.taskConf.id);
				}
				else
				{
					if (this.taskShowItem.taskData.AwardType == TaskAwardStatus.TASK_AWARD_INVILID)
					{
						// 任务进度中
						if (this.taskShowItem.taskData.IsMultiStepTask)
						{
							// 循环任务
							if (this.taskShowItem.taskConf.task_type == TaskType.TASK_TYPE_CYCLE)
							{
								var subCycleTaskData = this.taskShowItem.taskData.cycleData.nowSubCycleTaskData;
								// A cycle task's current sub-task must itself be multi-step to be
								// path-found; otherwise a system error message is shown.
								if (subCycleTaskData != null && subCycleTaskData.IsMultiStepTask)
								{
									Bean<UIPathFindingMan>.Instance.TryTaskStepPathFind(subCycleTaskData.stepData.nowStepConf,
										false, this.taskShowItem.taskConf.id);	
								}
								else
								{
									UIUtils.ShowSystemErrorMessage("???");
								}
							}
							else
							{
								Bean<UIPathFindingMan>.Instance.TryTaskStepPathFind(this.taskShowItem.taskData.stepData.nowStepConf,
									false, this.taskShowItem.taskConf.id);
							}
						}
						else
						{
							Bean<UIPathFindingMan>.Instance.TryPathFinding(this.taskShowItem.taskConf.path_find, false,
								this.taskShowItem.taskConf.id);
						}
					}
					else // 任务可以领奖的时候  应该有空走完事
					{
						// An award-ready task that is finished at an NPC walks to that NPC; any
						// other finish type opens the task page.
						if (this.taskShowItem.taskConf.finish_type == TaskFinishType.TASK_FINISH_NPC)
						{
							Bean<UIPathFindingMan>.Instance.TryNPCAutoPathFind(this.taskShowItem.taskConf.task_finish_npc_stage_id,
								this.taskShowItem.taskConf.task_finish_npc, needLockUI, this.taskShowItem.taskConf.id);
						}
						else
						{
							Bean<TaskMan>.Instance.MainTownTaskBarUIPathTaskId = this.taskShowItem.taskConf.id;
							TaskUITool.OpenTaskPage();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the icon's world position whenever the reference is set, even if the icon is
		/// inactive.
		/// </summary>
		public bool GetTaskIconPos(out UnityEngine.Vector3 pos)
		{
			if (this.itemIcon != null)
			{
				pos = this.itemIcon.transform.position;
				return true;
			}
			
			pos = UnityEngine.Vector3.zero;
			return false;
		}

		/// <summary>
		/// Matches against the bound data's config id rather than the taskId field.
		/// </summary>
		private void OnSubCycleTaskTryToFinish(int taskId)
		{
			if (taskShowItem != null && taskShowItem.taskConf.id == taskId)
			{
				this.finishEffect.SetActiveEx(true);
			}
		}

		/// <summary>
		/// The flag shows only when path finding reports this row's taskId as its related task and
		/// the leader's behavior reports IsMoveToAndNotify; a missing leader or behavior hides it.
		/// </summary>
		protected void LateUpdate()
		{
			if (this.isWorking)
			{
				if (this.taskId > 0)
				{
					var leader = HeroManager.Instance.GetHostLeader();
					var pathfindRelatedTaskId = Bean<UIPathFindingMan>.Instance.GetPathFindMayBeRelatedTaskID();
					if (pathfindRelatedTaskId == this.taskId && leader != null
					    && leader.Behavior != null
					    && leader.Behavior.IsMoveToAndNotify()
					    )
					{
						this.pathFindFlag.SetActiveEx(true);
					}
					else
					{
						this.pathFindFlag.SetActiveEx(false);
					}
				}
				else
				{
					this.pathFindFlag.SetActiveEx(false);
				}
			}
		}
	}
}
