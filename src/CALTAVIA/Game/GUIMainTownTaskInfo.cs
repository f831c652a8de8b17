/*
 * Runs the main-town task bar. It fills a list view with the task manager's current task pack,
 * lets the player fold or unfold the bar, and finds list entries for tutorials. OnShow reads the
 * fold state from local settings, copies it into TaskMan.mainTownTaskBarFold, and OnHide writes it
 * back. OnTasksChanged only raises a flag; Update acts on it later, either refreshing in place or
 * chaining a slide-out and a slide-in animation whose listener reloads the content. The shared
 * TaskMan.IsMainTownTaskBarAnimating flag holds off fold clicks, pending refreshes and item clicks
 * while an animation runs.
 */
using System.Linq;
using CALTAVIA.Unity;
using CALTAVIA.Game;
using Client.Character;

namespace CALTAVIA.Game
{
	public class GUIMainTownTaskInfo : CALTAVIA.Unity.GUIView
	{
		public UnityEngine.Collider btnFold;
		public UnityEngine.GameObject arrowFold;
		public UnityEngine.GameObject arrowUnfold;
		public UIListView taskList;
		public UnityEngine.GameObject listDownFlag;

		/// <summary>
		/// Guards Start so that OnShow, Update and RefreshContent can each call it to make sure
		/// taskMan is set and the fold button is hooked up exactly once, whichever of them runs
		/// first.
		/// </summary>
		private bool started = false;
		/// <summary>
		/// True while the list is collapsed; in that state Update defers pending refreshes and
		/// GetTaskInfoItemPos reports no position.
		/// </summary>
		private bool fold = false;
		/// <summary>
		/// Set by OnTasksChanged; cleared by RefreshContent or when Update starts the slide
		/// animation.
		/// </summary>
		private bool taskNeedToRefresh = false;
		/// <summary>
		/// Kept so RefreshPosition can restore the down flag after unfolding; true when the last
		/// refresh saw more than two tasks.
		/// </summary>
		private bool listArrowVisible = false;
		/// <summary>
		/// TimeMan.Now reading taken when the last slide-in finished; Update compares the current
		/// time against it.
		/// </summary>
		private long lastAnimFinishTime = 0L;
		/// <summary>
		/// Config id of the first task from the last refresh, or 0 if the list was empty; GetButton
		/// uses it for the first-task tutorial target.
		/// </summary>
		private int firstBarTaskId = 0;
		
		private TaskMan taskMan;
		private GUIMainTown mainTown;
		
		// 因为UNITY的多播事件函数是从最后一个注册的开始的，
		// 而我们希望是先刷新列表，再移入动画，所以必须把两个回调完整function串成一个复合的动画才行。
		// 而移出和移入动画是可以重用的，所以接着做好移入动画之后再另作一个复合体接上回调。
		private AnimationEventListener refreshListener;

		private void Start()
		{
			if (started) return;
			started = true;
			
			taskMan = Bean<TaskMan>.Instance;
			
			this.btnFold.OnClick(OnClickBtnFold);
		}

		/// <summary>
		/// Loads the saved fold state before refreshing so RefreshPosition shows the matching
		/// arrows, and clears the animating flag so a flag left set by an interrupted animation
		/// does not block the bar.
		/// </summary>
		public void OnShow()
		{
			Start();
			if(Bean<SettingsMan>.Instance == null) LogMan.Error("instance");
			if(Bean<SettingsMan>.Instance.dataSaveLocal == null) LogMan.Error("datasave");
			fold = Bean<SettingsMan>.Instance.dataSaveLocal.fold;
			taskMan.mainTownTaskBarFold = fold;
			Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating = false;
			// mainTown may be null here; PlayFoldAnimation then applies the layout without
			// animation.
			this.mainTown = Bean<UIMan>.Instance.GetWindow<GUIMainTown>(WindowID.WinMainTown);
			RefreshContent();
			RefreshPosition();
		}

		public void OnHide()
		{
			// 必须立即存，因为可能紧接着下一个OnShow
			SaveFoldVariable();
		}

		/// <summary>
		/// Writes and saves only when the value differs, so hiding without a fold change causes no
		/// save.
		/// </summary>
		private void SaveFoldVariable()
		{
			if (Bean<SettingsMan>.Instance.dataSaveLocal != null
			    && Bean<SettingsMan>.Instance.dataSaveLocal.fold != this.fold)
			{
				Bean<SettingsMan>.Instance.dataSaveLocal.fold = this.fold;
				Bean<SettingsMan>.Instance.SaveLocal();
			}
		}

		/// <summary>
		/// Applies the fold state to the list, both arrows and the down flag at once, with no
		/// animation.
		/// </summary>
		private void RefreshPosition()
		{
			this.taskList.LayoutView.SetActiveEx(!this.fold);
			this.arrowFold.SetActiveEx(!this.fold);
			this.arrowUnfold.SetActiveEx(fold);
			this.listDownFlag.SetActiveEx(this.listArrowVisible && !this.fold);
		}

