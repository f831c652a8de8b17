/*
 * Keeps the client's friend state in the shared DataFriendRun: friends, applicants, blacklist,
 * friends holding gifts, and recommendation or search results. Public actions check local limits
 * first and show an error prompt and stop when a check fails. Otherwise they log through
 * FriendLogger and commit a network task, whose OnReceived handler merges the server result back
 * into dataRun and raises the matching events. Server push notifications registered in
 * InitBackgroundTasks patch the same collections between requests. Sorted views come from
 * indexings that AddDataIndexings builds once from chained comparers and that are later read back
 * by slot number, so OnInit must run before any other member is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using LANRAREL.Realm;
using System.Collections;
using System.Runtime;

namespace CALTAVIA {
    /// <summary>
    /// Reached as Bean&lt;FriendMan&gt;.Instance. All mutable state lives either in dataRun, which
    /// is shared with DataRun, or in the three counters and flags declared below.
    /// </summary>
    public class FriendMan : Bean<FriendMan> {
        /// <summary>
        /// Tag passed to OnFriendsChangedEvent to say what changed. SetAll comes from full data and
        /// friend-list loads, Remove from a confirmed delete, Add from accepted applicants,
        /// SendGift and ReceiveGift from gift results, GetAccepted and GetDeleted from pushes about
        /// the other side, and the rest from the matching notifications. ClosenessAdd comes only
        /// from FriendClosenessChanged.
        /// </summary>
        public enum EventType {
            SetAll,
            Remove,
            Add,
            SendGift,
            ReceiveGift,
            GetAccepted,
            GetDeleted,
            Online,
            Offline,
            ReceiveBribe,
            Faction,
            ClosenessAdd,
            SimpleInfos
        }

        #region FriendSortIndexing sort

        /// <summary>
        /// Final tiebreaker in most chains. Ordering by PlayerId gives equal-ranking players a
        /// fixed, repeatable order.
        /// </summary>
        private class PlayerIdComparer<T> : Singleton<PlayerIdComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                return x.PlayerId.CompareTo(y.PlayerId);
            }
        }

        /// <summary>
        /// Online players sort ahead of offline ones. If x is online and y is offline, the result
        /// is -1 and x comes first. If both are online or both are offline, the +1 and -1 cancel or
        /// never apply, giving 0, and the next comparer in the UnionComparer decides.
        /// </summary>
        private class PlayerOnlineStateComparer<T> : Singleton<PlayerOnlineStateComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                int result = 0;

                // if x is online, move a step forward.
                if (x.IsOnline) {
                    result -= 1;
                }

                // if y is online, move a step backward.
                if (y.IsOnline) {
                    result += 1;
                }

                return result;
            }
        }

        /// <summary>
        /// Meant to follow PlayerOnlineStateComparer, so x and y are assumed to share an online
        /// state and only x is tested. Online pairs go by fight power and offline pairs by most
        /// recent logout.
        /// </summary>
        private class PlayerSameOnlineStateComparer<T> : Singleton<PlayerSameOnlineStateComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                // order by fight power when they are online in the same time.
                if (x.IsOnline) {
                    return Singleton<PlayerFightPowerComparer<T>>.Instance.Compare(x, y);
                }
                // order by logout time when they are both offline.
                else {
                    return Singleton<PlayerLogOutTimeComparer<T>>.Instance.Compare(x, y);
                }
            }
        }

        /// <summary>
        /// Descending by FightPower. The long difference is reduced to its sign rather than cast,
        /// so large gaps still give -1, 0 or 1. Example: x=500, y=300 gives -200, which returns -1,
        /// so x sorts first.
        /// </summary>
        private class PlayerFightPowerComparer<T> : Singleton<PlayerFightPowerComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                long result = y.FightPower - x.FightPower;
                return result > 0 ? 1 : result < 0 ? -1 : 0;
            }
        }

        /// <summary>
        /// Descending by Level: x=40, y=25 returns -15, so the higher level comes first.
        /// </summary>
        private class PlayerLevelComparer<T> : Singleton<PlayerLevelComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                return y.Level - x.Level;
            }
        }

        /// <summary>
        /// Descending by LastLogoutTime, so whoever logged out most recently comes first. The long
        /// difference is cast to int.
        /// </summary>
        private class PlayerLogOutTimeComparer<T> : Singleton<PlayerLogOutTimeComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                return (int)(y.LastLogoutTime - x.LastLogoutTime);
            }
        }

        /// <summary>
        /// Players that ServerMan reports as on the same server sort ahead of the rest. It returns
        /// 0 when both or neither match, leaving the order to the next comparer.
        /// </summary>
        private class PlayerServerComparer<T> : Singleton<PlayerServerComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                int result = 0;

                // same server go first
                if (Bean<ServerMan>.Instance.IsSameServer(x.PlayerId)) result -= 1;
                if (Bean<ServerMan>.Instance.IsSameServer(y.PlayerId)) result += 1;

                return result;
            }
        }

        /// <summary>
        /// Ascending by serverId, used after PlayerServerComparer in the search-result ordering.
        /// </summary>
        private class PlayerServerIdComparer<T> : Singleton<PlayerServerIdComparer<T>>, IComparer<T> where T : DataRemotePlayer {
            public int Compare(T x, T y) {
                return x.PlayerId.serverId - y.PlayerId.serverId;
            }
        }

        /// <summary>
        /// Friends who have already been sent a gift sink toward the end. Example: x sent and y not
        /// gives +1, so y comes first. If both or neither were sent, the result is 0.
        /// </summary>
        private class FriendGiftSentToStateComparer : Singleton<FriendGiftSentToStateComparer>, IComparer<DataFriend> {
            public int Compare(DataFriend x, DataFriend y) {
                // If gift has been set to this friend, move one back.
                int result = 0;

                if (x.HasBeenSentTo) {
                    result += 1;
                }

                if (y.HasBeenSentTo) {
                    result -= 1;
                }

                return result;
            }
        }

        /// <summary>
        /// Descending by LastSentFromAt, so the most recent time comes first. This orders the
        /// WithGifts collection.
        /// </summary>
        private class FriendGiftSentFromTimeComparer : Singleton<FriendGiftSentFromTimeComparer>, IComparer<DataFriend> {
            public int Compare(DataFriend x, DataFriend y) {
                return (int)(y.LastSentFromAt - x.LastSentFromAt);
            }
        }

        /// <summary>
        /// Descending by FarmWormCount, the first key of the worm view.
        /// </summary>
        private class FriendWormCountComparer : Singleton<FriendWormCountComparer>, IComparer<DataFriend> {
            public int Compare(DataFriend x, DataFriend y) {
                return y.FarmWormCount - x.FarmWormCount;
            }
        }

        /// <summary>
        /// Descending by Closeness. This is the only comparer in the closeness view, so friends
        /// with equal closeness have no further tiebreak.
        /// </summary>
        private class FriendClosenessComparer : Singleton<FriendClosenessComparer>, IComparer<DataFriend> {
            public int Compare(DataFriend x, DataFriend y) {
                return y.Closeness - x.Closeness;
            }
        }

        /// <summary>
        /// Descending by the Qualifycation value, the second key of the worm view after the worm
        /// count.
        /// </summary>
        private class FriendQualificationComparer : Singleton<FriendQualificationComparer>, IComparer<DataFriend> {
            public int Compare(DataFriend x, DataFriend y) {
                return y.Qualifycation - x.Qualifycation;
            }
        }

        /// <summary>
        /// Descending by RequestTime, so the newest friend applications are listed first.
        /// </summary>
        private class ApplicantRequestTimeComparer : Singleton<ApplicantRequestTimeComparer>, IComparer<DataFriendApp> {
            public int Compare(DataFriendApp x, DataFriendApp y) {
                return (int)(y.RequestTime - x.RequestTime);
            }
        }

        /// <summary>
        /// List operation that marks a friend as already sent to and stamps LastSentFromAt with the
        /// time captured by the last Reset. The instance is shared, so that time carries over
        /// between uses until Reset runs again.
        /// </summary>
        private class SetFriendGiftSentOperation : Singleton<SetFriendGiftSentOperation>, IListOperation<DataFriend> {
            /// <summary>
            /// Time written by Execute. It stays 0 until Reset has run once.
            /// </summary>
            private long now = 0;

            public void Execute(int index, DataFriend item) {
                if (item == null) return;

                item.HasBeenSentTo = true;
                item.LastSentFromAt = now;
            }

            /// <summary>
            /// Captures TimeMan's current time, so every item touched afterwards gets the same
            /// timestamp.
            /// </summary>
            public void Reset() {
                now = Bean<TimeMan>.Instance.Now;
            }
        }

        /// <summary>
        /// List operation that clears HasGiftReady on each non-null friend. It keeps no state, so
        /// Reset has nothing to do.
        /// </summary>
        private class SetFriendGiftGainedOperation : Singleton<SetFriendGiftGainedOperation>, IListOperation<DataFriend> {
            public void Execute(int index, DataFriend item) {
                if (item == null) return;

                item.HasGiftReady = false;
            }

            public void Reset() {
            }
        }

        #endregion

        #region FriendLogger
        /// <summary>
        /// Builds one log line per friend action in the form "~~FRIEND_LOG~~  Key: [id1, id2]" and
        /// sends it to LogMan. Each public method only picks the key. The builder and the one-item
        /// list are shared fields, so calls must not overlap.
        /// </summary>
        private class FriendLogger : Singleton<FriendLogger> {
            public FriendLogger() {
                sb = new StringBuilder();
                loneList = new List<PlayerId>();
            }

            private StringBuilder sb;
            /// <summary>
            /// Scratch list reused by the single-id overload so that one id can go through the
            /// list-based writer without allocating.
            /// </summary>
            private List<PlayerId> loneList;

            public void Apply(PlayerId playerId) {
                WriteLog(playerId, "Apply");
            }

            public void ApplySucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "ApplySucc");
            }

            public void ApplyFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "ApplyFail");
            }

            public void Remove(PlayerId playerId) {
                WriteLog(playerId, "Remove");
            }

            public void RemoveSucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "RemoveSucc");
            }

            public void RemoveFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "RemoveFail");
            }

            public void Agree(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "Agree");
            }

            public void AgreeSucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "AgreeSucc");
            }

            public void AgreeFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "AgreeFail");
            }

            public void Deny(PlayerId playerId) {
                WriteLog(playerId, "Deny");
            }

            public void DenySucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "DenySucc");
            }

            public void DenyFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "DenyFail");
            }

            public void SendGift(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "SendGift");
            }

            public void SendGiftSucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "SendGiftSucc");
            }

            public void SendGiftFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "SendGiftFail");
            }

            public void GainGifts(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "GainGifts");
            }

            public void GainGiftsSucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "GainGiftsSucc");
            }

            public void GainGiftsFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "GainGiftFail");
            }

            public void AddBlacklist(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "AddBlack");
            }

            public void AddBlackSucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "AddBlackSucc");
            }

            public void AddBlackFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "AddBlackFail");
            }

            public void RemoveBlacklist(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "RemoveBlack");
            }

            public void RemoveBlackSucc(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "RemoveBlackSucc");
            }

            public void RemoveBlackFail(IList<PlayerId> playerIds) {
                WriteLog(playerIds, "RemoveBlackFail");
            }

            public void ReceiveApplication(PlayerId playerId) {
                WriteLog(playerId, "ReceiveApp");
            }

            public void ReceiveAdded(PlayerId playerId) {
                WriteLog(playerId, "ReceiveAdded");
            }

            public void ReceiveDeleted(PlayerId playerId) {
                WriteLog(playerId, "ReceiveDeleted");
            }

            public void ReceiveBribe(PlayerId playerId) {
                WriteLog(playerId, "RceiveBribe");
            }

            /// <summary>
            /// Refills the shared one-item list with playerId and delegates to the list overload.
            /// The list is cleared first, so ids never pile up across calls.
            /// </summary>
            private void WriteLog(PlayerId playerId, string key) {
                loneList.Clear();
                loneList.Add(playerId);
                WriteLog(loneList, key);
            }

            /// <summary>
            /// Resets the shared builder, writes the prefix and key, then appends each id followed
            /// by ", ". Example: ids A and B produce "Key: [A, B]". A null or empty list leaves
            /// count at 0 and produces "Key: []".
            /// </summary>
            private void WriteLog(IList<PlayerId> playerIds, string key) {
                PlayerId playerId = default(PlayerId);

                int count = 0;

                sb.Length = 0;
                sb.Append("~~FRIEND_LOG~~  ");
                sb.Append(key);
                sb.Append(": [");

                if (playerIds != null) {
                    count = playerIds.Count;
                }

                for (int i = 0; i < count; ++i) {
                    playerId = playerIds[i];
                    sb.Append(playerId);
                    sb.Append(", ");
                }

                // Trims the separator left after the last id. This runs only when at least one id
                // was written, so an empty list is not shortened.
                if (count > 0) {
                    sb.Length -= ", ".Length;
                }

                sb.Append("]");

                LogMan.Log(sb.ToString());
            }
        }
        #endregion

        #region FriendListOperationSelector
        /// <summary>
        /// Projects a player record to its PlayerId and returns default(PlayerId) for null items.
        /// It feeds GenericUtils.Select, which builds the id lists that are committed or compared.
        /// </summary>
        private class PlayerIdSelector<T> : Singleton<PlayerIdSelector<T>>, ISelector<T, PlayerId> where T : DataRemotePlayer {
            public PlayerId Select(T item) {
                return item != null ? item.PlayerId : default(PlayerId);
            }
        }

        /// <summary>
        /// Selects friends who can still receive a gift today: non-null and not yet sent to.
        /// </summary>
        private class GiftWelcomeFriendSelector : Singleton<GiftWelcomeFriendSelector>, ISelector<DataFriend> {
            public bool Select(DataFriend item) {
                return item != null && !item.HasBeenSentTo;
            }
        }

        /// <summary>
        /// Selects friends who have a gift waiting to be collected. ApplyFullData uses it to
        /// rebuild WithGifts.
        /// </summary>
        private class GiftReadyFriendSelector : Singleton<GiftReadyFriendSelector>, ISelector<DataFriend> {
            public bool Select(DataFriend item) {
                return item != null && item.HasGiftReady;
            }
        }

        /// <summary>
        /// Reads Closeness and yields 0 for a null friend, so missing entries never raise the
        /// maximum taken in GetClosenessBonus.
        /// </summary>
        private class ClosenessSelector : Singleton<ClosenessSelector>, ISelector<DataFriend, int> {
            public int Select(DataFriend item) {
                return item != null ? item.Closeness : 0;
            }
        }

        /// <summary>
        /// Maps a closeness value to a bonus using the steps of a ConfFriendDungeonBonus entry.
        /// Each policy's step table is built lazily on first use and then served from a cache keyed
        /// by policy id.
        /// </summary>
        private static class ClosenessBonusFinder {
            static ClosenessBonusFinder() {
                Int32EqualityComparer comparer = Int32EqualityComparer.Instance;
                cachedPolicies = new Dictionary<int, PairedKnots<int, float>>(comparer);
            }

            /// <summary>
            /// Lazily filled cache from policy id to step table. Nothing here ever removes entries,
            /// so a table built once is reused for the lifetime of the process.
            /// </summary>
            private static Dictionary<int, PairedKnots<int, float>> cachedPolicies;

            /// <summary>
            /// On a cache miss, builds and stores the table, then asks it for the bonus paired with
            /// closeness. The second and later calls for the same policyId skip the config lookup
            /// entirely.
            /// </summary>
            public static float GetBonus(int policyId, int closeness) {
                PairedKnots<int, float> steps = null;

                if (!cachedPolicies.TryGetValue(policyId, out steps)) {
                    steps = BuildPolicySteps(policyId);
                    cachedPolicies[policyId] = steps;
                }

                return steps.Pair(closeness);
            }

            /// <summary>
            /// Creates a table ordered with Int32Knotter, with the Nearest bound policy at both
            /// ends for closeness values outside the configured steps. If the config entry is
            /// missing, the empty table is returned and still cached.
            /// </summary>
            private static PairedKnots<int, float> BuildPolicySteps(int policyId) {
                PairedKnots<int, float> steps = new PairedKnots<int, float>(
                    Int32Knotter.Instance, true,
                    PairedKnots<int, float>.UltraBoundPolicy.Nearest, PairedKnots<int, float>.UltraBoundPolicy.Nearest);

                ConfFriendDungeonBonus conf = Config.Get<ConfFriendDungeonBonus>(policyId, true);

                if (conf != null) {
                    steps.SetKnots(conf.steps, ConfExtractor.Instance);
                }

                return steps;
            }

            /// <summary>
            /// Reads the step's value as the knot key and its bonus as the paired result. A null
            /// step gives 0 for both.
            /// </summary>
            private class ConfExtractor : Singleton<ConfExtractor>, PairedKnots<int, float>.IExtractor<ConfFriendDungeonBonus.Step> {
                public int ExtractA(ConfFriendDungeonBonus.Step t) {
                    return t == null ? 0 : t.value;
                }

                public float ExtractB(ConfFriendDungeonBonus.Step t) {
                    return t == null ? 0 : t.bonus;
                }
            }
        }
        #endregion

        #region Strings
        /// <summary>
        /// Localized UI texts. Each getter calls Locale.L on every access instead of storing the
        /// result, so the text follows the current locale.
        /// </summary>
        private static class Strings {
            public static string AdmissionFailed { get { return Locale.L("ui_friend_add_friend_failed"); } }
            public static string AdmissionSucceeded { get { return Locale.L("ui_friend_tip_agree_success"); } }
            public static string AllAreSentTo { get { return Locale.L("ui_friend_error_info_send_failed_all_friend_has_send"); } }
            public static string AlreadyFriend { get { return Locale.L("ui_friend_error_info_chong_fu_tian_jia"); } }
            public static string ApplicationSucceeded { get { return Locale.L("ui_friend_tip_apply_success"); } }
            public static string BlacklistAdditionFailed { get { return Locale.L("ui_friend_black_list_add_failed"); } }
            public static string BlacklistAdditionSucceeded { get { return Locale.L("ui_friend_black_list_add_succeeded"); } }
            public static string BlacklistFull { get { return Locale.L("ui_friend_black_list_count_to_many"); } }
            public static string BlacklistRemovalFailed { get { return Locale.L("ui_friend_black_list_delete_failed"); } }
            public static string BlacklistRemovalSucceeded { get { return Locale.L("ui_friend_black_list_delete_succeeded"); } }
            public static string DeletionFailed { get { return Locale.L("ui_friend_error_info_delete_friend_failed"); } }
            public static string FriendSlotsFull { get { return Locale.L("ui_friend_error_info_count_max"); } }
            public static string GiftChanceUsedUp { get { return Locale.L("ui_friend_error_info_get_gift_count_to_max"); } }
            public static string NoApps { get { return Locale.L("ui_friend_error_info_no_new_friend_ask"); } }
            public static string NoGifts { get { return Locale.L("ui_friend_error_info_get_gift_failed_no_can_get_gift"); } }
            public static string NoOneToSendTo { get { return Locale.L("ui_friend_error_info_send_failed_has_no_friend"); } }
            public static string NoSearchResults { get { return Locale.L("ui_friend_search_no_player"); } }
            public static string NotInBlacklist { get { return Locale.L("ui_friend_black_list_delete_failed_not_in_black_list"); } }
            public static string NoValidApps { get { return Locale.L("ui_friend_error_info_no_legal_new_friend_ask"); } }
            public static string SendingGiftSucceeded { get { return Locale.L("ui_friend_tip_send_gift_success"); } }

            /// <summary>
            /// Formats the localized online template with the friend's display name.
            /// OfflineNotification below does the same for going offline.
            /// </summary>
            public static string OnlineNotification(string name) { return StringConstants.Format(Locale.L("ui_friend_tip_online_notify"), name); }

            public static string OfflineNotification(string name) { return StringConstants.Format(Locale.L("ui_friend_tip_offline_notify"), name); }
        }
        #endregion

        /// <summary>
        /// UI hooks raised by the protected On* helpers below. Each helper checks for null first,
        /// so leaving any of these unset is allowed.
        /// </summary>
        public FFAction OnBlackListChangedEvent { get; set; }
        public FFAction OnApplicantsChangedEvent { get; set; }
        public FFAction OnFriendPromptStateChanged { get; set; }
        public FFAction OnCurShowRecommendChangedEvent { get; set; }
        public FFAction OnApplyFriendReturnEvent { get; set; }
        public FFAction OnFriendDataFullGet { get; set; }
        /// <summary>
        /// Raised with a pooled FriendEventArgs that is returned to the pool right after the call,
        /// so handlers must not keep the args object.
        /// </summary>
        public FFAction<object, FriendEventArgs> ClosenessChanged { get; set; }

        /// <summary>
        /// Unlike its neighbours this is a field, not a property. It fires after a search result
        /// with at least one player has been stored in CurrentRecs.
        /// </summary>
        public FFAction OnReceiveSearchEvent;
        /// <summary>
        /// Carries an EventType that tells listeners what changed in the friend data.
        /// </summary>
        public FFAction<EventType> OnFriendsChangedEvent { get; set; }
        /// <summary>
        /// Receives the whole full-data result at the end of ApplyFullData.
        /// </summary>
        public FFAction<TaskFriendDataGet.Result> OnFlowerDataRecv;

        /// <summary>
        /// Slot numbers for the CurrentRecs indexings: 0 is the level ordering used for
        /// recommendations and 1 is the server ordering used for search results. They must match
        /// the slots registered in AddDataIndexings.
        /// </summary>
        private const int RecsIndexingDefault = 0;
        private const int RecsIndexingSearch = 1;

        /// <summary>
        /// The friend section of the shared DataRun. Every query and handler reads or writes
        /// through it, and it is bound in OnInit.
        /// </summary>
        private DataFriendRun dataRun;
        /// <summary>
        /// Number of gifts received but not yet shown to the player. It is reset from WithGifts on
        /// full data, raised by bribe pushes and zeroed by ExposeAllGifts or logout.
        /// </summary>
        private int unseenGiftCount = 0;
        /// <summary>
        /// Set once a full-data response has been applied and cleared on logout.
        /// </summary>
        private bool hasfetchedData = false;
        /// <summary>
        /// Which CurrentRecs indexing the recommendation getters read. Search results switch it to
        /// RecsIndexingSearch, and a new recommendation fetch switches it back.
        /// </summary>
        private int currentRecsIndexing = 0;

        #region override from Bean<>

        /// <summary>
        /// dataRun is assigned before InitBackgroundTasks and AddDataIndexings because the
        /// indexings are registered on its collections. The login and logout hooks start the daily
        /// refresh and wipe state.
        /// </summary>
        public override void OnInit() {
            base.OnInit();

            dataRun = Singleton<DataRun>.Instance.friends;

            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;

            InitBackgroundTasks();
            AddDataIndexings();
        }
        #endregion

        #region public properties

        public int FriendCount { get { return dataRun.Friends.Count; } }

        public int ApplicantCount { get { return dataRun.Applicants.Count; } }

        public int BlacklistCount { get { return dataRun.Blacklist.Count; } }

        public int HasGetGiftCountToday { get { return dataRun.GainedGiftCountToday; } }

        /// <summary>
        /// True when there are unseen collectable gifts or when applicants can actually be
        /// accepted. Example: 4 applicants with 0 free slots gives Math.Min of 0, which is false.
        /// If friends exceed the maximum, the free-slot value is negative, so it is also false.
        /// </summary>
        public bool ShowFriendPrompt { get { return ShowGetNewGiftPrompt || Math.Min(ApplicantCount, GetAddableFriendCount()) > 0; } }

        public bool ShowGetNewGiftPrompt { get { return UnseenGiftCount > 0; } }

        /// <summary>
        /// Caps unseen gifts at the number still collectable today. Example: 5 unseen with 3
        /// gainable shows 3. Once the daily limit is reached, it drops to 0 or below, and
        /// ShowGetNewGiftPrompt turns off.
        /// </summary>
        public int UnseenGiftCount { get { return Math.Min(unseenGiftCount, GetGainableGiftCount()); } }

        public bool HasFetchedData { get { return hasfetchedData; } }

        #endregion

        #region common methods

        public bool IsInBlackList(PlayerId playerId) {
            return dataRun.Blacklist.Contains(playerId);
        }
        public DataRemotePlayer GetPlayerInBlacklist(PlayerId playerId)
        {
            return dataRun.Blacklist.Get(playerId);
        }

        #region Get<?>()

        /// <summary>
        /// Returns the current recommendation or search list in the active ordering, without
        /// checking whether it is stale and without any network request.
        /// </summary>
        public TempList<DataRemotePlayer> GetCurrentRecommendsDispiteExpiration() {
            return dataRun.CurrentRecs.GetIndexedAll(currentRecsIndexing);
        }

        /// <summary>
        /// When the refresh interval has passed, it switches back to the level ordering, empties
        /// the list and requests new data. It then returns the list at once, which is empty in that
        /// case. The new entries arrive later through OnReceivedGetRecommendations and
        /// OnCurShowRecommendChangedEvent.
        /// </summary>
        public TempList<DataRemotePlayer> GetCurrentRecommends() {
            if (CheckNeedNewRecommendData()) {
                currentRecsIndexing = RecsIndexingDefault;
                dataRun.CurrentRecs.Clear();
                CommitGetRecommendations();
            }

            return dataRun.CurrentRecs.GetIndexedAll(currentRecsIndexing);
        }

        /// <summary>
        /// Works like GetCurrentRecommends, but when the data is still fresh it advances dataRun to
        /// the next page of already received recommendations instead of requesting new data.
        /// </summary>
        public TempList<DataRemotePlayer> GetNextRecommends() {
            if (CheckNeedNewRecommendData()) {
                currentRecsIndexing = RecsIndexingDefault;
                dataRun.CurrentRecs.Clear();
                CommitGetRecommendations();
            } else {
                dataRun.RecommendNextPage();
            }

            return dataRun.CurrentRecs.GetIndexedAll(currentRecsIndexing);
        }

        /// <summary>
        /// Copies the pooled sorted view into a plain List, so the caller can keep it. The TempList
        /// is disposed straight away by the using block.
        /// </summary>
        public List<DataFriend> GetSortedFriendData(EFriendSortType type) {

            List<DataFriend> result = new List<DataFriend>();

            using (TempList<DataFriend> tempFriends = GetSortedFriends(type)) {
                result.AddRange(tempFriends);
            }

            return result;
        }

        /// <summary>
        /// Casts the sort type directly to a Friends indexing slot (0 to 4 from AddDataIndexings),
        /// so EFriendSortType's numeric values must line up with those slots. The returned TempList
        /// should be disposed by the caller.
        /// </summary>
        public TempList<DataFriend> GetSortedFriends(EFriendSortType sortType) {

            return dataRun.Friends.GetIndexedAll((int)sortType);
        }

        /// <summary>
        /// Slot 0 of Applicants is the newest-request-first ordering.
        /// </summary>
        public TempList<DataFriendApp> GetSortedApplicants() {
            return dataRun.Applicants.GetIndexedAll(0);
        }

        /// <summary>
        /// Slot 0 of WithGifts orders by the most recent LastSentFromAt.
        /// </summary>
        public TempList<DataFriend> GetGiftList() {
            return dataRun.WithGifts.GetIndexedAll(0);
        }

        public TempList<DataRemotePlayer> GetBlackList() {
            return dataRun.Blacklist.All;
        }

        // friend data
        public DataFriend GetFriendByPlayerId(PlayerId playerId) {
            return dataRun.Friends.Get(playerId);
        }

        public DataFriendApp GetApplicantByPlayerId(PlayerId playerId) {
            return dataRun.Applicants.Get(playerId);
        }

        // worm data
        public List<DataFriend> GetSortedFriendWormsList()
        {
            return GetSortedFriendData(EFriendSortType.Worms);
        }


        /// <summary>
        /// Does nothing when the player is not a friend. It writes the count back through
        /// Friends.Set, so the collection receives the updated record.
        /// </summary>
        public void SetFriendWormData(PlayerId playerId, int wormCount) {
            DataFriend friend = dataRun.Friends.Get(playerId);
            if (friend == null) return;

            friend.SetDirectWormCount(wormCount);
            dataRun.Friends.Set(friend);
        }

        #endregion

        /// <summary>
        /// Counts friends whose closeness is at least the given threshold. The temporary list from
        /// Friends.All is disposed once counting is done.
        /// </summary>
        public int CountOfFriendNumWithCloseness(int closeness)
        {
            using (var friends = dataRun.Friends.All)
            {
                int count = 0;
                foreach (var friend in friends)
                {
                    if (friend.Closeness >= closeness) ++count;
                }
                return count;
            }
        }


        /// <summary>
        /// Lowers the worm count by wormCount, which defaults to one, and stores the friend back.
        /// Non-friends are ignored.
        /// </summary>
        public void ReduceFriendFarmWormCount(PlayerId playerId, int wormCount = 1)
        {
            DataFriend friend = dataRun.Friends.Get(playerId);
            if (friend == null) return;

            friend.ReduceDirectWormCount(wormCount);
            dataRun.Friends.Set(friend);
        }

        public bool IsFriend(PlayerId playerId) {
            return dataRun.Friends.Contains(playerId);
        }

        /// <summary>
        /// Compares the remaining slots with the requested number. Example: a maximum of 50 with 48
        /// friends gives 2, so count 3 returns false.
        /// </summary>
        public bool CanAddFriend(int count = 1) {
            int addableFriendCount = GetAddableFriendCount();

            return addableFriendCount >= count;
        }

        /// <summary>
        /// Daily limit minus gifts already collected today. Example: 10 - 7 = 3. The result can be
        /// 0 or negative, and both CanGainGift and UnseenGiftCount treat that as no more
        /// collection.
        /// </summary>
        public int GetGainableGiftCount() {
            int result = Config.friendconst.getGiftMaxCountPreDay - HasGetGiftCountToday;
            return result;
        }

        public bool HasRecommendedInDungeon(PlayerId playerId)
        {
            return dataRun.HasRecommendedInDungeon.Contains(playerId);
        }

        /// <summary>
        /// Records the id in a set that HasRecommendedInDungeon checks. A null player is ignored.
        /// </summary>
        public void AddRecommendedInDungeonMark(DataRemotePlayer player)
        {
            if (player != null)
            {
                dataRun.HasRecommendedInDungeon.Add(player.PlayerId);
            }
        }

        public int GetClosenessWith(PlayerId playerId) {
            DataFriend friend = GetFriendByPlayerId(playerId);
            return friend == null ? 0 : friend.Closeness;
        }

        /// <summary>
        /// Looks up the given ids among the friends, takes the highest closeness among them and
        /// turns it into a bonus with the policy. Example: closeness 30 and 80 use 80.
        /// </summary>
        public float GetClosenessBonus(int policyId, IList<PlayerId> friendIds) {

            using (TempList<DataFriend> members = dataRun.Friends.Get(friendIds))
            using (TempList<int> closenesses = GenericUtils.Select(members, Singleton<ClosenessSelector>.Instance)) {
                return GetClosenessBonus(policyId, GenericUtils.Max(closenesses, Comparer<int>.Default));
            }
        }

        public float GetClosenessBonus(int policyId, int closeness) {
            return ClosenessBonusFinder.GetBonus(policyId, closeness);
        }
        #endregion

        #region public operations

        /// <summary>
        /// Refuses locally once the blacklist has reached the configured maximum. Otherwise the
        /// single id is wrapped in a pooled list for the request, which the using block releases
        /// after the commit.
        /// </summary>
        public void AddToBlackList(PlayerId playerId) {
            // limit count;
            if (dataRun.Blacklist.Count >= Config.friendconst.black_list_max_count) {
                PromptError(Strings.BlacklistFull);
                return;
            }

            using (TempList<PlayerId> playerIds = GenericUtils.Enlist(playerId)) {
                CommitAddBlackList(playerIds);
            }
        }

        /// <summary>
        /// Only ids already in the local blacklist are sent for removal. For others, an error is
        /// shown instead.
        /// </summary>
        public void RemoveFromBlackList(PlayerId playerId) {
            if (IsInBlackList(playerId) == false) {
                PromptError(Strings.NotInBlacklist);
                return;
            }

            using (TempList<PlayerId> playerIds = GenericUtils.Enlist(playerId)) {
                CommitRemoveBlackList(playerIds);
            }
        }

        /// <summary>
        /// Silently ignores ids that are not friends and friends who were already sent a gift, so
        /// no request and no prompt is made for them.
        /// </summary>
        public void SendGiftToFriend(PlayerId playerId) {
            // before commit, check if there is such a friend
            DataFriend dataFriend = GetFriendByPlayerId(playerId);
            if (dataFriend == null
                || dataFriend.HasBeenSentTo) return;

            using (TempList<PlayerId> playerIds = GenericUtils.Enlist(playerId)) {
                CommitSendGifts(playerIds);
            }
        }

        /// <summary>
        /// Sends only to friends not yet sent to: all friends, then those passing
        /// GiftWelcomeFriendSelector, then their ids. Having no friends and having already sent to
        /// everyone give different error texts.
        /// </summary>
        public void SendGiftToAllFriends() {
            if (dataRun.Friends.Count <= 0) {
                PromptError(Strings.NoOneToSendTo);
                return;
            }

            GiftWelcomeFriendSelector selector = Singleton<GiftWelcomeFriendSelector>.Instance;
            PlayerIdSelector<DataFriend> idSelector = Singleton<PlayerIdSelector<DataFriend>>.Instance;

            using (TempList<DataFriend> friends = dataRun.Friends.All)
            using (TempList<DataFriend> welcomeFriends = GenericUtils.Select(friends, selector))
            using (TempList<PlayerId> playerIds = GenericUtils.Select(welcomeFriends, idSelector)) {
                if (playerIds.Count > 0) {
                    CommitSendGifts(playerIds);
                } else {
                    PromptError(Strings.AllAreSentTo);
                }
            }
        }

        /// <summary>
        /// The checks run in this order: a free slot, an existing application (a missing one
        /// returns silently), and not already a friend.
        /// </summary>
        public void AgreeApplicant(PlayerId playerId) {
            if (CanAddFriend() == false) {
                PromptError(Strings.FriendSlotsFull);
                return;
            }

            DataFriendApp applicant = GetApplicantByPlayerId(playerId);
            if (applicant == null) return;

            if (IsFriend(playerId)) {
                PromptError(Strings.AlreadyFriend);
                return;
            }

            using (TempList<PlayerId> playerIds = GenericUtils.Enlist(playerId)) {
                CommitAgreeApplicants(playerIds);
            }
        }

        /// <summary>
        /// Requires the applicant list to be non-empty and at least one free slot. It then removes
        /// ids that are already friends and submits the rest in one request. If every applicant is
        /// already a friend, it shows NoValidApps and sends nothing.
        /// </summary>
        public void AgreeAllApplicants() {

            if (dataRun.Applicants.Count <= 0) {
                PromptError(Strings.NoApps);
                return;
            }

            if (CanAddFriend() == false) {
                PromptError(Strings.FriendSlotsFull);
                return;
            }

            PlayerIdSelector<DataFriend> selector = Singleton<PlayerIdSelector<DataFriend>>.Instance;
            PlayerIdSelector<DataFriendApp> appSel = Singleton<PlayerIdSelector<DataFriendApp>>.Instance;

            using (TempList<DataFriend> friends = dataRun.Friends.All)
            using (TempList<DataFriendApp> apps = dataRun.Applicants.All)
            using (TempList<PlayerId> friendIds = GenericUtils.Select(friends, selector))
            using (TempList<PlayerId> appIds = GenericUtils.Select(apps, appSel))
            using (TempList<PlayerId> newIds = GenericUtils.Differentiate(appIds, friendIds)) {
                if (newIds.Count <= 0) {
                    PromptError(Strings.NoValidApps);
                    return;
                }

                CommitAgreeApplicants(newIds);
            }
        }

        /// <summary>
        /// Requires the id to be a friend with a gift ready, and that today's collection limit is
        /// not yet reached. The first two failures return silently, and the limit failure shows
        /// GiftChanceUsedUp.
        /// </summary>
        public void GainGiftFromFriend(PlayerId playerId) {
            DataFriend friend = GetFriendByPlayerId(playerId);

            if (friend == null) return;

            if (friend.HasGiftReady == false) return;

            if (CanGainGift() == false) {
                PromptError(Strings.GiftChanceUsedUp);
                return;
            }

            using (TempList<PlayerId> playerIds = GenericUtils.Enlist(playerId)) {
                CommitGainGifts(playerIds);
            }
        }

        /// <summary>
        /// Collects at most the gifts still allowed today. Example: 5 friends in WithGifts with 3
        /// gainable sends the first 3 in the order WithGifts.All yields.
        /// </summary>
        public void GainAllGiftFromFriend() {

            if (dataRun.WithGifts.Count <= 0) {
                PromptError(Strings.NoGifts);
                return;
            }

            if (CanGainGift() == false) {
                PromptError(Strings.GiftChanceUsedUp);
                return;
            }

            int gainableCount = GetGainableGiftCount();

            PlayerIdSelector<DataFriend> selector = Singleton<PlayerIdSelector<DataFriend>>.Instance;
            using (TempList<DataFriend> withGifts = dataRun.WithGifts.All)
            using (TempList<DataFriend> gainableFriends = GenericUtils.Take(withGifts, gainableCount))
            using (TempList<PlayerId> gainableFriendIds = GenericUtils.Select(gainableFriends, selector)) {
                CommitGainGifts(gainableFriendIds);
            }
        }

        /// <summary>
        /// Requests recommendations only when the last request is older than the configured
        /// interval. The current list and the indexing choice are left unchanged.
        /// </summary>
        public void TryRequestFriendRecommendData() {
            if (CheckNeedNewRecommendData()) {
                CommitGetRecommendations();
            }
        }

        /// <summary>
        /// Refuses locally if the player is already a friend or if no friend slot is free.
        /// Otherwise it commits the application request.
        /// </summary>
        public void SendAddFriendRequest(PlayerId playerId) {
            if (IsFriend(playerId)) {
                PromptError(Strings.AlreadyFriend);
                return;
            }

            if (CanAddFriend() == false) {
                PromptError(Strings.FriendSlotsFull);
                return;
            }

            CommitApplyFriend(playerId);
        }

        /// <summary>
        /// Only ids in the local friend list are sent for deletion. For others, DeletionFailed is
        /// shown.
        /// </summary>
        public void DoDeleteFriend(PlayerId playerId) {
            if (IsFriend(playerId) == false) {
                PromptError(Strings.DeletionFailed);
                return;
            }

            CommitRemoveFriend(playerId);
        }

        /// <summary>
        /// Marks all gifts as seen. The prompt event fires only when the counter actually changes,
        /// so repeated calls raise nothing.
        /// </summary>
        public void ExposeAllGifts() {
            if (unseenGiftCount > 0) {
                unseenGiftCount = 0;
                OnPromptStateChanged();
            }
        }

        public void RefreshFriends() {
            CommitGetFriends();
        }

        public void Search(string text) {
            CommitSearchPlayer(text);
        }

        public void RejectApplicant(PlayerId playerId) {
            CommitRejectApplicant(playerId);
        }

        #endregion

        #region notification event

        #region on bool props changed

        protected void OnReceivedSearch() {
            if (OnReceiveSearchEvent != null) {
                OnReceiveSearchEvent();
            }
        }

        protected void OnBlackListChanged() {
            if (OnBlackListChangedEvent != null) {
                OnBlackListChangedEvent();
            }
        }

        protected void OnApplicantsChanged() {
            if (OnApplicantsChangedEvent != null) {
                OnApplicantsChangedEvent();
            }
        }

        protected void OnPromptStateChanged() {
            if (OnFriendPromptStateChanged != null) {
                OnFriendPromptStateChanged();
            }
        }

        protected void OnCurShowRecommendChanged() {
            if (OnCurShowRecommendChangedEvent != null) {
                OnCurShowRecommendChangedEvent();
            }
        }

        protected void OnApplyFriendReturn() {
            if (OnApplyFriendReturnEvent != null) {
                OnApplyFriendReturnEvent();
            }
        }

        protected void OnFullDataGet() {
            if (OnFriendDataFullGet != null) {
                OnFriendDataFullGet();
            }
        }

        protected void OnFriendsChanged(EventType t) {
            if (OnFriendsChangedEvent != null) {
                OnFriendsChangedEvent(t);
            }
        }

        /// <summary>
        /// The args object comes from ObjectPool and is returned right after the synchronous call,
        /// so the same instance may be reused by the next change.
        /// </summary>
        protected void OnClosenessChanged(DataFriend friend) {
            if (ClosenessChanged == null) return;

            FriendEventArgs args = ObjectPool<FriendEventArgs>.Alloc();
            args.Friend = friend;
            ClosenessChanged(this, args);
            ObjectPool<FriendEventArgs>.Dealloc(args);
        }

        protected void OnFlowerDataReceived(TaskFriendDataGet.Result e) {
            if (OnFlowerDataRecv != null) {
                OnFlowerDataRecv(e);
            }
        }

        /// <summary>
        /// Raises OnFriendsChangedEvent with ClosenessAdd. The friend argument is not passed along.
        /// </summary>
        public void FriendClosenessChanged(DataFriend friend)
        {
            if (OnFriendsChangedEvent != null) OnFriendsChangedEvent(EventType.ClosenessAdd);
        }
        #endregion


        #endregion

        #region init data

        /// <summary>
        /// The full-data fetch runs on login and on "friend" version changes. Pushes that carry a
        /// version are tied to the "friend" key through their version field. Online, offline,
        /// faction and simple-info pushes are registered with a null key and a null version.
        /// </summary>
        private void InitBackgroundTasks() {
            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToLoginAndChange("friend", CommitGetFullData);
            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendApplyNotify>("friend", (o) => o.version, OnReceivedFriendApplyNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendAddedNotify>("friend", (o) => o.version, OnReceivedFriendAddedNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendDeleteNotify>("friend", (o) => o.version, OnReceivedFriendDeleteNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendOfflineNotify>(null, (o) => null, OnReceivedFriendOfflineNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendOnlineNotify>(null, (o) => null, OnReceivedFriendOnlineNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendBribeReceivedNotify>("friend", (o) => o.version, OnReceivedFriendBribeReceivedNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendClosenessNotify>("friend", (o) => o.version, OnReceivedFriendClosenessNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendFactionInfoChangeNotify>(null, (o) => null, OnReceivedFriendFactionInfoChangeNotify);

            BackgroundSingletonTask<BGTaskVersionsSync>.Instance.ListenToProtocol<FriendSimpleInfoChangeNotify>(null, (o) => null, OnReceiveFriendSimpleInfoChangeNotify);
        }

        /// <summary>
        /// Builds each ordering as a chain in which later comparers only break ties left by earlier
        /// ones. The chains are then registered under numeric slots that the getters read back:
        /// five views on Friends, one on WithGifts, one on Applicants and two on CurrentRecs.
        /// </summary>
        private void AddDataIndexings() {

            UnionComparer<DataFriend> friendListSortByOnlineState = new UnionComparer<DataFriend>();
            UnionComparer<DataFriend> friendListSortByFightPower = new UnionComparer<DataFriend>();
            UnionComparer<DataFriend> friendListSortByDressingUpGiftMode = new UnionComparer<DataFriend>();
            UnionComparer<DataFriend> friendListSortByWorm = new UnionComparer<DataFriend>();
            UnionComparer<DataFriend> friendListSortByCloseness = new UnionComparer<DataFriend>();
            UnionComparer<DataFriend> friendListSortByGift = new UnionComparer<DataFriend>();
            UnionComparer<DataFriendApp> friendApplyListSortByRequestTime = new UnionComparer<DataFriendApp>();

            UnionComparer<DataRemotePlayer> recSortByLevel = new UnionComparer<DataRemotePlayer>();
            UnionComparer<DataRemotePlayer> recSortByServerId = new UnionComparer<DataRemotePlayer>();

            // Online before offline, then fight power for online players or latest logout for
            // offline ones, then player id.
            friendListSortByOnlineState
                .Add(Singleton<PlayerOnlineStateComparer<DataFriend>>.Instance)
                .Add(Singleton<PlayerSameOnlineStateComparer<DataFriend>>.Instance)
                .Add(Singleton<PlayerIdComparer<DataFriend>>.Instance);

            friendListSortByFightPower
                .Add(Singleton<PlayerFightPowerComparer<DataFriend>>.Instance)
                .Add(Singleton<PlayerIdComparer<DataFriend>>.Instance);

            // The gift-mode view puts friends already sent a gift last, then applies the same
            // online ordering as slot 0.
            friendListSortByDressingUpGiftMode
                .Add(Singleton<FriendGiftSentToStateComparer>.Instance)
                .Add(Singleton<PlayerOnlineStateComparer<DataFriend>>.Instance)
                .Add(Singleton<PlayerSameOnlineStateComparer<DataFriend>>.Instance)
                .Add(Singleton<PlayerIdComparer<DataFriend>>.Instance);

            // Worm view: most worms first, then Qualifycation, then level, then player id.
            friendListSortByWorm
                .Add(Singleton<FriendWormCountComparer>.Instance)
                .Add(Singleton<FriendQualificationComparer>.Instance)
                .Add(Singleton<PlayerLevelComparer<DataFriend>>.Instance)
                .Add(Singleton<PlayerIdComparer<DataFriend>>.Instance);

            friendListSortByCloseness
                .Add(Singleton<FriendClosenessComparer>.Instance);

            friendListSortByGift
                .Add(Singleton<FriendGiftSentFromTimeComparer>.Instance)
                .Add(Singleton<PlayerIdComparer<DataFriend>>.Instance);

            friendApplyListSortByRequestTime
                .Add(Singleton<ApplicantRequestTimeComparer>.Instance)
                .Add(Singleton<PlayerIdComparer<DataFriendApp>>.Instance);

            recSortByLevel
                .Add(Singleton<PlayerLevelComparer<DataRemotePlayer>>.Instance)
                .Add(Singleton<PlayerIdComparer<DataRemotePlayer>>.Instance);

            recSortByServerId
                .Add(Singleton<PlayerServerComparer<DataRemotePlayer>>.Instance)
                .Add(Singleton<PlayerServerIdComparer<DataRemotePlayer>>.Instance);

            // Slots are numbered per collection, so several of them reuse 0 without conflict. The
            // Friends slots must match EFriendSortType, and the CurrentRecs slots must match
            // RecsIndexingDefault and RecsIndexingSearch.
            int indexSortByOnlineState = 0;
            int indexSortByFightPower = 1;
            int indexSortByDressingUpGiftMode = 2;
            int indexSortByMode = 3;
            int indexSortByCloseness = 4;
            int indexSortByGift = 0;
            int indexSortByTime = 0;
            int indexSortByReta = 0;
            int indexSortBySrv = 1;

            dataRun.Friends.AddIndexing(indexSortByOnlineState, friendListSortByOnlineState);
            dataRun.Friends.AddIndexing(indexSortByFightPower, friendListSortByFightPower);
            dataRun.Friends.AddIndexing(indexSortByDressingUpGiftMode, friendListSortByDressingUpGiftMode);
            dataRun.Friends.AddIndexing(indexSortByMode, friendListSortByWorm);
            dataRun.Friends.AddIndexing(indexSortByCloseness, friendListSortByCloseness);
            dataRun.WithGifts.AddIndexing(indexSortByGift, friendListSortByGift);
            dataRun.Applicants.AddIndexing(indexSortByTime, friendApplyListSortByRequestTime);
            dataRun.CurrentRecs.AddIndexing(indexSortByReta, recSortByLevel);
            dataRun.CurrentRecs.AddIndexing(indexSortBySrv, recSortByServerId);

            currentRecsIndexing = RecsIndexingDefault;
        }

        /// <summary>
        /// Parses the configured daily refresh time text with TimeUtil and registers
        /// OnRefreshenTime with TimeMan for that time. It is called on each basic role login.
        /// </summary>
        private void InitFriendDataRefreshenTime() {
            string refreshenTime = null;
            long multiTime = 0;

            refreshenTime = Config.friendconst.refreshenTimePreDay;

            multiTime = TimeUtil.ParseFormattedTimeSpan(refreshenTime);

            Bean<TimeMan>.Instance.AddRefreshTimeAction(multiTime, OnRefreshenTime);
        }
        #endregion

        #region checks

        /// <summary>
        /// Configured friend maximum minus the current count. It goes negative if the list ever
        /// exceeds the maximum, and callers treat that as no free slot.
        /// </summary>
        private int GetAddableFriendCount() {
            int addableFriendCount = Config.friendconst.friendMaxCount - FriendCount;
            return addableFriendCount;
        }

        private bool CanGainGift(int count = 1) {
            int gainableCount = GetGainableGiftCount();

            return gainableCount >= count;
        }

        /// <summary>
        /// True when the current time is past the last recommendation request time plus the
        /// configured interval. Example: last request 1000 with interval 300 gives 1300, so any
        /// later time needs new data.
        /// </summary>
        private bool CheckNeedNewRecommendData() {

            long requestInterval = 0;
            long requestedTime = 0;
            long refreshtime = 0;

            requestInterval = Config.friendconst.recommendFriendRefreshenTimeInterval;

            requestedTime = dataRun.LastRequestRecommendationsTime;

            refreshtime = requestedTime + requestInterval;

            return Bean<TimeMan>.Instance.NowIsLaterThan(refreshtime);
        }

        #endregion

        #region others (action & data reset)

        /// <summary>
        /// The daily refresh hook triggers a full-data fetch. The uid argument is not used.
        /// </summary>
        private void OnRefreshenTime(int uid) {
            CommitGetFullData();
        }

        #endregion

        #region protocol dealing

        // net response from lanrarel

        private void RecvRoleBasicLoginSuccess(NetRoleData data) {
            InitFriendDataRefreshenTime();
        }

        /// <summary>
        /// Wipes all friend collections and resets the local counters, so the next account starts
        /// empty until its full data arrives.
        /// </summary>
        private void RecvRoleLogout() {
            dataRun.Clear();
            unseenGiftCount = 0;
            hasfetchedData = false;
        }

        #region commit tasks
        private void CommitGetFriends() {
            NetCommitTaskTools.CommitTask<TaskFriendListGet>(new TaskFriendListGet(), OnReceivedGetFriends);
        }

        /// <summary>
        /// Returns null without a request while the role has no name. The flag passed is true until
        /// the first recommendation response sets HasRequestRecommendations.
        /// </summary>
        private NetworkTask CommitGetRecommendations() {
            if (Bean<RoleMan>.Instance.HasRoleName() == false) {
                return null;
            }

            bool requestRecommendations = !dataRun.HasRequestRecommendations;

            return NetCommitTaskTools.CommitTask<TaskFriendRecommendListGet>(new TaskFriendRecommendListGet(requestRecommendations), OnReceivedGetRecommendations);
        }
        #endregion

        #region VersionSync
        private VersionSyncTask CommitGetFullData() {
            return NetCommitTaskTools.CommitTask<TaskFriendDataGet>(new TaskFriendDataGet(), OnReceivedGetFullData);
        }

        private void CommitSearchPlayer(string text) {
            NetCommitTaskTools.CommitTask<TaskFriendSearch>(new TaskFriendSearch(text), OnReceivedSearchPlayer);
        }
        #endregion

        /// <summary>
        /// Each Commit* method logs the outgoing ids first and then submits the task with its
        /// OnReceived handler. Results are applied only in that handler.
        /// </summary>
        private void CommitApplyFriend(PlayerId playerId) {
            Singleton<FriendLogger>.Instance.Apply(playerId);
            NetCommitTaskTools.CommitTask<TaskFriendApply>(new TaskFriendApply(playerId), OnReceivedApplyFriend);
        }

        private void CommitRemoveFriend(PlayerId playerId) {
            Singleton<FriendLogger>.Instance.Remove(playerId);
            NetCommitTaskTools.CommitTask<TaskFriendDelete>(new TaskFriendDelete(playerId), OnReceivedRemoveFriend);
        }

        private void CommitAgreeApplicants(IList<PlayerId> playerIds) {
            Singleton<FriendLogger>.Instance.Agree(playerIds);
            NetCommitTaskTools.CommitTask<TaskFriendApplicantAgree>(new TaskFriendApplicantAgree(playerIds), OnReceivedAgreeApplicant);
        }

        private void CommitRejectApplicant(PlayerId playerId) {
            Singleton<FriendLogger>.Instance.Deny(playerId);
            NetCommitTaskTools.CommitTask<TaskFriendApplicantDisagree>(new TaskFriendApplicantDisagree(playerId), OnReceivedRejectApplicant);
        }

        private void CommitSendGifts(IList<PlayerId> playerIds) {
            Singleton<FriendLogger>.Instance.SendGift(playerIds);
            NetCommitTaskTools.CommitTask<TaskFriendBribeSend>(new TaskFriendBribeSend(playerIds), OnReceivedSendGifts);
        }

        private void CommitGainGifts(IList<PlayerId> playerIds) {
            Singleton<FriendLogger>.Instance.GainGifts(playerIds);
            NetCommitTaskTools.CommitTask<TaskFriendBribeGet>(new TaskFriendBribeGet(playerIds), OnReceivedGainGifts);
        }

        private void CommitAddBlackList(IList<PlayerId> playerIds) {
            Singleton<FriendLogger>.Instance.AddBlacklist(playerIds);
            NetCommitTaskTools.CommitTask<TaskBlackListAdd>(new TaskBlackListAdd(playerIds), OnReceivedAddBlackList);
        }

        private void CommitRemoveBlackList(IList<PlayerId> playerIds) {
            Singleton<FriendLogger>.Instance.RemoveBlacklist(playerIds);
            NetCommitTaskTools.CommitTask<TaskBlackListDelete>(new TaskBlackListDelete(playerIds), OnReceivedRemoveBlackList);
        }

        #endregion

        #region Task Received

        /// <summary>
        /// A null Recv result means the task produced no usable result, and the handler leaves
        /// state unchanged. Every handler below follows the same rule.
        /// </summary>
        private void OnReceivedGetFriends(NetworkTask t) {
            TaskFriendListGet.Result recvData = NetCommitTaskTools.Recv<TaskFriendListGet, TaskFriendListGet.Result>(t);
            if (recvData == null) {
                return;
            }

            dataRun.Friends.SetData(recvData.Friends);
            OnFriendsChanged(EventType.SetAll);
        }

        private void OnReceivedGetApplicants(NetworkTask t) {
            TaskFriendApplicantListGet.Result recvData = NetCommitTaskTools.Recv<TaskFriendApplicantListGet, TaskFriendApplicantListGet.Result>(t);

            if (recvData == null) return;

            dataRun.Applicants.SetData(recvData.Applicants);
        }

        /// <summary>
        /// Marks that recommendations have been received, merges them with the current time, moves
        /// to the next page so the first page is shown, and notifies the UI.
        /// </summary>
        private void OnReceivedGetRecommendations(NetworkTask t) {
            TaskFriendRecommendListGet.Result recvData = NetCommitTaskTools.Recv<TaskFriendRecommendListGet, TaskFriendRecommendListGet.Result>(t);

            if (recvData == null) return;

            dataRun.HasRequestRecommendations = true;
            dataRun.SynRecommendations(recvData.Recommends, Bean<TimeMan>.Instance.Now);
            dataRun.RecommendNextPage();

            OnCurShowRecommendChanged();
        }

        /// <summary>
        /// hasfetchedData is set before ApplyFullData, so listeners of the events raised inside it
        /// already see HasFetchedData as true.
        /// </summary>
        private void OnReceivedGetFullData(NetworkTask t) {
            TaskFriendDataGet.Result recvData = NetCommitTaskTools.Recv<TaskFriendDataGet, TaskFriendDataGet.Result>(t);

            if (recvData == null) return;

            hasfetchedData = true;

            ApplyFullData(recvData);
            OnFullDataGet();
        }

        /// <summary>
        /// Friends must be replaced before WithGifts is derived from them by HasGiftReady. The
        /// unseen counter is reset to that derived count. The result is also passed on to FarmMan,
        /// ChatMan and the flower listeners, and the events fire only after all data is in place.
        /// </summary>
        private void ApplyFullData(TaskFriendDataGet.Result resultData) {
            dataRun.Friends.SetData(resultData.friends);
            dataRun.Applicants.SetData(resultData.applicants);
            dataRun.Blacklist.SetData(resultData.blacklist);

            // Get the friends with gift ready.
            using (TempList<DataFriend> friends = dataRun.Friends.All)
            using (TempList<DataFriend> withGifts = GenericUtils.Select(friends, Singleton<GiftReadyFriendSelector>.Instance)) {
                dataRun.WithGifts.SetData(withGifts);
            }

            dataRun.GainedGiftCountToday = resultData.hasGetGiftCount;

            unseenGiftCount = dataRun.WithGifts.Count;

            Bean<FarmMan>.Instance.FriendFarmHelpCount = resultData.helpFarmFriendCount;

            Bean<ChatMan>.Instance.UpdateServerChatData(resultData.commonSentenceMap, resultData.recentContacts);
            Bean<ChatMan>.Instance.AddOfflineMessage(resultData.offlineMessages);

            OnFriendsChanged(EventType.SetAll);
            OnPromptStateChanged();

            OnFlowerDataReceived(resultData);
        }

        /// <summary>
        /// An empty result shows NoSearchResults and keeps the current list. Otherwise it switches
        /// to the server ordering and replaces CurrentRecs with the found players.
        /// </summary>
        private void OnReceivedSearchPlayer(NetworkTask t) {
            TaskFriendSearch.Result recvData = NetCommitTaskTools.Recv<TaskFriendSearch, TaskFriendSearch.Result>(t);
            if (recvData == null) return;

            if (recvData.Players.Count <= 0) {
                PromptError(Strings.NoSearchResults);
                return;
            }

            currentRecsIndexing = RecsIndexingSearch;
            dataRun.CurrentRecs.SetData(recvData.Players);
            OnReceivedSearch();
        }

        /// <summary>
        /// Failed ids are the sent ids minus the successful ones, and only the successes are
        /// removed from the shown recommendations. The success prompt is shown whenever a result
        /// arrives.
        /// </summary>
        private void OnReceivedApplyFriend(NetworkTask t) {
            TaskFriendApply.Result recvData = NetCommitTaskTools.Recv<TaskFriendApply, TaskFriendApply.Result>(t);
            if (recvData == null) return;

            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(recvData.SentIds, recvData.SuccessIds)) {
                Singleton<FriendLogger>.Instance.ApplySucc(recvData.SuccessIds);
                Singleton<FriendLogger>.Instance.ApplyFail(failedIds);
            }

            Bean<RoomMan>.Instance.AddAppliedFriendUuids(recvData.SuccessIds); // record this.

            dataRun.CurrentRecs.RemoveMultiple(recvData.SuccessIds);

            OnCurShowRecommendChanged();
            OnApplyFriendReturn();

            Prompt(Strings.ApplicationSucceeded);
        }

        /// <summary>
        /// Confirmed deletions leave both Friends and WithGifts. The ids are also passed to the
        /// Lua-side "FF.WeddingMan" handler before the Remove event.
        /// </summary>
        private void OnReceivedRemoveFriend(NetworkTask t) {
            TaskFriendDelete.Result recvData = NetCommitTaskTools.Recv<TaskFriendDelete, TaskFriendDelete.Result>(t);
            if (recvData == null) return;

            using (TempList<PlayerId> failIdList = GenericUtils.Differentiate(recvData.SentIds, recvData.SuccIds)) {
                Singleton<FriendLogger>.Instance.RemoveSucc(recvData.SuccIds);
                Singleton<FriendLogger>.Instance.RemoveFail(failIdList);
            }

            dataRun.Friends.RemoveMultiple(recvData.SuccIds);
            dataRun.WithGifts.RemoveMultiple(recvData.SuccIds);
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingMan", "OnDeleteFriends", recvData.SuccIds);
            OnFriendsChanged(EventType.Remove);
        }

        /// <summary>
        /// Success is judged by the friends returned: sent ids not among them are logged as
        /// failures. If none came back, it prompts AdmissionFailed and returns before any list
        /// changes. Otherwise the new friends leave the applicants and recommendations and join
        /// Friends.
        /// </summary>
        private void OnReceivedAgreeApplicant(NetworkTask t) {
            IList<DataFriend> newFriends = default(IList<DataFriend>);
            ISelector<DataFriend, PlayerId> selector = default(ISelector<DataFriend, PlayerId>);

            TaskFriendApplicantAgree.Result recvData = NetCommitTaskTools.Recv<TaskFriendApplicantAgree, TaskFriendApplicantAgree.Result>(t);
            if (recvData == null) return;

            newFriends = recvData.NewFriendList;
            selector = Singleton<PlayerIdSelector<DataFriend>>.Instance;

            using (TempList<PlayerId> newFriendIds = GenericUtils.Select(newFriends, selector))
            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(recvData.SentIds, newFriendIds)) {
                Singleton<FriendLogger>.Instance.AgreeSucc(newFriendIds);
                Singleton<FriendLogger>.Instance.AgreeFail(failedIds);

                if (newFriendIds.Count <= 0) {
                    PromptError(Strings.AdmissionFailed);
                    return;
                }

                dataRun.Applicants.RemoveMultiple(newFriendIds);
                dataRun.CurrentRecs.RemoveMultiple(newFriendIds);
                dataRun.Friends.AddRange(newFriends);
            }

            OnApplicantsChanged();
            OnFriendsChanged(EventType.Add);

            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM, true));

            Prompt(Strings.AdmissionSucceeded);
        }

        private void OnReceivedRejectApplicant(NetworkTask t) {
            TaskFriendApplicantDisagree.Result recvData = NetCommitTaskTools.Recv<TaskFriendApplicantDisagree, TaskFriendApplicantDisagree.Result>(t);
            if (recvData == null) return;

            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(recvData.SentIds, recvData.SuccIds)) {
                Singleton<FriendLogger>.Instance.DenySucc(recvData.SuccIds);
                Singleton<FriendLogger>.Instance.DenyFail(failedIds);
            }

            if (recvData.SuccIds.Count <= 0) {
                return;
            }

            dataRun.Applicants.RemoveMultiple(recvData.SuccIds);
            OnApplicantsChanged();
        }

        /// <summary>
        /// Success ids come from the returned friend records, and the rest of the sent ids count as
        /// failed. The sent operation is applied to the local records of those failed ids, while
        /// the returned records overwrite their entries. The send-gift objective advances by the
        /// success count.
        /// </summary>
        private void OnReceivedSendGifts(NetworkTask t) {
            List<DataFriend> newFriends = default(List<DataFriend>);
            List<PlayerId> sentIds = default(List<PlayerId>);
            ISelector<DataFriend, PlayerId> selector = default(ISelector<DataFriend, PlayerId>);

            TaskFriendBribeSend.Result recvData = NetCommitTaskTools.Recv<TaskFriendBribeSend, TaskFriendBribeSend.Result>(t);
            if (recvData == null) return;

            newFriends = recvData.Friends;
            sentIds = recvData.SentIdList;
            selector = Singleton<PlayerIdSelector<DataFriend>>.Instance;

            using (TempList<PlayerId> succIds = GenericUtils.Select(newFriends, selector))
            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(sentIds, succIds))
            using (TempList<DataFriend> targetFriends = dataRun.Friends.Get(failedIds)) {
                Singleton<FriendLogger>.Instance.SendGiftSucc(succIds);
                Singleton<FriendLogger>.Instance.SendGiftFail(failedIds);

                GenericUtils.Each(targetFriends, Singleton<SetFriendGiftSentOperation>.Instance);

                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_SEND_FRIEND_GIFT, 0, succIds.Count);
            }

            dataRun.Friends.SetMultiple(newFriends);
            OnFriendsChanged(EventType.SendGift);

            Prompt(Strings.SendingGiftSucceeded);
        }

        /// <summary>
        /// The SetFriendGiftGained operation clears HasGiftReady on the local records of sent ids
        /// missing from the returned friends. The daily count comes from the server, and every sent
        /// id leaves WithGifts whether or not it succeeded.
        /// </summary>
        private void OnReceivedGainGifts(NetworkTask t) {
            List<DataFriend> newFriends = default(List<DataFriend>);
            List<PlayerId> sentRoleIds = default(List<PlayerId>);
            ISelector<DataFriend, PlayerId> selector = default(ISelector<DataFriend, PlayerId>);

            TaskFriendBribeGet.Result recvData = NetCommitTaskTools.Recv<TaskFriendBribeGet, TaskFriendBribeGet.Result>(t);
            if (recvData == null) return;

            newFriends = recvData.Friends;
            sentRoleIds = recvData.SentRoleIdList;
            selector = Singleton<PlayerIdSelector<DataFriend>>.Instance;

            using (TempList<PlayerId> succIds = GenericUtils.Select(newFriends, selector))
            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(sentRoleIds, succIds))
            using (TempList<DataFriend> targetFriends = dataRun.Friends.Get(failedIds)) {
                Singleton<FriendLogger>.Instance.GainGiftsSucc(succIds);
                Singleton<FriendLogger>.Instance.GainGiftsFail(failedIds);

                GenericUtils.Each(targetFriends, Singleton<SetFriendGiftGainedOperation>.Instance);
            }

            dataRun.GainedGiftCountToday = recvData.HasGetGiftCount;
            dataRun.Friends.SetMultiple(newFriends);
            dataRun.WithGifts.RemoveMultiple(sentRoleIds);
            OnFriendsChanged(EventType.ReceiveGift);

            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(recvData.Bonus, true);
        }

        /// <summary>
        /// Additions are logged before the empty check, so a fully failed request is still logged.
        /// Only the returned records join the blacklist.
        /// </summary>
        private void OnReceivedAddBlackList(NetworkTask t) {
            IList<DataRemotePlayer> newBlackList = default(IList<DataRemotePlayer>);
            ISelector<DataRemotePlayer, PlayerId> selector = default(ISelector<DataRemotePlayer, PlayerId>);

            TaskBlackListAdd.Result recvData = NetCommitTaskTools.Recv<TaskBlackListAdd, TaskBlackListAdd.Result>(t);
            if (recvData == null) return;

            newBlackList = recvData.AddedBlackList;
            selector = Singleton<PlayerIdSelector<DataRemotePlayer>>.Instance;

            using (TempList<PlayerId> addedIds = GenericUtils.Select(newBlackList, selector))
            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(recvData.SentIds, addedIds)) {
                Singleton<FriendLogger>.Instance.AddBlackSucc(addedIds);
                Singleton<FriendLogger>.Instance.AddBlackFail(failedIds);
            }

            if (newBlackList == null || newBlackList.Count <= 0) {
                PromptError(Strings.BlacklistAdditionFailed);
                return;
            }

            dataRun.Blacklist.AddRange(recvData.AddedBlackList);
            OnBlackListChanged();

            Prompt(Strings.BlacklistAdditionSucceeded);
        }

        /// <summary>
        /// An empty or null success list shows BlacklistRemovalFailed. Otherwise only the confirmed
        /// ids leave the blacklist.
        /// </summary>
        private void OnReceivedRemoveBlackList(NetworkTask t) {
            TaskBlackListDelete.Result recvData = NetCommitTaskTools.Recv<TaskBlackListDelete, TaskBlackListDelete.Result>(t);
            if (recvData == null) return;

            using (TempList<PlayerId> failedIds = GenericUtils.Differentiate(recvData.SentIds, recvData.SuccIds)) {
                Singleton<FriendLogger>.Instance.RemoveBlackSucc(recvData.SuccIds);
                Singleton<FriendLogger>.Instance.RemoveBlackFail(failedIds);
            }

            if (recvData.SuccIds == null || recvData.SuccIds.Count == 0) {
                PromptError(Strings.BlacklistRemovalFailed);
                return;
            }

            dataRun.Blacklist.RemoveMultiple(recvData.SuccIds);
            OnBlackListChanged();
            Prompt(Strings.BlacklistRemovalSucceeded);
        }

        #endregion

        #region Notify

        /// <summary>
        /// Converts the pushed application and adds it to Applicants, then notifies applicant
        /// listeners.
        /// </summary>
        private void OnReceivedFriendApplyNotify(FriendApplyNotify info) {
            if (info == null) return;

            DataFriendApp successApp = NetDataUtil.ToDataFriendApp(info.friendApplicantInfo);
            Singleton<FriendLogger>.Instance.ReceiveApplication(successApp.PlayerId);
            dataRun.Applicants.Add(successApp);
            OnApplicantsChanged();
        }

        /// <summary>
        /// The new friend also leaves Applicants and the Recommends collection. Both friend and
        /// applicant events fire, and the friend-count objective is posted.
        /// </summary>
        private void OnReceivedFriendAddedNotify(FriendAddedNotify data) {
            DataFriend successFriend = NetDataUtil.ToDataFriend(data.friendInfo);
            Singleton<FriendLogger>.Instance.ReceiveAdded(successFriend.PlayerId);
            dataRun.Friends.Add(successFriend);
            OnFriendsChanged(EventType.GetAccepted);

            dataRun.Applicants.Remove(successFriend.PlayerId);
            dataRun.Recommends.Remove(successFriend.PlayerId);
            OnApplicantsChanged();

            Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FRIEND_NUM, true));
        }

        /// <summary>
        /// Removes the friend from both Friends and WithGifts, so their pending gift disappears
        /// too.
        /// </summary>
        private void OnReceivedFriendDeleteNotify(FriendDeleteNotify p) {

            if (p == null || p.roleInfo == null) return;

            PlayerId playerId = NetDataUtil.GetPlayerId(p.roleInfo);
            Singleton<FriendLogger>.Instance.ReceiveDeleted(playerId);
            dataRun.Friends.Remove(playerId);
            dataRun.WithGifts.Remove(playerId);
            OnFriendsChanged(EventType.GetDeleted);
        }

        /// <summary>
        /// Marks the friend offline with the server-given logout time, which affects the online
        /// ordering, and shows the offline prompt with their name.
        /// </summary>
        private void OnReceivedFriendOfflineNotify(FriendOfflineNotify data) {
            DataFriend friend = null;
            PlayerId playerId = default(PlayerId);
            if (data == null) return;

            playerId = NetDataUtil.ToPlayerId(data.friendRoleIdNew);

            // When the newer id field yields roleId 0, the id is rebuilt from friendRoleId
            // instead. The online handler below does the same.
            if (playerId.roleId == 0) {
                playerId = new PlayerId(data.friendRoleId);
            }

            friend = dataRun.Friends.Get(playerId);

            if (friend == null) return;

            friend.IsOnline = false;
            friend.LastLogoutTime = data.lastOfflineTime;
            dataRun.Friends.Set(friend);
            OnFriendsChanged(EventType.Offline);

            Prompt(Strings.OfflineNotification(Singleton<VirtualUIMan>.Instance.GetRemoteName(friend)));
        }

        /// <summary>
        /// Sets the friend online and writes the record back through Friends.Set, so the
        /// online-state views see the change, then shows the online prompt.
        /// </summary>
        private void OnReceivedFriendOnlineNotify(FriendOnlineNotify data) {
            DataFriend friend = null;
            PlayerId playerId = default(PlayerId);
            if (data == null) {
                return;
            }

            playerId = NetDataUtil.ToPlayerId(data.friendRoleIdNew);

            //多服数据兼容过渡处理
            if (playerId.roleId == 0) {
                playerId = new PlayerId(data.friendRoleId);
            }

            friend = dataRun.Friends.Get(playerId);

            if (friend == null) return;

            friend.IsOnline = true;
            dataRun.Friends.Set(friend);
            OnFriendsChanged(EventType.Online);

            Prompt(Strings.OnlineNotification(Singleton<VirtualUIMan>.Instance.GetRemoteName(friend)));
        }

        /// <summary>
        /// Replaces the friend record with the pushed one, adds it to WithGifts and raises the
        /// unseen counter. The prompt event fires before the friend event.
        /// </summary>
        private void OnReceivedFriendBribeReceivedNotify(FriendBribeReceivedNotify p) {
            PlayerId sender = default(PlayerId);
            GFriend friend = null;
            DataFriend dataFriend = null;

            friend = p.fromFriend;

            if (friend == null || friend.roleInfo == null) return;

            sender = NetDataUtil.GetPlayerId(friend.roleInfo);
            dataFriend = NetDataUtil.ToDataFriend(friend);
            Singleton<FriendLogger>.Instance.ReceiveBribe(sender);
            dataRun.Friends.Set(dataFriend);
            dataRun.WithGifts.Add(dataFriend);
            ++unseenGiftCount;
            OnPromptStateChanged();
            OnFriendsChanged(EventType.ReceiveBribe);
        }

        /// <summary>
        /// Unlike the other pushes, it only changes Closeness on the existing record. It calls
        /// neither Friends.Set nor OnFriendsChangedEvent, so only ClosenessChanged listeners are
        /// told. Non-friends are logged as warnings and ignored.
        /// </summary>
        private void OnReceivedFriendClosenessNotify(FriendClosenessNotify p) {
            if (p == null) return;

            DataFriend dataFriend = GetFriendByPlayerId(new PlayerId(p.roleId));

            if (dataFriend == null) {
                LogMan.Warning("Player [" + p.roleId + "]| is not a friend.");
                return;
            }

            dataFriend.Closeness = p.closeness;

            OnClosenessChanged(dataFriend);
        }

        /// <summary>
        /// Updates level, VIP level and name for a known friend and stores the record back. Unknown
        /// ids only produce a warning.
        /// </summary>
        private void OnReceiveFriendSimpleInfoChangeNotify(FriendSimpleInfoChangeNotify p)
        {
            if (p == null) return;

            PlayerId playerId = NetDataUtil.ToPlayerId(p.roleId.roleId, p.roleId.serverId);

            DataFriend dataFriend = GetFriendByPlayerId(playerId);

            if (dataFriend == null)
            {
                LogMan.Warning("Player [" + p.roleId + "]| is not a friend.");
            }
            else
            {
                dataFriend.Level = p.roleLevel;
                dataFriend.VipLevel = p.vip;
                dataFriend.PlayerName = p.roleName;
                dataRun.Friends.Set(dataFriend);
                OnFriendsChanged(EventType.SimpleInfos);
            }
        }

        /// <summary>
        /// Updates the faction name for a known friend, stores the record and raises the Faction
        /// event. Unknown ids only produce a warning.
        /// </summary>
        private void OnReceivedFriendFactionInfoChangeNotify(FriendFactionInfoChangeNotify p) {
            if (p == null) return;

            PlayerId playerId = NetDataUtil.ToPlayerId(p.roleId, p.serverId);

            DataFriend dataFriend = GetFriendByPlayerId(playerId);

            if (dataFriend == null) {
                LogMan.Warning("Player [" + p.roleId + "]| is not a friend.");
            } else {
                dataFriend.FactionName = p.factionName;
                dataRun.Friends.Set(dataFriend);
                OnFriendsChanged(EventType.Faction);
            }
        }

        #endregion

        /// <summary>
        /// Normal notice through VirtualUIMan. PromptError below uses its error display instead.
        /// </summary>
        private void Prompt(string message) {
            Singleton<VirtualUIMan>.Instance.ShowMessage(message);
        }

        private void PromptError(string message) {
            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(message);
        }
    }
}
