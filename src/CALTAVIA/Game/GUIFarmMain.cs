/*
 * Shows the farm map window either for the player's own farm or for a friend's farm, chosen by
 * whether the window's command is a CmdMyArea or a CmdFriendArea. OnShow subscribes to FarmMan
 * events, loads the 3D farm scene and pins each UI area over its 3D anchor; OnHide removes those
 * handlers, hides every area and closes the map. OnRefresh fills the areas from the player's own
 * data or from the friend's detail data, and finishes the window for any other command. UI area
 * slots are paired with configured farm areas by enumeration order, so slot i shows the i-th
 * config entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using LANRAREL;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIFarmMain : GUIWindow
	{
		public UnityEngine.GameObject btnGetAll;
		public UnityEngine.GameObject btnVisitFriends;
		public UnityEngine.GameObject btnDispatchAll;

		public GUIFarmArea[] areas;
		public UnityEngine.GameObject friendRoot;
		public UILabel friendName;
		public UILabel btnText;
		public UIUnifiedIcon friendHead;

		public UnityEngine.GameObject tutorialArea;

		public UILabel helpTimesLeft;
		public UIList friendsHelpRecords;
        public UnityEngine.GameObject friendHelpHistoryRoot;

		public UnityEngine.GameObject friendHeroesRoot;
		public UIListView friendHeroList;

		/// <summary>
		/// Command that opens the player's own farm; playShowMapAnim asks OnShow to play the map
		/// intro.
		/// </summary>
		public class CmdMyArea : CmdBase
		{
			public bool playShowMapAnim;

			public CmdMyArea()
				: this(false)
			{
			}

			public CmdMyArea(bool play3DAnim)
				: base(CmdID.CmdFarmMain)
			{
				playShowMapAnim = play3DAnim;
			}
		}

		/// <summary>
		/// Command for a friend's farm; RefreshFriendArea reads friendUuid and friendName from it,
		/// and SetFriendUuid can change them on the live command.
		/// </summary>
		public class CmdFriendArea : CmdBase
		{
			public PlayerId friendUuid;
			public string friendName;

			public CmdFriendArea()
				: base(CmdID.CmdFriendFarm)
			{
			}
		}

		public class CmdFriendCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdFriendCommonCurrency()
				: base(CmdID.CmdFriendFarmCommonCurrency)
			{
				info = GUICommonCurrency.LayoutDefaultStamina;
			}
		}

		public class CmdMyCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdMyCommonCurrency()
				: base(CmdID.CmdFarmMainCurrency)
			{
				info = GUICommonCurrency.LayoutDefaultStamina;
			}
		}

		protected override void OnInit()
		{
			UIEventUtils.OnClick(btnGetAll, OnGetAllClicked);
			UIEventUtils.OnClick(btnVisitFriends, OnVisitFriendsClicked);
			UIEventUtils.OnClick(btnDispatchAll, OnDispatchAllClick);
		}

		private void OnDispatchAllClick()
		{
			// Opens the one-key farm window only if at least one configured area has data in
			// FS_READY; the scan stops at the first ready area, and areas with no data are
			// skipped.
			ObjectDictionary<int, ConfFarmArea> area = Config.ReadFullDict<ConfFarmArea>();
            bool canUse = false;
            foreach (var confFarmArea in area.Values)
            {
                FarmAreaData data = Bean<FarmMan>.Instance.GetFarmAreaData(confFarmArea.id);
                if (data != null && data.State == DataFarmRun.FarmState.FS_READY)
                {
                    canUse = true;
                    break;
                }
            }
            if (canUse)
            {
                Bean<UIMan>.Instance.NavigateShow(new CmdEmpty(CmdID.CmdFarmOneKeyFarm));
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.no.area.idel"));
            }
		}

		private void OnVisitFriendsClicked()
		{
			// When a friend's farm is shown, the friend variant of the friend-list pane is opened
			// instead of the plain one.
			var cmd = GetCmd<CmdBase>();
			if (cmd is CmdFriendArea)
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFarmFriendListPane.CmdFriend());
			}
			else
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFarmFriendListPane.Cmd());
			}
		}

		private void OnGetAllClicked()
		{
			// In friend mode OnRefresh labels this button "back home", so a click hides the friend
			// map group instead of harvesting.
			var cmd = GetCmd<CmdBase>();
			if (cmd is CmdFriendArea)
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFarmFriendMapGroup);
			}
			else
			{
				// The temporary list is released when the using block ends, so ToList passes a
				// separate list to the commit; all areas in FS_HARVEST go in one request.
				using (var allAreas = TempList<int>.Alloc())
				{
					for (var i = 0; i < Bean<FarmMan>.Instance.FarmData.allAreaList.Count; i++)
					{
						var fd = Bean<FarmMan>.Instance.FarmData.allAreaList[i];
						if (fd.State == DataFarmRun.FarmState.FS_HARVEST)
						{
							allAreas.Add(fd.id);
						}
					}
					if (allAreas.Count > 0)
					{
						Bean<FarmMan>.Instance.CommitGetHarvests(allAreas.ToList());
					}
					else
					{
						UIUtils.ShowSystemErrorMessage(Locale.L("ui.farm.have.not.any.harvest"));
					}
				}
			}
		}

		protected override void OnShow()
		{
			base.OnShow();
			// Each handler added here is removed in OnHide, so a window shown twice does not
			// refresh twice per event.
			Bean<FarmMan>.Instance.OnFarmStateChanges += this.RefreshAllArea;
			Bean<FarmMan>.Instance.OnFarmFriendChanges += this.RefreshFriendArea;
			Bean<FarmMan>.Instance.OnFarmFriendHelpInfoRe += this.RefreshFriendHelpList;

			FarmMap3D.LoadScene(this);
			// ResetAllAreaPosition does nothing while FarmMap3D.Instance is null, so it runs after
			// the scene load call.
			ResetAllAreaPosition();

			var cmd = GetCmd<CmdBase>();
			if (cmd is CmdMyArea)
			{
				var cmdMyArea = cmd as CmdMyArea;
				if (cmdMyArea.playShowMapAnim)
				{
					// The flag is cleared before playing, so a later show with the same command
					// does not replay the intro.
					SetPlayShowMapAnim(false);
					PlayShowMapAnim();
				}
			}
		}

		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			FarmMap3D.PreloadBeforeShow(operations);
		}

		/// <summary>
		/// Token from HideWindowTemporarily; disposing it in ShowAllUI brings the hidden windows
		/// back, and nulling it makes a second ShowAllUI do nothing.
		/// </summary>
		private IDisposable hideUI;

		public void HideAllUI()
		{
			hideUI = Bean<UIMan>.Instance.HideWindowTemporarily(CmdID.CmdContents, true);
		}

		public void ShowAllUI()
		{
			if (hideUI != null)
			{
				hideUI.Dispose();
				hideUI = null;
			}
		}

		public void PlayShowMapAnim()
		{
			if (FarmMap3D.Instance) FarmMap3D.Instance.PlayShowFarmMapAnim();
		}

		protected override AnimationBase PlayAnimation(UIViewAnimation anim, UnityEngine.Vector3 startPos)
		{
			if (anim == UIViewAnimation.ShowNormal ||
				anim == UIViewAnimation.ShowPushStack ||
				anim == UIViewAnimation.ShowPopStack
			)
				return null;    // Ignore the common show animation for this window.

			// Hide animations and any other kind still go through the base class.
			return base.PlayAnimation(anim, startPos);
		}

		private void RefreshFriendHelpList()
		{
			// Each record becomes one localized line; every line uses the same bonus count and
			// currency from the HelpBonus config. A null or empty record list clears the provider.
			var helpRecords = Bean<FarmMan>.Instance.GetFarmFriendsHelpRecord();
			if (helpRecords != null && helpRecords.Count > 0)
			{
				var hbCfg = DataFarmRun.FriendHelpInfos.HelpInfo.HelpBonus;
				using (var texts = TempList<string>.Alloc())
				{
					for (var i = 0; i < helpRecords.Count; i++)
					{
						texts.Add(Locale.L(
							"ui.farm.behelped.text",
							Bean<ServerMan>.Instance.GetPlayerNameExtendByServerId(helpRecords[i].friendName, helpRecords[i].serverId),
							hbCfg.bonus_count,
							Bean<CurrencyMan>.Instance.GetCurrencyName(hbCfg.bonus_type)
						));
					}

					provider.Set(texts.ToList());
					friendsHelpRecords.SetData(provider, true);
				}
                // The record list is shown only when there is at least one line.
                friendsHelpRecords.SetActiveEx(provider.Count > 0);
			}
			else
			{
				provider.Set(null);
				friendsHelpRecords.SetData(provider, true);
			}
		}

		void Update()
		{
			// Runs every frame in own-farm mode: the get-all button shows while any area waits for
			// harvest, and dispatch-all takes its place otherwise, but only once the one-key
			// module is unlocked; before that it stays as OnRefresh left it, hidden.
			var cmd = GetCmd<CmdBase>();
			if (cmd != null && cmd is CmdMyArea)
			{
				bool hideHarvest = Bean<FarmMan>.Instance.GetHarvestAreaCount() > 0;
				btnGetAll.SetActiveEx(hideHarvest);
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FARM_ONE_KEY_FARM))
                {
                    btnDispatchAll.SetActiveEx(!hideHarvest);
                }
			}
		}

		protected void RefreshAllArea()
		{
			var i = 0;

			// Local area state is reset before the slots are refilled.
			Bean<FarmMan>.Instance.ResetAllLocalState();

			// Friend-only parts are hidden because this path shows the player's own farm.
			friendRoot.SetActiveEx(false);
			friendHeroesRoot.SetActiveEx(false);

			var enumerator = Config.ReadFullDict<ConfFarmArea>().Values.GetEnumerator();
			// Help records are rebuilt only when IsAllHelpRecordValidate(true) agrees; otherwise
			// the history root's visibility comes from whatever the provider already holds.
			if (Bean<FarmMan>.Instance.IsAllHelpRecordValidate(true))
			{
				RefreshFriendHelpList();
			}
		    friendHelpHistoryRoot.SetActiveEx(provider.Count > 0);
			while (enumerator.MoveNext())
			{
				var fc = enumerator.Current;
				// Config entries beyond the number of UI slots are skipped.
				if (i < areas.Length)
				{
					var fd = Bean<FarmMan>.Instance.GetFarmAreaData(fc.id);
					areas[i].SetData(fd);
					// An area with no area data yet shows locked on the map.
					if (FarmMap3D.Instance) FarmMap3D.Instance.SetLockAreas(i, fd != null && fd.State!=DataFarmRun.FarmState.FS_LOCKED);
					i++;
				}
			}
		}

		protected override void OnHide()
		{
			base.OnHide();
			Bean<FarmMan>.Instance.OnFarmStateChanges -= this.RefreshAllArea;
			Bean<FarmMan>.Instance.OnFarmFriendChanges -= this.RefreshFriendArea;
			Bean<FarmMan>.Instance.OnFarmFriendHelpInfoRe -= this.RefreshFriendHelpList;

			foreach (var area in areas)
			{
				area.OnHide();
			}

			if (FarmMap3D.Instance) FarmMap3D.Instance.Close();
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();

			// Both modes show the same buttons; only the label and the data source differ.
			RefreshHelpTimeLeft();
			var cmd = GetCmd<CmdBase>();
			if (cmd is CmdMyArea)
			{
				btnText.SetTextEx(Locale.L("ui.farm.btn.getall"));
				btnGetAll.SetActiveEx(true);
				btnDispatchAll.SetActiveEx(false);
				btnVisitFriends.SetActiveEx(true);

				RefreshAllArea();
			}
			else if (cmd is CmdFriendArea)
			{
				btnText.SetTextEx(Locale.L("ui.farm.btn.backhome"));
				btnGetAll.SetActiveEx(true);
				btnDispatchAll.SetActiveEx(false);
				btnVisitFriends.SetActiveEx(true);

				RefreshFriendArea();
			}
			else
			{
				// Any other command closes the window.
				Finish();
			}
		}

		protected void RefreshFriendArea()
		{
			var cmdFriendArea = GetCmd<CmdBase>() as CmdFriendArea;
			if (cmdFriendArea != null)
			{
				// RefreshFriendData is passed as a callback and is also called directly when data
				// comes back at once, so the view is drawn on either path.
				var data = Bean<FarmMan>.Instance.GetFriendFarmDetailInfo(
					cmdFriendArea.friendUuid,
					cmdFriendArea.friendName,
					RefreshFriendData);
				if (data != null)
				{
					RefreshFriendData(data);
				}
			}
		}

		private void RefreshFriendData(DataFarmRun.FriendDataDetail data)
		{
			if (data != null)
			{
				friendRoot.SetActiveEx(true);
				friendHeroesRoot.SetActiveEx(true);
			    friendHead.SetActiveEx(true);

				// The friend is looked up in FriendMan by uuid to supply the name and head icon.
				var friend = Bean<FriendMan>.Instance.GetFriendByPlayerId(data.uuid);

                // 好友名、头像
			    friendHelpHistoryRoot.SetActiveEx(false);
				HeroIconViewData friendHeadData = new HeroIconViewData(friend);
				friendName.SetTextEx(RemotePlayerTool.GetRemoteNameAbbr(friend));
				friendHead.Params.HasVipFrame = true;
				friendHead.Params.VipLevel = friendHeadData.vipLevel;
				friendHead.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(friendHeadData);

                // 大地图信
				var enumerator = Config.ReadFullDict<ConfFarmArea>().Values.GetEnumerator();
				int i = 0;
				// Heroes from areas whose status has a positive heroId are gathered for the friend
				// hero list; areas without a status add none.
				List<GUIFarmFriendHeroIcon.ViewDataItem> heros = new List<GUIFarmFriendHeroIcon.ViewDataItem>();
				while (enumerator.MoveNext())
				{
					var area = enumerator.Current;
					if (i < areas.Length)
					{
						var status = data.GetStatus(area.id);
						areas[i].SetFriendData(data.uuid, data.IsUnlock(area.id), status, data.IsNeedHelp(area.id), area);
						if (status != null)
						{
							if (status.heroId > 0)
							{
								heros.Add(new GUIFarmFriendHeroIcon.ViewDataItem
								{
									heroCfgId = status.heroId,
									heroUpStar = status.heroUpStar
								});
							}
						}

						// On a friend's map the lock state follows IsUnlock, not the area's state.
						if (FarmMap3D.Instance) FarmMap3D.Instance.SetLockAreas(i, data.IsUnlock(area.id));
						i++;
					}
				}

				// 显示伙伴
				friendHeroList.SetData(new UILayoutViewDataProvider(heros), true, true);
			}
		}

		/// <summary>
		/// Tutorial hook: "ClickFirstArea" maps to the tutorial area object, "WholeUI" to the whole
		/// window, anything else to null.
		/// </summary>
		public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstArea")
			{
				return tutorialArea;
			}
			if (buttonAlias == "WholeUI")
			{
				return gameObject;
			}

			return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstArea")
			{
				// Simulates a click on the first area slot when one exists.
				if (areas != null && areas.Length > 0 && areas[0] != null)
				{
					areas[0].OnAreaClicked();
				}
			}
		}

		public void SetFriendUuid(PlayerId friendUuid, string friendName)
		{
			var cmd = GetCmd<CmdBase>() as CmdFriendArea;
			if (cmd != null)
			{
				cmd.friendUuid = friendUuid;
				cmd.friendName = friendName;
			}
		}

		/// <summary>
		/// Called when the 3D map intro ends: it undoes HideAllUI, fades the panel in, then decides
		/// which farm tutorial to trigger.
		/// </summary>
		public void On3DMapShowFinished()
		{
			ShowAllUI();
			this.SetActiveEx(true);
			var uiPanel = this.GetComponent<UIPanel>();
			if (uiPanel)
			{
				var alpha = UITweener.Begin<TweenAlpha>(uiPanel.gameObject, 0.5f);
				alpha.from = 0;
				alpha.to = 1;
				// Alpha starts at 0 so the panel does not flash at full opacity before the 0.5 s
				// ease-out tween runs.
				uiPanel.alpha = 0;
				alpha.method = UITweener.Method.EaseOut;
			}

			if (Bean<FarmMan>.Instance.IsFirstAreaUnlock())
			{
				// The map tutorial is skipped when a player already has farming time or a farming
				// area; otherwise it is forced after a 0.1 s wait.
				if (!Bean<TutorialMan>.Instance.IsTutorialFinished(Config.tutorialconst.farm_explore_tutorial_id) &&
					!Bean<TutorialMan>.Instance.HasTutorialsGoing())
				{
					// 要先检查是否完成过大地图教学
					if (Bean<RoleMan>.Instance.FarmTotalSecond > 0 || Bean<FarmMan>.Instance.GetFarmingAreaCount() > 0)
					{
						// 有过开始生产记录,跳过大地图教学
						Bean<TutorialMan>.Instance.SetTutorialFinishedAndCommit(Config.tutorialconst.farm_explore_tutorial_id);
					}
					else
					{
						// 触发大地图教学
						Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
						{
							Bean<TutorialMan>.Instance.CheckAndForceSpecialTriggerTutorial(Config.tutorialconst.farm_explore_tutorial_id);
						});
					}
				}
				else
				{
					// 已经常规完成,检查Event 并且触发UI 事件板顿
					Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
					{
						if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
							TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FARM))
						{
							Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFarmMainShow");
						}
					});
				}
			}
			else
			{
				Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
				{
					if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(
						TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_FARM))
					{
						Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageFarmMainShow");
					}
				});
			}
		}

		public void SetPlayShowMapAnim(bool enable = true)
		{
			var cmd = GetCmd<CmdBase>() as CmdMyArea;
			if (cmd != null)
			{
				cmd.playShowMapAnim = enable;
			}
		}

		public void RefreshHelpTimeLeft()
		{
			helpTimesLeft.SetTextEx(Locale.L("ui.farm.help.friend.times.left", Bean<FarmMan>.Instance.GetHelpFriendCountLeft()));
		}

		public void ResetAllAreaPosition()
		{
			var myMap = FarmMap3D.Instance;
			if (myMap != null)
			{
				// 指定UICamera，不然如果打开讯息页时华丽过渡会会挡住底下，导致以为这里UICamera为null，进而算出来的位置有偏差
				var uiCamUI = UICamera.currentCamera;
				var scmMain = Unique.Cameras.SmartCamera.Instance.GetCamera();

				// farmAreaAnchors is indexed by the slot index, so it needs at least as many
				// entries as areas.
				for (int i = 0; i < areas.Length; ++i)
				{
					ResetUIPosFrom3DObj(areas[i].gameObject, myMap.farmAreaAnchors[i], uiCamUI, scmMain);
				}
			}
		}

		/// <summary>
		/// Projects the 3D anchor to screen space with the 3D camera, then back into UI world space
		/// with the UI camera; only x and y are copied, so the UI element keeps its own depth.
		/// </summary>
		private void ResetUIPosFrom3DObj(UnityEngine.GameObject elemUi, UnityEngine.GameObject elem3d, UnityEngine.Camera cameraUi, UnityEngine.Camera camera3d)
		{
			var screenPos = camera3d.WorldToScreenPoint(elem3d.transform.position);
			var uiPos = cameraUi.ScreenToWorldPoint(screenPos);
			var posNow = elemUi.transform.position;
			posNow.x = uiPos.x;
			posNow.y = uiPos.y;
			elemUi.transform.position = posNow;
		}

		/// <summary>
		/// Shared by RefreshFriendHelpList, which fills it, and RefreshAllArea, which reads its
		/// count to show the history root.
		/// </summary>
		private ListProvider provider = new ListProvider();
	}
}