		public void OnTasksChanged()
		{
			this.taskNeedToRefresh = true;
		}

		/// <summary>
		/// The refresh waits until nothing is animating, the bar is unfolded and no NPC task
		/// dialogue is running; until then the flag stays set and the check repeats on later
		/// frames.
		/// </summary>
		private void Update()
		{
			if (this.taskNeedToRefresh
			    && !Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating
			    && !fold
			    && !Singleton<DialogueMan>.Instance.IsInteractingTaskWithNPC()
			    )
			{
				Start();
				
				// If the previous slide finished less than 1 TimeMan unit ago (for example Now
				// 1000 and lastAnimFinishTime 1000), the list is refreshed in place instead of
				// sliding again.
				if (Bean<TimeMan>.Instance.Now - this.lastAnimFinishTime < 1)
				{
					RefreshContent();
				}
				else
				{
					// Set before the animations are queued so that neither a second refresh nor a
					// fold click starts while they run; onFinish clears it.
					Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating = true;
					this.taskNeedToRefresh = false;
					if (this.refreshListener == null)
					{
						// Created once and reused. It is attached only to the slide-in, so the
						// content changes as the list starts moving back in, and it is loaded
						// again on finish so tasks changed during the animation are picked up.
						this.refreshListener = new AnimationEventListener
						{
							onStart = delegate(AnimationEvent evt)
							{
								RefreshContent();
							},
							onFinish = delegate(AnimationEvent evt)
							{
								this.lastAnimFinishTime = Bean<TimeMan>.Instance.Now;
								RefreshContent();
								Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating = false;
							},
						};
					}

					var hide = new MoveOffScreenAnimation(
						this.taskList.LayoutView.cachedGameObject,
						PredefinedDirection.ToLeft,
						moveIn: false,
						duration: 0.18f,
						delay: 0.0f,
						curve: Curve.Linear
					);
					hide.SetResetToOriginalAfterAnim(true);
					var show = new MoveOffScreenAnimation(
						this.taskList.LayoutView.cachedGameObject,
						PredefinedDirection.ToRight,
						moveIn: true,
						duration: 0.18f,
						delay: 0.0f,
						curve: Curve.Linear
					);
					show.AddAnimationListener(refreshListener);
					// Chaining show after hide lets both animations be queued together below.
					show.SetPrevAnimation(hide);
					
					UIAnimationMan.Instance.AddAnim(hide);
					UIAnimationMan.Instance.AddAnim(show);	
				}
			}
		}

		/// <summary>
		/// Rebuilds the list from a fresh task pack, copied with ToList before the using block
		/// disposes it. With three tasks, for example, the down flag is shown and firstBarTaskId
		/// becomes the first task's config id.
		/// </summary>
		private void RefreshContent()
		{
			Start();

			if (taskNeedToRefresh) taskNeedToRefresh = false;

			firstBarTaskId = 0;
			
			if(this.taskList != null)
			{
				using (var taskPack = taskMan.GetTaskPack())
				{
					this.taskList.SetData(new UILayoutViewDataProvider(taskPack.ToList(), UILayoutViewOption.None),
						refreshView: true);
					this.listDownFlag.SetActiveEx(this.listArrowVisible = taskPack.Count > 2);
					
					if (taskPack.Count > 0 && taskPack[0] != null) firstBarTaskId = taskPack[0].taskConf.id;
				}
			}
		}

		/// <summary>
		/// Plays the named animation on the main-town window; when it finishes, the fold layout is
		/// applied and the animating flag is cleared. Without the window, both happen at once.
		/// </summary>
		private void PlayFoldAnimation(string name)
		{
			if (this.mainTown != null)
			{
				this.mainTown.PlayUIAnimation(AnimationPlayCondition.BackToSelf, name, new AnimationEventListener
					{
						onFinish = delegate(AnimationEvent evt)
						{
							RefreshPosition();
							Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating = false;
						}
					});
			}
			else // 等下次OnInit刷新时再播动画
			{
				RefreshPosition();
				Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating = false;
			}
		}

		/// <summary>
		/// Ignored while animating; the flag set here is cleared by PlayFoldAnimation.
		/// </summary>
		public void OnClickBtnFold()
		{
			if (Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating) return;
			Bean<TaskMan>.Instance.IsMainTownTaskBarAnimating = true;
			
			this.fold = !fold;
			taskMan.mainTownTaskBarFold = fold;
			
			this.PlayFoldAnimation(fold ? "task_hide" : "task_show");
		}

		void OnBtnTask()
		{
			TaskUITool.OpenTaskPage();
		}

