/*
 * Draws a debug console page of tutorial and task tools with Unity's immediate-mode GUI,
 * rebuilding every control on each OnGUI call. The numeric text boxes write their parsed values
 * into private fields, so typed input survives from one call to the next. Buttons read those
 * fields only when their actions run, and pass them to the tutorial, task, time and network
 * singletons. Most task changes are sent by queuing one operation on a fresh TaskDebugCommand and
 * committing it through NetworkMan; the rest are local state flips on the managers.
 */
using System;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
	public class ConsolePageTaskTutorial : ConsolePage
	{
		/// <summary>
		/// Passes the page key to ConsolePage; the constructor has no state of its own to set up,
		/// because every input field starts at zero.
		/// </summary>
		public ConsolePageTaskTutorial() : base("TaskTutorial")
		{
		}
		/// <summary>
		/// The layout is rebuilt from scratch on every call, so the Horizontal and Vertical scopes
		/// must stay in using blocks to keep the begin/end pairs balanced. The block of test tools
		/// at the end is drawn only while the TaskTestMan flag is on.
		/// </summary>
		public override void OnGUI()
		{
			UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
			using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
			{
				// The text box shows the current value, and TryParse writes the result straight
				// back into the field. Text that is not a valid long, such as "12a" or an empty
				// box, stores 0, so the box shows "0" on the next call.
				long.TryParse(UnityEngine.GUILayout.TextField(this.inputTime.ToString(), new UnityEngine.GUILayoutOption[]
				{
					UnityEngine.GUILayout.Width(200f)
				}), out this.inputTime);
				// Converts inputTime with TimeMan at click time rather than while drawing, so a
				// half-typed value is only used if the button is pressed.
				base.Button("显示对应时间", new Action(this.ShowInputTimeStr), 1f);
			}
			UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
            // These status labels query the managers on every call, so they show live values with
            // no caching.
            UnityEngine.GUILayout.Label("当前UITrackerMan的数据: " + Bean<UITrackerMan>.Instance.CurrentTrackerInfo(), new UnityEngine.GUILayoutOption[0]);
            UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
			UnityEngine.GUILayout.Label("=====================指引相关==================", new UnityEngine.GUILayoutOption[0]);
			UnityEngine.GUILayout.Label("当前指引信息: " + Bean<TutorialMan>.Instance.CurrentTutorialInfo(), new UnityEngine.GUILayoutOption[0]);
			UnityEngine.GUILayout.Label("当前非强制任务指引信息: " + Bean<TutorialMan>.Instance.CurrentTutorialUnforcedTaskInfo(), new UnityEngine.GUILayoutOption[0]);
			UnityEngine.GUILayout.Label("当前屏蔽任务对话信息: " + Singleton<DialogueMan>.Instance.CurrentTutorialInfo(), new UnityEngine.GUILayoutOption[0]);
			using (new UnityEngine.GUILayout.VerticalScope("box", new UnityEngine.GUILayoutOption[0]))
			{
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    // Uses the same parse-back pattern with int. A value past int range, such as
                    // 3000000000, fails to parse and resets tutorialId to 0.
                    int.TryParse(UnityEngine.GUILayout.TextField(this.tutorialId.ToString(), new UnityEngine.GUILayoutOption[]
                    {
                    UnityEngine.GUILayout.Width(100f)
                    }), out this.tutorialId);
                    // The delegate captures this and reads tutorialId when it runs, so it sees
                    // whatever value the box held when the button was pressed.
                    base.Button("触发指定指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.ForceTriggerTutorial(this.tutorialId, false);
                    }), 1f);
                    base.Button("重置指定指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.LetTutorialUnfinished(this.tutorialId);
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    // These two buttons make the same call and differ only in the bool argument:
                    // false here, true for the next button.
                    base.Button("打断当前指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.ConsoleDropNowTutorial(false);
                    }), 1f);
                    base.Button("完成当前指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.ConsoleDropNowTutorial(true);
                    }), 1f);
                    // Calls a separate TutorialMan method, not ConsoleDropNowTutorial, so it is
                    // not limited to the tutorial that is running now.
                    base.Button("完成所有指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.CompleteAllSystemTutorials();
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    // The forbid buttons route through static helpers that pass true, while the
                    // open buttons pass false inline to the same TutorialMan method. Keep both
                    // halves of each pair on the same method so they stay symmetric.
                    base.Button("禁用指引", new Action(ConsolePageTaskTutorial.ForbidNoviceTutorials), 1f);
                    base.Button("打开指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.ConsoleForbidOrOpenAllTutorials(false);
                    }), 1f);
                    base.Button("禁用战斗指引", new Action(ConsolePageTaskTutorial.ForbidBattleToturials), 1f);
                    base.Button("打开战斗指引", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.ConsoleForbidOrOpenFightTutorials(false);
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    // Both buttons run TutorialMan check routines and pass nothing from the page's
                    // fields.
                    base.Button("赵青表里不一", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.TryCheckTutorialConfigMaskForceUnSame();
                    }), 1f);
                    base.Button("赵青首次进入", new Action(delegate ()
                    {
                        Bean<TutorialMan>.Instance.TryCheckTutorialConfigFirstEnterFirstStepBeAtOnce();
                    }), 1f);
                }
            }
			UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
			UnityEngine.GUILayout.Label("=====================任务相关==================", new UnityEngine.GUILayoutOption[0]);
			UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
			using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
			{
				// These actions are static methods, since they need no page state.
				base.Button("显示任务ID", new Action(ConsolePageTaskTutorial.ShowTaskID), 1f);
				base.Button("显示任务界面", new Action(ConsolePageTaskTutorial.ShowTask), 1f);
			}
			UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
			using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
			{
				base.Button("清已完成任务", new Action(ConsolePageTaskTutorial.ClearFinishedTasks), 1f);
				base.Button("清所有任务", new Action(ConsolePageTaskTutorial.ClearAllTasks), 1f);
			}
			using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
			{
				// taskId is shared by all four buttons in this row, including the slider test,
				// which reuses the number for a different purpose.
				int.TryParse(UnityEngine.GUILayout.TextField(this.taskId.ToString(), new UnityEngine.GUILayoutOption[]
				{
					UnityEngine.GUILayout.Width(100f)
				}), out this.taskId);
				base.Button("加任务", new Action(this.AddTask), 1f);
				base.Button("删任务", new Action(this.RemoveTask), 1f);
				base.Button("完成任务", new Action(this.FinishTask), 1f);
				base.Button("测试阵容滑动", new Action(this.TestSlider), 1f);
			}
			UnityEngine.GUILayout.Label("", new UnityEngine.GUILayoutOption[0]);
			using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
			{
				// The toggle's result is written back on every call, so the flag lives on
				// TaskTestMan rather than on this page. It outlives the page and gates the section
				// below.
				Bean<TaskTestMan>.Instance.YanSongTaskTest = base.ToggleField("吴枫测试用", Bean<TaskTestMan>.Instance.YanSongTaskTest);
			}
			if (Bean<TaskTestMan>.Instance.YanSongTaskTest)
			{
				using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
				{
					UnityEngine.GUILayout.Label("     师门子任务ID", new UnityEngine.GUILayoutOption[]
					{
						UnityEngine.GUILayout.Width(120f)
					});
					// subCycleTaskId feeds only the add button in this row; the clear button
					// beside it ignores it.
					int.TryParse(UnityEngine.GUILayout.TextField(this.subCycleTaskId.ToString(), new UnityEngine.GUILayoutOption[]
					{
						UnityEngine.GUILayout.Width(100f)
					}), out this.subCycleTaskId);
					UnityEngine.GUILayout.Label("  ", new UnityEngine.GUILayoutOption[]
					{
						UnityEngine.GUILayout.Width(30f)
					});
					base.Button("师门子任务", new Action(this.AddSubCycleTask), 1f);
					base.Button("清！！！", new Action(this.ClearSubCycleTask), 1f);
				}
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    UnityEngine.GUILayout.Label("     ConfCycleTask ID", new UnityEngine.GUILayoutOption[]
                    {
                    UnityEngine.GUILayout.Width(150f)
                    });
                    // cycleTaskId and cycleTaskIndex are parsed independently. An invalid entry in
                    // either box resets only that field to 0.
                    int.TryParse(UnityEngine.GUILayout.TextField(this.cycleTaskId.ToString(), new UnityEngine.GUILayoutOption[]
                    {
                    UnityEngine.GUILayout.Width(100f)
                    }), out this.cycleTaskId);
                    UnityEngine.GUILayout.Label("  ", new UnityEngine.GUILayoutOption[]
                    {
                    UnityEngine.GUILayout.Width(10f)
                    });
                    UnityEngine.GUILayout.Label("Index", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(40f)
                    });
                    int.TryParse(UnityEngine.GUILayout.TextField(this.cycleTaskIndex.ToString(), new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(100f)
                    }), out this.cycleTaskIndex);
                    UnityEngine.GUILayout.Label("  ", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(10f)
                    });
                    base.Button("师门任务", new Action(this.AddCycleTask), 1f);
                    base.Button("清！！！", new Action(this.ClearCycleTask), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    UnityEngine.GUILayout.Label("TalkingNPC任务列表", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(200f)
                    });
                    // The remaining rows call TaskTestMan check methods that take no arguments
                    // from this page.
                    base.Button("查！！！", new Action(delegate ()
                    {
                        Bean<TaskTestMan>.Instance.TryCheckTalkingNPCRelatedTaskIdList();
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    UnityEngine.GUILayout.Label("Task表各种NPC", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(200f)
                    });
                    base.Button("查！！！", new Action(delegate ()
                    {
                        Bean<TaskTestMan>.Instance.TryCheckTasksRelatedNPCs();
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    UnityEngine.GUILayout.Label("统计Task的Trigger分类数量", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(200f)
                    });
                    base.Button("GO！！！", new Action(delegate ()
                    {
                        Bean<TaskTestMan>.Instance.TryCheckTasksTriggerTypeNum();
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    UnityEngine.GUILayout.Label("统计Task的ObjectConditionType分类数量", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(200f)
                    });
                    base.Button("GO！！！", new Action(delegate ()
                    {
                        Bean<TaskTestMan>.Instance.TryCheckTasksObjectConditionTypeNum();
                    }), 1f);
                }
                using (new UnityEngine.GUILayout.HorizontalScope(new UnityEngine.GUILayoutOption[0]))
                {
                    UnityEngine.GUILayout.Label("检查成就的ObjectConditionType", new UnityEngine.GUILayoutOption[]
                    {
                        UnityEngine.GUILayout.Width(200f)
                    });
                    base.Button("GO！！！", new Action(delegate ()
                    {
                        Bean<TaskTestMan>.Instance.TryCheckAchievementObjectConditionType();
                    }), 1f);
                }
            }
		}
		/// <summary>
		/// Static so the button can bind it directly; passing true is what makes this the forbid
		/// side of ConsoleForbidOrOpenAllTutorials.
		/// </summary>
		public static void ForbidNoviceTutorials()
		{
			Bean<TutorialMan>.Instance.ConsoleForbidOrOpenAllTutorials(true);
		}
		/// <summary>
		/// Passing true selects forbidding; the "open" button in OnGUI passes false to the same
		/// method.
		/// </summary>
		public static void ForbidBattleToturials()
		{
			Bean<TutorialMan>.Instance.ConsoleForbidOrOpenFightTutorials(true);
		}
		public void ShowInputTimeStr()
		{
			// Formats the stored long with TimeMan and shows it as a system message. If the box
			// last failed to parse, the value formatted here is 0.
			UIUtils.ShowSystemNormalMessage(Bean<TimeMan>.Instance.DateTimeToString(this.inputTime), null);
		}
		public static void ShowTaskID()
		{
			// Flips the flag rather than setting it, so each press alternates between showing and
			// hiding. The broadcast that follows tells listeners to refresh with the new value.
			Bean<TaskMan>.Instance.EveryWhereShowTaskId = !Bean<TaskMan>.Instance.EveryWhereShowTaskId;
			Bean<TaskMan>.Instance.BroadCastChangeEvent();
		}
		public static void ShowTask()
		{
			// Opens the task screen through UIMan's navigation with an empty command for CmdTask
			// and default values for the rest.
			Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTask), null, false, default(UnityEngine.Vector3), false);
		}
		public static void ClearFinishedTasks()
		{
			// Each task action builds a new TaskDebugCommand, queues exactly one operation and
			// commits it at once through SyncCommit, so nothing queued is carried over between
			// clicks.
			TaskDebugCommand cmd = new TaskDebugCommand();
			cmd.QueueClearFinishedTasks();
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}
		public static void ClearAllTasks()
		{
			// Uses the same one-command pattern as above, but with the clear-all operation in
			// place of the clear-finished one.
			TaskDebugCommand cmd = new TaskDebugCommand();
			cmd.QueueClearAllTasks();
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}
		public void AddTask()
		{
			TaskDebugCommand cmd = new TaskDebugCommand();
			// Sends whatever taskId holds at click time; a failed parse makes that 0.
			cmd.QueueAddTask(this.taskId);
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}
		public void RemoveTask()
		{
			TaskDebugCommand cmd = new TaskDebugCommand();
			// Deletes by the same shared taskId as the add and finish buttons, so check the box
			// before pressing.
			cmd.QueueDeleteTask(this.taskId);
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}
		public void FinishTask()
		{
			TaskDebugCommand cmd = new TaskDebugCommand();
			// Queues a finish request for taskId and commits it in the same way as add and delete.
			cmd.QueueFinishTask(this.taskId);
			Bean<NetworkMan>.Instance.SyncCommit(cmd);
		}
		public void TestSlider()
		{
			// Reuses the taskId input as TroopSwitchParam on TutorialMan; no task command is sent.
			Bean<TutorialMan>.Instance.TroopSwitchParam = this.taskId;
		}
		public void AddSubCycleTask()
		{
			// Hands subCycleTaskId to TaskTestMan's reset method; whatever that method does with
			// the value is left to TaskTestMan.
			Bean<TaskTestMan>.Instance.ConsoleResetSubCycleTaskId(this.subCycleTaskId);
		}
		public void ClearSubCycleTask()
		{
			Bean<TaskTestMan>.Instance.ConsoleClearSubCycleTaskId();
		}
		public void AddCycleTask()
		{
			// Passes both the ID and the index typed in the cycle-task row, with false as the
			// third argument.
			Bean<TaskTestMan>.Instance.ConsoleResetSubCycleTaskIdList(this.cycleTaskId, this.cycleTaskIndex, false);
		}
		public void ClearCycleTask()
		{
			Bean<TaskTestMan>.Instance.ConsoleClearSubCycleTaskIdList();
		}
		/// <summary>
		/// Backing values for the text boxes. They start at 0, so each box first shows "0", and
		/// every parse failure returns a box to 0.
		/// </summary>
		private int tutorialId = 0;
        private int subCycleTaskId = 0;
        private int cycleTaskId = 0;
        private int cycleTaskIndex = 0;
		private int taskId = 0;
		/// <summary>
		/// Stored as a long because DateTimeToString is given this field directly.
		/// </summary>
		private long inputTime = 0L;
	}
}
