/*
 * Displays the rows of a ranking and turns row clicks into remote player info requests. The owning
 * window calls Init once, OnShow and OnHide around each display, and SetData for each result. The
 * command id passed to OnShow decides whether clicks do anything. Player and server ids are read
 * from different DataRank fields depending on the current ranking type in TopRankingListMan, and
 * tutorial support locates the first row belonging to another player so that player's info can be
 * opened later.
 */
using System.Collections.Generic;
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITopRankingListView : GUIView
    {
        public UIList rankList;
        private ListEventListener rankingListEventListener;
        private PlayerId TutorialPlayerId = default(PlayerId);
        private CmdID remotePlayerCmdId;
        private bool crossServer;

        public void Init()
        {
            rankingListEventListener = new ListEventListener() { onClickItem = OnRankingListItemClick };
        }

        public void OnShow(CmdID id, bool crossServer = false)
        {
            remotePlayerCmdId = id;
            this.crossServer = crossServer;
            
            rankList.AddEventListener(rankingListEventListener);
        }

        public void OnHide()
        {
            rankList.RemoveEventListener(rankingListEventListener);
        }
        
        /// <summary>
        /// After binding, the first row's toggle, if it has one, is checked so the top entry starts
        /// highlighted.
        /// </summary>
        public void SetData(List<DataRank> dataList)
        {
            rankList.SetData(new ListProvider(dataList, null), true);
            var first = rankList.ItemAt(0);
            if(first != null)
            {
                var firstToggle = first.GetComponent<UIListToggle>();
                if(firstToggle) firstToggle.Checked = true;
            }
        }
        
        void OnRankingListItemClick(EventBase evt)
        {
            // CmdNone turns off row clicks entirely.
            if (remotePlayerCmdId == CmdID.CmdNone) return;
            ListEvent e = evt as ListEvent;
            if (e != null)
            {
                var index = e.index;
                // The row index is 0-based and the rank is 1-based, so the player's own row at
                // rank 3 sits at index 2 and is ignored.
                if (index + 1 == Bean<TopRankingListMan>.Instance.MyRankInList)
                {
                    return;
                }

                // Faction, transport, boss, faction-war, world faction power and stock rankings
                // open no role info. Rows without a name are skipped as well.
                if (!ForbidGetRoleInfo(Bean<TopRankingListMan>.Instance.CurRankingType))
                {
                    var data = evt.ObjectParam as DataRank;
                    if (data == null || data.name.IsNullOrEmpty()) return;
                    var playerId = GetPlyerId(data);
                    var serverId = GetServerId(data);
    
                    RemotePlayerTool.ShowInfo(playerId, serverId, remotePlayerCmdId);
                }
            }
        }

        /// <summary>
        /// Hero fight power rows carry the player in extraId, and world hero fight power rows carry
        /// it in value1. All other types use id.
        /// </summary>
        private long GetPlyerId(DataRank data)
        {
            RankingType rankingType = Bean<TopRankingListMan>.Instance.CurRankingType;
            if (rankingType == RankingType.RankingHeroFightPower) return data.extraId;
            else if (rankingType == RankingType.RankingWorldHeroFightPower) return data.value1;
            else return data.id;
        }

        /// <summary>
        /// Only types configured as cross-server read a server id, taken from extraId. Every other
        /// type returns 0.
        /// </summary>
        private int GetServerId(DataRank data)
        {
            var serverId = 0;
            var confTopRankingConfSubItem = Config.Get_E<RankingType, ConfRankingListSubItem>(data.rankingType, true);
            if (confTopRankingConfSubItem.isCrossServer)
            {
                serverId = (int) data.extraId;
            }

            return serverId;
        }

        private bool ForbidGetRoleInfo(RankingType rankingType)
        {
            return rankingType == RankingType.RankingFaction
                   || rankingType == RankingType.RankingCrystalTransport
                   || rankingType == RankingType.RankingFactionBoss
                   || rankingType == RankingType.RankingFactionWarFactionAccumulateScore
                   || rankingType == RankingType.RankingWorldFactionFightPower
                   || rankingType == RankingType.RankingWorldCrystalTransport
                   || rankingType == RankingType.RankingStock;
        }

        #region Tutorial

        /// <summary>
        /// Returns the first row whose id is positive and not the current role, and remembers its
        /// player and server for DoTutorialStep. A matching row whose item is not a
        /// GUITopRankingListItem still records its id, but the search moves on.
        /// </summary>
        public GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstPlayer")
            {
                if (rankList != null && rankList.GetData() is ListProvider listProvider)
                    for (int i = 0, idx = listProvider.Count; i < idx; i++)
                    {
                        if (listProvider[i] is DataRank dataRank && dataRank.id > 0 && dataRank.id != Bean<RoleMan>.Instance.RoleId)
                        {
                            TutorialPlayerId = new PlayerId(dataRank.id, GetServerId(dataRank));
                            var rlItem = rankList.ItemAt(i) as GUITopRankingListItem;
                            if (rlItem != null)
                                return rlItem.gameObject;
                        }
                    }
            }

            return null;
        }

        public void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstPlayer")
            {
                // Opens info only when GetButton has recorded a player with a positive role id.
                if (TutorialPlayerId.roleId > 0) RemotePlayerTool.ShowInfo(TutorialPlayerId, CmdID.CmdTopRankingSimplePlayerInfo);
            }
        }

        #endregion

    }
}
