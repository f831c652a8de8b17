/*
 * Shows the player's faction war summary: today's score and rank, the remaining battle count and
 * one item per resource point slot. It serves both the area and the map windows. The panel type
 * passed to Refresh decides which buy-times and ranking windows its buttons open. OnShow
 * subscribes to battle count updates and OnHide unsubscribes, so the two must be called in pairs.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;
	using System.Collections.Generic;

	public class GUIFactionWarMyInfoView : GUIFactionWarContainerView
	{
		public UILabel title;
		
		public UILabel scoreDesc;
		public UILabel scoreValue;
		public UILabel rankDesc;
		public UILabel rankValue;
		
		public UILabel leftBattleCount;
		public Collider buyAttackCountBtn;

		public Collider mySocreBtn;

		/// <summary>
		/// Set on every Refresh call, and it stays at its default until the first one.
		/// </summary>
		private FactionWarMan.PanelType panelType;

		/// <summary>
		/// Slot states passed to the items' transform status.
		/// </summary>
		private const int occupied = 1;
		private const int openNotOccupied = 2;
		private const int notOpen = 3;

		private const string myInfoTitleStr = "ui.faction.war.my.occupation.info";
		private const string scoreDescStr = "ui.faction.war.my.score";
		private const string scoreValueStr = "ui.faction.war.my.score.value";
		private const string rankDescStr = "ui.faction.war.my.rank";
		private const string rankValueStr = "ui.faction.war.my.rank.value";

		protected override void OnInit()
		{
			title.SetLocalTextEx(myInfoTitleStr);

			// All slots start as not open until the first Refresh.
			for(int i = 0; i < items.Count; i ++)
			{
				(items[i] as GUIFactionWarMyInfoItem).Init(notOpen);
			}

			SetMyLeftBattleCount();

			buyAttackCountBtn.OnClick(OnClickBuyAttackCountBtn);
			mySocreBtn.OnClick(OnMySocreBtnClick);
		}

		private void SetMyLeftBattleCount()
		{
			int leftBattleCountValue = Bean<FactionWarMan>.Instance.LeftBattleCountToday;
			leftBattleCount.SetTextEx(leftBattleCountValue);
		}

		public void OnShow()
		{
			SetMyLeftBattleCount();
			// The count is set once here and then kept current by the update event until OnHide.
			Bean<FactionWarMan>.Instance.UpdateMyLeftBattleCount += SetMyLeftBattleCount;
		}

		public void OnHide()
		{
			Bean<FactionWarMan>.Instance.UpdateMyLeftBattleCount -= SetMyLeftBattleCount;
		}

		public void Refresh(DataFactionWarSelfInfo selfInfo, DataFactionWarRankingList rankingList, FactionWarMan.PanelType panel = FactionWarMan.PanelType.None)
		{
			// The panel type is stored even when selfInfo is null. In that case nothing else
			// changes.
			panelType = panel;
			if(selfInfo != null)
			{
				scoreDesc.SetTextEx(Locale.L(scoreDescStr));
				rankDesc.SetTextEx(Locale.L(rankDescStr));

				int gradeTimes = Bean<FactionWarMan>.Instance.GradeTimes;
				scoreValue.SetTextEx(Locale.L(scoreValueStr, new object[]{selfInfo.scoreToday}));
				rankValue.SetTextEx(Locale.L(rankValueStr, new object[]{selfInfo.myRank}));

				//get my position
				List<DataFactionWarResrcPtPosition> poss = selfInfo.occupiedResrcPts;
				// The occupied list is passed to FactionWarMan before the slots are filled from
				// it.
				Bean<FactionWarMan>.Instance.SetCurOccupiedResrcPts(poss);

				//修改items状态
				if(items.Count > 0)
				{
					// Slots are filled in three passes. First every slot is reset to not open.
					// Then the first slots are marked occupied, in list order. Then the slots up
					// to the capacity are marked open, with a hint. With four items, one occupied
					// point and capacity 2, slot 0 is occupied, slot 1 is open and slots 2 and 3
					// are not open.
					for(int i = 0; i < items.Count; i ++)
					{
						(items[i] as GUIFactionWarMyInfoItem).SetContent(notOpen);
					}

					for(int i = 0; i < poss.Count; i ++)
					{
						(items[i] as GUIFactionWarMyInfoItem).SetContent(occupied, poss[i]);
					}

					int capacity = Bean<FactionWarMan>.Instance.OccupiedResourcePtCapacity;
					for(int i = poss.Count; i < capacity; i ++)
					{
						(items[i] as GUIFactionWarMyInfoItem).SetContent(openNotOccupied, showHint: true);
					}
				}
			}
		}

		public void RefreshMyLeftBattleCount()
		{
			SetMyLeftBattleCount();
		}

		public void OnClickBuyAttackCountBtn()
		{
			// Extra attacks can only be bought during the warring state, through the shop command
			// that matches the host panel. With no matching panel type set, nothing opens.
			if(Bean<FactionWarMan>.Instance.IsInWarringState)
			{
				if(panelType == FactionWarMan.PanelType.Area)
				{
					Bean<UIMan>.Instance.NavigateShow(new GUIShopBuyTimes.CmdArea());
				}
				if(panelType == FactionWarMan.PanelType.Map)
				{
					Bean<UIMan>.Instance.NavigateShow(new GUIShopBuyTimes.CmdMap());
				}
			}
			else
			{
				VirtualUIMan.Instance.ShowMessage(Locale.L(Bean<FactionWarMan>.Instance.notInWarPeroidStr));
			}
		}

		public void OnMySocreBtnClick()
		{
			// The ranking shown depends on the host panel and on whether the player is in a
			// cross-server war, which gives four possible commands.
			if(panelType == FactionWarMan.PanelType.Area)
			{
				if(Bean<FactionWarMan>.Instance.AttendingCrossServer)
				{
					Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarArea.CmdRankingListCrossServer());
				}
				else
				{
					Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarArea.CmdRankingList());
				}
			}

			if(panelType == FactionWarMan.PanelType.Map)
			{
				if(Bean<FactionWarMan>.Instance.AttendingCrossServer)
				{
					Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarMap.CmdRankingListCrossServer());
				}
				else
				{
					Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarMap.CmdRankingList());
				}
			}
		}
	}
}
