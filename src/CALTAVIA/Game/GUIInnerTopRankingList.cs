/*
 * Shows a tabbed ranking window where each tab is one ranking type from the command, and selecting
 * a tab asks TopRankingListMan to commit that list. Results arrive through the manager's
 * onTopRankingListRet and onPlayerInfoRet events, which are subscribed in OnShow and removed in
 * OnHide. The first tab shows the list as returned, while later tabs keep only the entries passing
 * Command.filter and renumber them. Lists can be padded with empty placeholder rows up to a fixed
 * length. The manager's CurRankingType is saved on show and restored on hide, so tab changes do
 * not outlast the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIInnerTopRankingList : GUIWindow
    {
        /// <summary>
        /// Settings for the window; its public fields are read on every show and tab click, so they
        /// must be set before the window is shown.
        /// </summary>
        public class Cmd : CmdBase
        {
            /// <summary>
            /// Needed for every tab after the first, because OnTopRankingListRet calls it on each
            /// entry of such a tab's list.
            /// </summary>
            public Func<DataRank, bool> filter;
            public CmdID remotePlayerCmdId;
           
            /// <summary>
            /// Optional per-tab extra ids, matched by index to rankingTypes; a missing entry means
            /// 0.
            /// </summary>
            public int[] typeExtraIds;

            /// <summary>
            /// OnClickTab indexes this array by tab, so it needs an entry for each tab that can be
            /// selected.
            /// </summary>
            public string[] LocaleTipStr = new String[] { Locale.L("ui.rankinglist.network.tip"), Locale.L("ui.rankinglist.network.tip") };
            public string LocaleTopTipStr = null;
            public string LocaleTitleStr = Locale.L("ui.rankinglist.inner.rankinglist.title");
            public string LocaleRankDescStr = null;

            public int activityId = 0;

            /// <summary>
            /// When set, maps a ranking type to the row count its list is padded up to; the double
            /// result is truncated to int.
            /// </summary>
            public Func<RankingType, double> GetFixedListLength = null;
            public List<RankingType> rankingTypes = new List<RankingType>();

            /// <summary>
            /// Converts the raw ints to RankingType in order, so tab i shows rankingTypes[i].
            /// </summary>
            public Cmd(CmdID id, CmdID remotePlayerCmdId, int[] rankingTypes)
                : base(id)
            {
                this.remotePlayerCmdId = remotePlayerCmdId;
                for (int i = 0; i < rankingTypes.Length; i++)
                {
                    this.rankingTypes.Add((RankingType)rankingTypes[i]);
                }
            }
        }

        public class CmdShowCrossServerPlayerInfo : Cmd
        {
            public CmdShowCrossServerPlayerInfo(CmdID id, CmdID remotePlayerCmdId, int[] rankingTypes)
               : base(id, remotePlayerCmdId, rankingTypes)
            {

            }
        }

        /// <summary>
        /// Variant that passes CmdID.CmdNone as the remote-player command.
        /// </summary>
        public class CmdNoPlayerInfo : Cmd
        {
            public CmdNoPlayerInfo(CmdID id, int[] rankingTypes)
                : base(id, CmdID.CmdNone, rankingTypes)
            {

            }
        }

        public UILabel title;
        public Collider closetBtn;

        public UILabel[] fieldNames;
        public UILabel tipDesc;
        public UILabel topTipDesc;

        public UILabel myRankDesc;
        public GUITopRankingListView rankingListView;

        // tabs.
        public Collider[] tabs;

        public UILabel rankDesc;

        /// <summary>
        /// Reset only in OnInit, so showing the window again reopens the tab last selected.
        /// </summary>
        private int curTabIndex = 0;

        const string titleStr = "ui.rankinglist.inner.rankinglist.title";
        const string defaultTipStr = "ui.rankinglist.network.tip";
        private List<DataRank> filterdDataList = new List<DataRank>();

        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        private Dictionary<RankingType, List<ConfBonus[]>> bonusesDict = new Dictionary<RankingType, List<ConfBonus[]>>(Singleton<RankingTypeEqualityComparer>.Instance);
        /// <summary>
        /// Manager ranking type captured in OnShow and put back in OnHide.
        /// </summary>
        private RankingType oringialRankingType;
        protected override void OnInit()
        {
            rankingListView.Init();

            for (int i = 0; i < tabs.Length; ++i)
            {
                // Copied on each iteration so that every click handler keeps its own tab index
                // rather than the final loop value.
                int index = i;

                tabs[i].OnClick(() =>
                {
                    OnClickTab(index);
                });
            }

            closetBtn.OnClick(() => Finish());

            curTabIndex = 0;
        }

        protected override void OnShow()
        {

            // With a single ranking type there is nothing to switch, so all tabs are hidden.
            if (Command.rankingTypes.Count <= 1)
            {
                foreach (var tab in tabs)
                {
                    tab.SetActiveEx(false);
                }
            }

            // Set before OnClickTab commits the list, because the commit and the row items' reward
            // lookups read the manager's ActivityID.
            Bean<TopRankingListMan>.Instance.ActivityID = Command.activityId;
            rankingListView.OnShow(Command.remotePlayerCmdId, Command is CmdShowCrossServerPlayerInfo);

            Bean<TopRankingListMan>.Instance.onPlayerInfoRet += OnPlayerInfoGet;

            Bean<TopRankingListMan>.Instance.onTopRankingListRet += OnTopRankingListRet;

            if (!Command.LocaleTopTipStr.IsNullOrEmpty())
            {
                topTipDesc.SetActiveEx(true);
                topTipDesc.SetTextEx(Command.LocaleTopTipStr);
            }

            // Saved before OnClickTab changes CurRankingType.
            oringialRankingType = Bean<TopRankingListMan>.Instance.CurRankingType;

            OnClickTab(curTabIndex);

            title.SetTextEx(Command.LocaleTitleStr);

            rankDesc.SetActiveEx(Command.LocaleRankDescStr != null);
            rankDesc.SetTextEx(Command.LocaleRankDescStr);
        }

        void SetFieldNames()
        {
            for (int i = 0; i < fieldNames.Length; ++i)
            {
                fieldNames[i].SetActiveEx(false);
            }

            // Labels without a configured name stay hidden; the configured names must not
            // outnumber the fieldNames labels.
            string[] _fieldNames = Config.Get_E<RankingType, ConfRankingListSubItem>(Command.rankingTypes[curTabIndex], true).innerFieldNames;

            for (int i = 0; _fieldNames != null && i < _fieldNames.Length; ++i)
            {
                fieldNames[i].SetActiveEx(true);
                fieldNames[i].SetTextEx(Locale.L(_fieldNames[i]));
            }
        }

        protected override void OnHide()
        {
            rankingListView.OnHide();
            // Removing the handlers here pairs with the subscriptions in OnShow, so a hidden
            // window no longer reacts to manager events.
            Bean<TopRankingListMan>.Instance.onPlayerInfoRet -= OnPlayerInfoGet;
            Bean<TopRankingListMan>.Instance.onTopRankingListRet -= OnTopRankingListRet;

            Bean<TopRankingListMan>.Instance.CurRankingType = oringialRankingType;
        }

        /// <summary>
        /// A null result or a rank of 0 means the player is not listed. On tabs after the first,
        /// the rank shows only if the filtered, renumbered list holds an entry with a nonzero id
        /// and the same rank number.
        /// </summary>
        private void OnPlayerInfoGet(DataRank data)
        {
            if (data == null)
            {
                myRankDesc.SetTextEx(Locale.L("ui.rankinglist.not.in.list"));
                return;
            }

            if (data.rank == 0)
            {
                myRankDesc.SetTextEx(Locale.L("ui.rankinglist.not.in.list"));
                return;
            }

            if (curTabIndex == 0 || filterdDataList.Exists(x => x.rank == data.rank && x.id != 0))
            {
                myRankDesc.SetTextEx(Locale.L("ui.rankinglist.rankvalue", data.rank));
                return;
            }

            myRankDesc.SetTextEx(Locale.L("ui.rankinglist.not.in.list"));

        }

        private void OnTopRankingListRet(List<DataRank> dataList)
        {
            if (dataList == null)
            {
                // A null list is passed on to the view unchanged.
                rankingListView.SetData(dataList);
            }
            else
            {
                if (curTabIndex == 0)
                {
                    CompleteRankingData(dataList);
                    rankingListView.SetData(dataList);
                }
                else
                {
                    filterdDataList.Clear();
                    // Filtered entries are renumbered from 1 in list order, which changes the rank
                    // on the DataRank objects themselves. For example, if only the 2nd and 4th
                    // entries pass, they become ranks 1 and 2.
                    int curRank = 1;
                    for (int i = 0; i < dataList.Count; ++i)
                    {
                        if (!Command.filter(dataList[i]))
                        {
                            continue;
                        }
                        dataList[i].rank = curRank;
                        filterdDataList.Add(dataList[i]);
                        ++curRank;
                    }
                    CompleteRankingData(filterdDataList);
                    rankingListView.SetData(filterdDataList);
                }
            }
        }

        /// <summary>
        /// Appends unnamed placeholder rows until the list reaches the fixed length; with 3 ranks
        /// and a length of 5 it adds ranks 4 and 5. Nothing is added if no length function is set
        /// or the list is already long enough.
        /// </summary>
        private void CompleteRankingData(List<DataRank> ranks)
        {
            if (Command.GetFixedListLength != null)
            {
                for (int i = ranks.Count; i < (int)Command.GetFixedListLength(Command.rankingTypes[curTabIndex]); ++i)
                {
                    ranks.Add(new DataRank()
                    {
                        rankingType = Command.rankingTypes[curTabIndex],
                        rank = i + 1,
                        name = null
                    });
                }
            }
        }

        void OnClickTab(int index)
        {
            curTabIndex = index;

            tipDesc.SetTextEx(Command.LocaleTipStr[index]);

            SetFieldNames();

            // Uses 0 when typeExtraIds is null, empty or has no entry for this tab.
            var extraId = !Command.typeExtraIds.IsNullOrEmpty() && index < Command.typeExtraIds.Length ? Command.typeExtraIds[index] : 0;

            // CurRankingType is set before the commit, and the force flag is computed as an
            // argument of the commit call.
            Bean<TopRankingListMan>.Instance.CurRankingType = Command.rankingTypes[index];
            Bean<TopRankingListMan>.Instance.CommitRankingList(Command.rankingTypes[index], Command.activityId, 0, extraId, NeedForceCommitEvenHasValidCachedRankData(Command.rankingTypes[index], extraId));
        }

        /// <summary>
        /// The last positive extra id seen by NeedForceCommitEvenHasValidCachedRankData, kept
        /// across all ranking types.
        /// </summary>
        int lastValidExtraId = 0;

        /// <summary>
        /// Forces a commit only for the world zone top tournament, and only when the extra id
        /// differs from the last positive one. The comparison uses the old value before it is
        /// updated. With a stored value of 5, extra id 7 forces a commit and stores 7; a following
        /// 0 also forces a commit but keeps 7.
        /// </summary>
        bool NeedForceCommitEvenHasValidCachedRankData(RankingType rankingType, int _extraId)
        {
            bool needForceCommit = false;
            if (rankingType == RankingType.RankingWorldZoneTopTournament)
            {
                if (_extraId != lastValidExtraId)
                    needForceCommit = true;
            }

            if (_extraId > 0)
                lastValidExtraId = _extraId;

            return needForceCommit;
        }

    }
}
