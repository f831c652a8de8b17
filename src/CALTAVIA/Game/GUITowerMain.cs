/*
 * Runs the main tower-climbing window. On each show it subscribes to trial, hero and ranking
 * events, then takes one of two paths. If the module has not yet sent its first chapter-data
 * request, it sends it and hides the UI. Otherwise it calls OnTowerResetSuccess directly, which
 * picks an animation queue for the tower model, reloads the user's troop data and refreshes
 * points, names and hero icons. The model controller gets this window through SetClickCallback,
 * and the public On... handlers open and close panels as queued states run. isShowingDetail and
 * curShowChapterData gate the buttons; hasCleanout and hasPlayedChestAward steer which entry queue
 * is chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
	public class GUITowerMain : CALTAVIA.Unity.GUIWindow, ITowerAnimCallbackInterface 
	{
		//////////////////////////////////////////////////////////////////////////
		//	Sub classes
		//////////////////////////////////////////////////////////////////////////


		private enum EButtonType
		{
			Rule,
			Ranking,
			PointMission,
			Shop,
			Reset,
			OpenShowBuff,
			CloseShowBuff,
		}


		/// <summary>
		/// Navigation command for the shared currency bar using the tower layout and tower
		/// regulation callback; ShowOrHideAllUI shows it with a new instance and hides it by
		/// CmdTowerCurrency.
		/// </summary>
		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency()
				:base(CmdID.CmdTowerCurrency)
			{
				info = GUICommonCurrency.LayoutTowerMoneyAndCash;

				regulationCallBack = UIRegulationMan.ShowTowerRegulation;
			}
		}

		public UnityEngine.Collider rank;
		public UnityEngine.Collider shop;
		public UnityEngine.Collider highPointMission;
		public UnityEngine.Collider showBufButton;
		public UILabel curPointShow;
		/// <summary>
		/// Chapter detail panel; its start-fight, cleanout, close and change-troop buttons are
		/// bound in InitUIEvent, so it must be initialized first in OnInit.
		/// </summary>
		public GUITowerChapterDetail detail;
		public GUITowerScore score;
		public UnityEngine.GameObject refreshenButton;
		public UILabel getRewardCountDown;
		public UnityEngine.GameObject getRewardCountDownObject;
		public UISprite promptRedPoint;

		public UnityEngine.GameObject pointsAndAwardArea;
		public UnityEngine.GameObject propertyAddArea;
		public UnityEngine.GameObject tutorialArea1;
		public UnityEngine.GameObject tutorialArea2;
		public UnityEngine.GameObject tutorialArea3;
		public UnityEngine.GameObject tutorialArea4;
		public UnityEngine.GameObject tutorialFirstBattle;

		/// <summary>
		/// Must hold exactly hero_count_per_troop entries, otherwise UpdateHeroList logs and leaves
		/// the icons untouched.
		/// </summary>
		public GUITowerHeroInfoItem[] heroIconArray;
		public GUITowerHeroInfoItem ediolonInfoItem;
		public CALTAVIA.Unity.UITransformStatus heroInfoTransformStatus;

		/// <summary>
		/// UpdateChapterItemName needs exactly three labels here, matched index by index with
		/// chatperNameParentArray and with a three-id chapter group.
		/// </summary>
		public UILabel[] chapterNameArray;
		public GameObject[] chatperNameParentArray;
		public GameObject chapterNameInfoRoot;

		public GameObject mainInfoObject;

		public UILabel lastChapterName;
		public GameObject lastChapterNameParent;

		/// <summary>
		/// Update forwards click checks to the tower model only when the UI camera's last hit was
		/// this background collider, so taps on buttons above it do not reach the model.
		/// </summary>
		public Collider uiBgCollider;

		public UILabel towerResetCountShow;
		public GameObject finisAllChapterPrompt;
		public GameObject failedShowObject;

		public GameObject bonusShowUI;

		/// <summary>
		/// Each anchor is re-bound in OnInit to this window's object and the UI camera, but only
		/// when that camera and its Camera component were found.
		/// </summary>
		public UIAnchor[] anchorArray;

		public GameObject mainShowObject;
		public GameObject heroInfoAttrUpEffectPrefab;
		public BoxCollider pointsArea;

		//////////////////////////////////////////////////////////////////////////
		//	Private Variables
		//////////////////////////////////////////////////////////////////////////

		TowerModelControler modelControler = null;

		/// <summary>
		/// Read together with HasTowerChestAwardInLastFight; while false and a chest award exists,
		/// the bonus ball is played and the finish and failure prompts stay hidden.
		/// </summary>
		bool hasPlayedChestAward = false;//入场动画是否播放过宝箱特效 

		/// <summary>
		/// True only while the cleanout result's finish callback runs OnTowerResetSuccess, so
		/// DoEnterAnimShowLogic takes the fight-win queue instead of the normal entry.
		/// </summary>
		bool hasCleanout = false;

		/// <summary>
		/// Fetched in OnInit and read from OnShow onward, so OnInit must have run before the window
		/// is shown.
		/// </summary>
		DataTrialRun cachedData;
		TrialTowerModule cachedModule;

		/// <summary>
		/// Created once in InitUIData and reused for every reset dialog and buff-selection window
		/// this window opens.
		/// </summary>
		CALTAVIA.Unity.UINodeEventListener cachedListener;
		CALTAVIA.Unity.UINodeEventListener cachedSelectBufWinListener;

		public const int		TowerItemBaseShowCount = 3;
		public const int		TowerItemSingleShowCount = 1;

		int uiCameraEventLayerMask = 0;

		//////////////////////////////////////////////////////////////////////////
		//	UIWindow methods
		//////////////////////////////////////////////////////////////////////////

		protected override void OnInit()
		{
			// Detail init comes before event binding, and the listeners exist before any dialog
			// can be opened.
			base.OnInit();

			cachedData = Singleton<global::CALTAVIA.DataRun>.Instance.trials;
			cachedModule = Bean<TrialMan>.Instance.Tower as TrialTowerModule;

			detail.InitUI();

			InitUIEvent();
			InitUIData();
			InitUIItem();

			// Uses the currently active UI camera; if none is found, the anchors keep whatever
			// camera and container they already had.
			cachedUICamera = TryGetUICamera();
			if(cachedUICamera != null)
			{
				uiCameraEventLayerMask = cachedUICamera.eventReceiverMask;
				if(cachedUICamera.cachedCamera != null)
				{
					if(anchorArray != null)
					{
						for(int i = 0; i < anchorArray.Length; ++i)
						{
							anchorArray[i].container = gameObject;
							anchorArray[i].uiCamera = cachedUICamera.cachedCamera;
						}
					}
				}
			}
		}

		protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
		{
			TowerModelControler.PreloadBeforeShow(operations);
		}

		protected override void OnShow()
		{
			base.OnShow();

			// Every subscription added here is removed in OnHide, so each show/hide pair leaves
			// handlers registered once.
			Bean<TrialMan>.Instance.OnTowerRankChanged += RegistRankChangedBeforeRequestMyRank;
			cachedModule.onTowerResetSuccess += OnTowerResetSuccess;
			Bean<TrialMan>.Instance.OnTowerHighPointAwardGotListChanged += OnTowerMissionStateChanged;
			Bean<HeroMan>.Instance.OnHeroWarTroopSwitch += OnHeroTroopChanged;

			cachedModule.onTowerResetFailed += OnTowerResetFailed;
			// On the first show the request is sent and all UI hidden until the server result
			// arrives; later shows rebuild immediately with isAcrossDay false, which takes the
			// full entry path.
			if(cachedModule.firstRequestCommited == false)
			{
				cachedModule.CommitFirstRequestTowerChapterData();
				OnHideAllUI();
			}
			else
			{
				OnTowerResetSuccess(false);//首次请求成功之后重置成功将不会被回调
			}


			// The main scene stays hidden while the tower is open; OnHide turns it back on.
			Singleton<SceneManager>.Instance.SetMainSceneVisible(false);
		}

		protected override void OnHide()
		{
			Singleton<SceneManager>.Instance.SetMainSceneVisible(true);

			// The model is released on hide, so the next show reloads it lazily in
			// DoEnterAnimShowLogic.
			if(modelControler != null)
			{
				modelControler.Release();
				modelControler = null;
			}

			Bean<TrialMan>.Instance.OnTowerHighPointAwardGotListChanged -= OnTowerMissionStateChanged;
			if(cachedModule.onTowerResetSuccess != null)
			{
				cachedModule.onTowerResetSuccess -= OnTowerResetSuccess;
			}
			Bean<HeroMan>.Instance.OnHeroWarTroopSwitch -= OnHeroTroopChanged;
			Bean<TrialMan>.Instance.OnTowerRankChanged -= RegistRankChangedBeforeRequestMyRank;
			cachedModule.onTowerResetFailed -= OnTowerResetFailed;

			base.OnHide();
		}

		/// <summary>
		/// The back key closes the window only while the model idles or shows chapter detail; in
		/// any other state it does nothing, so a running animation queue is not cut short.
		/// </summary>
		public override void OnClickLockBack()
		{
			if(modelControler != null)
			{
				ETowerUIShowState state = modelControler.CurState;  
				if(state == ETowerUIShowState.LoopDoNothing || state == ETowerUIShowState.LoopShowChapterDetail)
					FinishParent(null);
			}
		}

		void Update()
		{
			if(modelControler != null)
			{
				// The waiting-for-bonus-ball state is the one exception where the check runs even
				// when another collider was hit.
				if((UICamera.lastHit.collider != null && uiBgCollider == UICamera.lastHit.collider)
				|| modelControler.CurState == ETowerUIShowState.LoopWaitToClickBonusBall) //当处于点击宝箱过程中允许UI上的Collider被Hit发生重叠
				{
					modelControler.DoClickEventCheck();
				}
			}
		}

		//////////////////////////////////////////////////////////////////////////
		//	Private methods
		//////////////////////////////////////////////////////////////////////////

		void UpdateAll()
		{
			// Each step reads state that OnTowerResetSuccess has already refreshed, such as
			// CurUserData for the hero list.
			UpdatePoint();
			UpdateResetButtonState();
			UpdatePromptRedPointShow();
			UpdateChapterItemName();
			UpdateHeroList();
			UpdateChapterSpecial();
		}

		/// <summary>
		/// Returns the window to its main view: the detail panel is reset and isShowingDetail
		/// cleared so the top buttons respond again.
		/// </summary>
		void ResetUI()
		{

			ShowMainInfo();
			detail.ResetDetailWin();
			isShowingDetail = false;
			bonusShowUI.SetActiveEx(false);
		}

		/// <summary>
		/// A failed reset closes the whole tower group rather than showing a partial window.
		/// </summary>
		void OnTowerResetFailed()
		{
			Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTowerGroup);
		}

		/// <summary>
		/// Loads the model if needed, then picks the entry queue: after a cleanout, a fight-win
		/// queue flagged by the last fight's chest award; after a fight with the attribute-up flag
		/// set, a fight-win queue whose bonus ball plays only if no chest animation was shown yet;
		/// otherwise the base entry.
		/// </summary>
		void DoEnterAnimShowLogic()
		{
			if(modelControler == null)
				modelControler = TowerModelControler.LoadModel();
			modelControler.SetClickCallback(this);

			// A lost current tower marks both the enter animation and the item fade-in as already
			// played.
			if(TowerTools.HasLoseCurTower())
			{
				cachedData.hasPlayedEnterAnim = true;//放弃爬塔的情况下用户进入的的时候无视入场动画
				cachedData.hasShowItemFadeIn = true;
			}

			if(hasCleanout)
			{
				modelControler.UpdateUIBallShow();
				modelControler.SetQueue(TowerAnimTools.GetTowerFightWinStartQueue (Bean<DungeonMan>.Instance.HasTowerChestAwardInLastFight));
			}
			else if(Bean<TrialMan>.Instance.ShowTowerAttrUpEffect)//播放属性增加的效果
			{
				bool playBonusBall = (hasPlayedChestAward == false && Bean<DungeonMan>.Instance.HasTowerChestAwardInLastFight);
				modelControler.SetQueue(TowerAnimTools.GetTowerFightWinStartQueue(playBonusBall));
			}
			else
			{
				BaseEnterLogic();
			}
		}

		/// <summary>
		/// A newly obtained buff starts the show-buff queue; without one the normal start queue
		/// runs. Also reached after the chest bonus finishes.
		/// </summary>
		void BaseEnterLogic()
		{
			if (cachedData.newGetTowerBuff != null)
			{
				modelControler.SetQueue (TowerAnimTools.GetShowBufStateQueue());
			}
			else
			{
				modelControler.SetQueue (TowerAnimTools.GetTowerModelStartPlayQueue());
			}
		}

		void DoShowEffectStartLogic()
		{
		}

		void UpdatePromptRedPointShow()
		{
			// The red point shows when TrialMan reports at least one pending prompt.
			bool isShow = Bean<TrialMan>.Instance.GetTowerPromptCount() > 0;
			promptRedPoint.SetActiveEx(isShow);
		}

		void UpdateResetButtonState()
		{
			// Only hides the reward countdown; nothing here shows it.
			getRewardCountDownObject.SetActiveEx(false);
		}

		void InitUIData()
		{
			cachedListener = new CALTAVIA.Unity.UINodeEventListener();
			cachedListener.onNodeFinish = OnResetDialogFinish;

			cachedSelectBufWinListener = new CALTAVIA.Unity.UINodeEventListener();
			cachedSelectBufWinListener.onNodeFinish = OnSelectBuffCalled;
		}

		//Hero & edolon
		void InitUIItem()
		{
			if(heroIconArray == null)
			{
				return;
			}

			for(int i = 0; i < heroIconArray.Length; ++i)
			{
				GUITowerHeroInfoItem item = heroIconArray[i];
				if(item == null)
				{
					continue;
				}

				item.InitUI(heroInfoAttrUpEffectPrefab);
			}
			heroInfoAttrUpEffectPrefab.SetActiveEx(false);
		}

		void InitUIEvent()
		{
			UIEventUtils.OnClick(rank, ()=>{OnClickButton(EButtonType.Ranking);});
			UIEventUtils.OnClick(shop, ()=>{OnClickButton(EButtonType.Shop);});
			UIEventUtils.OnClick(refreshenButton, ()=>{OnClickButton(EButtonType.Reset);});
			UIEventUtils.OnClick(highPointMission, ()=>{OnClickButton(EButtonType.PointMission);});
			UIEventUtils.OnClick(showBufButton, ()=>{OnClickButton(EButtonType.OpenShowBuff);});
			UIEventUtils.OnClick(detail.startFightButtonCollider.gameObject,OnClickStartFight);
			UIEventUtils.OnClick(detail.cleanoutButtonCollider.gameObject, OnClickCleanoutButton);
			UIEventUtils.OnClick(detail.closeBg.gameObject,OnClickBackButton);
			UIEventUtils.OnClick(detail.closeButton.gameObject,OnClickBackButton);
			UIEventUtils.OnClick(detail.buttonChangeFightTroop, OnClickChangeFightTroopButton);
			// The points area opens the tower regulation window pre-scrolled 500 units down.
			UIEventUtils.OnClick (pointsArea, ()=>{
				var cmd = new CmdRegulationSpecial();
				cmd.regulationType = RegulationType.REGULATION_TYPE_TOWER;
				cmd.titleLocale = "ui.regulation.title.arena";
				cmd.scrollVec = new Vector3(0f, 500f, 0f);
				Bean<UIMan>.Instance.NavigateShow(cmd);
			});
		}

		/// <summary>
		/// Rank changes only refresh the score display; the new rank value is not used here.
		/// </summary>
		void RegistRankChangedBeforeRequestMyRank(int rank)
		{
			score.Show();
		}

		void UpdatePoint()
		{
			score.Show();
		}

		void UpdateChapterSpecial()
		{
			ETowerFinishStatus status = TowerTools.GetCurTowerSatatus();
			// A pending chest award hides both the finish-all prompt and the failure object;
			// otherwise only the finish-all prompt is updated and the failure object keeps its
			// state.
			bool showBonus = (hasPlayedChestAward == false && Bean<DungeonMan>.Instance.HasTowerChestAwardInLastFight);
			if(showBonus)
			{
				finisAllChapterPrompt.SetActiveEx(false);
				failedShowObject.SetActive(false);
			}
			else
			{
				finisAllChapterPrompt.SetActiveEx(status == ETowerFinishStatus.FinishAll);
			}

			// Remaining resets are clamped at zero, e.g. max 2 and 3 used today gives 0 rather
			// than -1.
			int resetCountLeft = Mathf.Max(0, Config.towerconst.tower_max_reset_count_pre_day - cachedData.towerResetCountToday);
			towerResetCountShow.SetTextEx(Locale.L("ui_tower_reset_count_show", resetCountLeft));
		}

		void UpdateHeroList()
		{
			int maxHeroCount = Config.heroconst.hero_count_per_troop;
			if(heroIconArray == null || heroIconArray.Length != maxHeroCount)
			{
				LogMan.Crash("UpdateHeroList called but heroIconArray == null || heroIconArray.Length != maxHeroCount!");
				return;
			}

			// No current user data leaves the icons as they are.
			DataArenaEnemyItem user = cachedData.CurUserData;
			if(user == null)
			{
				return;
			}
			
			int index = 0;
			int shownHeroIndex = 0;
			// Heroes are copied into a pooled temp list and sorted there so the user data itself
			// is not reordered.
			using(var temp = TempList<DataSimpleHeroInfo>.Alloc())
			{
				temp.AddRange(user.heroDatas);
				//排序在这里进行，避免EmulateBattle时的数据操作
				temp.Sort(NetDataUtil.SimpleHeroListSortFunction);

				// One view-data object is refilled each pass; isMain is cleared first so a hero
				// after the main one is not marked main, while face and hair fields simply keep
				// their last values.
				var item = new HeroIconViewData();
				for(index = 0; index < temp.Count; ++index)
				{
					var data = temp[index];
					// The first null entry ends the list: its icon and every later one up to the
					// list length are hidden.
					if(data == null)
					{
						//隐藏多余的单位
						for(int i = index; i < temp.Count; ++i)
						{
							heroIconArray[i].SetVisible(false);
						}
						break;
					}
					shownHeroIndex++; 

					item.isMain = false;
					if(data.isMainHero)
					{
						item.isMain = true;
						item.faceId = user.faceId;
						item.hairId = user.hairId;
						item.hairColorId = user.hairColor;
					}
					item.heroId = data.heroId;
					item.augiteId = data.augiteId;
					item.upStar = data.heroUpStars;
					
					heroIconArray[index].SetVisible(true);
					heroIconArray[index].SetData(item,index,Bean<TrialMan>.Instance.ShowTowerAttrUpEffect);
				}
			}

			if(heroInfoTransformStatus != null)
			{
				// shownHeroIndex counts heroes before the first null, and its text selects the
				// layout state, e.g. four heroes selects status "4".
				heroInfoTransformStatus.SetStatus(shownHeroIndex.ToString(),true);
			}
		}

		void ShowOrHideAttrEffect(bool value)
		{
			if(heroIconArray == null)
			{
				return;
			}

			for(int i = 0;i < heroIconArray.Length;i ++)
			{
				// Passes each icon its own index along with the on/off value.
				heroIconArray[i].ShowOrHideAttrUpEffect(value,i);
			}
		}

		void UpdateChapterItemName()
		{
			int[] idArray;
			// While the attribute-up effect is still pending, the previous chapter group is
			// labelled so names match the model before the animation advances it.
			if(Bean<TrialMan>.Instance.ShowTowerAttrUpEffect)
			{
				idArray = TowerAnimTools.GetLastShowTowerChapterGroup();
			}
			else
			{
				idArray = TowerAnimTools.GetCurShowTowerChapterGroup();
			}

			if(idArray == null)
			{
				LogMan.Crash("UpdateChapterItemName failed idArray is null!");
			}
			else if(idArray.Length == 3)
			{
				if(chapterNameArray.Length != 3)
				{
					LogMan.Crash("UpdateChapterItemName failed chapterNameArray is invalid! length is {0}",chapterNameArray.Length);
				}
				else
				{
					for(int i = 0;i < idArray.Length; ++ i)
					{
						int curId = idArray[i];
						if(cachedData.cachedeChapterDataDic.ContainsKey(curId))
						{
							DataTowerChapterItem curData = cachedData.cachedeChapterDataDic[curId];
							// Only the next playable chapter shows its name, e.g. with chapter 7
							// the highest passed, only id 8 is labelled. Ids missing from the
							// cache leave their label as it was.
							if(curData.id != Bean<TrialMan>.Instance.CurPassMaxTowerChapterId + 1)
							{
								chatperNameParentArray[i].SetActiveEx(false);
							}
							else
							{
								chatperNameParentArray[i].SetActiveEx(true);
							
								ConfTowerMain towerMain = Config.Get<ConfTowerMain>(curData.id);
								if(towerMain == null)
								{
									LogMan.Crash("UpdateChapterItemName called but data.id is invalid {0} !",curData.id);
									// A config lookup failure logs and returns at once, leaving
									// later labels and lastChapterNameParent unchanged.
									return ;
								}
							
								ConfDungeon curDungeon = Config.Get<ConfDungeon>(towerMain.dungeonId);
								if(curDungeon == null)
								{
									LogMan.Crash("UpdateChapterItemName called but ConfTowerMain {0} .dungeonId {1} is invalid!",curData.id,towerMain.dungeonId);
									return;
								}
							
								chapterNameArray[i].SetTextEx(Locale.L(curDungeon.name));
							}
						}
					}

					lastChapterNameParent.SetActiveEx(false);
				}
			}
			else if(idArray.Length == 1)
			{
				int curId = idArray[0];
				if(cachedData.cachedeChapterDataDic.ContainsKey(curId))
				{
					DataTowerChapterItem curData = cachedData.cachedeChapterDataDic[curId];
					// Single-id groups label the last chapter only while it is unfinished; all
					// three per-chapter parents are hidden either way.
					if(curData.hasFinished)
					{
						lastChapterNameParent.SetActiveEx(false);//观看动画之后会将数据修改为新的，这里直接将其隐藏即可
					}
					else
					{
						lastChapterNameParent.SetActiveEx(true);
						
						ConfTowerMain towerMain = Config.Get<ConfTowerMain>(curData.id);
						if(towerMain == null)
						{
							LogMan.Crash("UpdateChapterItemName called but data.id is invalid {0} !",curData.id);
							return ;
						}
						
						ConfDungeon curDungeon = Config.Get<ConfDungeon>(towerMain.dungeonId);
						if(curDungeon == null)
						{
							LogMan.Crash("UpdateChapterItemName called but ConfTowerMain {0} .dungeonId {1} is invalid!",curData.id,towerMain.dungeonId);
							return;
						}
						
						lastChapterName.SetTextEx(Locale.L(curDungeon.name));
					}
				}

				for(int i = 0; i < chatperNameParentArray.Length; ++i)
				{
					chatperNameParentArray[i].SetActiveEx(false);
				}
			}
			else
			{
				LogMan.Crash("TowerAnimTools.GetCurShowTowerChapterGroup() is invalid! length is {0}",idArray.Length);
			}
		}

		void OnTowerResetSuccess(bool isAcrossDay)
		{
			// A reset reported across a day boundary shows a message and closes the tower group
			// instead of rebuilding.
			if(isAcrossDay == false)
			{
				// The entry queue is chosen first, while the attribute-up flag and chest state are
				// still as the last fight left them.
				DoEnterAnimShowLogic();

				base.gameObject.SetActiveEx(true);
				refreshenButton.SetActiveEx(false);

				OnEnableBuffButton(true);
				Bean<TopRankingListMan>.Instance.RequestMyRank(RankingType.RankingTower,
				                                               Bean<TrialMan>.Instance.SynTowerRankValue);
				// Fight index and user data are rebuilt before UpdateAll, since the hero list
				// reads CurUserData.
				cachedData.UpdateTowerFixDataFightIndex();
				cachedData.UpdateCurUserData(BattlePositionType.Attack);
				
				UpdateAll();
				ResetUI();
			}
			else
			{
				UIUtils.ShowSystemNormalMessage(Locale.L("ui.tower.acrossday.reset"), null);
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTowerGroup);
			}
		}

		void OnTowerMissionStateChanged()
		{
			UpdatePromptRedPointShow();
		}

		/// <summary>
		/// A troop switch rebuilds the attack-side user data and redraws only the hero icons.
		/// </summary>
		void OnHeroTroopChanged(TaskHeroWarTroopsSwitch.Result parameter)
		{
			cachedData.UpdateTowerFixDataFightIndex();
			cachedData.UpdateCurUserData(BattlePositionType.Attack);
			UpdateHeroList();
		}

		public void OnShowTowerAttrUpEffectBegin()
		{
			// Clearing the flag first means later calls use the current chapter group and pass
			// false to the hero icons.
			Bean<TrialMan>.Instance.SetShowTowerAttrFixDataUpFlag(false);
			ShowOrHideAttrEffect(true);
		}

		public void OnShowTowerAttrUpEffectEnd()
		{
			// Redraws the icons with the flag already cleared in the begin step, then turns the
			// per-icon effects off.
			UpdateHeroList();
			ShowOrHideAttrEffect(false);
		}

		public void OnShowChestBallUI()
		{
			bonusShowUI.SetActiveEx(true);
		}

		public void OnHideChestBallUI()
		{
			bonusShowUI.SetActiveEx(false);
		}

		public void OnShowTowerChapterDetailWinFinish()
		{
			Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("TowerChapterDetailShow");
		}

		public void OnHideAllUI()
		{
			ShowOrHideAllUI(false);
		}

		/// <summary>
		/// Showing opens the currency bar and main object; hiding closes both and also the bonus
		/// panel.
		/// </summary>
		void ShowOrHideAllUI(bool value)
		{
			if(value)
			{
				Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CmdCommonCurrency(),null,true);
				mainShowObject.SetActiveEx(true);
			}
			else
			{
				Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide(CmdID.CmdTowerCurrency,true);
				mainShowObject.SetActiveEx(false);
				bonusShowUI.SetActiveEx(false);
			}
		}

		public void OnShowAllUI()
		{
			ShowOrHideAllUI(true);
		}

		public void OnClickBonusBall()
		{
			// Clicking the ball starts the chest-bonus queue, which leads to OnShowChestBonus and
			// later OnShowChestBonusOver.
			modelControler.SetQueue(TowerAnimTools.GetShowChestBonusStateQueue());
		}

		public void OnShowTowerChapterDetailWin()
		{
			detail.Show();
			// isShowingDetail mirrors the panel so top buttons and chapter clicks are ignored
			// while it is open.
			isShowingDetail = true;
		}

		public void OnHideTowerChapterDetailWin()
		{
			detail.Close();
			isShowingDetail = false;
		}

		public void OnHideNameParent()
		{
			chapterNameInfoRoot.SetActiveEx(false);
		}

		public void OnShowNameParent()
		{
			chapterNameInfoRoot.SetActiveEx(true);
			// A forced tower tutorial takes priority; only when none is forced is a waiting step
			// for this page tried.
			if(!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_TOWER))
			{
				Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep ("PageTowerShow");
			}
			
		}
		public void ShowMainInfo()
		{
			mainInfoObject.SetActiveEx(true);
		}

		public void HideMainInfo()
		{
			mainInfoObject.SetActiveEx(false);
		}

		/// <summary>
		/// Set and cleared only by the detail show/hide handlers and ResetUI; start-fight, cleanout
		/// and troop buttons require it true.
		/// </summary>
		bool isShowingDetail = false;

		/// <summary>
		/// The index is a chapter-cache key. The click is ignored while detail is open, for unknown
		/// keys (logged), after losing the tower, or unless the chapter is exactly the next one,
		/// e.g. highest passed 5 allows only id 6.
		/// </summary>
		public void OnClickItem(int index)
		{
			if(isShowingDetail)
				return;

			if(cachedData.cachedeChapterDataDic.ContainsKey(index) == false)
			{
				LogMan.Crash("OnClickItem called but !cachedData.cachedeChapterDataDic.ContainsKey(index) !! index is {0} ",index);
				return;
			}

			if(TowerTools.HasLoseCurTower())
			{
				return;
			}

			DataTowerChapterItem data = cachedData.cachedeChapterDataDic[index];
			if(data.id - cachedData.MaxPassedChapterId != 1)
			{
				return;
			}
			// Stored before the queue starts so the detail buttons have their chapter when
			// pressed.
			curShowChapterData = data;

			detail.SetDataShow(curShowChapterData);

			modelControler.SetQueue(TowerAnimTools.GetOpenDetailStateQueue(index));
		}

		public void OnOpenSelectBufEvent()
		{
			// Closing the buff window calls OnSelectBuffCalled through the cached listener.
			Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CALTAVIA.Unity.CmdEmpty(CmdID.CmdTowerGetBuff),cachedSelectBufWinListener);
		}

		DataTowerChapterItem curShowChapterData;

		public void OnShowChestBonus()
		{
			// No award list is logged and no dialog shown.
			List<ConfBonus> itemList = Bean<DungeonMan>.Instance.GetCurrentTowerChestAward;
			if (itemList == null)
			{
				LogMan.Crash("DungeonMan.Instance.GetCurrentTowerChestAward is null!");
				return;
			}
			ItemTool.ShowGetItemDialog(itemList);
		}

		public void OnShowChestBonusOver()
		{
			// After the chest, entry continues as a normal entry, including a pending new buff.
			BaseEnterLogic();
		}

		public void UpdataChapterNameVisible()
		{
			UpdateChapterItemName();
		}

		public void OnShowAllFinish()
		{
			// Only a fully finished tower shows the finish prompt and hides the failure object;
			// other states change nothing.
			ETowerFinishStatus status = TowerTools.GetCurTowerSatatus();

			if(status == ETowerFinishStatus.FinishAll)
			{
				finisAllChapterPrompt.SetActiveEx(true);
				failedShowObject.SetActive(false);
			}
		}

		void OnClickButton(EButtonType type)
		{
			if(isShowingDetail)
				return;

			switch(type)
			{
			case EButtonType.PointMission:
				Bean<UIMan>.Instance.NavigateShow (new GUIOneTimeReward.CmdOneTimeReward (EOneTimeRewardShowType.Tower));
				break;

			case EButtonType.Rule:
				Bean<UIMan>.Instance.NavigateShow(new CALTAVIA.Unity.CmdEmpty(CmdID.CmdTowerRule));
				break;

			case EButtonType.Reset:
				DialogCreator.ShowYesNoMessage(Locale.L("ui_trial_tower_reset_dialog_title"), 
				                               Locale.L("ui_trial_tower_reset_dialog_content"), 
				                               Locale.L("ui.common.button.sure"), 
				                               Locale.L("ui.common.button.cancel"),
				                               cachedListener);
				break;

			case EButtonType.Shop:
				ShopTool.OpenShop(ConfShopConst.ShopType.SHOP_TYPE_TOWER);
				break;

			case EButtonType.OpenShowBuff:
				Bean<UIMan>.Instance.NavigateShow(new CALTAVIA.Unity.CmdEmpty(CmdID.CmdTowerBuffShow));
				break;

			case EButtonType.CloseShowBuff:
				break;

			case EButtonType.Ranking:
				TopRankingListTool.GoRankingListTower();
				break;

			default:
				break;
			}
		}

		void OnClickBackButton()
		{
			// Back only closes detail while the model is in the detail loop, and does so through
			// the close queue rather than directly.
			if(modelControler != null && modelControler.CurState == ETowerUIShowState.LoopShowChapterDetail)
			{
				modelControler.SetQueue(TowerAnimTools.GetCloseDetailStateQueue());
			}
		}

		/// <summary>
		/// Requires the detail panel open with a chapter chosen. The easy or hard toggle picks the
		/// dungeon id, and the cost check for one entry must pass before entry is committed.
		/// </summary>
		void OnClickStartFight()
		{
			if(isShowingDetail == false || curShowChapterData == null)
			{
				LogMan.Warning ("OnClickStartFight called but isShowingDetail || curShowChapterData == null. isShowingDetail: {0} curShowChapterData{1}",isShowingDetail,curShowChapterData);
				return;
			}

			ConfTowerMain main = Config.Get<ConfTowerMain>(curShowChapterData.id);
			if (main == null)
			{
				LogMan.Warning ("OnClickStartFight called but curShowChapterData.id {0} is invaild!",curShowChapterData.id);
				return;
			}

			int curDungeonID = detail.IsEasy()?main.dungeonId:main.hard_dungeonId;
			if(DungeonTool.CheckDungeonCostIsEnough(curDungeonID, true, 1) == false)
			{
				return;
			}

			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Tower, curDungeonID, 0, 0,curShowChapterData.id,detail.IsEasy());
			
		}

		/// <summary>
		/// Same checks as a fight, then one cleanout run is fetched and its result window shown.
		/// Closing it rebuilds the window with hasCleanout true only for that call, so the
		/// fight-win queue is picked.
		/// </summary>
		void OnClickCleanoutButton()
		{
			if(isShowingDetail == false || curShowChapterData == null)
			{
				LogMan.Warning ("OnClickStartFight called but isShowingDetail || curShowChapterData == null. isShowingDetail: {0} curShowChapterData{1}",isShowingDetail,curShowChapterData);
				return;
			}

			ConfTowerMain main = Config.Get<ConfTowerMain>(curShowChapterData.id);
			if (main == null)
			{
				LogMan.Warning ("OnClickStartFight called but curShowChapterData.id {0} is invaild!",curShowChapterData.id);
				return;
			}
			int curDungeonID = detail.IsEasy()?main.dungeonId:main.hard_dungeonId;

			if(DungeonTool.CheckDungeonCostIsEnough(curDungeonID, true, 1) == false)
			{
				return;
			}
			
			{
				// The playing chapter is recorded and the across-day battle flag cleared before
				// the cleanout starts.
				cachedData.playingTowerChapterId = curShowChapterData.id;
				cachedData.inBattleWhileAcrossingDay = false;
				
				CleanoutController cleanoutCollection = new TowerCleanoutController (curDungeonID,curShowChapterData.id,detail.IsEasy());
				CALTAVIA.Unity.UINodeEventListener OnFinishEvent = new CALTAVIA.Unity.UINodeEventListener();
				OnFinishEvent.onNodeFinish = (CALTAVIA.Unity.UINodeEvent e) => { 
					hasCleanout = true;
					OnTowerResetSuccess(false);
					hasCleanout = false;
				};
				
				cleanoutCollection.FetchData(1,()=>{
					Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdCleanoutResult,cleanoutCollection),OnFinishEvent);});
			}
		}

		void OnClickChangeFightTroopButton()
		{
			// Opens the attack troop dialog for the chapter's normal dungeon id, whichever
			// difficulty is selected.
			if(isShowingDetail == false || curShowChapterData == null)
			{
				LogMan.Warning ("OnClickChangeFightTroopButton called but isShowingDetail || curShowChapterData == null. isShowingDetail: {0} curShowChapterData{1}",isShowingDetail,curShowChapterData);
				return;
			}

			ConfTowerMain main = Config.Get<ConfTowerMain>(curShowChapterData.id);
			HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack,main.dungeonId,null);
		}

		/// <summary>
		/// Acts only on a confirmed dialog; cash is checked before the daily reset count, and only
		/// when both pass is new chapter data requested.
		/// </summary>
		void OnResetDialogFinish(CALTAVIA.Unity.UINodeEvent evt)
		{
			if(evt != null && evt.BoolenParam)
			{
				if(Bean<RoleMan>.Instance.Cash < Config.towerconst.resetTowerCostCashCount)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.tip.not.enough.cash"));
				}
				else if(Bean<TrialMan>.Instance.IsTowerResetCountEnough == false)
				{
					UIUtils.ShowSystemErrorMessage(Locale.L("ui_tower_reset_count_not_enough"));
				}
				else
				{
					Bean<TrialMan>.Instance.RequestTowerChapterData();
				}
			}
		}

		/// <summary>
		/// Any non-null finish event from the buff window starts the normal model queue.
		/// </summary>
		void OnSelectBuffCalled(CALTAVIA.Unity.UINodeEvent evt)
		{
			if(evt != null)
			{
				if(modelControler != null)
				{
					modelControler.SetQueue(TowerAnimTools.GetTowerModelStartPlayQueue());
				}
			}
		}
        
		/// <summary>
		/// Maps tutorial aliases to target objects; unknown aliases, and ClickBattleGo with no
		/// detail panel, return null.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if(buttonAlias == "IntroduceArea1")
				return tutorialArea1;
			else if(buttonAlias == "IntroduceArea2")
				return tutorialArea2;
			else if(buttonAlias == "IntroduceArea3")
				return tutorialArea3;
            else if(buttonAlias == "WholeUI")
                return gameObject;
            else if(buttonAlias == "ClickFirstBattle")
			{
				return tutorialFirstBattle;
			}
			else if(buttonAlias == "IntroduceArea4")
				return tutorialArea4;
			else if(buttonAlias == "ClickBattleGo")
			{
				if (detail != null)
					return detail.startFightButtonCollider.gameObject;
			}
			return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickFirstBattle") 
			{
				// Selects chapter key 1 through OnClickItem, so all its checks still apply.
				OnClickItem(1);
			}
		}

		public void OnEnableBuffButton(bool enable)
		{
			if(showBufButton != null)
			{
				// Toggles the collider component found on the button's object, so the buff button
				// stops taking clicks without being hidden.
				var col = showBufButton.GetComponent<Collider>();
				if(col != null)
					col.enabled = enable;
			}
		}

		UICamera cachedUICamera;

		/// <summary>
		/// Prefers the UICamera handling the current event, then the one on the current camera,
		/// else null.
		/// </summary>
		UICamera TryGetUICamera()
		{
			if(UICamera.current != null)
			{
				return UICamera.current;
			}
			else if(UICamera.currentCamera != null)
			{
				return UICamera.currentCamera.GetComponent<UICamera>();
			}
			return null;
		}
	}

}
