/*
 * Runs the faction war map window. The window holds one area view per area type, each with several
 * detail maps, plus panels for self info, ranking, intelligence hints and the battle log. The
 * current area type and map index are read from FactionWarMan when the window is shown or
 * refreshed. The arrow buttons cycle the map locally and send the new choice back through
 * CommitMapPanelData. Panel data arrives through OnUpdateMapPanel. OnShow subscribes to it, to the
 * intelligence hint event and to the simple chat window, and OnHide removes all three.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarMap : GUIWindow
	{
		public Collider nextMapBtn;
		public Collider preMapBtn;
		public UILabel mapName;
		public UILabel switchDisplayBtnDesc;
		public GUIFactionWarLog log;
		public GUIFactionWarMyInfoView selfInfoView;
		public GUIFactionWarInnerRankView rankListView;
		public GUIFactionWarMapAreaView[] areaMaps;
		public UILabel gradeInfo;
		public GUIFactionWarIntelligenceView intelligenceView;

		public GUIFactionWarResrcPtsItem resrcPtTemplate;
		public GUIFactionWarCityDetailsItem cityTemplate;

		private const string switchDisplayBtnDescStr = "ui.faction.war.resrcPt.switch.display.desc";

		/// <summary>
		/// Shared pools for resource point and city items. They are passed to every area view and
		/// from there to every detail map.
		/// </summary>
		private GameObjectPool resrcPtPool = null;
	    private GameObjectPool citypool = null;
		/// <summary>
		/// Map index within the current area, starting at 1. It holds -1 only until the window is
		/// first shown.
		/// </summary>
		private int curMapIndex = -1;
		private FactionWarAreaType curAeraType = FactionWarAreaType.None;
		/// <summary>
		/// Number of maps in the current area, taken from the area's configured map ids. It is the
		/// wrap-around modulus when cycling maps.
		/// </summary>
		private int mapCount = 0;

		public GUIFactionWarMap.Cmd Command { get { return GetCmd<GUIFactionWarMap.Cmd>(); } }

		protected override void OnInit()
		{
			resrcPtPool = new GameObjectPool(resrcPtTemplate.gameObject);
			citypool = new GameObjectPool(cityTemplate.gameObject);

			selfInfoView.Init();
			rankListView.Init();
			intelligenceView.Init(FactionWarMan.PanelType.Map);

			for(int i = 0; i < areaMaps.Length; i ++)
			{
				if(areaMaps[i] != null)
				{
					// Area views are indexed by area type minus one, so slot 0 serves area type 1.
					// Null slots are skipped.
					areaMaps[i].Init((FactionWarAreaType)(i + 1), resrcPtPool, citypool);
				}
			}

			InitUIDesc();
			InitUIEvent();
		}

		private void InitUIDesc()
		{
			switchDisplayBtnDesc.SetLocalTextEx(switchDisplayBtnDescStr);
		}

		private void InitUIEvent()
		{
			nextMapBtn.OnClick(() => OnClickChangeMapBtn(true));
			preMapBtn.OnClick(() => OnClickChangeMapBtn(false));
		}

		protected override void OnShow()
		{
			// The simple chat window opens alongside the map and is hidden again in OnHide.
			Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple());
			
			Bean<FactionWarMan>.Instance.CurPanel = FactionWarMan.PanelType.Map;
			curMapIndex = Bean<FactionWarMan>.Instance.CurMapIndex;
			curAeraType = Bean<FactionWarMan>.Instance.CurAreaType;
			mapCount = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(curAeraType, true).mapIds.Length;

			mapName.SetTextEx(Bean<FactionWarMan>.Instance.GetMapName(Bean<FactionWarMan>.Instance.CurAreaType, curMapIndex));
			ShowViews();

			Bean<FactionWarMan>.Instance.OnUpdateIntelligenceHint += RefreshHint;

			Bean<FactionWarMan>.Instance.OnUpdateMapPanel += UpdateWindow;
			RefreshHint();

			// When FactionWarMan reports TryConquerOccupiedButFull, the drop-resource-point dialog
			// opens at once for the attacking position.
			if(Bean<FactionWarMan>.Instance.TryConquerOccupiedButFull)
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFactionWarDropResrcPt.Cmd(FactionWarMan.ResrcPtSituation.Occupied, Bean<FactionWarMan>.Instance.AttackingResrcPtPosition));
			}
		}

		protected override void OnRefresh()
		{
			// The selection is read again here because GUIFactionWarMyInfoItem sets the area and
			// map in FactionWarMan before it navigates to this window.
			curMapIndex = Bean<FactionWarMan>.Instance.CurMapIndex;
			curAeraType = Bean<FactionWarMan>.Instance.CurAreaType;
			mapCount = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(curAeraType, true).mapIds.Length;
			RefreshAreaMap();
			mapName.SetTextEx(Bean<FactionWarMan>.Instance.GetMapName(Bean<FactionWarMan>.Instance.CurAreaType, curMapIndex));
		}

		private void ShowViews()
		{
			selfInfoView.OnShow();
			rankListView.OnShow(FactionWarMan.PanelType.Map);
		}

		private void RefreshAreaMap()
		{
			// Every area view is hidden first so only the current area's view stays visible. That
			// view is then shown at the current map, and the map's data is requested.
			foreach(GUIFactionWarMapAreaView mapView in areaMaps)
			{
				mapView.SetActiveEx(false);
			}
			areaMaps[(int)Bean<FactionWarMan>.Instance.CurAreaType - 1].OnShow(Bean<FactionWarMan>.Instance.CurMapIndex);
			Bean<FactionWarMan>.Instance.CommitMapPanelData(Bean<FactionWarMan>.Instance.CurAreaType, Bean<FactionWarMan>.Instance.CurMapIndex);
		}
		
		protected override void OnBeforeDestroy()
		{
			if(resrcPtPool != null)
			{
				resrcPtPool.Release();
			}
			if(citypool != null)
			{
			    citypool.Release();
			}
		}

		protected override void OnHide()
		{
			// All pooled items are returned so the next show starts with empty pools. The pools
			// themselves are released only in OnBeforeDestroy.
			resrcPtPool.DeallocAll();
			citypool.DeallocAll();

			selfInfoView.OnHide();

			Bean<UIMan>.Instance.NavigateHide(new CmdPublicChatSimple());
			Bean<FactionWarMan>.Instance.CurPanel = FactionWarMan.PanelType.None;
			Bean<FactionWarMan>.Instance.OnUpdateMapPanel -= UpdateWindow;
			Bean<FactionWarMan>.Instance.OnUpdateIntelligenceHint -= RefreshHint;
		}

		private void OnClickChangeMapBtn(bool next)
		{
			// Maps can only be switched during the war state. Otherwise a message is shown
			// instead.
			if(Bean<FactionWarMan>.Instance.IsInWarState)
			{
				// Indices start at 1, so they are shifted down by one for the modulus and back up
				// after it. With 3 maps, next from 3 gives (3-1+1)%3+1 = 1, and previous from 1
				// gives (1-2+3)%3+1 = 3. Adding mapCount keeps the previous case from going
				// negative.
				if(next)
					curMapIndex = (curMapIndex - 1 + 1) % mapCount + 1;
				else
					curMapIndex = (curMapIndex - 1-1 + mapCount) % mapCount + 1;

				ChangeDetailMap();
			}
			else
			{
				VirtualUIMan.Instance.ShowMessage(Locale.L(Bean<FactionWarMan>.Instance.notInWarPeroidStr));
			}
		}

		/// <summary>
		/// Swaps the visible detail map, requests its data from FactionWarMan and updates the map
		/// name label. All three steps use the locally cycled index.
		/// </summary>
		private void ChangeDetailMap()
		{
			areaMaps[(int)Bean<FactionWarMan>.Instance.CurAreaType - 1].ChangeDetailMap(curMapIndex);
			Bean<FactionWarMan>.Instance.CommitMapPanelData(Bean<FactionWarMan>.Instance.CurAreaType, curMapIndex);
			mapName.SetTextEx(Bean<FactionWarMan>.Instance.GetMapName(Bean<FactionWarMan>.Instance.CurAreaType, curMapIndex));
		}

		private void RefreshHint()
		{
			intelligenceView.RefreshHint();
		}

		private void UpdateWindow(object sender, FactionWarMapPanelEventArgs e)
		{
			// Each part of the event data is disposed once its view has refreshed. Views must
			// therefore not keep the passed objects after Refresh returns.
			using(e.rankingList)
			{
				rankListView.Refresh(e.rankingList);
				using(e.selfInfo)
				{
					selfInfoView.Refresh(e.selfInfo, e.rankingList, FactionWarMan.PanelType.Map);
				}
			}

			using(e.map)
			{
				// Map data goes to the area view of the current area type, which forwards it to
				// its visible detail map.
				areaMaps[(int)Bean<FactionWarMan>.Instance.CurAreaType - 1].Refresh(e.map);
			}

			using(e.log)
			{
				log.Refresh(e.log);
			}
		}

		//command
		public class Cmd : CmdBase
		{
			public Cmd() : base(CmdID.CmdFactionWarMap) { }
		}

		public class CmdCommonCurrency : GUICommonCurrency.Cmd
		{
			public CmdCommonCurrency() : base(CmdID.CmdFactionWarMapCommonCurrency)
			{
				info = GUICommonCurrency.LayoutFaction;
				regulationCallBack = UIRegulationMan.ShowFactionWarRegulatin;
			}
		}

		public class CmdRankingList : GUIInnerTopRankingList.Cmd
		{
			public CmdRankingList() : base(CmdID.CmdFactionWarMapRankingList, CmdID.CmdFactionWarMapRankingSimplePlayerInfo, new int[]{(int)CommonHud.TopRightList.War})
			{
			}
		}

		public class CmdRankingListCrossServer : GUIInnerTopRankingList.CmdShowCrossServerPlayerInfo
		{
			public CmdRankingListCrossServer() : base(CmdID.CmdFactionWarMapRankingList, CmdID.CmdFactionWarMapRankingSimplePlayerInfo, new int[]{(int)CommonHud.TopRightList.War})
			{
			}
		}

		public class CmdPublicChatSimple : GUIPublicChatSimple.Cmd
		{
			public override CmdID FullChatCmdID
			{
				get
				{
					return CmdID.CmdFactionWarMapPublicChat;
				}
			}

			public override CmdID SimpleChatCmdID
			{
				get
				{
					return CmdID.CmdFactionWarMapChatSimple;
				}
			}

			public override System.Action FullChatCloseAction
			{
				get
				{
					return _FullChatCloseAction;
				}
			}

			/// <summary>
			/// Closing the full chat reopens the simple chat window for this map.
			/// </summary>
			private System.Action _FullChatCloseAction = () => Bean<UIMan>.Instance.NavigateShow(new CmdPublicChatSimple());
			
			public CmdPublicChatSimple() : base(CmdID.CmdFactionWarMapChatSimple)
			{
				WindowLocation = GUIPublicChatSimple.Location.BottomLeft;
				WindowStyle = GUIPublicChatSimple.Style.Guild;
			}
		}
	}
}
