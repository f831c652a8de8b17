/*
 * Shows the opponents available for plundering one fragment, whose id arrives in Cmd. OnShow
 * resets DataRun.plunders.PlunderFragmentId to 0. RefreshUI, called from OnRefresh, then stores
 * the command's fragment id there and loads opponents whenever the stored id differs, and the
 * opponent rows read that id when they render and attack. If the fragment can no longer be
 * plundered, the window hides itself. The change-opponent button fetches a new set of opponents.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUITreasurePlunderOpponentList : GUIWindow
	{
		/// <summary>
		/// Opens this window for one fragment id.
		/// </summary>
		public class Cmd : CmdBase
		{
			public int fragmentId;

			public Cmd(int fragmentId)
				: base(CmdID.CmdTreasurePlunderOpponentList)
			{
				this.fragmentId = fragmentId;
			}
		}

		public UIUnifiedIcon totalIcon;
		public UIUnifiedIcon costIcon;
		public UIList opponents;
		public Collider changeOpponentBtn;
		public Collider troopCollider;
		public Collider closeCollider;
		public GameObject tutorialBg;

		/// <summary>
		/// Reused across fetches; cachedListProvider is set to this same list each time.
		/// </summary>
		private List<DataPlunderOpponentItem> opponentList;
		private readonly ListProvider cachedListProvider = new ListProvider();

		protected override void OnInit()
		{
			base.OnInit();
			InitUIEvent();
			costIcon.Params.OnlyMain = true;
			totalIcon.Params.OnlyMain = true;
			opponentList = new List<DataPlunderOpponentItem>();
		}

		protected override void OnShow()
		{
			base.OnShow();
			var confCost = Bean<TreasurePlunderMan>.Instance.GetTreasurePlunderCost();
			if (confCost != null)
			{
				costIcon.SetActiveEx(true);
				costIcon.ShowEx(confCost);
			}
			else
			{
				costIcon.SetActiveEx(false);
			}
			// The reset makes the first RefreshUI after showing see a different id and reload
			// opponents for any nonzero fragment id, including the one shown last time.
			Singleton<DataRun>.Instance.plunders.PlunderFragmentId = 0;
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
			Cmd cmd = GetCmd<Cmd>();
			if (cmd == null)
			{
				LogMan.Warning("Cmd is null");
				return;
			}
			RefreshUI(cmd.fragmentId);
			Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
				{
					Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTreasurePlunderOpponentListShow");
				});
		}

		private void InitUIEvent()
		{
			UIEventUtils.OnClick(changeOpponentBtn.gameObject, OnClickChangeOpponent);
			UIEventUtils.OnClick(troopCollider.gameObject, OnChangeFightTroop);
			UIEventUtils.OnClick(closeCollider.gameObject, OnClickBack);
		}

		private void RefreshUI(int fragmentId)
		{
			Singleton<DataRun>.Instance.plunders.RefreshFragmentDictionary();
			List<int> pFragmentIds = Bean<TreasurePlunderMan>.Instance.GetPlunderFragemtIds();
			// A null id list hides the window. An id missing from the list hides the window and
			// updates the main window's command.
			if (pFragmentIds == null)
			{
				LogMan.Warning("list is null");
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasurePlunderOpponentList, null);
				return;
			}
			if (!pFragmentIds.Contains(fragmentId))
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasurePlunderOpponentList, null);
				Bean<UIMan>.Instance.UpdateCmd<CmdBase>(CmdID.CmdTreasurePlunderMain, null); //to refresh the UI of GUITreasurePlunderMain.
			}
			// Opponents are reloaded only when the fragment changes, so plain refreshes keep the
			// current set.
			if (Singleton<DataRun>.Instance.plunders.PlunderFragmentId != fragmentId)
			{
				Singleton<DataRun>.Instance.plunders.PlunderFragmentId = fragmentId;
				RefreshOpponents();
			}
		}

		private void RefreshOpponents()
		{
			// 更新掠夺对手
			FetechOpponents();
			cachedListProvider.Set(opponentList);
			opponents.SetData(cachedListProvider, true);
		}

		void OnChangeFightTroop()
		{
			HeroTool.OpenSwitchWarTroopDialog(BattlePositionType.Attack, Config.treasureplunderconst.dungeon_id);
		}

		void OnClickChangeOpponent()
		{
			RefreshOpponents();
		}


		void OnClickBack()
		{
			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTreasurePlunderOpponentList, null);
		}

		/// <summary>
		/// Copies the results out of the TempList inside the using block, so opponentList still
		/// holds them after the temporary list is disposed.
		/// </summary>
		private void FetechOpponents()
		{
			opponentList.Clear();
			using (TempList<DataPlunderOpponentItem> pFOs = Bean<TreasurePlunderMan>.Instance.GetPlunderOpponents(Config.Get<ConfItemTreasureFragment>(Singleton<DataRun>.Instance.plunders.PlunderFragmentId)))
			{
				opponentList.AddRange(pFOs);
			}
		}

		/// <summary>
		/// For "ClickOpponentList", param is 1-based: param 1 scrolls to row 0 and returns its
		/// cleanout button. "IntroduceOpponentList" returns the row at index 1, and "WholeUI"
		/// returns the tutorial background.
		/// </summary>
		public override GameObject GetButton(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickOpponentList")
			{
				if (opponents != null)
				{
					GUITreasurePlunderOpponentItem item = opponents.ItemAt(param - 1) as GUITreasurePlunderOpponentItem;
					if (item != null && item.plunderXCollider != null)
					{
						opponents.ScrollToIndex(param - 1);
						return item.plunderXCollider.gameObject;
					}
				}
			}
			else if (buttonAlias == "IntroduceOpponentList")
			{
				if (opponents != null)
				{
					GUITreasurePlunderOpponentItem item = opponents.ItemAt(1) as GUITreasurePlunderOpponentItem;
					if (item != null)
					{
						return item.gameObject;
					}
				}
			}
			else if (buttonAlias == "WholeUI")
			{
				return tutorialBg;
			}
			return null;
		}

		/// <summary>
		/// Clicks the cleanout button of row param - 1, matching the indexing in GetButton.
		/// </summary>
		public override void DoTutorialStep(string buttonAlias, int param)
		{
			if (buttonAlias == "ClickOpponentList")
			{
				if (opponents != null)
				{
					GUITreasurePlunderOpponentItem item = opponents.ItemAt(param - 1) as GUITreasurePlunderOpponentItem;
					if (item != null)
					{
						item.OnClickPlunderX();
					}
				}
			}
		}
	}
}
