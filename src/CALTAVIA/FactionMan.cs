/*
 * Serves the client's faction features in five parts: it reads faction tables from Config (badge
 * images, founding and renaming costs, quit penalties, donation levels, facilities), packs two
 * badge image ids into one int, sends faction requests to the server, updates other managers when
 * a request is accepted, and raises events. Each Commit method builds a task, registers its
 * matching private Recv handler with OnFinish, and hands the task to NetworkMan.SyncCommit. When
 * the task finishes, the Recv handler discards unaccepted or mismatched tasks. Otherwise it may
 * sync costs with ItemMan or bump TaskMan objectives, then calls an On raiser that invokes the
 * matching FFAction property if one is set. The only local state is data, which search replies
 * fill and GetFactionForApplication reads, so a search must complete before that lookup can find a
 * faction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using CALTAVIA;



namespace CALTAVIA {
    /// <summary>
    /// Gets a single shared instance through Bean&lt;FactionMan&gt;, as the other managers used
    /// here are reached through Bean&lt;T&gt;.Instance.
    /// </summary>
    public class FactionMan : Bean<FactionMan> {
        #region Actions
        /// <summary>
        /// Each action is a settable property, not an event; the matching On raiser invokes it only
        /// when it is non-null. Most pass this manager as the sender.
        /// </summary>
        public FFAction SubjectivelyQuitFaction { get; set; }
        public FFAction SentNotification { get; set; }
        public FFAction<bool> SentInvitationReply { get; set; }
        public FFAction<long> SentRecruit { get; set; }
        public FFAction<object, FactionListEventArgs> JoinListDataUpdate { get; set; }
        public FFAction<object, FactionApplicationRecordsEventArgs> FetchApplicationRecords { get; set; }
        public FFAction<object, FactionEventArgs> FetchInitialFactionData { get; set; }

        public FFAction<object, FactionEventArgs> FactionStatusChange { get; set; }
        public FFAction<object, FactionEventArgs> Applied { get; set; }
        public FFAction<object, FactionEventArgs> Cancelled { get; set; }
        public FFAction<object, FactionEventArgs> UpdatedFactionInfo { get; set; }
        public FFAction<object, FactionEventArgs> UpdatedFactionRecruit { get; set; }
        public FFAction<object, FactionEventArgs> SetRecruitConditions { get; set; }
        public FFAction<object, FactionEventArgs> UpdatedLogs { get; set; }

        public FFAction<object, FactionChatEventArgs> FetchChatData { get; set; }
        public FFAction<object, FactionRoleEventArgs> FetchRoleData { get; set; }
        public FFAction<object, FactionDonationEventArgs> UpdatedDonation { get; set; }
        public FFAction<object, FactionDonationEventArgs> Donated { get; set; }
        public FFAction<object, FactionDonationRewardEventArgs> AcquiredDonationReward { get; set; }
        public FFAction<object, FactionMainHallUpgradeHistoryEventArgs> UpdatedMainHallUpgradeHistory { get; set; }
        public FFAction<object, FactionMemberRemarksEventArgs> SetMemberRemarks { get; set; }
        public FFAction<object, FactionMembersEventArgs> UpdatedMembers { get; set; }
        public FFAction<object, FactionApplicantsEventArgs> UpdatedApplicants { get; set; }
        public FFAction<object, FactionFacilitiesEventArgs> UpdatedFacilities { get; set; }
        #endregion
        /// <summary>
        /// Picks the first key that each badge dictionary yields in its enumeration order, or 0 for
        /// a dictionary that is empty. The two ids are then packed with CombineBadgeIds.
        /// </summary>
        public int DefaultBadge {
            get {
                int foregroundId = 0;
                int backgroundId = 0;
                if (Config.factionbadgeforegrounds.Count > 0) {
                    foreach (var id in Config.factionbadgeforegrounds.Keys) {
                        foregroundId = id;
                        break;
                    }
                }
                if (Config.factionbadgebackgrounds.Count > 0) {
                    foreach (var id in Config.factionbadgebackgrounds.Keys) {
                        backgroundId = id;
                        break;
                    }
                }
                return CombineBadgeIds(backgroundId, foregroundId);
            }
        }
        /// <summary>
        /// Draws one random foreground and one random background key and packs them the same way as
        /// DefaultBadge. An empty dictionary leaves its id at 0.
        /// </summary>
        public int RandomBadge {
            get {
                int foregroundId = 0;
                int backgroundId = 0;
                // The generator is seeded from Environment.TickCount on every read, so the result
                // depends on the tick at which the property is read.
                var r = new System.Random(System.Environment.TickCount);
                int count = 0;
                count = Config.factionbadgeforegrounds.Count;
                if (count > 0) {
                    var foreKeys = Config.factionbadgeforegrounds.Keys.GetEnumerator();
                    // index is in 1..count because the enumerator starts before the first element.
                    // Example: with count 3 and Next returning 2, index is 3, the loop calls
                    // MoveNext three times, and Current is the third key.
                    int index = r.Next(count) + 1;
                    for (int i = 0; i < index; i++)
                        foreKeys.MoveNext();
                    foregroundId = foreKeys.Current;
                }
                count = Config.factionbadgebackgrounds.Count;
                if (count > 0) {
                    var backKeys = Config.factionbadgebackgrounds.Keys.GetEnumerator();
                    int index = r.Next(count) + 1;
                    for (int i = 0; i < index; i++)
                        backKeys.MoveNext();
                    backgroundId = backKeys.Current;
                }
                return CombineBadgeIds(backgroundId, foregroundId);
            }
        }
        /// <summary>
        /// Returns the count of the first founding cost whose type is GOODS_SHOP_CASH. A missing
        /// array, null entries, or no such type all give 0.
        /// </summary>
        public int FoundingCost {
            get {
                return GetFirstCountOfType(
                    Config.factionconst.founding_costs,
                    EGoodsType.GOODS_SHOP_CASH);
            }
        }
        /// <summary>
        /// Falls back to a GOODS_CASH cost of count 0 when the config has no renaming costs, so
        /// callers never get null here. Only the first configured entry is used.
        /// </summary>
        public ConfCost RenamingCost {
            get {
                var costs = Config.factionconst.renaming_costs;
                return (costs != null && costs.Length > 0) ?
                    costs[0] :
                    new ConfCost {
                        cost_type = EGoodsType.GOODS_CASH,
                        cost_count = 0,
                    };
            }
        }
        /// <summary>
        /// Converts the configured number of minutes into a period by passing them as the middle
        /// argument of TimeUtil.TimePeriod. The return type is long.
        /// </summary>
        public long PenaltyCooldown {
            get {
                int minutes = Config.factionconst.quit_penalty_cooldown_in_minutes;
                return TimeUtil.TimePeriod(0, minutes, 0);
            }
        }
        /// <summary>
        /// Read straight from the faction config and returned as-is, with no clamping or default.
        /// </summary>
        public int PenaltyEffectiveFromLevel {
            get {
                return Config.factionconst.quit_penalty_effective_from_level;
            }
        }
        /// <summary>
        /// Looks up the authority table entry keyed by the hierarchy enum, passing true as Get_E's
        /// second argument.
        /// </summary>
        public ConfFactionMemberAuthority GetAuthoritiesByHierarchy(FactionMemberHierarchy hierarchy) {
            return Config.Get_E<FactionMemberHierarchy, ConfFactionMemberAuthority>(hierarchy, true);
        }
        /// <summary>
        /// Packs the background id into the upper bits and the foreground id into the low 16 bits.
        /// Example: back 3 and fore 5 give 3 &lt;&lt; 16 = 196608, plus 5, so 196613. A fore id
        /// above 65535 would carry into the background bits, so it must fit in 16 bits to
        /// round-trip.
        /// </summary>
        public int CombineBadgeIds(int backId, int foreId) {
            return (backId << 16) + foreId;
        }
        /// <summary>
        /// Reverses CombineBadgeIds. The mask 0x7FFF0000 keeps 15 background bits, so only
        /// background ids up to 32767 come back unchanged. Example: 196613 gives background (196608
        /// &gt;&gt; 16) = 3 and foreground 5.
        /// </summary>
        public void GetBadgeSpriteIds(int combinedId, out int backgroundId, out int foregroundId) {
            backgroundId = (combinedId & 0x7FFF0000) >> 16;
            foregroundId = (combinedId & 0x0000FFFF);
        }
        /// <summary>
        /// Unpacks a combined badge and resolves both halves to sprite names. An id that has no
        /// config entry yields an empty string for that half.
        /// </summary>
        public void GetBadgeSprites(int combinedId, out string back, out string fore) {
            GetBadgeSpriteIds(combinedId, out int backId, out int foreId);
            back = GetBadgeBackgroundSprite(backId);
            fore = GetBadgeForegroundSprite(foreId);
        }
        /// <summary>
        /// Uses a ContainsKey guard so an unknown id returns String.Empty instead of throwing.
        /// </summary>
        public string GetBadgeBackgroundSprite(int id) {
            return Config.factionbadgebackgrounds.ContainsKey(id) ?
                Config.factionbadgebackgrounds[id].sprite :
                System.String.Empty;
        }
        public string GetBadgeForegroundSprite(int id) {
            return Config.factionbadgeforegrounds.ContainsKey(id) ?
                Config.factionbadgeforegrounds[id].sprite :
                System.String.Empty;
        }
        /// <summary>
        /// Looks only in the faction list stored by the last accepted search (RecvSearch); a
        /// faction not in that list is not fetched here.
        /// </summary>
        public DataFaction GetFactionForApplication(long factionId) {
            return data.FindInAvailableFactions(factionId);
        }
        /// <summary>
        /// Casts the raw int to the enum without range checks; a value outside the enum still
        /// reaches Get_E.
        /// </summary>
        public ConfFactionDonation GetDonationByLevelEnumValue(int enumValue) {
            return GetDonationByLevelEnum((FactionDonationLevel)enumValue);
        }
        /// <summary>
        /// Get_E's second argument is false only for FactionDonationLevel.None and true for every
        /// other level.
        /// </summary>
        public ConfFactionDonation GetDonationByLevelEnum(FactionDonationLevel level) {
            return Config.Get_E<FactionDonationLevel, ConfFactionDonation>(
                level,
                level != FactionDonationLevel.None);
        }
        /// <summary>
        /// Gives 0 when the level has no donation entry, for example when Get_E returns null.
        /// </summary>
        public int GetDonationProgressValueByLevelEnum(FactionDonationLevel level) {
            var donation = GetDonationByLevelEnum(level);
            return donation != null ?
                donation.donation_value_increment :
                0;
        }
        /// <summary>
        /// Looks up facility config by type, passing true as Get_E's second argument like the
        /// authority lookup.
        /// </summary>
        public ConfFactionFacility GetFacilityByTypeEnum(FactionFacilityType type) {
            return Config.Get_E<FactionFacilityType, ConfFactionFacility>(
                type, true);
        }
        public ConfFactionFacility GetFacilityByTypeEnumValue(int enumValue) {
            return GetFacilityByTypeEnum((FactionFacilityType)enumValue);
        }

        /// <summary>
        /// Request methods with no arguments use the parameterless CommitTask overload, which
        /// constructs the task with new().
        /// </summary>
        public TaskFactionApplyRecordsGet CommitApplyRecordsGet() {
            return CommitTask<TaskFactionApplyRecordsGet>(RecvApplyRecordsGet);
        }
        /// <summary>
        /// The badge argument is a combined id from CombineBadgeIds. RecvCreate handles the reply.
        /// </summary>
        public TaskFactionCreate CommitCreate(string factionName, int badge) {
            return CommitTask(
                new TaskFactionCreate(factionName, badge),
                RecvCreate);
        }
        /// <summary>
        /// The search result is stored in data before any listener is told, so
        /// GetFactionForApplication can resolve ids from it.
        /// </summary>
        public TaskFactionFind CommitSearch(string name, int code) {
            return CommitTask(
                new TaskFactionFind(name, code),
                RecvSearch);
        }
        public TaskFactionMemberApply CommitApply(long factionId) {
            return CommitTask(
                new TaskFactionMemberApply(factionId),
                RecvApply);
        }
        public TaskFactionMemberCancelApply CommitCancelApply(long factionId) {
            return CommitTask(
                new TaskFactionMemberCancelApply(factionId),
                RecvCancelApply);
        }
        /// <summary>
        /// Sends the faction id to quit. The reply handler checks only acceptance, not a result
        /// payload.
        /// </summary>
        public TaskFactionMemberQuit CommitMemberQuit(long factionId) {
            return CommitTask(
                new TaskFactionMemberQuit(factionId),
                RecvMemberQuit);
        }
        /// <summary>
        /// The reply handler reports the agreed flag from the server result, not the agreed
        /// argument given here.
        /// </summary>
        public TaskFactionReplyInvitation CommitReplyInvitation(
            int factionAlias,
            bool agreed) {
            return CommitTask(
                new TaskFactionReplyInvitation(factionAlias, agreed),
                RecvReplyInvitaition);
        }
        public TaskFactionBaseInfoGet CommitInfoUpdate() {
            return CommitTask<TaskFactionBaseInfoGet>(RecvBaseInfoGet);
        }
        public TaskFactionDataGet CommitRoleDataGet() {
            return CommitTask<TaskFactionDataGet>(RecvRoleDataGet);
        }
        public TaskFactionMembersGet CommitMemberUpdate() {
            return CommitTask<TaskFactionMembersGet>(RecvMembersGet);
        }
        public TaskFactionApplicantsGet CommitApplicantUpdate() {
            return CommitTask<TaskFactionApplicantsGet>(RecvApplicantsGet);
        }
        public TaskFactionMemberApplicationReply CommitApplicationReply(
            DataFactionApplicant applicant,
            bool approve) {
            return CommitTask(
                new TaskFactionMemberApplicationReply(applicant, approve),
                RecvApplicationReply);
        }
        /// <summary>
        /// Renaming and badge changes share one task type, built through different constructor
        /// overloads, and both replies go to RecvRenameOrChangeBadge.
        /// </summary>
        public TaskFactionRenameOrChangeBadge CommitRename(long factionId, string newName) {
            return CommitTask(
                new TaskFactionRenameOrChangeBadge(factionId, newName),
                RecvRenameOrChangeBadge);
        }
        public TaskFactionRenameOrChangeBadge CommitChangeBadge(long factionId, int badge) {
            return CommitTask(
                new TaskFactionRenameOrChangeBadge(factionId, badge),
                RecvRenameOrChangeBadge);
        }
        /// <summary>
        /// Uses TaskFactionNotificationGet to submit new bulletin text. The reply is raised as
        /// UpdatedFactionInfo, not as a separate notification event.
        /// </summary>
        public TaskFactionNotificationGet CommitModifyBulletin(long factionId, string text) {
            return CommitTask(
                new TaskFactionNotificationGet(factionId, text),
                RecvNotificationChange);
        }
        /// <summary>
        /// Success is signalled by SentNotification with no payload, since RecvMessageSend checks
        /// only acceptance.
        /// </summary>
        public TaskFactionMessageSend CommitSendMessage(long factionId, string message) {
            return CommitTask(
                new TaskFactionMessageSend(factionId, message),
                RecvMessageSend);
        }
        /// <summary>
        /// cancel defaults to false and is passed through to the task unchanged; hierarchy travels
        /// as a plain int.
        /// </summary>
        public TaskFactionMemberHierarchyOperate CommitChangeHierarchy(
            long factionId, long playerId, int hierarchy, bool cancel = false) {
            return CommitTask(
                new TaskFactionMemberHierarchyOperate(factionId, playerId, hierarchy, cancel),
                RecvMemberHierarchyOperate);
        }
        public TaskFactionMemberExpel CommitExpel(long factionId, long playerId) {
            return CommitTask(
                new TaskFactionMemberExpel(factionId, playerId),
                RecvMemberExpel);
        }
        /// <summary>
        /// Declared to return the base NetworkCommitTask, although the object built is a
        /// TaskFactionMemberEditRemarks.
        /// </summary>
        public NetworkCommitTask CommitEditRemarks(long playerId, string remarks) {
            return CommitTask(
                new TaskFactionMemberEditRemarks(playerId, remarks),
                RecvEditRemarks);
        }
        public TaskFactionRecruitConditionSet CommitRecruitConditionSet(
            long factionId,
            FactionRecruitConditions conditions) {
            // A level limit is sent only when the conditions restrict level; otherwise 0 is sent.
            // Example: DoesRestrictLevel false with Level 30 still sends 0.
            int minLevel = conditions.DoesRestrictLevel ?
                conditions.Level :
                0;
            var task = new TaskFactionRecruitConditionSet(
                factionId,
                minLevel,
                conditions.RequiresManualApproval,
                conditions.Manifesto);

            return CommitTask(task, RecvRecruitConditionSet);
        }
        public TaskFactionBroadcastRecruit CommitBroadcastRecruit(
            long playerId, string playerName, int vipLevel, string message) {
            // Adds the current role image data from RoleMan to the broadcast, so that data is read
            // when the request is built, not when the reply arrives.
            var task = new TaskFactionBroadcastRecruit(
                playerId, playerName, vipLevel, message,
                Bean<RoleMan>.Instance.GetRoleImageData());
            return CommitTask(task, RecvBroadcastRecruit);
        }
        public TaskFactionFacilitiesGet CommitFacilitiesUpdate() {
            return CommitTask<TaskFactionFacilitiesGet>(RecvFacilitiesGet);
        }
        /// <summary>
        /// The chosen level is sent as given; RecvDonate reads the level back from the server
        /// result.
        /// </summary>
        public TaskFactionDonate CommitDonate(
            long factionId, FactionDonationLevel donationLevel) {
            return CommitTask(
                new TaskFactionDonate(factionId, donationLevel),
                RecvDonate);
        }
        /// <summary>
        /// Takes a FactionDonationRewardBitmask value as the reward to claim; the reply echoes it
        /// back as Ordinal.
        /// </summary>
        public TaskFactionAcquireDonationReward CommitAcquireDonationReward(
            FactionDonationRewardBitmask ordinal) {
            return CommitTask(
                new TaskFactionAcquireDonationReward(ordinal),
                RecvAcquireDonationReward);
        }
        public TaskFactionEventsGet CommitGetLogs() {
            return CommitTask<TaskFactionEventsGet>(RecvEventsGet);
        }
        /// <summary>
        /// toLevel is the target level, passed unchanged; RecvUpgradeFacility reports the new
        /// facility list and funds.
        /// </summary>
        public TaskFactionFacilityUpgrade CommitUpgradeFacility(
            long factionId, int facilityId, int toLevel) {
            var task = new TaskFactionFacilityUpgrade(factionId, facilityId, toLevel);
            return CommitTask(task, RecvUpgradeFacility);
        }

        /// <summary>
        /// Each protected On method below follows the same pattern: skip when nobody has set the
        /// action, otherwise invoke it with this as sender.
        /// </summary>
        protected void OnJoinListDataUpdate(FactionListEventArgs e) {
            if (JoinListDataUpdate != null) {
                JoinListDataUpdate(this, e);
            }
        }
        protected void OnFetchApplicationRecords(FactionApplicationRecordsEventArgs e) {
            if (FetchApplicationRecords != null) {
                FetchApplicationRecords(this, e);
            }
        }
        protected void OnFetchInitialFactionData(FactionEventArgs e) {
            if (FetchInitialFactionData != null) {
                FetchInitialFactionData(this, e);
            }
        }
        protected void OnFetchChatData(FactionChatEventArgs e) {
            if (FetchChatData != null) {
                FetchChatData(this, e);
            }
        }
        protected void OnFetchRoleData(FactionRoleEventArgs e) {
            if (FetchRoleData != null) {
                FetchRoleData(this, e);
            }
        }
        protected void OnFactionStatusChange(FactionEventArgs e) {
            if (FactionStatusChange != null) {
                FactionStatusChange(this, e);
            }
        }
        /// <summary>
        /// Takes no arguments; RecvMemberQuit calls it before OnFactionStatusChange, so listeners
        /// see the quit first.
        /// </summary>
        protected void OnSubjectivelyQuitFaction() {
            if (SubjectivelyQuitFaction != null) {
                SubjectivelyQuitFaction();
            }
        }
        protected void OnApplied(FactionEventArgs e) {
            if (Applied != null) {
                Applied(this, e);
            }
        }
        protected void OnCancelled(FactionEventArgs e) {
            if (Cancelled != null) {
                Cancelled(this, e);
            }
        }
        protected void OnUpdatedFactionInfo(FactionEventArgs e) {
            if (UpdatedFactionInfo != null) {
                UpdatedFactionInfo(this, e);
            }
        }
        protected void OnUpdatedFactionRecruit(FactionEventArgs e) {
            if (UpdatedFactionRecruit != null) {
                UpdatedFactionRecruit(this, e);
            }
        }
        protected void OnSetRecruitConditions(FactionEventArgs e) {
            if (SetRecruitConditions != null) {
                SetRecruitConditions(this, e);
            }
        }
        protected void OnUpdatedLogs(FactionEventArgs e) {
            if (UpdatedLogs != null) {
                UpdatedLogs(this, e);
            }
        }
        protected void OnSentNotification() {
            if (SentNotification != null) {
                SentNotification();
            }
        }
        /// <summary>
        /// Forwards the server's last-sent time from the broadcast reply unchanged.
        /// </summary>
        protected void OnSentRecruit(long sentAt) {
            if (SentRecruit != null) {
                SentRecruit(sentAt);
            }
        }
        protected void OnUpdatedDonation(FactionDonationEventArgs e) {
            if (UpdatedDonation != null) {
                UpdatedDonation(this, e);
            }
        }
        protected void OnUpdatedMainHallUpgradeHistory(FactionMainHallUpgradeHistoryEventArgs e) {
            if (UpdatedMainHallUpgradeHistory != null) {
                UpdatedMainHallUpgradeHistory(this, e);
            }
        }
        protected void OnSetMemberRemarks(FactionMemberRemarksEventArgs e) {
            if (SetMemberRemarks != null) {
                SetMemberRemarks(this, e);
            }
        }
        protected void OnDonated(FactionDonationEventArgs e) {
            if (Donated != null) {
                Donated(this, e);
            }
        }
        protected void OnAcquiredDonationReward(FactionDonationRewardEventArgs e) {
            if (AcquiredDonationReward != null) {
                AcquiredDonationReward(this, e);
            }
        }
        protected void OnUpdatedMembers(FactionMembersEventArgs e) {
            if (UpdatedMembers != null) {
                UpdatedMembers(this, e);
            }
        }
        protected void OnUpdatedApplicants(FactionApplicantsEventArgs e) {
            if (UpdatedApplicants != null) {
                UpdatedApplicants(this, e);
            }
        }
        protected void OnUpdatedFacilities(FactionFacilitiesEventArgs e) {
            if (UpdatedFacilities != null) {
                UpdatedFacilities(this, e);
            }
        }

        /// <summary>
        /// Ignores the type, so it returns the count of the first non-null cost whatever its type;
        /// the GOODS_SHOP_CASH argument is not checked when typeMatters is false.
        /// </summary>
        private int GetFirstCount(ConfCost[] costs) {
            return GetFirstCount(costs, EGoodsType.GOODS_SHOP_CASH, false);
        }
        private int GetFirstCountOfType(ConfCost[] costs, EGoodsType type) {
            return GetFirstCount(costs, type, true);
        }
        /// <summary>
        /// Scans in array order, skips null entries, and also skips entries of the wrong type when
        /// typeMatters is true; a null or empty array gives 0. Example: [null, {CASH, 50},
        /// {SHOP_CASH, 100}] yields 100 with SHOP_CASH and typeMatters true, and 50 with
        /// typeMatters false.
        /// </summary>
        private int GetFirstCount(ConfCost[] costs, EGoodsType type, bool typeMatters) {
            int count = costs == null ? 0 : costs.Length;
            for (int i = 0; i < count; i++) {
                var cost = costs[i];
                if (cost == null)
                    continue;
                if (typeMatters && cost.cost_type != type)
                    continue;
                return cost.cost_count;
            }

            return 0;
        }

        #region RecvTasks
        /// <summary>
        /// Passes the records through unchanged, including a null list if the result carries one.
        /// </summary>
        private void RecvApplyRecordsGet(NetworkTask t) {
            var result = Recv<TaskFactionApplyRecordsGet, TaskFactionApplyRecordsGet.Result>(t);
            if (result == null)
                return;

            var eArgs = new FactionApplicationRecordsEventArgs();
            eArgs.Records = result.Records;
            OnFetchApplicationRecords(eArgs);
        }
        private void RecvCreate(NetworkTask t) {
            var result = Recv<TaskFactionCreate, TaskFactionCreate.Result>(t);
            if (result == null)
                return;

            // The spent currency or items are synced with ItemMan before the join-faction
            // objective is advanced and before listeners hear of the new faction.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.Cost);
            // Creating a faction counts toward the same join-faction objective as joining by
            // application or invitation.
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOIN_FACTION,
                0,
                1);

            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            // FactionStatusChange carries the newly created faction as Faction.
            OnFactionStatusChange(eArgs);
        }
        private void RecvSearch(NetworkTask t) {
            var result = Recv<TaskFactionFind, TaskFactionFind.Result>(t);
            // A reply with no faction list changes nothing: the stored list is kept and no event
            // fires. An empty list does replace it.
            if (result == null || result.Factions == null)
                return;

            data.SetAvailableFactions(result.Factions);
            var eArgs = new FactionListEventArgs();
            eArgs.Factions = result.Factions;
            OnJoinListDataUpdate(eArgs);
        }
        private void RecvApply(NetworkTask t) {
            var result = Recv<TaskFactionMemberApply, TaskFactionMemberApply.Result>(t);
            if (result == null)
                return;

            // The objective moves only when the reply includes a faction, yet Applied is raised
            // either way, so listeners must handle a null Faction.
            if (result.Faction != null) {
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                    ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOIN_FACTION,
                    0,
                    1);
            }
            var eArgs = new FactionEventArgs();
            eArgs.FactionId = result.FactionId;
            eArgs.Faction = result.Faction;
            OnApplied(eArgs);
        }
        private void RecvCancelApply(NetworkTask t) {
            // Casts the task directly instead of using Recv, because only the request's FactionId
            // is needed, not a result object.
            var task = t as TaskFactionMemberCancelApply;
            if (task == null || !task.IsAccpeted)
                return;

            var eArgs = new FactionEventArgs();
            eArgs.FactionId = task.FactionId;
            OnCancelled(eArgs);
        }
        private void RecvMemberQuit(NetworkTask t) {
            // Works with any NetworkTask and does no type check; acceptance alone signals a
            // completed quit.
            if (t == null || !t.IsAccpeted)
                return;

            // The status-change args are left empty, so Faction is null for listeners after a
            // quit.
            var eArgs = new FactionEventArgs();
            OnSubjectivelyQuitFaction();
            OnFactionStatusChange(eArgs);
        }
        private void RecvReplyInvitaition(NetworkTask t) {
            var result = Recv<TaskFactionReplyInvitation, TaskFactionReplyInvitation.Result>(t);
            if (result == null)
                return;

            // Listeners always learn the server's answer, but a status change follows only when
            // the invitation was agreed.
            OnSentInvitationReply(result.Agreed);
            if (result.Agreed) {
                var eArgs = new FactionEventArgs();
                eArgs.Faction = result.Faction;
                OnFactionStatusChange(eArgs);
            }
            // The objective depends on the reply carrying a faction, checked apart from the Agreed
            // flag.
            if (result.Faction != null) {
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                    ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_JOIN_FACTION,
                    0,
                    1);
            }
        }
        private void RecvBaseInfoGet(NetworkTask t) {
            var result = Recv<TaskFactionBaseInfoGet, TaskFactionBaseInfoGet.Result>(t);
            // A reply without faction data raises nothing at all, not even chat.
            if (result == null || result.Faction == null)
                return;

            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            OnFetchInitialFactionData(eArgs);

            // Chat is raised only after the initial faction data and only when there is at least
            // one chat entry; null or empty chat data ends the handler here.
            if (result.ChatData == null || result.ChatData.Count <= 0)
                return;
            var cArgs = new FactionChatEventArgs();
            cArgs.ChatData = result.ChatData;
            OnFetchChatData(cArgs);
        }
        private void RecvRoleDataGet(NetworkTask t) {
            var result = Recv<TaskFactionDataGet, TaskFactionDataGet.Result>(t);
            // The result already carries a ready-made FactionRoleEventArgs, which is passed on as
            // it is.
            if (result == null || result.EventArgs == null)
                return;

            OnFetchRoleData(result.EventArgs);
        }
        private void RecvMembersGet(NetworkTask t) {
            var result = Recv<TaskFactionMembersGet, TaskFactionMembersGet.Result>(t);
            // Members must be non-null; MembersToRemove and NeedClear are copied unchecked and
            // tell listeners whether to drop or clear members before merging.
            if (result == null || result.Members == null)
                return;

            var eArgs = new FactionMembersEventArgs();
            eArgs.Members = result.Members;
            eArgs.MembersToRemove = result.MembersToRemove;
            eArgs.NeedClear = result.NeedClear;
            OnUpdatedMembers(eArgs);
        }
        private void RecvApplicantsGet(NetworkTask t) {
            var result = Recv<TaskFactionApplicantsGet, TaskFactionApplicantsGet.Result>(t);
            if (result == null)
                return;

            // Two events fire in a fixed order: the faction's recruit data with its patch option
            // first, then the applicant list; neither field is null-checked.
            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            eArgs.PatchOption = result.PatchOption;
            OnUpdatedFactionRecruit(eArgs);

            var appArgs = new FactionApplicantsEventArgs();
            appArgs.Applicants = result.Applicants;
            OnUpdatedApplicants(appArgs);
        }
        private void RecvApplicationReply(NetworkTask t) {
            var result = Recv<TaskFactionMemberApplicationReply, TaskFactionMemberApplicationReply.Result>(t);
            // Needs a non-null applicant list; MemberAdmitted lets listeners tell whether the
            // reply admitted someone.
            if (result == null || result.Applicants == null)
                return;

            var eArgs = new FactionApplicantsEventArgs();
            eArgs.Applicants = result.Applicants;
            eArgs.MemberAdmitted = result.MemberAdmitted;
            OnUpdatedApplicants(eArgs);
        }
        private void RecvRenameOrChangeBadge(NetworkTask t) {
            var result = Recv<TaskFactionRenameOrChangeBadge, TaskFactionRenameOrChangeBadge.Result>(t);
            if (result == null)
                return;

            // The cost is synced with ItemMan before listeners see the renamed or re-badged
            // faction.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.Cost);
            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            eArgs.PatchOption = result.PatchOption;
            OnUpdatedFactionInfo(eArgs);
        }
        /// <summary>
        /// Bulletin changes come back as faction info with a patch option, the same event used for
        /// rename and badge changes.
        /// </summary>
        private void RecvNotificationChange(NetworkTask t) {
            var result = Recv<TaskFactionNotificationGet, TaskFactionNotificationGet.Result>(t);
            if (result == null)
                return;

            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            eArgs.PatchOption = result.PatchOption;
            OnUpdatedFactionInfo(eArgs);
        }
        /// <summary>
        /// Uses only the acceptance flag; no result is read.
        /// </summary>
        private void RecvMessageSend(NetworkTask t) {
            if (t == null || !t.IsAccpeted)
                return;

            OnSentNotification();
        }
        private void RecvMemberHierarchyOperate(NetworkTask t) {
            var result = Recv<TaskFactionMemberHierarchyOperate, TaskFactionMemberHierarchyOperate.Result>(t);
            if (result == null)
                return;

            // Only the member list is passed; MembersToRemove stays unset, unlike the expel
            // handler.
            var eArgs = new FactionMembersEventArgs();
            eArgs.Members = result.Members;
            OnUpdatedMembers(eArgs);
        }
        private void RecvMemberExpel(NetworkTask t) {
            var result = Recv<TaskFactionMemberExpel, TaskFactionMemberExpel.Result>(t);
            if (result == null)
                return;

            // The expelled player's id is wrapped in a one-element list so listeners can use the
            // same removal path as in RecvMembersGet.
            var expelled = new List<long>();
            expelled.Add(result.PlayerId);
            var eArgs = new FactionMembersEventArgs();
            eArgs.Members = result.Members;
            eArgs.MembersToRemove = expelled;
            OnUpdatedMembers(eArgs);
        }
        /// <summary>
        /// Echoes the player id and remarks from the server result, not the values given to
        /// CommitEditRemarks.
        /// </summary>
        private void RecvEditRemarks(NetworkTask t) {
            var result = Recv<TaskFactionMemberEditRemarks, TaskFactionMemberEditRemarks.Result>(t);
            if (result == null)
                return;

            var eArgs = new FactionMemberRemarksEventArgs();
            eArgs.PlayerId = result.PlayerId;
            eArgs.Remarks = result.Remarks;
            OnSetMemberRemarks(eArgs);
        }
        private void RecvRecruitConditionSet(NetworkTask t) {
            var result = Recv<TaskFactionRecruitConditionSet, TaskFactionRecruitConditionSet.Result>(t);
            if (result == null)
                return;

            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            OnSetRecruitConditions(eArgs);
        }
        /// <summary>
        /// LastSentAt from the server is what listeners get, for example to show when another
        /// broadcast may be sent.
        /// </summary>
        private void RecvBroadcastRecruit(NetworkTask t) {
            var result = Recv<TaskFactionBroadcastRecruit, TaskFactionBroadcastRecruit.Result>(t);
            if (result == null)
                return;

            OnSentRecruit(result.LastSentAt);
        }
        /// <summary>
        /// A single reply drives three events in this order: facilities, main hall upgrade finish
        /// times, then today's donation progress and donor count.
        /// </summary>
        private void RecvFacilitiesGet(NetworkTask t) {
            var result = Recv<TaskFactionFacilitiesGet, TaskFactionFacilitiesGet.Result>(t);
            if (result == null)
                return;

            // UpdateFunds is left unset here, unlike RecvUpgradeFacility, so listeners can tell
            // that this update carries no funds value.
            var facArgs = new FactionFacilitiesEventArgs();
            facArgs.Facilities = result.Facilities;
            OnUpdatedFacilities(facArgs);

            var upgArgs = new FactionMainHallUpgradeHistoryEventArgs();
            upgArgs.MainHallUpgradeFinishTimes = result.MainHallUpgradeFinishTimes;
            OnUpdatedMainHallUpgradeHistory(upgArgs);

            var dntArgs = new FactionDonationEventArgs();
            dntArgs.DonationProgressToday = result.DonationProgressToday;
            dntArgs.DonorCountToday = result.DonorCountToday;
            OnUpdatedDonation(dntArgs);
        }
        private void RecvDonate(NetworkTask t) {
            var result = Recv<TaskFactionDonate, TaskFactionDonate.Result>(t);
            if (result == null)
                return;

            // Every accepted donation adds 1 to the donation-count objective; a Deluxe donation
            // also adds 1 to the deluxe objective.
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_DONATION_NUM,
                0,
                1);
            if (result.DonationLevel == FactionDonationLevel.Deluxe) {
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                    ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_DELUXE_DONATION_NUM,
                    0,
                    1);
            }
            // Unlike RecvFacilitiesGet, this event also carries the level, cost, bonus and funds
            // of the donation just made.
            var donArgs = new FactionDonationEventArgs();
            donArgs.Level = result.DonationLevel;
            donArgs.DonationProgressToday = result.DonationProgressToday;
            donArgs.DonorCountToday = result.DonorCountToday;
            donArgs.Cost = result.Cost;
            donArgs.Bonus = result.Bonus;
            donArgs.Funds = result.Funds;
            OnDonated(donArgs);
        }
        private void RecvAcquireDonationReward(NetworkTask t) {
            var result = Recv<TaskFactionAcquireDonationReward, TaskFactionAcquireDonationReward.Result>(t);
            if (result == null)
                return;

            // Ordinal echoes which reward was claimed, and CostOrBonus holds the goods change from
            // the server result.
            var eArgs = new FactionDonationRewardEventArgs();
            eArgs.Ordinal = result.Ordinal;
            eArgs.CostOrBonus = result.CostOrBonus;
            OnAcquiredDonationReward(eArgs);
        }
        private void RecvEventsGet(NetworkTask t) {
            var result = Recv<TaskFactionEventsGet, TaskFactionEventsGet.Result>(t);
            if (result == null)
                return;

            // Logs are delivered inside a faction object together with a patch option for how to
            // merge them.
            var eArgs = new FactionEventArgs();
            eArgs.Faction = result.Faction;
            eArgs.PatchOption = result.PatchOption;
            OnUpdatedLogs(eArgs);
        }
        private void RecvUpgradeFacility(NetworkTask t) {
            var result = Recv<TaskFactionFacilityUpgrade, TaskFactionFacilityUpgrade.Result>(t);
            if (result == null)
                return;

            // UpdateFunds is set to true so listeners apply the new funds value along with the
            // upgraded facilities.
            var eArgs = new FactionFacilitiesEventArgs();
            eArgs.Facilities = result.Facilities;
            eArgs.UpdateFunds = true;
            eArgs.Funds = result.Funds;
            OnUpdatedFacilities(eArgs);
        }
        #endregion
        #region Network
        /// <summary>
        /// Kept apart from the other raisers; it passes only the agreed flag, with no sender.
        /// </summary>
        private void OnSentInvitationReply(bool agreed) {
            if (SentInvitationReply != null) {
                SentInvitationReply(agreed);
            }
        }
        private TTask CommitTask<TTask>(System.Action<NetworkTask> callback)
            where TTask : NetworkCommitTask, new() {
            return CommitTask(new TTask(), callback);
        }
        /// <summary>
        /// A null task is returned as null without registering a callback or committing. Otherwise
        /// the callback is attached before SyncCommit, so completion is always routed to the Recv
        /// handler.
        /// </summary>
        private TTask CommitTask<TTask>(TTask task, System.Action<NetworkTask> callback)
            where TTask : NetworkCommitTask {
            if (task == null)
                return task;

            task.OnFinish(callback);
            Bean<NetworkMan>.Instance.SyncCommit(task);
            return task;
        }
        /// <summary>
        /// Yields null when the task is not a TTask, when the server did not accept it, or when
        /// GetResult is not a TResult; every Recv handler treats null as nothing to do.
        /// </summary>
        private TResult Recv<TTask, TResult>(NetworkTask t)
            where TTask : NetworkCommitTask
            where TResult : class {
            var task = t as TTask;
            if (task == null || !task.IsAccpeted)
                return default(TResult);

            return task.GetResult() as TResult;
        }
        #endregion
        #region Implementation
        /// <summary>
        /// Holds the available-faction list written by RecvSearch and read by
        /// GetFactionForApplication; it is created once in the constructor and never replaced.
        /// </summary>
        private DataFactionRun data;
        public FactionMan() {
            data = new DataFactionRun();
        }
        #endregion
    }
}
