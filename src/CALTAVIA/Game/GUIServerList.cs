/*
 * Lets the player pick a game server from three linked lists: recently used servers, server areas,
 * and the servers of the chosen area. The data comes from EnterMan and is pulled again whenever
 * EnterMan reports a refreshed list or a newly activated server. RefreshAll rebuilds all three
 * lists, then moves the area list to the area holding the target server. Picking a row in the
 * recent list or the server list hands that server to ServerMan and closes the window; picking an
 * area only redraws the server list. selectedArea is the state that ties the area list to the
 * server list.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIServerList : GUIWindow
    {
        new public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdEnterServerList)
            {
            }
        }
        public UIListView lastServerlist = null;
        public UIListView serverAreaList = null;
        public UIListView serverList = null;
        public BoxCollider closeBtn = null;
        /// <summary>
        /// Providers are rebuilt on each refresh, and the selection-change handlers use them to
        /// clear the other list's selection.
        /// </summary>
        private UILayoutViewSingleSelectableDataProvider lastServerListProvider = null;
        private UILayoutViewSingleSelectableDataProvider serverAreaListProvider = null;
        private UILayoutViewSingleSelectableDataProvider serverListProvider = null;
        private ConfServerMultipleLanguage selectedserver = null;
        /// <summary>
        /// Area names copied from EnterMan. Index i here must match index i of EnterMan's per-area
        /// server lists.
        /// </summary>
        private List<string> areanames = new List<string>();

        protected override void OnInit()
        {
            ListEventListener lastServerListListener = new ListEventListener();
            lastServerListListener.onClickItem = OnLastServerListClicked;
            lastServerListListener.onSelectChange = OnSelectChanged_LastServerList;
            ListEventListener serverAreaListListener = new ListEventListener();
            serverAreaListListener.onClickItem = OnServerAreaListClicked;
            ListEventListener serverListListener = new ListEventListener();
            serverListListener.onClickItem = OnServerListClicked;
            serverListListener.onSelectChange = OnSelectChanged_ServerList;

            UIEventUtils.OnClick(closeBtn, delegate ()
            {
                Finish(null, false);
            });
            lastServerlist.AddEventListener(lastServerListListener);
            serverAreaList.AddEventListener(serverAreaListListener);
            serverList.AddEventListener(serverListListener);
        }

        /// <summary>
        /// Handlers are added here and removed in OnHide in the same pairs. A hidden window
        /// therefore gets no refreshes, and showing it again does not add duplicate subscriptions.
        /// </summary>
        protected override void OnShow()
        {
            EnterMan em = Bean<EnterMan>.Instance;
            em.serverListRefreshFinish += RefreshAll;
            em.OnRemoteLastLoginServerListRefresh += RefreshAll;
            TimeMan tm = Bean<TimeMan>.Instance;
            tm.SecondTickEvent += RefreshOpenMarkedServer;
            // RefreshAll first draws what EnterMan already holds, before the recent-server
            // download is started.
            RefreshAll();
            Bean<EnterMan>.Instance.StartDownloadLastServerList();
        }

        protected override void OnHide()
        {
            EnterMan em = Bean<EnterMan>.Instance;
            em.serverListRefreshFinish -= RefreshAll;
            em.OnRemoteLastLoginServerListRefresh -= RefreshAll;
            TimeMan tm = Bean<TimeMan>.Instance;
            tm.SecondTickEvent -= RefreshOpenMarkedServer;
            base.OnHide();
        }

        /// <summary>
        /// Runs once a second, and rebuilds the lists only when EnterMan reports that another
        /// server became active.
        /// </summary>
        private void RefreshOpenMarkedServer()
        {
            var ret = Bean<EnterMan>.Instance.ActivateNextNewServer();
            if (ret)
                RefreshAll();
        }

        /// <summary>
        /// The recent list is rebuilt with no row selected (-1). The area list is rebuilt only when
        /// there are area names, and then with its first row selected. selectedArea itself is left
        /// unchanged.
        /// </summary>
        private void RefreshAll()
        {
            // refresh last logined server list
            lastServerListProvider = new UILayoutViewSingleSelectableDataProvider(
                Bean<EnterMan>.Instance.lastServerListData,
                -1, true, UILayoutViewOption.None);
            lastServerlist.SetData(lastServerListProvider);

            // refresh area list
            using (var it = Bean<EnterMan>.Instance.serverAreaData.GetEnumerator())
            {
                areanames.Clear();
                while (it.MoveNext())
                {
                    areanames.Add(it.Current);
                }
            }
            if (areanames.Count > 0)
            {
                serverAreaListProvider = new UILayoutViewSingleSelectableDataProvider(areanames, -1, false, UILayoutViewOption.None);
                serverAreaListProvider.SetSelected(0);
                serverAreaList.SetData(serverAreaListProvider);
            }
            RefreshServers();
        }

        private int selectedArea = 0;

        private void RefreshServers()
        {
            RefreshServerList();
            ShowSelectedServerWithServerArea();
        }

        /// <summary>
        /// Draws the servers of selectedArea. An index past the end of the area data is logged and
        /// leaves the list unchanged, and an empty area set also leaves it untouched.
        /// </summary>
        private void RefreshServerList()
        {
            if (Bean<EnterMan>.Instance.serverListData.Count > 0)
            {
                if (selectedArea >= Bean<EnterMan>.Instance.serverListData.Count)
                {
                    LogMan.Log("SelectedArea error {0} in refreshServerList total {1}", selectedArea, Bean<EnterMan>.Instance.serverListData.Count);
                    return;
                }
                List<ConfServerMultipleLanguage> serverlistOfSelectedArea = Bean<EnterMan>.Instance.serverListData[selectedArea];
                ConfServerMultipleLanguage selectedServer = Bean<ServerMan>.Instance.GetSelectedServer();
                // Holds the row of the server that ServerMan currently has selected. It stays -1
                // when that server is in another area, which leaves the list with no selection.
                int indexToShow = -1;
                for (int i = 0; i < serverlistOfSelectedArea.Count; i++)
                {
                    if (selectedServer.serverid == serverlistOfSelectedArea[i].serverid)
                    {
                        indexToShow = i;
                        break;
                    }
                }
                serverListProvider = new UILayoutViewSingleSelectableDataProvider(
                    serverlistOfSelectedArea, indexToShow,
                    false, UILayoutViewOption.None);
                serverList.SetData(serverListProvider);
                serverList.ScrollTo(indexToShow);
            }
        }

        /// <summary>
        /// The window closes on any click, even when the index is out of range and no server gets
        /// chosen.
        /// </summary>
        private void OnLastServerListClicked(EventBase evt)
        {
            ListEvent itemEvent = evt as ListEvent;
            if (null != itemEvent)
            {
                int index = itemEvent.index;
                selectedserver = null;
                if (index < Bean<EnterMan>.Instance.lastServerListData.Count)
                    selectedserver = Bean<EnterMan>.Instance.lastServerListData[index].loginedServer;
                if (selectedserver != null)
                    Bean<ServerMan>.Instance.SelectServer(selectedserver);
            }
            Finish(null, false);
        }

        /// <summary>
        /// The two server lists act as one selection: selecting a row in one clears the other, so
        /// at most one highlighted server is visible.
        /// </summary>
        private void OnSelectChanged_LastServerList(EventBase evt)
        {
            ListEvent itemEvent = evt as ListEvent;
            if (itemEvent.selected)
            {
                if (serverListProvider != null)
                {
                    serverListProvider.UnselectAll();
                }
            }
        }

        private void OnSelectChanged_ServerList(EventBase evt)
        {
            ListEvent itemEvent = evt as ListEvent;
            if (itemEvent.selected)
            {
                if (lastServerListProvider != null)
                {
                    lastServerListProvider.UnselectAll();
                }
            }
        }

        /// <summary>
        /// Only the server list is redrawn here; the area list keeps its selection from the click.
        /// </summary>
        private void OnServerAreaListClicked(EventBase evt)
        {
            ListEvent itemEvent = evt as ListEvent;
            selectedArea = itemEvent.index;
            LogMan.Log("selectedArea changed {0} in OnClicked, total {1}",
                selectedArea, Bean<EnterMan>.Instance.serverListData.Count);
            RefreshServerList();
        }

        /// <summary>
        /// The row index is used directly against the chosen area's servers, so it relies on the
        /// list showing exactly serverListData[selectedArea].
        /// </summary>
        private void OnServerListClicked(EventBase evt)
        {
            ListEvent itemEvent = evt as ListEvent;
            int index = itemEvent.index;
            selectedserver = Bean<EnterMan>.Instance.serverListData[selectedArea][index];
            Bean<ServerMan>.Instance.SelectServer(selectedserver);
            Finish(null, false);
        }

        /// <summary>
        /// Moves the area list to the area that holds the target server, then redraws that area's
        /// servers.
        /// </summary>
        private void ShowSelectedServerWithServerArea()
        {
            int selectedid;
            List<List<ConfServerMultipleLanguage>> serverListOfAreas = Bean<EnterMan>.Instance.serverListData;
            List<LastLoginServerData> lastLoginServers = Bean<EnterMan>.Instance.lastServerListData;
            int areaIndex = 0;
            using (var it = areanames.GetEnumerator())
            {
                // With no recent servers and no server clicked in this window, there is nothing to
                // locate.
                if (lastLoginServers.EmptyEx() && selectedserver == null) return;
                // A server clicked in this window takes precedence over the first recent-server
                // entry.
                selectedid = selectedserver == null ? lastLoginServers[0].loginedServer.serverid : selectedserver.serverid;
                while (it.MoveNext())
                {
                    // areaIndex walks serverListData in step with the area names, so both must
                    // list the areas in the same order.
                    List<ConfServerMultipleLanguage> oneArea = serverListOfAreas[areaIndex];
                    // Example: if target id 105 is found in the area at index 2, area 2 is
                    // selected, scrolled to and shown. The search stops at the first area that
                    // contains the id.
                    if (oneArea.Exists((ConfServerMultipleLanguage server) => server.serverid == selectedid))
                    {
                        // A match at an index the current area provider does not hold is ignored,
                        // but it still ends the search.
                        if (areaIndex < serverAreaListProvider.Count)
                        {
                            selectedArea = areaIndex;
                            LogMan.Log("SelectedArea changed {0} in ShowSelected, total {1}",
                                selectedArea, serverListOfAreas.Count);
                            serverAreaListProvider = new UILayoutViewSingleSelectableDataProvider(
                                areanames,
                                -1,
                                false,
                                UILayoutViewOption.None);
                            serverAreaListProvider.SetSelected(areaIndex);
                            serverAreaList.SetData(serverAreaListProvider);
                            serverAreaList.ScrollTo(areaIndex);
                            RefreshServerList();
                        }
                        break;
                    }
                    ++areaIndex;
                }
            }
        }
    }
}
