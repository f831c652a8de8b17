/*
 * Drives the endless-challenge main window: it lists every floor config in reversed order, shows a
 * floor model through a render-to-texture view, and keeps star, challenge-count, reset and
 * treasure displays in step with EndlessChallengeMan. OnInit caches the manager, loads the floors
 * and wires the buttons. OnShow creates the model renderer and subscribes to manager events, and
 * OnHide unsubscribes them. OnRefresh either runs a one-shot action carried by CmdEndlessChallenge
 * or rebuilds everything through RefreshAll, whose steps depend on each other's order through the
 * buffing flag and starAwardIndex. Static helpers fill buff labels, and GetButton and
 * DoTutorialStep expose controls to the tutorial system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {

	public class GUIEndlessChallengeMain : CALTAVIA.Unity.GUIWindow {

		//
		//	Serializable field definitions
		//

		public CALTAVIA.Unity.UIList itemList;		//	name=itemList
		public UIRenderToTexture renderToTextur;		//	name=renderToTextur
		public BoxCollider treasureBoxBtn;		//	name=treasureBoxBtn
		public BoxCollider rankBtn;		//	name=rankBtn
		public BoxCollider shopBtn;		//	name=shopBtn
		public BoxCollider fightBtn;		//	name=fightBtn
		public BoxCollider changeTroopBtn;		//	name=changeTroopBtn
		public BoxCollider cleanoutBtn;		//	name=cleanoutBtn
		public BoxCollider resetBtn;		//	name=resetBtn
		public UILabel rankLab;		//	name=rankLab
		public UILabel highStarCountLab;		//	name=highStarCountLab
		public UILabel currFightStarCountLab;		//	name=currFightStarCountLab
		public UILabel currStarProgress;		//	name=currStarProgress
		public UILabel remainStarCountLab;		//	name=remainStarCountLab
		public UILabel fightCountLab;		//	name=fightCountLab
		public UILabel DungeonTitle;		//	name=DungeonTitle
		public UILabel DungeonDes;		//	name=DungeonDes
		public GameObject[] treasureState;		//	name=treasureState
		public GameObject treasureRoot;		//	name=treasureRoot
		public UISlider slider;		//	name=slider
		public UILabel cleanoutBtnLab;		//	name=cleanoutBtnLab
		public UILabel doubleAwardsLab;		//	name=doubleAwardsLab
		public BoxCollider btnInfo;		//	name=btnInfo
		public GameObject tutorialArea1;		//	name=tutorialArea1
		public GameObject tutorialArea2;		//	name=tutorialArea2
		public GameObject tutorialArea3;		//	name=tutorialArea3
		public GameObject tutorialArea4;		//	name=tutorialArea4

		//
		//	Serializable field definitions end
		//

		List<ConfEndlessChallengeMain> listDatas;
		/// <summary>
		/// Created anew on every OnShow and advanced each frame from Update; SetDemoModel hands it
		/// the model to draw.
		/// </summary>
		CALTAVIA.Game.RemoteUserModelRender modelRender;
		/// <summary>
		/// The previous model is destroyed before SetDemoModel builds another, and again in OnHide.
		/// </summary>
		Client.Character.DemoModel demoModel;
		const string DemoModelStr = "DemoModel";
		/// <summary>
		/// Star award config id written by RefreshTreasureBox through an out parameter and read by
		/// RefreshAllLables as the slider target; it stays -1 until RefreshTreasureBox first runs.
		/// </summary>
		int starAwardIndex = -1;
		/// <summary>
		/// Number of rows subtracted in the RefreshItemList scroll target.
		/// </summary>
		const int ListItemCount = 5;

		protected override void OnInit() {
			base.OnInit();
			// Must be set before any refresh, since RefreshAll and the label code read cachedMan.
			cachedMan = Bean< EndlessChallengeMan >.Instance;
			listDatas = new List<ConfEndlessChallengeMain>( Config.ReadFullDict<ConfEndlessChallengeMain>().Values );
			// Reversed so the highest level sits at index 0, which the scroll and model index
			// arithmetic below rely on.
			listDatas.Reverse();
			AddEventListener();
		}

		private void AddEventListener() {
			itemList.AddEventListener(new CALTAVIA.Unity.ListEventListener() {
				onClickItem = OnClickListItem
			});
			treasureBoxBtn.OnClick(()=> {
				Bean< CALTAVIA.Unity.UIMan >.Instance.NavigateShow(new GUIOneTimeReward.CmdOneTimeReward( EOneTimeRewardShowType.EndlessChallenge ));
			});
			rankBtn.OnClick(()=> {
				Bean< CALTAVIA.Unity.UIMan >.Instance.NavigateShow( new CALTAVIA.Unity.CmdEmpty( CmdID.CmdEndlessChallengeRank ) );
			});
			shopBtn.OnClick(()=> {
				ShopTool.OpenShop( ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL, 0 );
			});
			changeTroopBtn.OnClick(()=> {
				HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack);
			});
			fightBtn.OnClick( OnClickBtnFight );
			resetBtn.OnClick(()=>{
				// No free reset and no purchase left today leads to a VIP check whose message
				// names the lowest VIP level granting more daily buys of the refresh item; every
				// other case opens the buy-reset window.
				if (!Bean< EndlessChallengeMan >.Instance.CanResetChallengeForFree()) {
					if (EndlessChallengeMan.RunOutOfTodaysBuyCleanoutChance()) {
						var leastVipLvForLittleBuy = Bean< VIPMan >.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY,Config.endlesschallengeconst.buy_refresh_hideitem_id);
						CostOrConditionCheckTool.CheckVipPrivilege(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, Locale.L("ui.hero.endlesschallenge.reset.vip.insufficient", leastVipLvForLittleBuy.ToString()), Locale.L("ui.endlesschallenge.reset.runoutcount"),Config.endlesschallengeconst.buy_refresh_hideitem_id);
					} else {
						EndlessChallengeTool.OpenBuyResetWindow();
					}
				} else {
					EndlessChallengeTool.OpenBuyResetWindow();
				}
			});
			cleanoutBtn.OnClick(BeginCleanout);
			btnInfo.OnClick(()=>{
				Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CALTAVIA.Unity.CmdEmpty(CmdID.CmdEndlessChallengeDirect));
			});
		}

		protected override void OnShow()
		{
			base.OnShow();
			modelRender = new RemoteUserModelRender();
			modelRender.InitUI (renderToTextur);		
			// Each handler added here is removed in OnHide, so both lists must be changed
			// together.
			Bean< EndlessChallengeMan >.Instance.ActSyncData +=OpenResetChallengeDialogIfCrossDayOnline;
			Bean< EndlessChallengeMan >.Instance.ActBuyChallengeBegin += OnBuyChallengeBegin;
			Bean< EndlessChallengeMan >.Instance.ActFirstAwardsGot +=OnFirstAwardsGot;
			// Resets and floor skips rebuild the whole window, not just the labels.
			Bean< EndlessChallengeMan >.Instance.ActResetSuss +=RefreshAll;
			Bean< EndlessChallengeMan >.Instance.ActFloorSkip += RefreshAll;
		}

		protected override void OnHide()
		{
			base.OnHide();
			if (demoModel != null)
				demoModel.Destroy ();
			
			Bean< EndlessChallengeMan >.Instance.ActSyncData -=OpenResetChallengeDialogIfCrossDayOnline;
			Bean< EndlessChallengeMan >.Instance.ActBuyChallengeBegin -= OnBuyChallengeBegin;		
			Bean< EndlessChallengeMan >.Instance.ActFirstAwardsGot -=OnFirstAwardsGot;
			Bean< EndlessChallengeMan >.Instance.ActResetSuss -=RefreshAll;
			Bean< EndlessChallengeMan >.Instance.ActFloorSkip -=RefreshAll;
			// ActBuyChallengeCountSuccess is assigned, not added, in OnBuyChallengeBegin; removing
			// it here keeps the handler from running after hide if a purchase never completed.
			if (Bean< EndlessChallengeMan >.Instance.ActBuyChallengeCountSuccess != null)
				Bean< EndlessChallengeMan >.Instance.ActBuyChallengeCountSuccess -=RefreshChallengeCountLab;
		}


		protected override void OnRefresh() {
			base.OnRefresh();
			cachedMan.EndlessChallengeMainWindowOpened();
			var cmd = this.GetCmd<CmdEndlessChallenge>();

			// A command action is consumed once: it runs instead of RefreshAll and is cleared, so
			// the next refresh does the full rebuild.
			bool ra = cmd != null && cmd.action != null;

			if (ra) {
				cmd.action.OnRefresh(this);
				cmd.action = null;
			} else {
				RefreshAll();
			}
			// Tutorial checks wait 0.1 s; if no forced UI-event tutorial fires, any step waiting
			// on the page-shown event is tried.
			Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f,()=>{
				if(!Bean< TutorialMan >.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_ENDLESS_CHALLENGE))
					Bean< TutorialMan >.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageEndlessChallengeShow");
			},true);
		}

		void OnBuyChallengeBegin()
		{
			var man = Bean< EndlessChallengeMan >.Instance;
			// Plain assignment replaces any other handler on that delegate;
			// RefreshChallengeCountLab removes itself after running, so it acts once per purchase.
			man.ActBuyChallengeCountSuccess = RefreshChallengeCountLab;
		}

		void RefreshChallengeCountLab()
		{
			// Shows remaining over maximum, e.g. 3 remaining of 5 gives "3/5" inside the localized
			// text.
			fightCountLab.SetTextEx(Locale.L("ui.endlesschallenge.num",string.Format("{0}/{1}",cachedMan.RemainingChallengeCount.ToString(),cachedMan.MaxChallengeCount.ToString())));
			if (Bean< EndlessChallengeMan >.Instance.ActBuyChallengeCountSuccess != null)
				Bean< EndlessChallengeMan >.Instance.ActBuyChallengeCountSuccess -=RefreshChallengeCountLab;
		}

		// Trigger refresh UI because when we open this page, we hope default item is the round first floor, which size is equal to list height
		// so we must refresh it out of OnRefresh stage
		void RefreshAll()
		{
            // Cleared first so OpenBuffSelectWindowIfNeed sets it fresh; the next call reads it,
            // so these two steps must stay in this order.
            buffing = false;
			OpenBuffSelectWindowIfNeed();
			OpenGetFirstPassAwardIfMissedBefore();
			RefreshItemList();
			// Must run before RefreshAllLables, which reads the starAwardIndex set here.
			RefreshTreasureBox();
			RefreshAllLables();
			// Passes the list index of the current floor, e.g. 100 floors with floor 3 current
			// gives 97.
			SetDemoModel(listDatas.Count - cachedMan.CurrFloorId);
			// Cleanout and fight buttons are mutually exclusive, both keyed on MustCleanout.
			cleanoutBtn.SetActiveEx(cachedMan.MustCleanout());
			var num = cleanoutBtn.transform.FindChild("Num");
			num.SetActiveEx(false);
			fightBtn.SetActiveEx(!cachedMan.MustCleanout());
			// Shows remaining free resets while a free reset is possible, otherwise remaining paid
			// cleanout purchases.
			var des = cachedMan.CanResetChallengeForFree()?Locale.L("ui.endlesschallenge.main.free.reset",cachedMan.RemainingResetCountFree.ToString()):Locale.L("ui.endlesschallenge.main.buy.reset", cachedMan.RemainingBuyCleanoutCount.ToString());
			cleanoutBtnLab.SetTextEx(des);
			// The rank arrives through a callback; 0 means unranked and shows "--".
			cachedMan.SetMyRank(rank =>  rankLab.SetTextEx(rank == 0 ? "--" : rank.ToString()));
		}

		void RefreshItemList()
		{
			itemList.SetData(new CALTAVIA.Unity.ListProvider(listDatas), true);

			//	Level to id is reverse order, so highest level is on head
			itemList.ScrollToIndex(itemList.Count - ListItemCount - cachedMan.CurrFloorId + 1);
		}

		void Update()
		{
			// modelRender is assigned only in OnShow.
			modelRender.UpdateDemoPlayer();
		}

		void OnClickListItem( CALTAVIA.Unity.ListEvent e ) {
			var index = e.index;
			// Locked floors give an error and finished ones an info message; only a floor that is
			// neither reaches SetDemoModel.
			if (Bean< EndlessChallengeMan >.Instance.IsFloorLocked(listDatas[index].id))
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.endlesschallenge.level.locked"));
			else if (Bean< EndlessChallengeMan >.Instance.IsFloorFinished(listDatas[index].id)) {
				UIUtils.ShowSystemNormalMessage(Locale.L("ui.endlesschallenge.level.finished"),null);
			} else
				SetDemoModel(index);
		}

		void OnClickBtnFight()
		{
			// When every floor is finished the difficulty window is not opened.
			if (cachedMan.FinishedAllFloors()) {
				UIUtils.ShowSystemNormalMessage(Locale.L("ui.endlesschallenge.finish.all.floors"), null);
				return;
			}		
			Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new CALTAVIA.Unity.CmdEmpty(CmdID.CmdEndlessChallengeDifficulty));
		}

		/// <summary>
		/// NOTE: difference from before, listdata are in reverse order, which means max level is conf 0, the min level is max index in this list
		/// </summary>
		/// <param name="index">Index.</param>
		void SetDemoModel(int index)
		{		
			// Keeps the index within 0..Count-1; the model shown is taken from the manager's
			// current floor config.
			index = FFMathf.Clamp (index, 0, listDatas.Count - 1);
			if (demoModel != null) 
			{
				demoModel.Destroy();
			}

			// With no floor config or no dialogue model config, the old model stays destroyed and
			// no new one is shown.
			ConfEndlessChallengeMain conf = GetFakedFloorConfIfNeed();
			if (conf != null) {
				ConfModelForDialogue modelDialogConf = Config.Get<ConfModelForDialogue>(conf.modelForDialogue_id, warn: true);
				if (modelDialogConf != null) {
					demoModel = new Client.Character.DemoModel(DemoModelStr);
					demoModel.ShowModel (modelDialogConf, true);
					modelRender.Show (demoModel, modelDialogConf.GetStandAction ());
					// Zero scale or zero offsets in config keep the model's defaults; a nonzero
					// scale multiplies the current one, e.g. 1.5 enlarges it by half.
					if(conf.model_scale != 0f)
						demoModel.Scale *= conf.model_scale;
					if (conf.offsetX != 0f || conf.offsetY != 0f || conf.offsetZ != 0f) {
						demoModel.LocalPosition += new Vector3 (conf.offsetX, conf.offsetY, conf.offsetZ);
					}
				}
			}
		}

		void BeginCleanout()
		{
			EndlessChallengeTool.BeginCleanout ();
		}

		EndlessChallengeMan cachedMan;

		ConfEndlessChallengeMain GetFakedFloorConfIfNeed()
		{
			return cachedMan.GetCurrentFloorConf ();
		}

		int GetMaxStarCount()
		{
			int max = 0;
			// Scans every star award config for the largest min_star, returning 0 when there are
			// none.
			var starDict = Config.ReadFullDict<ConfEndlessChallengeStarAward> ();
			var e = starDict.Values.GetEnumerator ();
			while (e.MoveNext ()) {
				if (e.Current.min_star > max)
					max = e.Current.min_star;
			}
			return max;
		}

		public void RefreshAllLables()
		{
			remainStarCountLab.SetTextEx(Locale.L("ui.endlesschallenge.direct.remain.starcount",cachedMan.RemainingStarCount.ToString()));
			RefreshChallengeCountLab();
			highStarCountLab.SetTextEx(cachedMan.HistoryHighestStarCount.ToString());
			currFightStarCountLab.SetTextEx(cachedMan.HighestStarCountCurrRound.ToString());
			// Uses the tier found by RefreshTreasureBox as the progress target, falling back to
			// the highest tier threshold when that id has no config, as with the initial -1.
			var max = Config.Get<ConfEndlessChallengeStarAward>(starAwardIndex, warn: true);
			var maxvalue = max != null?max.min_star:GetMaxStarCount();
			// The float cast avoids integer division: 30 stars against a 45-star target gives
			// about 0.667 rather than 0.
			slider.value = cachedMan.HistoryHighestStarCount / (float)maxvalue;

			currStarProgress.SetTextEx(string.Format("{0}/{1}",
				cachedMan.HistoryHighestStarCount.ToString(), maxvalue.ToString()));
			
			var levelConf = GetFakedFloorConfIfNeed ();
			if (levelConf != null) {
				// Title and description come from the dungeon of the floor's first level info
				// entry.
				var dungeonConf = Config.Get<ConfDungeon> (levelConf.level_infoes [0].dungeon_id, warn: true);
				if (dungeonConf != null) {
					DungeonTitle.SetTextEx (dungeonConf.Name);
					DungeonDes.SetTextEx (dungeonConf.desc.L ());
				}
			}
			// Shown only when the double-award check for endless challenge returns true.
			doubleAwardsLab.SetActiveEx(DoubleAwardTool.CheckDoubleAwardStatus(ConfFortuneDoubleAward.DoubleAwardType.ENDLESSCHALLENGE));
		}

		void RefreshTreasureBox()
		{
			var index = cachedMan.GetLowestCanGetStarAwardId (out starAwardIndex);
			// Only the treasure state at the returned index is active; an index outside the array
			// hides all of them.
			for (int i = 0; i < treasureState.Length; i++)
				treasureState [ i ].SetActiveEx (i == (int)index);
		}

        bool buffing = false;
		void OpenBuffSelectWindowIfNeed()
		{
			var sectionIds = Bean< EndlessChallengeMan >.Instance.GetSectionIdsOfBuffs ();
			// Any pending buff section opens the buff window and sets buffing, which holds back
			// the first-pass award window in RefreshAll's next step.
			if (sectionIds.Count > 0) {
                buffing = true;
				Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIEndlessChallengeBuff.CmdEndlessChallengeBuff(false));
			}
		}

		// BUFF ensure need to get this award before getting BUFF, otherwise we don't know buff is for this level or next
		void OpenGetFirstPassAwardIfMissedBefore()
		{
            if (!buffing)
			    EndlessChallengeTool.OpenFirstPassAwardsWindowIfLastFloorHas();
		}

		void OpenResetChallengeDialogIfCrossDayOnline()
		{
			// Raised on ActSyncData; builds a two-line message: the day-change notice, then the
			// floor being reset to.
			OpenResetChallengeDialog(string.Format ("{0}\n{1}", Locale.L ("ui.endlesschallenge.sync.cross.day"), Locale.L ("ui.endlesschallenge.reset.to", cachedMan.ChallengingFloorForDisplay.ToString())));
		}

		void OpenResetChallengeDialogIfFirstOpenToday()
		{
			OpenResetChallengeDialog (Locale.L ("ui.endlesschallenge.reset.to", cachedMan.ChallengingFloorForDisplay.ToString ()));
		}

		void OpenResetChallengeDialog(string hitStr)
		{
			// Acts only when remaining free resets are at least the maximum reset count; otherwise
			// nothing happens.
			if (cachedMan.RemainingResetCountFree >= cachedMan.CachedData.maxResetCount) {
				bool inFirstFloor = cachedMan.IsInFirstFloor();
				// Off the first floor the player confirms through a yes dialog whose finish starts
				// cleanout; on the first floor cleanout starts at once.
				if (!inFirstFloor) {
					DialogCreator.ShowYesMessage (hitStr, null, new CALTAVIA.Unity.UINodeEventListener () {
						onNodeFinish = o => {
							EndlessChallengeTool.BeginCleanout ();
						}
					});
				} else 
					EndlessChallengeTool.BeginCleanout ();//in first floor, reset automatically no dialgoue,and user will never see this dialog again
			}
		}

		public static void SetBuffLab(UILabel title,UILabel num,int buffId,int buffCount)
		{
			var conf = Config.Get<ConfEndlessChallengeBuff> (buffId, warn: true);
			if (conf != null) {
				title.SetTextEx (conf.Name);
				// The percent is buffCount times fake_buff_ratio, e.g. 3 at ratio 5 shows "15%";
				// labels are left unchanged if the buff id has no config.
				num.SetTextEx (string.Format ("{0}%", (buffCount * Config.endlesschallengeconst.fake_buff_ratio).ToString ()));
			}
		}

		/// <summary>
		/// Fills one title and number pair per buff class in the manager's order and returns how
		/// many were filled; titles and nums need at least that many entries.
		/// </summary>
		public static int SetBuffPropertyLabs(UILabel[] titles, UILabel[] nums,GameObject[] roots,UILabel noBuff)
		{
			var dict = Bean< EndlessChallengeMan>.Instance.GetClassifiedBuffs();
			var orders = Bean< EndlessChallengeMan >.Instance.GetOrderdBuffKeys(dict);
			noBuff.SetActiveEx(dict.Count == 0);
			int i = 0;
			// Hides every root first; after the loop roots 0..i-1 are shown.
			SetBuffLabDeactive(roots, 0);
			for(;i < orders.Count;++i) {
				// The first id in a class names the label, and SumValues over the whole class
				// gives the count.
				SetBuffLab(titles[i],nums[i],dict[ orders[i] ][0],ConfEndlessChallengeBuff.SumValues(dict[orders[i]]));
			}
			SetBuffLabDeactive(roots, i);
			return i;
		}

		public static void SetBuffLabDeactive(GameObject[] roots,int index)
		{
			// Root i is active only when i < index, so an index of 0 hides all roots.
			for (int i = 0; i < roots.Length; ++i) {
				roots [ i ].SetActiveEx (i < index);
				roots [ i ].SetActiveEx (i < index);
			}
		}

		public void OnFirstAwardsGot()
		{
			// Refreshes each row so treasure boxes hide once their first-pass awards are
			// collected; does nothing if the list data is not a ListProvider.
			var list = itemList.GetData() as CALTAVIA.Unity.ListProvider;
			for (int i = 0;list != null && i < list.Count;++i ) {
				var item = itemList.ItemAt(i) as GUIEndlessChallengeMainListItem;
				if (item != null)
					item.Refresh();
			}
		}

		public override GameObject GetButton(string buttonAlias, int param)
		{
			// Maps tutorial aliases to the objects to highlight; unknown aliases return null.
			if (buttonAlias == "IntroduceArea1") {
				return tutorialArea1;
			} else if (buttonAlias == "IntroduceArea2") {
				return tutorialArea2;
			} else if (buttonAlias == "IntroduceArea3") {
				return tutorialArea3;
			} else if (buttonAlias == "IntroduceArea4") {
				return tutorialArea4;
			} else if (buttonAlias == "ClickBtnFight") {
				return fightBtn != null ? fightBtn.gameObject : null;
			} else if (buttonAlias == "WholeUI") {
				return this.gameObject;
			}
			return null;
		}

		public override void DoTutorialStep(string buttonAlias, int param)
		{
			// Only the fight button alias performs an action; other aliases are ignored.
			if (buttonAlias == "ClickBtnFight") {
				OnClickBtnFight();
			}
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			/// <summary>
			/// Selects the cross-server-and-cash currency layout.
			/// </summary>
			public CmdCommonCurrency() : base(CmdID.CmdEndlessChallengeCommonCurrency){ info = GUICommonCurrency.LayoutCrossServerAndCash;}
		}

		public class CmdEndlessChallenge : CALTAVIA.Unity.CmdBase {
		
			/// <summary>
			/// One-shot action that OnRefresh runs in place of RefreshAll, then sets to null.
			/// </summary>
			public CALTAVIA.Unity.ICmdAction<GUIEndlessChallengeMain> action;
		
			public CmdEndlessChallenge() : base(CmdID.CmdEndlessChallengeMain) { }
		}

		public class CmdActionRefreshAllLabels : CALTAVIA.Unity.ICmdAction< GUIEndlessChallengeMain >
		{
			public void OnRefresh(GUIEndlessChallengeMain win) {
				// Refreshes labels only; the list, treasure box and model are left as they are.
				win.RefreshAllLables ();
			}
		}
	}
}
