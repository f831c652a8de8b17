/*
 * Shows the general faction list for joining, with an option to hide full factions, a
 * found-faction button and a quick-join button. Enabling the tab subscribes to
 * FactionMan.JoinListDataUpdate, clears the shown list and requests a fresh one. The connecting
 * flag blocks further requests until a reply arrives or the tab is disabled. Each reply is
 * filtered, sorted by ranking and handed to the UI list, and quick join applies to the first
 * suitable faction in that sorted order.
 */
using CALTAVIA.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionJoinListTab : GUIView
    {
        [SerializeField]
        private Collider buttonFound;

        [SerializeField]
        private Collider buttonQuickJoin;

        [SerializeField]
        private UIToggle toggleAvailableOnly;

        [SerializeField]
        private UIList list;

        private List<DataFaction> factions;

        private ListProvider listDataProvider;

        private bool showAvailableFactionsOnly;

        private bool connecting;

        /// <summary>
        /// The list and provider are created once and reused for every update.
        /// </summary>
        public GUIFactionJoinListTab()
        {
            this.factions = new List<DataFaction>();
            this.listDataProvider = new ListProvider();
        }

        void Start()
        {
            UIEventUtils.OnClick(this.buttonFound, OnClickButtonFound);
            UIEventUtils.OnClick(this.buttonQuickJoin, OnClickButtonQuickJoin);

            this.toggleAvailableOnly.onChange.Add(new EventDelegate(OnToggleOnlyShowAvailable));
            // The initial filter state comes from the toggle as set up in the scene.
            this.showAvailableFactionsOnly = this.toggleAvailableOnly.value;
        }

        void OnEnable()
        {
            FactionMan man = Bean<FactionMan>.Instance;
            man.JoinListDataUpdate += OnJoinListDataUpdate;
            
            // The old list is cleared before the request, so stale rows are not shown while
            // waiting.
            this.factions.Clear();
            this.listDataProvider.Set(this.factions);
            this.list.SetData(this.listDataProvider);

            UpdateListData();
        }

        void OnDisable()
        {
            FactionMan man = Bean<FactionMan>.Instance;
            man.JoinListDataUpdate -= OnJoinListDataUpdate;

            // Reset here because a reply arriving after disable is not received, which would
            // otherwise block requests after re-enabling.
            this.connecting = false;
        }

        private void OnClickButtonFound()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFactionJoin);
            Bean<UIMan>.Instance.NavigateShow(new GUIFactionFoundNew.Cmd());
        }

        private void OnClickButtonQuickJoin()
        {
            if (Bean<LocalUserFactionMan>.Instance.CheckPenaltyInEffect(true))
            {
                return;
            }

            // Walks the factions in displayed order (best ranking first) and applies to the first
            // one that has room, needs no manual approval and the player qualifies for; if none is
            // found, an auto-join error is shown.
            for (int i = 0; i < this.factions.Count; ++i)
            {
                DataFaction faction = this.factions[i];
                if (null == faction || faction.IsFullHouse)
                {
                    continue;
                }
                if (null == faction.RecruitConditions || faction.RecruitConditions.RequiresManualApproval)
                {
                    continue;
                }
                if (!Bean<LocalUserFactionMan>.Instance.IsQualifiedFor(faction))
                {
                    continue;
                }
                // Recorded before applying so the join window can open the faction screen on
                // membership.
                GUIFactionJoin window = Bean<UIMan>.Instance.architectureMan.GetWindow(WindowID.WinFactionJoin) as GUIFactionJoin;
                if (null != window)
                {
                    window.LastAppliedFreeJoinFactionUuid = faction.Uuid;
                }
                Bean<LocalUserFactionMan>.Instance.ApplyFor(faction.Uuid);
                return;
            }

            UIUtils.ShowSystemErrorMessage(FactionStrings.Membership.AutoJoinFailed);
        }

        private void OnToggleOnlyShowAvailable()
        {
            this.showAvailableFactionsOnly = this.toggleAvailableOnly.value;
            UpdateListData();
        }

        private void UpdateListData()
        {
            if (this.connecting) return;

            this.connecting = true;
            // An empty name with alias 0 is the request used for this list; the search tab calls
            // the same method with a name or alias.
            Bean<FactionMan>.Instance.CommitSearch(string.Empty, 0);
        }

        private void OnJoinListDataUpdate(object sender, FactionListEventArgs e)
        {
            // Cleared first so any reply, even an empty one, allows the next request.
            this.connecting = false;

            if(null == e || null == e.Factions)
            {
                return;
            }

            this.factions.Clear();
            if (this.showAvailableFactionsOnly)
            {
                var factionList = e.Factions;
                for (int i = 0; i < factionList.Count; ++i)
                {
                    DataFaction faction = factionList[i];
                    // Only full factions are dropped; null entries are kept and passed on to the
                    // sort.
                    if (null != faction && faction.IsFullHouse)
                    {
                        continue;
                    }
                    this.factions.Add(faction);
                }
                this.listDataProvider.Set(this.factions);
            }
            else
            {
                this.factions.AddRange(e.Factions);
            }
            // Sorted with FactionComparer, then handed to the UI list.
            GenericUtils.NullSedimentingSort(this.factions, Singleton<FactionComparer>.Instance);
            this.listDataProvider.Set(this.factions);
            this.list.SetData(this.listDataProvider);
        }

        #region Tutorial
        /// <summary>
        /// Tutorial lookup maps the join introduction to the quick-join button and the create
        /// introduction to the found button.
        /// </summary>
        public GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias.Equals("IntroduceFactionJoin"))
            {
                if (null != this.buttonQuickJoin)
                {
                    return this.buttonQuickJoin.gameObject;
                }
            }
            else if (buttonAlias.Equals("IntroduceFactionCreate"))
            {
                if (null != this.buttonFound)
                {
                    return this.buttonFound.gameObject;
                }
            }
            return null;
        }

        public void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias.Equals("IntroduceFactionJoin"))
            {
            
            }
            else if (buttonAlias.Equals("IntroduceFactionCreate"))
            {
            }

        }

        #endregion


        private class FactionComparer : Singleton<FactionComparer>, IComparer<DataFaction>
        {
            /// <summary>
            /// Orders by ranking ascending, with zero or negative rankings treated as int.MaxValue
            /// so they come last, and equal rankings ordered by Uuid; e.g. rankings 3, 0, 1 sort as
            /// 1, 3, 0.
            /// </summary>
            public int Compare(DataFaction x, DataFaction y)
            {
                int temp = 0;
                int lhs = x.Ranking;
                int rhs = y.Ranking;
                if (lhs <= 0)
                {
                    lhs = int.MaxValue;
                }
                if (rhs <= 0)
                {
                    rhs = int.MaxValue;
                }
                temp = lhs - rhs;
                if (0 != temp)
                {
                    return temp;
                }

                temp = x.Uuid.CompareTo(y.Uuid);
                return temp;
            }
        }
    }
}
