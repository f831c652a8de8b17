/*
 * Drives a two-page task window. A toggle tab switches between daily tasks and achievements, a
 * left tab list picks a category, and a task list shows that category's tasks. The chosen category
 * id is kept in TaskMan.BackAchievementUITabId, which the tab items also read to draw their
 * selected flag; 0 means the tab list must be rebuilt, and -1 means there is no category. OnShow
 * and OnHide add and remove the TaskMan events and tab listeners in pairs, and change events and
 * clicks run through RefreshContent. GetButton and DoTutorialStep handle the same three aliases,
 * so a tutorial can point at a control and then press it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game {
public class GUIAchievement : GUIWindow {
	public UIToggleTab      uiToggleTab;
	public GameObject       dailyHeader;
	public GameObject       achievementHeader;
	public UIListView	    uiTaskList;
    public UIList uiTabList;

	/// <summary>
	/// Open command: curPage picks the page shown when the window opens, and tabId asks for a
	/// specific daily category; RefreshPageDaily clears tabId after reading it once.
	/// </summary>
	public class Cmd : CmdBase {
		public GUIAchievement.Page	curPage;
		public int	tabId;
		public Cmd() : base(CmdID.CmdAchievementMain) {
		}
	}

	public class CmdCommonCurrency : GUICommonCurrency.Cmd {
		public CmdCommonCurrency() : base(CmdID.CmdAchievementCurrency) {
		}
	}

	/// <summary>
	/// Callers null-check the result before they read it, since the window may have no command of
	/// this type.
	/// </summary>
	private Cmd Command {
		get {
			return GetCmd<Cmd>();
		}
	}

	/// <summary>
	/// Feeds task lists to the layout view. An item counts as finished only when it is a
	/// DataTaskItem with status TASK_HAS_FINISHED; any other object counts as unfinished.
	/// </summary>
	public class TaskDataProvider : UILayoutViewFinishableDataProvider {

        public TaskDataProvider(List<DataTaskItem> tasks)
            : base(tasks, UILayoutViewOption.None)
        {
		}

        protected override bool IsFinished(int index, object data)
        {
			if (data is DataTaskItem) {
				return (data as DataTaskItem).TaskStatus == TaskStatus.TASK_HAS_FINISHED;
			}
			return false;
		}
	}

	public enum Page {
		Daily,
		Achievement,
	}

	/// <summary>
	/// Toggle indices compared against SelectionIndex: Daily is 0 and Achievement is 1.
	/// </summary>
	private const int PageDaily = (int)Page.Daily;
	private const int PageAchievement = (int)Page.Achievement;

	private TaskMan taskMan;
	private GUIAchievementHeader uiAchievementHeader;
	private TabEventListener tabEventListener;
    private ListEventListener leftTabEventListener;

	/// <summary>
	/// The listeners are built once so that OnShow and OnHide add and remove the same instances.
	/// </summary>
	protected override void OnInit() {
		base.OnInit();
		taskMan = Bean<TaskMan>.Instance;
        uiAchievementHeader = achievementHeader.GetComponentEx<GUIAchievementHeader>(ErrorBehaviour.LogError);
        tabEventListener = new TabEventListener { onClickItem = OnClickTabItem };
        leftTabEventListener = new ListEventListener { onClickItem = OnClickLeftTabListItem };
	}

	protected override void OnShow() {
		base.OnShow();
		// Resetting to 0 makes the next page refresh rebuild the left tab list and choose a
		// category.
		taskMan.BackAchievementUITabId = 0;
		taskMan.OnAchievementChanged += OnAchievementChanged;
        taskMan.OnAchievementBoxAwardChanged += OnAchievementBoxAwardChanged;
		if (uiToggleTab != null) {
            uiToggleTab.AddEventListener(tabEventListener);
            // The page is selected after a half-second wait. A pending path-find request forces
            // the achievement page (index 1); otherwise Command.curPage decides, and daily is the
            // default when there is no command. The request flag is cleared once it has been
            // applied.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.5f, () =>
            {
                uiToggleTab.SelectionIndex = !taskMan.NeedShowPathFindAchievementPage ? (Command != null && Command.curPage == Page.Achievement ? 1 : 0) : 1;
                taskMan.NeedShowPathFindAchievementPage = false;
            });
		}
		uiTaskList.ScrollTo(0);
        if (uiTabList != null)
            uiTabList.AddEventListener(leftTabEventListener);
	}

	/// <summary>
	/// Mirrors OnShow: removes every listener and event handler that OnShow added and hides the
	/// achievement header.
	/// </summary>
	protected override void OnHide() {
        if (uiTabList != null)
            uiTabList.RemoveEventListener(leftTabEventListener);
		uiAchievementHeader.SetActiveEx(false);
		taskMan.OnAchievementChanged -= OnAchievementChanged;
        taskMan.OnAchievementBoxAwardChanged -= OnAchievementBoxAwardChanged;
		if (uiToggleTab != null) {
            uiToggleTab.RemoveEventListener(tabEventListener);
		}
	}
	
	protected override void OnRefresh() {
        RefreshContent();
        Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageAchievementShow");
	}

    /// <summary>
    /// forceRefreshTabList rebuilds the achievement tab list even when a category is already
    /// selected, and stopAnimation is passed through to the task list. Without a toggle tab neither
    /// page refreshes, but the indicator counts are always updated.
    /// </summary>
    private void RefreshContent(bool forceRefreshTabList = false, bool stopAnimation = true)
    {
        if (uiToggleTab != null) {
            if (uiToggleTab.SelectionIndex == PageDaily)
                 RefreshPageDaily(stopAnimation);
            else if (uiToggleTab.SelectionIndex == PageAchievement)
                RefreshPageAchievement(forceRefreshTabList, stopAnimation);
        }
        OnIndicatorsChanged();
    }

	/// <summary>
	/// A progress change keeps the current category and lets list animations play.
	/// </summary>
	private void OnAchievementChanged() {
        RefreshContent(false, false);
	}

    /// <summary>
    /// A box award change rebuilds the achievement tab list and stops animations.
    /// </summary>
    private void OnAchievementBoxAwardChanged()
    {
        RefreshContent(true, true);
    }

    public void OnIndicatorsChanged()
    {
        if(uiToggleTab != null) {
            uiToggleTab.SetIndicatorNum(PageDaily, taskMan.NumOfDailyNewIndictor()); 
            uiToggleTab.SetIndicatorNum(PageAchievement, taskMan.NumOfAchievementNewIndicator()); 
        }
    }

	/// <summary>
	/// With no category chosen (id 0), this picks one. A Command.tabId that exists in
	/// ConfDailyTaskTab wins, but the wedding tab needs the player to be married; otherwise the
	/// first config row is used. Example: tabId 5 with a config row gives id 5, while the wedding
	/// tab for an unmarried player falls through to the first row. If nothing fits, the id becomes
	/// -1 and the tab list is cleared. With a category already chosen, only the visible tab items
	/// are redrawn.
	/// </summary>
	private void RefreshPageDaily(bool stopAnimation = true) {
		dailyHeader.SetActiveEx(true);
		achievementHeader.SetActiveEx(false);
        if (taskMan.BackAchievementUITabId == 0) {
            bool useCommand = false;

            // The pack is disposed at the end of the block, so its contents are copied with ToList
            // before they are handed to ListProvider.
            using (var category = taskMan.GetDailyTabPack()) {
                if (Command != null && Command.tabId > 0) {
                    var conf = Config.Get<ConfDailyTaskTab>(Command.tabId);
                    if (conf != null) {
						if (conf.id == Config.weddingconst.inamorato_daily_task_tab) {
							if (WeddingTool.IsMarried()) {
								useCommand = true;
								taskMan.BackAchievementUITabId = Command.tabId;
								uiTabList.SetData(new ListProvider(category.ToList()));
							}
						}
						else {
							useCommand = true;
							taskMan.BackAchievementUITabId = Command.tabId;
							uiTabList.SetData(new ListProvider(category.ToList()));
						}
                    }
                    // tabId is consumed whether or not it was usable, so later refreshes use
                    // normal selection.
                    Command.tabId = 0;
                }


				if (!useCommand) {
					// First() takes the first row the dictionary enumerates; with no rows it
					// throws instead of returning null.
					var conf = Config.ReadFullDict<ConfDailyTaskTab>().Values.First ();
					if (conf != null) {
						useCommand = true;
						taskMan.BackAchievementUITabId = conf.id;
						uiTabList.SetData(new ListProvider(category.ToList()));
					}
				}
            }

            if (!useCommand) {
                taskMan.BackAchievementUITabId = -1;
                uiTabList.SetData(null);
            }
        } else {
			if (uiTabList != null) {
				uiTabList.UpdateCurrentItems ();
			}
		}

		if (uiTaskList != null) {
			// Loads tasks for the current id, including -1 when no category exists.
			using (var dailies = taskMan.GetDailyTaskPack(taskMan.BackAchievementUITabId)) {
				uiTaskList.SetData(new TaskDataProvider(dailies.ToList()), true, stopAnimation);
			}
		}
	}

	/// <summary>
	/// Rebuilding the tab list here, whether the id is 0 or forceRefreshTabList is set, always
	/// selects the first achievement tab and replaces any earlier choice. An empty pack sets the id
	/// to -1 and clears the list.
	/// </summary>
	private void RefreshPageAchievement(bool forceRefreshTabList = false, bool stopAnimation = true) {
		dailyHeader.SetActiveEx(false);
		achievementHeader.SetActiveEx(true);
        if (taskMan.BackAchievementUITabId == 0 | forceRefreshTabList) {
            using (var category = taskMan.GetAchievementTabPack()) {
                var first = category.FirstOrDefault();
                if (first != null) {
                    taskMan.BackAchievementUITabId = first.tabConf.id;
                    uiTabList.SetData(new ListProvider(category.ToList()));
                } else {
                    taskMan.BackAchievementUITabId = -1;
                    uiTabList.SetData(null);
                }
            }
        } else {
			if (uiTabList != null) {
				uiTabList.UpdateCurrentItems ();
			}
		}

		if (uiTaskList != null) {
			using (var achievements = taskMan.GetAchievementTaskPack(taskMan.BackAchievementUITabId)) {
				uiTaskList.SetData(new TaskDataProvider(achievements.ToList()), true, stopAnimation);
			}
		}
	}

	/// <summary>
	/// Stores the chosen page in the command and resets the category to 0 so the new page picks its
	/// own. It then scrolls to the top and refreshes.
	/// </summary>
	private void OnClickTabItem(TabEvent evt) {
        if (uiToggleTab != null && Command != null)
        {
            Command.curPage = uiToggleTab.SelectionIndex == PageDaily ? Page.Daily :  Page.Achievement;
        }
        taskMan.BackAchievementUITabId = 0;
		uiTaskList.ScrollTo(0);
		OnRefresh();
	}

    /// <summary>
    /// A left tab carries either a ConfDailyTaskTab or a DataAchievementTabItem. Clicking the tab
    /// that is already selected does nothing; otherwise the id is stored before OnRefresh so the
    /// tab items redraw their selected flag.
    /// </summary>
    private void OnClickLeftTabListItem(ListEvent evt) 
    {
        if (evt.ObjectParam is ConfDailyTaskTab)
        {
            var conf = evt.ObjectParam as ConfDailyTaskTab;
            if (conf.id == taskMan.BackAchievementUITabId)
                return;
            taskMan.BackAchievementUITabId = conf.id;
            OnRefresh();
        }
        else if (evt.ObjectParam is DataAchievementTabItem)
        {
            var item = evt.ObjectParam as DataAchievementTabItem;
            if (item.tabConf.id == taskMan.BackAchievementUITabId)
                return;
            taskMan.BackAchievementUITabId = item.tabConf.id;
            OnRefresh();
        }
    }

	/// <summary>
	/// Maps a tutorial alias to the control it highlights: the second toggle, the first left tab
	/// with a positive indicator count, or the award button of the first task whose award can be
	/// collected. Returns null when nothing matches.
	/// </summary>
	public override GameObject GetButton(string buttonAlias, int param) {
		if (buttonAlias == "ClickAchievementTab") {
            if (uiToggleTab != null)
            {
                var items = uiToggleTab.GetToggles();
                if (items != null && items.Length > 1)
                {
                    return items[1] != null ? items[1].gameObject : null;
                }
            }
		} else if (buttonAlias == "ClickLeftTypeTab") {
            var data = uiTabList.GetData() as ListProvider;
            if (data != null)
            {
                for (int i = 0, count = data.Count; i < count; ++i) {
                    var dataTab = data[i] as DataAchievementTabItem;
                    if (dataTab != null && dataTab.indicatorNum > 0)
                    {
                        // If no item is found for this tab, the search moves on to the next tab.
                        var item = uiTabList.ItemAt(i) as GUIAchievementTabItem;
						if (item != null) {
							return item.gameObject;
						}
                    }
                }
            }
        } else if (buttonAlias == "ClickFirstGetBtn") {
			var data = uiTaskList.GetData() as TaskDataProvider;
			if (data != null) {
				for (int i = 0, count = data.Count; i < count; ++i) {
					var task = data[i] as DataTaskItem;
					if (task != null && task.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT) {
                        var item = uiTaskList.GetItemAtIndex(i) as GUIAchievementListItem;
                        if (item != null)
                            return item.btnGetAward != null ? item.btnGetAward.gameObject : null;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the action that GetButton points at for the same alias, so the two searches must
	/// stay in step. The achievement case refreshes the page directly, skipping RefreshContent, so
	/// indicator counts are not updated, and because the category id is not reset, the tab list is
	/// rebuilt only if the id is already 0.
	/// </summary>
	public override void DoTutorialStep(string buttonAlias, int param) {
		if (buttonAlias == "ClickAchievementTab") {
			uiToggleTab.SelectionIndex = PageAchievement;
			RefreshPageAchievement();
        } else if (buttonAlias == "ClickLeftTypeTab") {
            var data = uiTabList.GetData() as ListProvider;
            if (data != null)
            {
                for (int i = 0, count = data.Count; i < count; ++i) {
                    var dataTab = data[i] as DataAchievementTabItem;
                    if (dataTab != null && dataTab.indicatorNum > 0)
                    {
                        taskMan.BackAchievementUITabId = dataTab.tabConf.id;
                        OnRefresh();
                        break;
                    }
                }
            }
        } else if (buttonAlias == "ClickFirstGetBtn") {
			var data = uiTaskList.GetData() as TaskDataProvider;
			if (data != null) {
				for (int i = 0, count = data.Count; i < count; ++i) {
					var task = data[i] as DataTaskItem;
					if (task != null && task.AwardType == TaskAwardStatus.TASK_AWARD_CAN_GOT){
                        var item = uiTaskList.GetItemAtIndex(i) as GUIAchievementListItem;
                        if (item != null) {
                            // Only the first claimable task that has a list item is committed;
                            // break stops after it.
                            item.OnBtnGotAward();
                            break;
                        }
					}
				}
			}
		}
	}


}

}
