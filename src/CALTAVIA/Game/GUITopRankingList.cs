/*
 * Drives the top ranking window, which shows a two-level list of ranking categories and their
 * ranking types, a local/world server switch and a list of ranked players. Category and type
 * entries are built once at init from config into separate local and world lists, and each entry
 * carries its own fold and selection flags. On show, the window restores the selection from the
 * shared TopRankingListMan's current ranking type, picks the matching server side and requests
 * that ranking. Results arrive through the manager's events and go to the list view and the
 * player's rank label. Hiding detaches every handler that was attached on show.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class GUITopRankingList : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdTopRankingListMain) { }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : base(CmdID.CmdTopRankingListCommonCurrency) { }
        }

        /// <summary>
        /// Level values that mark entries: level0 is a category header, and level1 is a selectable
        /// ranking type beneath it.
        /// </summary>
        private int level0 = 0;
        private int level1 = 1;

        public UILabel title;
        public Transform playerRoot;
        public Transform rankingListRoot;
        public GUITopRankingListView rankingListView;
        public UIListView rankingTypeList;
        public Collider heroDisplay;
        public UILabel[] rankingItemColNames;
        public UILabel otherPlayerName;
        public UILabel playerRanking;
        public UILabel networkDelayTip;

        public UILabel myrank;
        public GameObject switchRoot;
        public GUIRankingListSwitchBtnItem btnLocal;
        public GUIRankingListSwitchBtnItem btnWorld;
        
        private ListEventListener rankingTypeListEventListener;
        private TopRankingListMan.RankServerType serverType = TopRankingListMan.RankServerType.Local;
        
        /// <summary>
        /// Config arrays read at construction. Each item is a category, and its subItems are
        /// ranking types that FillRankingTypeData turns into list entries.
        /// </summary>
        ConfRankingListItem[] rankingListItems = Config.rankinglist.rankingListItems;
        ConfRankingListItem[] worldRankingListItems = Config.rankinglist.worldRankingListItems;

        List<TopRankingListTypeData> localRankingTypeData = new List<TopRankingListTypeData>();
        List<TopRankingListTypeData> worldRankingTypeData = new List<TopRankingListTypeData>();

        protected override void OnInit() 
        {
            rankingListView.Init();

            // Built once here and attached or detached on each show and hide, so the same instance
            // can be removed later.
            rankingTypeListEventListener = new ListEventListener() { onClickItem = OnRankingTypeListClick };

            InitRankingTypeData();

            InitSwitchBtnEvent();
        }
        
        /// <summary>
        /// Clearing first keeps a repeated init from appending duplicate entries.
        /// </summary>
        private void InitRankingTypeData()
        {
            localRankingTypeData.Clear();
            worldRankingTypeData.Clear();

            FillRankingTypeData(rankingListItems, localRankingTypeData);
            FillRankingTypeData(worldRankingListItems, worldRankingTypeData);
        }

        /// <summary>
        /// Appends entries in display order. Each config item becomes a folded header followed by
        /// one entry per sub-item, whose desc and type come from that sub-item's config. For
        /// example, items A(subs x,y) and B(sub z) produce [A, x, y, B, z].
        /// </summary>
        private void FillRankingTypeData(ConfRankingListItem[] rankingItems, List<TopRankingListTypeData> rankingTypeListData)
        {
            for (int i = 0; i < rankingItems.Length; i++)
            {
                var data0 = new TopRankingListTypeData
                {
                    desc = rankingItems[i].desc,
                    type = RankingType.None,
                    Level = level0,
                    Folding = true,
                    Selectable = true
                };
                rankingTypeListData.Add(data0);

                for (int j = 0; j < rankingItems[i].subItems.Length; j++)
                {
                    var conf = Config.Get_E<RankingType, ConfRankingListSubItem>(rankingItems[i].subItems[j], true);
                    rankingTypeListData.Add(new TopRankingListTypeData
                    {
                        desc = conf.desc,
                        type = conf.type,
                        Level = level1,
                        Selectable = true
                    });
                }

                // Find scans the whole list, not just this item's entries, so every pass marks the
                // first level-1 entry in the list. That is the first type of the earliest category
                // that has sub-items.
                TopRankingListTypeData defaultRankType = rankingTypeListData.Find((x) => x.Level == level1);
                defaultRankType.isSelect = true;
            }
        }

        private void InitSwitchBtnEvent()
        {
            btnLocal.Init(TopRankingListMan.RankServerType.Local);
            btnWorld.Init(TopRankingListMan.RankServerType.World);
        }
        
        /// <summary>
        /// Any type not found among the local entries, including one that is in neither list, is
        /// treated as a world ranking.
        /// </summary>
        private TopRankingListMan.RankServerType GetServerType(RankingType rankingType)
        {
            int index = localRankingTypeData.FindIndex((x) => x.type == rankingType);
            return index >= 0 ? TopRankingListMan.RankServerType.Local : TopRankingListMan.RankServerType.World;
        }

        /// <summary>
        /// Moves the isSelect flag to the entry for the given type. It searches the local list
        /// first and then the world list, and only the list that holds the type changes, so each
        /// list keeps its own selection.
        /// </summary>
        private void UpdateSelectedRankType(RankingType type)
        {
            TopRankingListTypeData data = localRankingTypeData.Find((x) => x.type == type);
            if (data != null)
            {
                TopRankingListTypeData selected = localRankingTypeData.Find((x) => x.isSelect);
                selected.isSelect = false;
                data.isSelect = true;
            }
            else
            {
                data = worldRankingTypeData.Find((x) => x.type == type);
                TopRankingListTypeData selected = worldRankingTypeData.Find((x) => x.isSelect);
                selected.isSelect = false;
                data.isSelect = true;
            }
        }

        protected override void OnShow() 
        { 
            // The local/world switch is visible only when the cross-server module is unlocked.
            switchRoot.SetActive(IsCrossServerOpen());

            Bean<TopRankingListMan>.Instance.IsGUITopRankingListShowing = true;

            // Restores the selection from the manager's current type before the list is bound, so
            // OnSwitchServerType below finds that entry selected.
            UpdateSelectedRankType(Bean<TopRankingListMan>.Instance.CurRankingType);

            // Row clicks in the view will open player info with this command id.
            rankingListView.OnShow(CmdID.CmdTopRankingSimplePlayerInfo, false);

            rankingTypeList.AddEventListener(rankingTypeListEventListener);

            btnLocal.OnSwitchServerType += OnSwitchServerType;
            btnWorld.OnSwitchServerType += OnSwitchServerType;
            
            // Result handlers are attached before OnSwitchServerType issues the ranking-list
            // request through ChangeType.
            Bean<TopRankingListMan>.Instance.onPlayerInfoRet += OnPlayerInfoRet;
            Bean<TopRankingListMan>.Instance.onTopRankingListRet += OnTopRankingListRet;

            OnSwitchServerType(GetServerType(Bean<TopRankingListMan>.Instance.CurRankingType));
        }

        /// <summary>
        /// Shared handler for both switch buttons and for the initial show. It records the side,
        /// updates both buttons, folds the chosen side's headers around its selected type and
        /// rebinds the type list to that side's entries. It then forces a reload of the selected
        /// ranking, even if that ranking is already current.
        /// </summary>
        private void OnSwitchServerType(TopRankingListMan.RankServerType rankServerType)
        {
            serverType = rankServerType;
            
            btnLocal.Select = rankServerType == TopRankingListMan.RankServerType.Local;
            btnWorld.Select = rankServerType == TopRankingListMan.RankServerType.World;

            var rankingTypeListData = rankServerType == TopRankingListMan.RankServerType.Local ? localRankingTypeData : worldRankingTypeData;
            TopRankingListTypeData selectedRankType = rankingTypeListData.Find((x) => x.isSelect);
            RefreshRankTypeList(rankingTypeListData, selectedRankType.type);

            rankingTypeList.SetData(new UILayoutViewDataProvider(rankingTypeListData, UILayoutViewOption.DisabledItem | UILayoutViewOption.MultiLevel | UILayoutViewOption.Foldable | UILayoutViewOption.Selectable), true, true);
            ChangeType(selectedRankType.type, true);
        }

        /// <summary>
        /// Collapses every header, then walks backward from the selected entry to the nearest
        /// header and unfolds only that one. With [H0, a, b, H1, c] and c selected, the walk checks
        /// index 4, then 3, and unfolds H1. If the type is absent, the index is -1 and every header
        /// stays folded.
        /// </summary>
        private void RefreshRankTypeList(List<TopRankingListTypeData> rankingTypeListData, RankingType rankingType)
        {
            for (int i = 0; i < rankingTypeListData.Count; i++)
            {
                if (rankingTypeListData[i].Level == level0)
                {
                    rankingTypeListData[i].Folding = true;
                }
            }

            int selectedIndex = rankingTypeListData.FindIndex((x) => x.type == rankingType);
            for (int i = selectedIndex; i >= 0; i--)
            {
                if (rankingTypeListData[i].Level == level0)
                {
                    rankingTypeListData[i].Folding = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Undoes each subscription made in OnShow, then expires the ranking lists stored in
        /// DataRun.
        /// </summary>
        protected override void OnHide()
        {
            Bean<TopRankingListMan>.Instance.IsGUITopRankingListShowing = false;
            
            rankingListView.OnHide();

            rankingTypeList.RemoveEventListener(rankingTypeListEventListener);

            btnLocal.OnSwitchServerType -= OnSwitchServerType;
            btnWorld.OnSwitchServerType -= OnSwitchServerType;
            
            Bean<TopRankingListMan>.Instance.onPlayerInfoRet -= OnPlayerInfoRet;
            Bean<TopRankingListMan>.Instance.onTopRankingListRet -= OnTopRankingListRet;

            Singleton<DataRun>.Instance.ranks.ExpireAllRankingList();
        }

        /// <summary>
        /// Skips a repeat selection of the current type unless forceUpdate is set. The manager is
        /// notified of the change before the new list is requested, and CurRankingType ends up
        /// holding the new type.
        /// </summary>
        void ChangeType(RankingType rankingType, bool forceUpdate = false)
        {
            if (!forceUpdate && Bean<TopRankingListMan>.Instance.CurRankingType == rankingType) return;
            
            Bean<TopRankingListMan>.Instance.BroadcastRankingTypeChanged();
            ChangeRankingList(rankingType);
            Bean<TopRankingListMan>.Instance.CurRankingType = rankingType;
        }

        /// <summary>
        /// Uses the type's own tipDesc key when config provides one, and the generic network-delay
        /// tip otherwise.
        /// </summary>
        private void ChangeRankingListTip(RankingType rankingType)
        {
            var confTopRankingConfSubItem = Config.Get_E<RankingType, ConfRankingListSubItem>(rankingType, true);

            var tipDesc = Locale.L("ui.rankinglist.network.tip");
            if (confTopRankingConfSubItem.tipDesc != null)
            {
                tipDesc = Locale.L(confTopRankingConfSubItem.tipDesc);
            }

            networkDelayTip.SetTextEx(tipDesc);
        }

        /// <summary>
        /// Sets the current type first because the column headers below are read through
        /// CurRankingType. Each header label i gets the field name at index i from the type's
        /// factory object, and then the list request is committed with zeroed extra arguments.
        /// </summary>
        void ChangeRankingList(RankingType rankingType)
        {
            Bean<TopRankingListMan>.Instance.CurRankingType = rankingType;

            ChangeRankingListTip(rankingType);

            for (int i = 0; i < rankingItemColNames.Length; i++)
            {
                rankingItemColNames[i].SetTextEx(RankingTypeFactory.Create(Bean<TopRankingListMan>.Instance.CurRankingType).GetFieldName(i));
            }

            Bean<TopRankingListMan>.Instance.CommitRankingList(rankingType, 0, 0, 0, false);
        }

        /// <summary>
        /// A null result and a rank of 0 both show the not-in-list text. Only a non-null result
        /// updates MyRankInList, which the list view compares against row positions to ignore
        /// clicks on the player's own row.
        /// </summary>
        void OnPlayerInfoRet(DataRank playerInfo)
        {
            if (playerInfo == null)
                myrank.SetTextEx(Locale.L("ui.rankinglist.not.in.list"));
            else
            {
                if (playerInfo.rank == 0)
                {
                    myrank.SetTextEx(Locale.L("ui.rankinglist.not.in.list"));
                }
                else
                {
                    myrank.SetTextEx(Locale.L("ui.rankinglist.rankvalue", playerInfo.rank));
                }
                Bean<TopRankingListMan>.Instance.MyRankInList = playerInfo.rank;
            }
        }

        private void OnTopRankingListRet(List<DataRank> rl)
        {
            rankingListView.SetData(rl);
            // The tutorial trigger for this page is delayed by 0.1 seconds, after the rows have
            // been bound.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () => { Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageTopRankingListShow"); }, true);
        }

        /// <summary>
        /// Clicking a category header selects the entry right after it in the bound data, which is
        /// its first type. For example, a click on a header at index 3 acts as a click on index 4.
        /// The view is refreshed after the selection flags move, so the highlight follows.
        /// </summary>
        void OnRankingTypeListClick(EventBase evt)
        {
            TopRankingListTypeData data = evt.ObjectParam as TopRankingListTypeData;
            int index = (evt as ListEvent).index;
            if (data.Level == level0)
            {
                index = index + 1;
                data = rankingTypeList.LayoutView.GetData()[index] as TopRankingListTypeData;
            }

            ChangeType(data.type, false);
            UpdateSelectedRankType(data.type);
            rankingTypeList.LayoutView.RefreshAll();
        }
        
        private bool IsCrossServerOpen()
        {
            return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CROSSED_SERVER);
        }

        /// <summary>
        /// The tutorial hooks answer only the ClickFirstPlayer alias and pass it to the list view.
        /// Any other alias gets null or no action.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstPlayer")
            {
                if (rankingListView != null) return rankingListView.GetButton(buttonAlias, param);
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstPlayer")
            {
                if (rankingListView != null)
                    rankingListView.DoTutorialStep(buttonAlias, param);
            }
        }
    }
}
