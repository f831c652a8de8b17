/*
 * Drives a three-tab faction panel (core info, member list and event log) and keeps it in step
 * with the local faction's data. Show activates the view, selects the core info tab and rebuilds
 * both lists. Events from LocalUserFactionMan, subscribed in Start and removed in OnDestroy,
 * trigger the same rebuilds afterwards. Members are sorted by MemberComparer, which defers to
 * HierarchyComparer for rank. Logs are flattened into one object list in which each day's
 * timestamp precedes that day's entries. The quit button checks abdication and level rules before
 * a yes/no dialog, whose answer reaches ConfirmedQuit through dialogListener.
 */
using System.Collections.Generic;
using System.Text;

using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionInfoTab : GUIView
    {
        /// <summary>
        /// Selects which content and highlight pair SwitchTab makes visible.
        /// </summary>
        private enum Tab
        {
            CoreInfo,
            Members,
            Logs
        }

        /// <summary>
        /// Orders members by rank, highest first, then the local player, then larger DonationValue,
        /// then Name ascending.
        /// </summary>
        public class MemberComparer : Comparer<DataFactionMember>
        {
            /// <summary>
            /// Lazily created on the first Instance read; the constructor then captures the role id
            /// once, and every later sort reuses that id.
            /// </summary>
            static MemberComparer instance;
            long myId;

            public static MemberComparer Instance
            {
                get
                {
                    if (instance is null)
                    {
                        instance = new MemberComparer();
                    }

                    return instance;
                }
            } // Instance

            MemberComparer()
            {
                myId = Bean<RoleMan>.Instance.GetRole().id;
            }

            /// <summary>
            /// For two members of equal rank where x is the local player, result becomes -1 and x
            /// sorts first. If both or neither are the local player, result stays 0 and donation
            /// decides.
            /// </summary>
            public override int Compare(DataFactionMember x, DataFactionMember y)
            {
                int result = 0;
                result = GUIFactionInfoTab.HierarchyComparer.Instance.Compare(x.MemberAuthorities.Hierarchy,
                    y.MemberAuthorities.Hierarchy);
                if (result != 0)
                    return result;

                if (x.PlayerId == myId)
                    result--;
                if (y.PlayerId == myId)
                    result++;
                if (result != 0)
                    return result;

                // Subtracting x from y gives a descending order, so a donation of 500 sorts before
                // one of 200.
                result = y.DonationValue - x.DonationValue;
                if (result != 0)
                    return result;

                result = x.Name.CompareTo(y.Name);
                return result;
            }
        } // MemberComparer

        /// <summary>
        /// Ranks hierarchies by a weight table so that the higher weight compares as smaller and
        /// sorts first.
        /// </summary>
        public class HierarchyComparer : Comparer<FactionMemberHierarchy>
        {
            /// <summary>
            /// Weights are Master 4096, ViceMaster 256, Courtesan 16 and Regular 1. A hierarchy
            /// missing from the table makes the indexer in Compare throw KeyNotFoundException.
            /// </summary>
            private static readonly Dictionary<FactionMemberHierarchy, int> HierarchyEvaluation;

            static HierarchyComparer()
            {
                // Keys are matched with FactionMemberHierarchyEqualityComparer rather than the
                // default comparer.
                var temp = new Dictionary<FactionMemberHierarchy, int>(Singleton<FactionMemberHierarchyEqualityComparer>.Instance);
                temp.Add(FactionMemberHierarchy.Master, 4096);
                temp.Add(FactionMemberHierarchy.ViceMaster, 256);
                temp.Add(FactionMemberHierarchy.Courtesan, 16);
                temp.Add(FactionMemberHierarchy.Regular, 1);

                HierarchyEvaluation = temp;
            }

            static HierarchyComparer instance;
            public static HierarchyComparer Instance
            {
                get
                {
                    if (instance is null)
                    {
                        instance = new HierarchyComparer();
                    }

                    return instance;
                }
            } // Instance

            HierarchyComparer()
            {
            }

            public override int Compare(FactionMemberHierarchy x, FactionMemberHierarchy y)
            {
                // Compare(Master, Regular) gives 1 - 4096 = -4095, which is negative, so Master is
                // ordered first.
                return HierarchyEvaluation[y] - HierarchyEvaluation[x];
            }
        } // HierarchyComparer

        [SerializeField] GUIFactionCoreInfo coreInfo;

        [SerializeField] private Collider tabCoreInfo;
        [SerializeField] private Collider tabMembers;
        [SerializeField] private Collider tabLogs;

        [SerializeField] private GameObject hiliteCoreInfo;
        [SerializeField] private GameObject goCoreInfo;

        [SerializeField] private GameObject hiliteMembers;
        [SerializeField] private GameObject goMembers;

        [SerializeField] private GameObject hiliteLogs;
        [SerializeField] private GameObject goLogs;

        [SerializeField] private UIList memberList;
        [SerializeField] private UIList logLabelList;

        [SerializeField] private Collider buttonQuit;

        /// <summary>
        /// Reused buffer that is cleared and refilled on every member refresh;
        /// memberListDataProvider points at it.
        /// </summary>
        private List<DataFactionMember> dataMemberList = new List<DataFactionMember>();
        private ListProvider memberListDataProvider = new ListProvider();

        private List<DataFactionEventLog> dailyList = new List<DataFactionEventLog>();
        /// <summary>
        /// Mixed entries for the log list: a long day timestamp followed by that day's
        /// DataFactionEventLog items. logListDataProvider wraps this same list instance.
        /// </summary>
        private List<object> dataList = new List<object>();
        private ListProvider logListDataProvider = new ListProvider();

        private UINodeEventListener dialogListener;

        /// <summary>
        /// Routes the finish event of the quit confirmation dialog to ConfirmedQuit.
        /// </summary>
        public GUIFactionInfoTab()
        {
            this.dialogListener = new UINodeEventListener
            {
                onNodeFinish = ConfirmedQuit,
            };
        } // ctor

        /// <summary>
        /// Switches to the core info tab first, then scrolls both lists to the top, then refills
        /// members with resetPosition true, then refills logs.
        /// </summary>
        public void Show()
        {
            this.gameObject.SetActive(true);

            SwitchToCoreInfo();
            ResetListPosition();
            SetupMembers(true);
            SetupLogs();

            GUIFactionMain3D.MoveToDefaultCamera();
        } // Show

        public void Hide()
        {
            this.gameObject.SetActive(false);
        } // Hide

        /// <summary>
        /// Binds the tab and quit colliders and subscribes to faction events. It also attaches the
        /// providers to their UI lists once, so later refreshes only refill the backing lists.
        /// </summary>
        private void Start()
        {
            this.tabCoreInfo.OnClick(SwitchToCoreInfo);
            this.tabMembers.OnClick(SwitchToMemberList);
            this.tabLogs.OnClick(SwitchToLogList);
            
            this.buttonQuit.OnClick(OnClickButtonQuit);

            RegisterExternalEvents();

            memberList.SetData(memberListDataProvider, true);
            logListDataProvider.Set(dataList, null);
            logLabelList.SetData(logListDataProvider, true);
        } // Start

        /// <summary>
        /// Removes exactly the handlers added in RegisterExternalEvents.
        /// </summary>
        private void OnDestroy()
        {
            UnregisterExternalEvents();
        } // OnDestroy

        private void RegisterExternalEvents()
        {
            Bean<LocalUserFactionMan>.Instance.UpdatedInfo += OnUpdatedInfo;
            Bean<LocalUserFactionMan>.Instance.UpdatedMembers += OnUpdateMemberData;
            Bean<LocalUserFactionMan>.Instance.UpdatedLogs += OnUpdateLogs;
            Bean<LocalUserFactionMan>.Instance.Donated += OnDonated;
            Bean<LocalUserFactionMan>.Instance.SetMemberRemarks += OnSetMemberRemarks;
            Bean<LocalUserFactionMan>.Instance.DateChange += OnDateChange;
        } // RegisterExternalEvents

        private void UnregisterExternalEvents()
        {
            Bean<LocalUserFactionMan>.Instance.UpdatedInfo -= OnUpdatedInfo;
            Bean<LocalUserFactionMan>.Instance.UpdatedMembers -= OnUpdateMemberData;
            Bean<LocalUserFactionMan>.Instance.UpdatedLogs -= OnUpdateLogs;
            Bean<LocalUserFactionMan>.Instance.Donated -= OnDonated;
            Bean<LocalUserFactionMan>.Instance.SetMemberRemarks -= OnSetMemberRemarks;
            Bean<LocalUserFactionMan>.Instance.DateChange -= OnDateChange;
        } // UnregisterExternalEvents

        /// <summary>
        /// Faction info, member, donation, remark and date changes all rebuild the member list
        /// without scrolling.
        /// </summary>
        private void OnUpdatedInfo()
        {
            SetupMembers(false);
        } // OnUpdatedInfo

        private void OnUpdateMemberData()
        {
            SetupMembers(false);
        } // OnUpdateMemberData

        private void OnUpdateLogs()
        {
            SetupLogs();
        } // OnUpdateLogs

        private void OnDonated(object sender, FactionDonationEventArgs e)
        {
            SetupMembers(false);
        } // OnDonated

        private void OnSetMemberRemarks()
        {
            SetupMembers(false);
        } // OnSetMemberRemarks

        private void OnDateChange()
        {
            SetupMembers(false);
        } // OnDateChange

        /// <summary>
        /// A master cannot leave while other members remain, so an error is shown instead of the
        /// dialog.
        /// </summary>
        private void OnClickButtonQuit()
        {
            bool IsConditionToAbdicate = Bean<LocalUserFactionMan>.Instance.IsMaster
                && Bean<LocalUserFactionMan>.Instance.MyFaction.CurrentMemberCount > 1;
            if (IsConditionToAbdicate)
            {
                UIUtils.ShowSystemErrorMessage(FactionStrings.Abdication.MustAbdicateFirst);
                return;
            }

            // Below PenaltyEffectiveFromLevel the plain confirmation is shown. At or above it, the
            // text includes the cooldown formatted down to minutes.
            bool noPenalty = Bean<RoleMan>.Instance.GetLevel() < Bean<FactionMan>.Instance.PenaltyEffectiveFromLevel;
            if (noPenalty)
            {
                DialogCreator.ShowYesNoMessageOverLockUI(FactionStrings.Quit.Caption, FactionStrings.Quit.Content,
                    FactionStrings.Quit.Yes, FactionStrings.Quit.No, dialogListener);
            } // Message no penalty
            else
            {
                long coolDown = Bean<FactionMan>.Instance.PenaltyCooldown;

                string format = FactionStrings.Quit.Penalty;
                string cooldown = TimeUtil.FormatTimeSpanDetailSecondSignificant(coolDown);
                cooldown = TimeUtil.FormatTimeSpanByPrecision(coolDown, TimePeriodComponent.Minute);
                
                // A pooled builder may keep old contents, so its Length is reset before
                // formatting. It is returned to the pool after ToString has produced the dialog
                // text.
                var sb = ObjectPool<StringBuilder>.Alloc();
                sb.Length = 0;
                sb.AppendFormat(format, cooldown);
                DialogCreator.ShowYesNoMessageOverLockUI(FactionStrings.Quit.Caption, sb.ToString(),
                    FactionStrings.Quit.Yes, FactionStrings.Quit.No, dialogListener);
                ObjectPool<StringBuilder>.Dealloc(sb);
            } // Message with penalty
        } // OnClickButtonQuit

        private void ConfirmedQuit(UINodeEvent e)
        {
            // Quits only when the dialog event carries BoolenParam set to true.
            if (!e.BoolenParam) return;

            Bean<LocalUserFactionMan>.Instance.Quit();
        } // ConfirmedQuit

        private void SetupMembers(bool resetPosition)
        {
            // Static flag, so it applies to every member list item at once.
            GUIFactionMemberListItem.MasterIsAbdicating = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.IsAbdicationHappening;

            // The member set is copied into dataMemberList inside the using block before the
            // scoped list is disposed.
            using (var scopedMemberList = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.All)
            {
                dataMemberList.Clear();
                dataMemberList.AddRange(scopedMemberList);
                dataMemberList.Sort(MemberComparer.Instance);
                
                memberListDataProvider.Set(dataMemberList, null);
                memberList.SetData(memberListDataProvider, resetPosition);

                // The core info panel is refreshed along with the members, so every member-related
                // event updates it too.
                coreInfo.Setup();
            }
        } // SetupMembers

        private void SetupLogs()
        {
            List<DataFactionEventLog> logList = Bean<LocalUserFactionMan>.Instance.MyFaction.Logs.Logs;
            // On a null or empty log list, returns before clearing, so the previously built list
            // stays displayed.
            if (logList is null || logList.Count <= 0) return;

            this.dailyList.Clear();
            this.dataList.Clear();
            long now = Bean<TimeMan>.Instance.Now;

            int count = logList.Count;
            DataFactionEventLog prev = null;
            for (int i = 0; i < count; i++)
            {
                DataFactionEventLog log = logList[i];
                if (log is null)
                    continue;

                // Entries timestamped later than TimeMan's current time are skipped.
                if (log.HappenedAt > now)
                    continue;

                // Logs are grouped by consecutive runs, so input that is not ordered by time can
                // show the same day more than once. The first log has a null prev, which starts a
                // new group; the flush then does nothing because dailyList is still empty.
                if (!HappenedOnSameDay(log, prev))
                    AddDayBundle();

                this.dailyList.Add(log);
                prev = log;
            }
            // Flushes the last day's group, which no later log would otherwise close. For logs at
            // day 1 10:00, day 1 12:00 and day 2 09:00, dataList becomes [day1 10:00 time, log1,
            // log2, day2 09:00 time, log3].
            AddDayBundle();

            logListDataProvider.Set(dataList, null);
            logLabelList.SetData(logListDataProvider, true);
        } // SetupLogs

        private void ResetListPosition()
        {
            memberList.ResetPosition();
            logLabelList.ResetPosition();
        } // ResetListPosition

        private void SwitchToCoreInfo()
        {
            SwitchTab(Tab.CoreInfo);
        } // SwitchToCoreInfo

        /// <summary>
        /// Each list returns to its top whenever its tab is selected.
        /// </summary>
        private void SwitchToMemberList()
        {
            SwitchTab(Tab.Members);
            memberList.ResetPosition();
        } // SwitchToMemberList

        private void SwitchToLogList()
        {
            SwitchTab(Tab.Logs);
            logLabelList.ResetPosition();
        } // SwitchToLogList

        private void SwitchLists(bool showMembers)
        {
            hiliteMembers.SetActiveEx(showMembers);
            goMembers.SetActiveEx(showMembers);

            hiliteLogs.SetActiveEx(!showMembers);
            goLogs.SetActiveEx(!showMembers);
        } // SwitchLists

        /// <summary>
        /// Exactly one highlight and content pair is active after each call.
        /// </summary>
        private void SwitchTab(Tab tab)
        {
            bool showTab = tab == Tab.CoreInfo;
            hiliteCoreInfo.SetActiveEx(showTab);
            goCoreInfo.SetActiveEx(showTab);

            showTab = tab == Tab.Members;
            hiliteMembers.SetActiveEx(showTab);
            goMembers.SetActiveEx(showTab);

            showTab = tab == Tab.Logs;
            hiliteLogs.SetActiveEx(showTab);
            goLogs.SetActiveEx(showTab);
        } // SwitchTab

        private bool HappenedOnSameDay(DataFactionEventLog a, DataFactionEventLog b)
        {
            // A null side counts as a different day, which is how the first log opens its own
            // group.
            if (a is null || b is null) return false;

            long dayA = Bean<TimeMan>.Instance.BeginningOfDay(a.HappenedAt);
            long dayB = Bean<TimeMan>.Instance.BeginningOfDay(b.HappenedAt);
            return dayA == dayB;
        } // HappenedOnSameDay

        /// <summary>
        /// Appends the HappenedAt of the first log in the group as the header, then the group's
        /// logs, then empties dailyList for the next day.
        /// </summary>
        private void AddDayBundle()
        {
            if (dailyList.Count <= 0)
                return;

            dataList.Add(dailyList[0].HappenedAt);
            int count = dailyList.Count;
            for (int i = 0; i < count; i++)
                dataList.Add(dailyList[i]);

            dailyList.Clear();
        } // AddDayBundle

    } // GUIFactionInfoTab
}