		/// <summary>
		/// Starts path finding on every visible list item whose task id matches; the loop does not
		/// stop at the first match. If nothing starts (no data, no match, or the item is not a
		/// GUIMainTownTaskInfoItem), the current tutorial is dropped.
		/// </summary>
		public void TutorialClickTaskItemGo(int taskId, bool needLockUI = true)
		{
			Bean<UIPathFindingMan>.Instance.ClearAutoFindTarget();
			
			var holder = this.taskList.LayoutView.GetData();
			var needToStop = true;
			if (holder != null)
			{
				for (var i = 0; i < holder.Count; ++i)
				{
					var showItem = holder[i] as DataShowTaskItem;
					if (showItem != null && showItem.taskConf.id == taskId)
					{
						var itemHolder = this.taskList.LayoutView.GetItemByItemIndex(i);
						if (itemHolder != null && itemHolder.layoutViewItem is GUIMainTownTaskInfoItem)
						{
							needToStop = false;
							(itemHolder.layoutViewItem as GUIMainTownTaskInfoItem).GoTaskPathFind(needLockUI);
						}
					}
				}
			}

			if (needToStop)
			{
				Bean<TutorialMan>.Instance.ConsoleDropNowTutorial(false);
			}
		}
		
		/// <summary>
		/// Uses only the item at index 0, and only when TaskMan counts at least one normal task
		/// with an awardable indicator; otherwise the tutorial is dropped.
		/// </summary>
		public void TutorialClickBarFirstTaskItemGo()
		{
			var needToStop = true;
			
			Bean<UIPathFindingMan>.Instance.ClearAutoFindTarget();
			
			// 只有能领奖的最顶上的任务才需要教程
			if (Bean<TaskMan>.Instance.NumOfNormalCanGetAwardNewIndicator() > 0)
			{
				var itemHolder = this.taskList.LayoutView.GetItemByItemIndex(0);
				if (itemHolder != null && itemHolder.layoutViewItem is GUIMainTownTaskInfoItem)
				{
					needToStop = false;
					(itemHolder.layoutViewItem as GUIMainTownTaskInfoItem).GoTaskPathFind();
				}
			}

			if (needToStop)
			{
				Bean<TutorialMan>.Instance.ConsoleDropNowTutorial(false);
			}
		}

		/// <summary>
		/// Maps a tutorial alias to a game object: a task item by the id in param, the fold button,
		/// or the top item when its task is accepted and awardable. An unknown alias or no match
		/// returns null.
		/// </summary>
		public UnityEngine.GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickPageMainTownTaskBar")
			{
				var holder = this.taskList.LayoutView.GetData();
				if (holder != null)
				{
					for (var i = 0; i < holder.Count; ++i)
					{
						var showItem = holder[i] as DataShowTaskItem;
						if (showItem != null && showItem.taskConf.id == param)
						{
							var itemHolder = this.taskList.LayoutView.GetItemByItemIndex(i);
							if (itemHolder != null && itemHolder.item != null)
							{
								return itemHolder.item.cachedGameObject;
							}
						}
					}
				}
			}
			else if (buttonAlias == "ClickPageMainTownTaskBarUnFold")
			{
				if (this.btnFold != null) return this.btnFold.gameObject;
			}
			else if (buttonAlias == "ClickTaskBarFirstFinishCanGetAward")
			{
				if (this.firstBarTaskId > 0)
				{
					if (taskMan.IsTaskAcceptedAndCanGotAward(firstBarTaskId))
					{
						var itemHolder = this.taskList.LayoutView.GetItemByItemIndex(0);
						if (itemHolder != null && itemHolder.item != null)
						{
							// Passes the top task's id to TutorialMan and sets its check flag
							// before returning the item.
							Bean<TutorialMan>.Instance.CheckUnusedRelatedTaskId = firstBarTaskId;
							Bean<TutorialMan>.Instance.NeedCheckUnforcedTaskTutorialUnused = true;
							return itemHolder.item.cachedGameObject;
						}
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Returns the matching item's icon position. When the bar is unfolded but no item matches,
		/// it falls back to the list's own position and still returns true; it returns false with
		/// zero only when taskList is missing or the bar is folded.
		/// </summary>
		public bool GetTaskInfoItemPos(int taskId, out UnityEngine.Vector3 pos)
		{
			if (this.taskList != null)
			{
				if (!this.fold)
				{
					if (this.taskList.LayoutView != null)
					{
						var holder = this.taskList.LayoutView.GetData();
						if (holder != null)
						{
							for (var i = 0; i < holder.Count; ++i)
							{
								if (holder[i] is DataShowTaskItem)
								{
									var showItem = holder[i] as  DataShowTaskItem;
									if (showItem != null && showItem.taskConf.id == taskId)
									{
										var itemHolder = this.taskList.LayoutView.GetItemByItemIndex(i);
										if (itemHolder != null && itemHolder.layoutViewItem is GUIMainTownTaskInfoItem)
										{
											return (itemHolder.layoutViewItem as GUIMainTownTaskInfoItem).GetTaskIconPos(out pos);
										}
									}
								}	
							}
						}
					}
					
					// 兜底
					pos = this.taskList.transform.position;
					return true;
				}
			}
			
			pos = UnityEngine.Vector3.zero;
			return false;
		}
	}
}
