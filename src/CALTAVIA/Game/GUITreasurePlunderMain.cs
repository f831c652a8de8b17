/*
 * Drives the treasure plunder main window. It lists treasures whose fragments can be plundered,
 * keeps one selected as the shared DataRun.plunders.TargetTreasure, and shows that treasure's
 * fragment slots and counts. OnShow subscribes to compose, quick-compose, fragment-plundered and
 * item-used events from the managers, and OnHide removes them, so those events reach this window
 * only while it is shown. The events, closing child windows and OnRefresh all lead to RefreshList,
 * which rebuilds the list, re-selects the target and redraws the fragments. Compose, compose-all
 * and quick-plunder buttons commit requests to TreasurePlunderMan, and GetButton and
 * DoTutorialStep expose the same controls to tutorials.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using System;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUITreasurePlunderMain : GUIWindow
	{
		public UIList treasureList;
		public UITransformStatus fragmentStatus;
		public UITransformStatus buttonStatus;
		public Collider composeBtn;
		public Collider quickPlunderBtn;
		public Collider composeAllBtn;
		public GUITreasureFragmentItem[] fragments;
		public UIUnifiedIcon treasure;
		public Collider recordBtn;
		public UIListToggleData toggleData;
		public UINewIndicator recordIndicator;
		public Animator animator;
		public GameObject[] composeFx;
		public GUIItemRecommendView itemRecommend;

		/// <summary>
		/// Plunder run data taken from DataRun in OnInit. It is the same object that other code
		/// here reaches as Singleton&lt;DataRun&gt;.Instance.plunders.
		/// </summary>
		private DataTreasurePlunderRun cachedData;
		private ListProvider cachedListProvider;
		/// <summary>
		/// Built in InitUIEvent, then attached to treasureList in OnShow and detached in OnHide, so
		/// OnInit has to run before the first show.
		/// </summary>
		private ListEventListener listEventListener;

		/// <summary>
		/// Command that sets up the common currency bar for this window with the default stamina
		/// layout.
		/// </summary>
		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdTreasurePlunderCommonCurrency)
			{
				info = GUICommonCurrency.LayoutDefaultStamina;
			}
		}

		protected override void OnInit()
		{
			base.OnInit();
			cachedData = Singleton<DataRun>.Instance.plunders;
			cachedListProvider = new ListProvider();
			InitUIEvent();
		}

		protected override void OnShow()
		{
			base.OnShow();
			// Restores the list's toggle selection to the treasure chosen earlier, so the
			// highlighted row matches the target before the list is rebuilt.
			if (Singleton<DataRun>.Instance.plunders.TargetTreasure != null)
			{
				toggleData.data = Singleton<DataRun>.Instance.plunders.TargetTreasure.id;
			}
			this.treasureList.AddEventListener(this.listEventListener);
			// Delegate.Combine appends each handler. The matching Delegate.Remove in OnHide works
			// with a new delegate instance because delegates compare equal on target and method.
			Bean<TreasurePlunderMan>.Instance.OnTreasureComposeSuccess = (FFAction)Delegate.Combine(Bean<TreasurePlunderMan>.Instance.OnTreasureComposeSuccess, new FFAction(OnTreasureComposeSuccess));
			Bean<TreasurePlunderMan>.Instance.OnTreasureQuickComposeSuccess = (FFAction<List<ConfBonus>>)Delegate.Combine(Bean<TreasurePlunderMan>.Instance.OnTreasureQuickComposeSuccess, new FFAction<List<ConfBonus>>(OnTreasureQuickComposeSuccess));
			Bean<TreasurePlunderMan>.Instance.OnFragmentBePlundered = (FFAction)Delegate.Combine(Bean<TreasurePlunderMan>.Instance.OnFragmentBePlundered, new FFAction(OnFragmentBePlundered));
			Bean<ItemMan>.Instance.OnItemUsed = (FFAction)Delegate.Combine(Bean<ItemMan>.Instance.OnItemUsed, new FFAction(OnItemUsed));
			Bean<TreasurePlunderMan>.Instance.CommitPlunderRecords();
		}

		protected override void OnHide()
		{
			this.treasureList.RemoveEventListener(this.listEventListener);
			Bean<TreasurePlunderMan>.Instance.OnTreasureComposeSuccess = (FFAction)Delegate.Remove(Bean<TreasurePlunderMan>.Instance.OnTreasureComposeSuccess, new FFAction(OnTreasureComposeSuccess));
			Bean<TreasurePlunderMan>.Instance.OnTreasureQuickComposeSuccess = (FFAction<List<ConfBonus>>)Delegate.Remove(Bean<TreasurePlunderMan>.Instance.OnTreasureQuickComposeSuccess, new FFAction<List<ConfBonus>>(OnTreasureQuickComposeSuccess));
			Bean<TreasurePlunderMan>.Instance.OnFragmentBePlundered = (FFAction)Delegate.Remove(Bean<TreasurePlunderMan>.Instance.OnFragmentBePlundered, new FFAction(OnFragmentBePlundered));
			Bean<ItemMan>.Instance.OnItemUsed = (FFAction)Delegate.Remove(Bean<ItemMan>.Instance.OnItemUsed, new FFAction(OnItemUsed));
			// With the target cleared, the next show starts from the first plunderable treasure
			// unless something sets a target before OnShow.
			Singleton<DataRun>.Instance.plunders.TargetTreasure = null;
			base.OnHide();
		}

		void OnItemUsed()
		{
			itemRecommend.RefreshView();
			this.RefreshList();
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			itemRecommend.RefreshView();
			this.CheckPlunderRecord();
			this.RefreshList();
			// If any treasure can be composed and the compose tutorial isn't finished, that
			// tutorial is forced. Otherwise, after 0.1 seconds, the plunder UI-event tutorial is
			// tried, falling back to any tutorial step that waits on this page being shown.
			if (Bean<TreasurePlunderMan>.Instance.HasCanbeComposedTreasure())
			{
				if (!Bean<TutorialMan>.Instance.IsTutorialFinished(Config.tutorialconst.treasure_plunder_compose_tutorial_id))
				{
					Bean<TutorialMan>.Instance.CheckAndForceSpecialTriggerTutorial(Config.tutorialconst.treasure_plunder_compose_tutorial_id, 0);
				}
			}
			else
			{
				Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
				{
					if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TREASUREPLUNDER))
						Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTreasurePlunderMainShow");
				});
			}
		}

		private void InitUIEvent()
		{
			listEventListener = new ListEventListener
			{
				onClickItem = OnClickListItem
			};
			UIEventUtils.OnClick(composeBtn.gameObject, OnClickCompose);
			UIEventUtils.OnClick(composeAllBtn.gameObject, OnClickComposeAll);
			UIEventUtils.OnClick(quickPlunderBtn.gameObject, OnClickQuickPlunder);
			UIEventUtils.OnClick(recordBtn.gameObject, OnClickRecord);
		}

		/// <summary>
		/// Opens the plunder record window and updates the new-record indicator when that window
		/// finishes.
		/// </summary>
		void OnClickRecord()
		{
			Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdTreasurePlunderRecord), new UINodeEventListener
			{
				onNodeFinish = (UINodeEvent e) =>{
					CheckPlunderRecord();
				}
			});
		}

		void RefreshBtns()
		{
			// Status "2" is chosen when more than one treasure can be composed, and "1" otherwise,
			// including zero. For example, two composable treasures select "2".
			using (var pList = Bean<TreasurePlunderMan>.Instance.GetAllCanComposeTreasure())
			{
				if (pList.Count > 1)
				{
					buttonStatus.SetStatus("2");
				}
				else
				{
					buttonStatus.SetStatus("1");
				}
			}
		}

		/// <summary>
		/// Refreshes the buttons and fetches the plunderable treasures, returning with a warning
		/// and leaving the old view if there are none. It then drops a target that is no longer
		/// listed, defaults to the first entry, pushes the data to the list, checks the target's
		/// row and redraws the fragments.
		/// </summary>
		void RefreshList()
		{
			RefreshBtns();

			List<ConfItemTreasure> list = cachedData.GetTreasuresCanBePlundered(true);
			if (list == null || list.Count == 0)
			{
				LogMan.Warning("GetTreasuresCanBePlundered is null");
				return;
			}

			if (Singleton<DataRun>.Instance.plunders.TargetTreasure != null && !list.Contains(Singleton<DataRun>.Instance.plunders.TargetTreasure))
			{
				Singleton<DataRun>.Instance.plunders.TargetTreasure = null;
			}

			if (Singleton<DataRun>.Instance.plunders.TargetTreasure == null)
			{
				Singleton<DataRun>.Instance.plunders.TargetTreasure = list[0];
			}

			cachedListProvider.Set(list);
			treasureList.SetData(cachedListProvider, true);

			// The target is in the list at this point, so IndexOf never returns -1. ItemAt may
			// still return null, which is tolerated.
			UIListItem item = treasureList.ItemAt(list.IndexOf(Singleton<DataRun>.Instance.plunders.TargetTreasure));
			if (item != null)
				item.SetToggleChecked(true);

			RefreshTreasure();
		}

		/// <summary>
		/// Redraws the target treasure's icon, name and fragment slots. RefreshFragmentDictionary
		/// is called before any fragment count is read.
		/// </summary>
		void RefreshTreasure()
		{
			if (Singleton<DataRun>.Instance.plunders.TargetTreasure == null)
				return;
			ConfItemTreasure conf = Singleton<DataRun>.Instance.plunders.TargetTreasure;
			cachedData.RefreshFragmentDictionary();
			// The status name is the fragment count as text, so a three-fragment treasure selects
			// status "3".
			fragmentStatus.SetStatus(conf.compose_fragments.Length.ToString(), true, true);
			treasure.Params.ShowTip = true;
			treasure.SetSpriteFilterFlag(SpriteType._DungeonDropIcon_);
			treasure.Show(conf).SetName(conf.Name);
			// Bounded by both the treasure's fragment count and the number of slots, so fragments
			// beyond the last slot are not shown. A fragment id with no config leaves its slot as
			// it was.
			for (int i = 0, imax = conf.compose_fragments.Length; i < imax && i < fragments.Length; ++i)
			{
				ConfItemTreasureFragment confFragment = Config.Get<ConfItemTreasureFragment>(conf.compose_fragments[i]);
				if (confFragment != null)
				{
					fragments[i].ShowTreasureFragment(confFragment, Bean<TreasurePlunderMan>.Instance.GetFragmentCount(confFragment));
				}
			}
		}

		/// <summary>
		/// Commits a compose only when the target has enough fragments and the treasure bag is not
		/// full. When the bag is full, nothing is sent from here.
		/// </summary>
		void OnClickCompose()
		{
			if (Bean<TreasurePlunderMan>.Instance.CanComposeTreasure(Singleton<DataRun>.Instance.plunders.TargetTreasure))
			{
				if (!ItemTool.CheckTreasurePackageIsFull(false))
				{
					Bean<TreasurePlunderMan>.Instance.CommitComposeTreasure(Singleton<DataRun>.Instance.plunders.TargetTreasure.id);
				}
			}
			else
			{
				UIUtils.ShowSystemNormalMessage(Locale.L("ui.treasure.fragment.not.enough"));
			}
		}

		void OnClickComposeAll()
		{
			// Turns the list of composable ids into id-to-count pairs. For example, ids [5, 5, 7]
			// give {5: 2, 7: 1}, sent with a total of 3.
			using (var pList = Bean<TreasurePlunderMan>.Instance.GetAllCanComposeTreasure())
			{
				if (!ItemTool.CheckTreasurePackageIsFull(false))
				{
					Dictionary<int, int> composeDic = new Dictionary<int, int>();
					for(int i=0, imax = pList.Count; i<imax; ++i)
					{
						int id = pList[i];
						if (composeDic.ContainsKey(id))
							composeDic[id] = composeDic[id] + 1;
						else
						{
							composeDic.Add(id, 1);
						}
					}
					Bean<TreasurePlunderMan>.Instance.CommitQuickComposeTreasure(pList.Count, composeDic);
				}
			}
		}

		void OnClickQuickPlunder()
		{
			// Requires the auto-cleanout VIP privilege and a selected target. The controller gets
			// 0 where the opponent row passes a player guid and Int32.MaxValue where that row
			// passes a times count. The list refreshes when the cleanout result window closes.
			if (!Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.TREASURE_PLUNDER_AUTO_CLEANOUT, true)){return;}
			if (Singleton<DataRun>.Instance.plunders.TargetTreasure == null)
				return;
			List<int> fragmentIds = Bean<TreasurePlunderMan>.Instance.GetPlunderFragemtIds();

			if (fragmentIds.Count > 0)
			{
				if (!DungeonTool.CheckDungeonCostIsEnough(Config.treasureplunderconst.dungeon_id, true))
				{
					return;
				}

				// Sets PauseAnim on the fight power indicator, when one exists, before the
				// cleanout starts.
				if (GUIHeroFightPowerIndicator.Instance != null)
				{
					GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
				}

				TreasurePlunderCleanoutController cleanoutController = new TreasurePlunderCleanoutController(fragmentIds, 0, Int32.MaxValue);
				cleanoutController.FetchData(1, ()=>{
					Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdTreasurePlunderCleanoutResult, cleanoutController), new UINodeEventListener(){
						onNodeFinish = (UINodeEvent evt) => RefreshList()});
				});
			}
			else
			{
				UIUtils.ShowSystemNormalMessage(Locale.L("ui.treasure.grab.fragments.ready"));
			}
		}

		void OnClickListItem(EventBase evt)
		{
			SetTargetTreasure(evt.ObjectParam as ConfItemTreasure);
		}

		/// <summary>
		/// Locks the UI under the key "compose_treasure" and plays, from its start, the animator
		/// state named after the fragment count. At 1.6 s ShowComposeSuccessUI releases the lock,
		/// and at 2.3 s OnComposeFinish turns the animation off and refreshes. The lock key must
		/// match the one in ShowComposeSuccessUI.
		/// </summary>
		void OnTreasureComposeSuccess()
		{
			Bean<UIMan>.Instance.SetUILocked(true, "compose_treasure");
			ConfItemTreasure confTreasure = Singleton<DataRun>.Instance.plunders.TargetTreasure;

			animator.SetEnabledEx(true);
			animator.Play(confTreasure.compose_fragments.Length.ToString(), 0, 0.0f);
			Bean<TimeMan>.Instance.AddWaitTimeAction(1.6f, ShowComposeSuccessUI);
			Bean<TimeMan>.Instance.AddWaitTimeAction(2.3f, OnComposeFinish);
		}

		/// <summary>
		/// Shows the compose-all result window with the awarded bonuses displayed as treasures,
		/// then rebuilds the list.
		/// </summary>
		void OnTreasureQuickComposeSuccess(List<ConfBonus> result)
		{
			Bean<UIMan>.Instance.NavigateShow(new GUITreasureComposeAllSuccess.Cmd()
			{
				awards = result,
				action = new GUITreasureComposeAllSuccess.CmdActionDisplayAsTreasures()
			}, null
				);
			RefreshList();
		}

		void OnFragmentBePlundered()
		{
			RefreshList();
			CheckPlunderRecord();
		}

		void ShowComposeSuccessUI()
		{
			// The lock is released even if the window has since been hidden. The success window
			// opens only while showed is set.
			Bean<UIMan>.Instance.SetUILocked(false, "compose_treasure");
			if (showed)
				Bean<UIMan>.Instance.NavigateShow(new GUITreasureComposeSuccess.Cmd(Singleton<DataRun>.Instance.plunders.TargetTreasure));
		}

		/// <summary>
		/// Turns the animator off and hides every compose effect object before refreshing, so the
		/// next compose starts with the effects hidden.
		/// </summary>
		void OnComposeFinish()
		{
			animator.SetEnabledEx(false);
			foreach (var fx in composeFx)
			{
				fx.SetActiveEx(false);
			}
			RefreshList();
		}

		/// <summary>
		/// Ignores null and the already selected treasure, so clicking the selected row again
		/// doesn't redraw.
		/// </summary>
		void SetTargetTreasure(ConfItemTreasure conf)
		{
			if (conf != null && Singleton<DataRun>.Instance.plunders.TargetTreasure != conf)
			{
				Singleton<DataRun>.Instance.plunders.TargetTreasure = conf;
				RefreshTreasure();
			}
		}

		void CheckPlunderRecord()
		{
			recordIndicator.Set(Bean<TreasurePlunderMan>.Instance.HasPlunderRecord());
		}

		/// <summary>
		/// Resolves tutorial aliases to on-screen objects. "ClickFirstEmptyFragment" first switches
		/// to treasure id param when it is positive, then returns the first slot with zero
		/// fragments. "ClickItemTreasure" scrolls to the row whose treasure id equals param and
		/// returns its icon. Any unmatched case returns null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstEmptyFragment")
			{
				if (param > 0)
				{
					SetTargetTreasure(Config.Get<ConfItemTreasure>(param, false));
				}

				if (fragments != null)
				{
					for (int i = 0; i < fragments.Length; ++i)
					{
						if (fragments[i] != null && fragments[i].FragmentCount == 0)
						{
							return fragments[i].gameObject;
						}
					}
				}
			}
			else if (buttonAlias == "ClickItemTreasure")
			{
				ListProvider lp = treasureList.GetData() as ListProvider;
				if (lp != null)
				{
					for (int i = 0, imax = lp.Count; i < imax; ++i)
					{
						ConfItemTreasure itemTreasure = lp[i] as ConfItemTreasure;
						if (itemTreasure != null && itemTreasure.id == param)
						{
							GUITreasurePlunderListItem item = treasureList.ItemAt(i) as GUITreasurePlunderListItem;
							if (item != null)
							{
								treasureList.ScrollToIndex(i);
								return item.icon != null ? item.icon.gameObject : null;
							}
						}
					}
				}
			}
			else if (buttonAlias == "ClickBtnCompose")
			{
				if(composeBtn != null) return composeBtn.gameObject;
			}
			return null;
		}

		/// <summary>
		/// Performs the tutorial action for the same aliases. Unlike GetButton, the empty-fragment
		/// step also requires the slot to be active, and "ClickItemTreasure" only changes the
		/// selection.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstEmptyFragment")
			{
				if (fragments != null)
				{
					for (int i = 0; i < fragments.Length; ++i)
					{
						if (fragments[i] != null && fragments[i].FragmentCount == 0 && NGUITools.GetActive(fragments[i]))
						{
							fragments[i].TutorialClick();
							break;
						}
					}
				}
			}
			else if (buttonAlias == "ClickBtnCompose")
			{
				OnClickCompose();
			}
			else if (buttonAlias == "ClickItemTreasure")
			{
				if (param > 0)
				{
					SetTargetTreasure(Config.Get<ConfItemTreasure>(param, false));
				}
			}
		}
	}
}
