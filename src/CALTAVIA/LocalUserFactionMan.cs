/*
 * Keeps the local player's own faction state in one DataLocalUserFactionRun: the current faction,
 * the player's membership and rank flags, pending applications, donation and reward flags, and
 * quit/leave timestamps. OnInit wires the instance to push-message background tasks, FactionMan
 * reply events, version-sync units, the daily refresh and chat hyperlink clicks. Those handlers
 * patch the stored data and then raise this class's FFAction events for listeners. Request methods
 * forward to FactionMan or InviteMan, mostly with FactionId, and return nothing. The MyFaction
 * setter detects joining and leaving. After going online, a nested poller asks whether faction
 * data is ready, and the ready signal starts the first fetches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace CALTAVIA
{
    /// <summary>
    /// 主玩家公会数据。
    /// 不包括其他玩家、用户的公会数据。
    /// </summary>
    public class LocalUserFactionMan : Bean<LocalUserFactionMan>
    {

        /// <summary>最终存储数据的对象。</summary>
        private DataLocalUserFactionRun data;
        /// <summary>进入游戏时对数据就绪状态进行轮询。</summary>
        private DataStatusEnquerer dataStatusEnquerer;


        /// <summary>
        /// Subscribes once to the data object's application-status event, which is forwarded as
        /// UpdatedApplicationStatus. SetData and UpdateDebugData patch this instance, and logout
        /// clears it, rather than replacing it, so the subscription stays attached.
        /// </summary>
        public LocalUserFactionMan()
        {
            // The single store behind MyFaction, Membership, application records, timestamps and
            // the reward bitmask; every property below reads from it.
            data = new DataLocalUserFactionRun();
            data.ApplicationStatusChange += OnApplicationStatusChange;
        }


        /// <summary>
        /// Uuid of the current faction, or 0 without one. Only the MyFaction setter assigns it, and
        /// it is the target id passed by Quit, rename, bulletin, hierarchy, expel, donate and
        /// facility requests.
        /// </summary>
        public long FactionId { get; private set; }

        /// <summary>
        /// 玩家本身所在的工会的信息。
        /// 返回 null 则表示玩家没有工会。
        /// </summary>
        public DataFaction MyFaction
        {
            get
            {
                return data.Faction;
            }
            set
            {
                // hasRole is true when a faction was held before this assignment, and hasNoRole is
                // true when the new value is non-null. Replacing one faction with another sets
                // neither transition flag, so no gain or loss event fires.
                bool hasRole = data.Faction != null;
                bool hasNoRole = value != null;
                bool isFirstGainingMembership = !hasRole && hasNoRole;
                bool isLeaving = hasRole && !hasNoRole;
                // Stored before LocateMyMembership runs, because that method searches
                // data.Faction.Members.
                this.data.Faction = value;
                if (hasNoRole) {
                    // Finds the player's member entry in the new faction and sets the rank flags.
                    // FactionId is read from data.Faction afterwards, which is the value just
                    // stored.
                    LocateMyMembership();
                    this.FactionId = data.Faction.Uuid;
                } else {
                    // Without a faction, Membership is dropped, so Authorities becomes null and
                    // every Can* property, MyDonationToday and LastJoinTime fall back to their
                    // defaults.
                    data.Membership = null;
                    this.FactionId = 0;
                    ClearHierarchy();
                }
                // Events fire only after faction, membership, FactionId and flags are all updated,
                // so listeners read consistent state.
                if (isFirstGainingMembership) OnGainedMembership();
                if (isLeaving) OnLostMembership();
            }
        }

        /// <summary>
        /// 角色具有工会，且数据可用。
        /// </summary>
        public bool IsDecentMemberOfFaction
        {
            get
            {
                // Only checks that a faction object is held; the member entry may still be
                // missing, which is why other members check data.Membership separately.
                return this.MyFaction != null;
            }
        }

        /// <summary>
        /// 今天重置之前是否是目前的工会的成员。
        /// 用以判断是否要为玩家打开日常领取物资的标志。
        /// </summary>
        public bool WasMemberOfCurrentFactionYesterday
        {
            get
            {
                // True when the last join time is strictly before the start of today; false when
                // there is no membership.
                return this.WasMemberOfCurrentFactionBefore(Bean<TimeMan>.Instance.BeginningOfToday());
            }
        }

        /// <summary>
        /// Member data accessor.
        /// </summary>
        public bool IsMaster { get; private set; }

        /// <summary>
        /// Member data accessor.
        /// </summary>
        public bool IsViceMaster { get; private set; }

        /// <summary>
        /// Member data accessor.
        /// </summary>
        public bool IsCourtesan { get; private set; }

        /// <summary>
        /// Member data accessor.
        /// </summary>
        public bool IsRegular { get; private set; }


        /// <summary>
        /// 当前玩家在自己工会中的地位。
        /// </summary>
        public FactionMemberHierarchy Hierarchy
        {
            get
            {
                // Defaults to Regular, so a player with no faction or no located entry reports
                // Regular rather than a distinct "none" value.
                var hierarchy = FactionMemberHierarchy.Regular;
                if (this.Authorities != null) {
                    hierarchy = this.Authorities.Hierarchy;
                } // else 当前角色不属于这个工会，或工会信息没有拉取到本地。
                return hierarchy;
            }
        }

        /// <summary>
        /// 当前角色是否有足够的钱创建新的工会。
        /// </summary>
        public bool HasEnoughMoneyToFoundNewFaction
        {
            get
            {
                // Equal amounts count as enough.
                return Bean<RoleMan>.Instance.Cash
                    >= Bean<FactionMan>.Instance.FoundingCost;
            }
        }

        /// <summary>
        /// 由于脱离工会带来的惩罚还剩下多少时间。
        /// </summary>
        public long RemainingPenaltyCooldown
        {
            get
            {
                // Remaining = last quit time + cooldown − now, clamped at 0. Example: quit at
                // 1000, cooldown 3600, now 2000 gives 2600; now 5000 gives −400, which is returned
                // as 0.
                long v = data.LastQuitFactionAt + Bean<FactionMan>.Instance.PenaltyCooldown - Bean<TimeMan>.Instance.Now;
                if (v < 0) v = 0;
                return v;
            }
        }

        /// <summary>
        /// 若当前工会今日还可以成功发公告，返回 true。
        /// 否则返回 false。
        /// （某些情况下，发送公告的服务器验证逻辑会比这处本地判断要更复杂一些。）
        /// </summary>
        public bool HasNotificationCountLeft
        {
            get
            {
                // Compares the faction's sent count with the daily maximum from config, e.g. 2
                // sent with a limit of 3 gives true, 3 sent gives false.
                if (!this.IsDecentMemberOfFaction) return false;
                else return this.MyFaction.NotificationSent < Config.factionconst.max_notifications_daily;
            }
        }

        /// <summary>
        /// 是否有足够的权力发起工会大战。
        /// </summary>
        public bool CanApplyWar
        {
            get
            {
                // Every Can* property follows this pattern: false when Authorities is null (no
                // faction or no member entry), otherwise the matching flag of the player's
                // authority object.
                return this.Authorities != null
                    && this.Authorities.CanApplyWar;
            }
        }

        /// <summary>
        /// 是否有足够的权力修改工会名称。
        /// </summary>
        public bool CanModifyName
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanRenameFaction;
            }
        }

        /// <summary>
        /// 是否有足够的权力修改工会公告。
        /// </summary>
        public bool CanModifyBulletin
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanModifyBulletin;
            }
        }

        /// <summary>
        /// 是否有足够的权力发起奖励通知。
        /// </summary>
        public bool CanPublishNotification
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanPublishNotification;
            }
        }

        /// <summary>
        /// 是否有足够的权力招募成员。
        /// </summary>
        public bool CanRecruitNewMember
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanRecruit;
            }
        }

        /// <summary>
        /// 是否有足够的权力设置招募条件。
        /// </summary>
        public bool CanSetRecruitConditions
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanSetRecruitConditions;
            }
        }

        /// <summary>
        /// 是否有足够的权力发布招募入口公告。
        /// </summary>
        public bool CanAdvertise
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanAdvertise;
            }
        }

        /// <summary>
        /// 是否有权许修改其他成员的备注信息。
        /// </summary>
        public bool CanRemarkOthers
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanRemarkOthers;
            }
        }

        /// <summary>
        /// 是否有权许修改自己的备注信息。
        /// </summary>
        public bool CanRemarkSelf
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanRemarkSelf;
            }
        }

        /// <summary>
        /// 是否有权许升级工会设施。
        /// </summary>
        public bool CanUpgradeFacility
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanUpgradeFaction;
            }
        }

        /// <summary>
        /// 是否有足够的权力设置活跃副本相关设置。
        /// </summary>
        public bool CanChangeRoutineDungeonSettins
        {
            get
            {
                return this.Authorities != null
                    && this.Authorities.CanChangeRoutineDungeonSettings;
            }
        }

        /// <summary>
        /// 是否今天已经进行过捐献。
        /// </summary>
        public bool HasDonatedToday
        {
            get
            {
                // Decides against the most recent day boundary at or before now.
                long now = Bean<TimeMan>.Instance.Now;
                long lastDonation = data.LastDonatedAt;
                long bod = Bean<TimeMan>.Instance.BeginningOfDay(now);
                // If TimeMan yields a boundary later than now, it is moved back one day so that a
                // donation made earlier today still counts.
                if (bod > now) {
                    bod = TimeUtil.AddDaysToTimePoint(bod, -1);
                }
                // LastDonatedAt is set locally by OnDonated and from server role data in
                // OnFetchFactionRoleData.
                return lastDonation >= bod;
            }
        }

        /// <summary>
        /// 今天捐献了多少。
        /// </summary>
        public FactionDonationLevel MyDonationToday
        {
            get
            {
                // Both guards return None, so callers never need to null-check faction or
                // membership.
                if (!this.IsDecentMemberOfFaction) {     return FactionDonationLevel.None;   }
                if (data.Membership == null) {           return FactionDonationLevel.None;   }
                return data.Membership.DonationToday;
            }
            // Private; only OnDonated assigns it. Does nothing without a faction or member entry.
            private set
            {
                if (!this.IsDecentMemberOfFaction) return;
                if (data.Membership == null) return;
                Func<FactionDonationLevel, int> getProgress = Bean<FactionMan>.Instance.GetDonationProgressValueByLevelEnum;
                var old = data.Membership.DonationToday;
                // Keeps DonationValue in step with the level: it adds the progress difference
                // between new and old levels. Example: if the old level maps to 0 and the new one
                // to 10, DonationValue grows by 10, and re-setting the same level adds 0.
                int deltaProgress = getProgress(value) - getProgress(old);
                data.Membership.DonationToday = value;
                data.Membership.DonationValue += deltaProgress;
            }
        }

        /// <summary>
        /// 未领取的奖励的数量。
        /// </summary>
        public int NumOfUnacquiredRewards
        {
            get
            {
                int count = 0;
                // Counts each ordinal the faction has unlocked and this role has not yet claimed;
                // without a faction nothing is available, so the result is 0.
                foreach (var ordinal in DataFaction.DonationRewardOrdinals) {
                    if (!this.IsDonationRewardAvailable(ordinal))   continue;
                    if (this.IsDonationRewardAcquired(ordinal))     continue;
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// 已经申请对战发送的回合数。
        /// </summary>
        public long AppliedWarSeasonRound
        {
            get
            {
                // −1 marks "no faction", distinct from any round value the faction holds.
                if (this.IsDecentMemberOfFaction) {
                    return this.MyFaction.AppliedWarSeasonRound;
                } else {
                    return -1;
                }
            }
            set
            {
                // Writes straight through MyFaction, so callers must only assign while a faction
                // is held.
                this.MyFaction.AppliedWarSeasonRound = value;
            }
        }

        /// <summary>
        /// 捐献的奖励信息。
        /// </summary>
        public ConfFactionDonationReward[] Rewards
        {
            get
            {
                // Null without a faction; GetReward handles that case.
                if (!this.IsDecentMemberOfFaction) return null;
                else return this.MyFaction.Rewards;
            }
        }

        /// <summary>
        /// 玩家角色的帮会大厅权限。
        /// 若当前角色不属于任何公会，返回 null。
        /// </summary>
        private DataFactionMemberAuthorities Authorities
        {
            get
            {
                // Both a faction and a located member entry are needed. Either one missing yields
                // null, and the Can* properties then report false.
                if (!this.IsDecentMemberOfFaction) {
                    return null;
                }
                if (data.Membership == null) {
                    return null;
                }
                return data.Membership.MemberAuthorities;
            }
        }

        /// <summary>
        /// 记录了最近加入帮会的时间。
        /// 不会因为角色登出而还原为 0。
        /// </summary>
        public long LastJoinTime
        {
            get
            {
                // 0 when either the faction or the member entry is missing.
                if (this.IsDecentMemberOfFaction && data.Membership != null) {
                    return data.Membership.LastJoinTime;
                } else {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 当日退会信息。
        /// </summary>
        public bool IsChangedFactionToday
        {
            get
            {
                // A value of 0 means no leave was recorded. It is set by OnLostMembership and by
                // server role data, and is compared by day with the current time.
                if (data.LastLeaveFactionAt > 0) {
                    if (Bean<TimeMan>.Instance.IsInSameDay(data.LastLeaveFactionAt, Bean<TimeMan>.Instance.Now))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 帮会事件。当前玩家加入了一个帮会。
        /// 触发之前会先发起成员、设施和管理数据的拉取。
        /// </summary>
        public FFAction GainedMembership { get; set; }

        /// <summary>
        /// 帮会事件。当前玩家失去了自己的帮会（被踢了、自己离职了、解散了）。
        /// </summary>
        public FFAction LostMembership { get; set; }


        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedInfo { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedFunds { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedRecruit { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedRecruitConditions { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedDonation { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedFacilities { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedMembers { get; set; }

        /// <summary>
        /// Local faction data updated, external notification event.
        /// </summary>
        public FFAction UpdatedLogs { get; set; }

        /// <summary>
        /// Member remark updated, external notification event.
        /// </summary>
        public FFAction SetMemberRemarks { get; set; }

        /// <summary>
        /// Membder updated faction notification, external notification event.
        /// </summary>
        public FFAction SentNotification { get; set; }

        /// <summary>
        /// 发布了招募公告。
        /// </summary>
        public FFAction SentRecruit { get; set; }

        /// <summary>
        /// 日期变化的事件。
        /// </summary>
        public FFAction DateChange { get; set; }

        /// <summary>
        /// 角色领取了奖励。
        /// 状态改变之后发送此事件。
        /// </summary>
        public FFAction<int> AcquiredDonationReward { get; set; }

        /// <summary>
        /// Chat rooom got related faction's Chat data.
        /// </summary>
        public FFAction<object, FactionChatEventArgs> FetchedChatData { get; set; }

        /// <summary>
        /// If donate successfully.
        /// </summary>
        public FFAction<object, FactionDonationEventArgs> Donated { get; set; }

        /// <summary>
        /// Current role updated his applying of faction.
        /// </summary>
        public FFAction<object, FactionApplicationEventArgs> UpdatedApplicationStatus { get; set; }

        /// <summary>
        /// Faction applicants updated.
        /// </summary>
        public FFAction<object, FactionApplicantsEventArgs> UpdatedApplicants { get; set; }

        /// <summary>
        /// Faction role data fetched.
        /// </summary>
        public FFAction<object, FactionRoleEventArgs> FetchedRoleData { get; set; }


        public override void OnInit()
        {
            // Going online starts the readiness poller and going offline stops it. Login and debug
            // replies carry the last quit time, and logout clears local data.
            Bean<CALTAVIA.Net.SyncLayer>.Instance.OnUserOnline += this.OnUserOnline;
            Bean<CALTAVIA.Net.SyncLayer>.Instance.OnUserOffline += this.OnUserOffline;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += this.OnDebugCommanSuccess;
            Bean<UserMan>.Instance.OnUserLogout += this.OnUserLogout;

            // Registers push-message tasks for application accepted, application rejected,
            // membership lost, version sync and data ready. Acceptance and membership loss share
            // OnFactionStatusChange, which simply assigns the carried faction.
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionApplicationSucceed>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionApplicationFail>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionMembershipLost>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionVersionSync>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionDataIsReady>.CreateInstance());
            BackgroundSingletonTask<BGTaskFactionApplicationSucceed>.Instance.AcceptedByFaction += this.OnFactionStatusChange;
            BackgroundSingletonTask<BGTaskFactionApplicationFail>.Instance.RejectedByFaction += this.OnApplicationStatusChange;
            BackgroundSingletonTask<BGTaskFactionMembershipLost>.Instance.LostMembership += OnFactionStatusChange;
            BackgroundSingletonTask<BGTaskFactionVersionSync>.Instance.FactionVersionsSync += OnFactionVersionsSync;
            BackgroundSingletonTask<BGTaskFactionDataIsReady>.Instance.ReceivedReadySignal += this.OnFactionDataReady;
            // Direct FactionMan replies. Several handlers are shared with the version-sync units
            // below, so requested and pushed updates follow the same code path.
            Bean<FactionMan>.Instance.FetchApplicationRecords += this.OnFetchApplicationRecords;
            Bean<FactionMan>.Instance.FetchInitialFactionData += this.OnFetchInitialFactionData;
            Bean<FactionMan>.Instance.FactionStatusChange += this.OnFactionStatusChange;
            Bean<FactionMan>.Instance.FetchRoleData += this.OnFetchFactionRoleData;
            Bean<FactionMan>.Instance.SubjectivelyQuitFaction += this.OnSubjectivelyQuitFaction;
            Bean<FactionMan>.Instance.Applied += this.OnApplied;
            Bean<FactionMan>.Instance.Cancelled += this.OnCancelled;
            Bean<FactionMan>.Instance.UpdatedFactionInfo += this.OnUpdatedFactionInfo;
            Bean<FactionMan>.Instance.UpdatedFactionRecruit += this.OnUpdatedFactionRecruit;
            Bean<FactionMan>.Instance.SetRecruitConditions += this.OnSetRecruitConditions;
            Bean<FactionMan>.Instance.UpdatedMembers += this.OnUpdatedMembers;
            Bean<FactionMan>.Instance.UpdatedApplicants += this.OnUpdatedApplicants;
            Bean<FactionMan>.Instance.UpdatedFacilities += this.OnUpdatedFacilities;
            Bean<FactionMan>.Instance.UpdatedDonation += this.OnUpdatedDonation;
            Bean<FactionMan>.Instance.UpdatedLogs += this.OnUpdatedLogs;
            Bean<FactionMan>.Instance.UpdatedMainHallUpgradeHistory += this.OnUpdatedMainHallUpgradeHistory;
            Bean<FactionMan>.Instance.Donated += this.OnDonated;
            Bean<FactionMan>.Instance.AcquiredDonationReward += this.OnAcquiredDonationReward;
            Bean<FactionMan>.Instance.SetMemberRemarks += this.OnSetMemberRemarks;
            Bean<FactionMan>.Instance.SentNotification += this.OnSentNotification;
            Bean<FactionMan>.Instance.SentRecruit += this.OnSentRecruit;
            Bean<FactionMan>.Instance.SentInvitationReply += this.OnSentInvitationReply;
            Bean<FactionMan>.Instance.FetchChatData += OnFetchedChatData;

            // Five sync units, each forwarding to the same update handlers. Recruit-condition
            // updates from the applicants unit go to OnUpdatedFactionRecruit.
            VersionSyncFactionBase syncBase = new VersionSyncFactionBase();
            VersionSyncFactionMembers syncMembers = new VersionSyncFactionMembers();
            VersionSyncFactionFacilities syncFacility = new VersionSyncFactionFacilities();
            VersionSyncFactionApplicants applicants = new VersionSyncFactionApplicants();
            VersionSyncFactionEvents events = new VersionSyncFactionEvents();
            syncBase.UpdateFactionBaseInfo += this.OnUpdatedFactionInfo;
            syncBase.UpdateFactionChatData += this.OnFetchedChatData;
            syncMembers.UpdateMembers += this.OnUpdatedMembers;
            syncFacility.UpdateFacilities += this.OnUpdatedFacilities;
            syncFacility.UpdateMainHallUpgradeHistory += this.OnUpdatedMainHallUpgradeHistory;
            syncFacility.UpdateDonation += this.OnUpdatedDonation;
            applicants.UpdateApplicants += this.OnUpdatedApplicants;
            applicants.UpdateRecruitConditions += this.OnUpdatedFactionRecruit;
            events.UpdateLogs += this.OnUpdatedLogs;
            Bean<VersionSyncMan>.Instance.RegisterUnit(syncBase);
            Bean<VersionSyncMan>.Instance.RegisterUnit(syncMembers);
            Bean<VersionSyncMan>.Instance.RegisterUnit(syncFacility);
            Bean<VersionSyncMan>.Instance.RegisterUnit(applicants);
            Bean<VersionSyncMan>.Instance.RegisterUnit(events);
            // Only the log unit gets this policy; the other four keep whatever default
            // VersionSyncMan applies.
            Bean<VersionSyncMan>.Instance.SetSyncPolicy(
                events.UnitIdentifier, // identifier
                false // 禁止立即同步。
            );

            // OnDayBegin runs on the day refresh registered with 0; the int it receives is
            // ignored.
            Bean<TimeMan>.Instance.AddRefreshTimeAction(0, this.OnDayBegin);
            Bean<InviteMan>.Instance.OnSendFactionInvite += this.OnSentInvitation;

            // Chat links of these two types route to the recruitment and invitation handlers, each
            // of which parses its own payload format.
            VirtualUIMan.AddLabelHyperlinkClickListener(ELabelHyperlinkType.FactionRecruitPublic, this.OnApplyToRecruitment);
            VirtualUIMan.AddLabelHyperlinkClickListener(ELabelHyperlinkType.FactionInvitePrivate, this.OnReplyInvitation);
        }


        /// <summary>
        /// 检查给定的时间是否在最近一次加入当前工会之前。
        /// 玩家没有工会时也返回 false。
        /// </summary>
        public bool WasMemberOfCurrentFactionBefore(long t)
        {
            // No membership gives false. The comparison is strict, so a join exactly at t also
            // gives false.
            if (data.Membership == null) return false;
            return data.Membership.LastJoinTime < t;
        }

        /// <summary>
        /// 若当前角色由于因脱离帮会而受到惩罚的现象，就返回 true。
        /// 如果给定参数为 true 则会同时提示 UI 显示惩罚原因。
        /// </summary>
        public bool CheckPenaltyInEffect(bool showErrorMessage)
        {
            // Zero or a negative value means no penalty, so the message is shown only when time
            // remains.
            long remainingCd = RemainingPenaltyCooldown;
            if (remainingCd <= 0) {
                return false;
            } else {
                if (showErrorMessage) {
                    ShowMessagePenaltyInEffect(remainingCd);
                }
                return true;
            }
        }

        /// <summary>
        /// 检查当前角色是否正在申请给定 ID 的工会。
        /// </summary>
        public bool IsApplyingFor(long factionId)
        {
            // Answered entirely from locally held application records.
            return data.CheckApplicationValid(factionId);
        }

        /// <summary>
        /// 当前角色是否符合指定公会的招募条件。
        /// </summary>
        public bool IsQualifiedFor(DataFaction faction)
        {
            // Missing conditions count as not qualified, and an unrestricted faction accepts
            // anyone. The faction must be non-null, since its conditions are read without a check.
            FactionRecruitConditions recruitConditions = faction.RecruitConditions;
            if (recruitConditions == null)              return false;
            if (!recruitConditions.DoesRestrictLevel)   return true;
            int level = Bean<RoleMan>.Instance.GetLevel();
            // Compares the role level with the faction's own level. Example: role 30 against
            // faction level 25 gives true, and role 20 gives false.
            return level >= faction.Level;
        }

        /// <summary>
        /// 发送组建一个新公会的请求。
        /// </summary>
        public void FoundNew(string factionName, int badge)
        {
            Bean<FactionMan>.Instance.CommitCreate(factionName, badge);
        }

        /// <summary>
        /// 发送加入给定公会的申请请求。
        /// </summary>
        public void ApplyFor(long factionId)
        {
            Bean<FactionMan>.Instance.CommitApply(factionId);
        }

        /// <summary>
        /// 发送请求取消对给定公会的加入申请。
        /// </summary>
        public void CancelApplication(long factionId)
        {
            Bean<FactionMan>.Instance.CommitCancelApply(factionId);
        }

        /// <summary>
        /// 发送退出公会的申请。
        /// </summary>
        public void Quit()
        {
            // Uses the stored FactionId, which is 0 without a faction.
            Bean<FactionMan>.Instance.CommitMemberQuit(this.FactionId);
        }

        /// <summary>
        /// 发送邀请某人加入自己工会的申请。
        /// </summary>
        /// <param name="playerId"></param>
        public void Invite(long playerId)
        {
            // Sends the player id together with a network-form summary of the current faction.
            Bean<InviteMan>.Instance.CommiteFactionInvite(playerId, NetDataUtil.ToGSimpleFaction(MyFaction));
        }

        /// <summary>
        /// Request faction role data.
        /// </summary>
        public void FetchRoleData()
        {
            // Its reply is handled by OnFetchFactionRoleData, which refreshes faction money, the
            // reward bitmask and timestamps.
            Bean<FactionMan>.Instance.CommitRoleDataGet();
        }

        public void FetchApplicationRecords()
        {
            Bean<FactionMan>.Instance.CommitApplyRecordsGet();
        }

        /// <summary>
        /// Request faction basic info.
        /// </summary>
        public void FetchBasicInfo()
        {
            Bean<FactionMan>.Instance.CommitInfoUpdate();
        }

        /// <summary>
        /// Request faction member data.
        /// </summary>
        public void FetchMemberData()
        {
            Bean<FactionMan>.Instance.CommitMemberUpdate();
        }

        /// <summary>
        /// Request faction administrative data. Required authority.
        /// </summary>
        public void FetchAdministrativeData()
        {
            // Requests the applicant list; its reply feeds OnUpdatedApplicants.
            Bean<FactionMan>.Instance.CommitApplicantUpdate();
        }

        /// <summary>
        /// Request faction facility data.
        /// </summary>
        public void FetchFacilityData()
        {
            Bean<FactionMan>.Instance.CommitFacilitiesUpdate();
        }

        /// <summary>
        /// Request faction events.
        /// </summary>
        public void FetchEventLogs()
        {
            Bean<FactionMan>.Instance.CommitGetLogs();
        }

        /// <summary>
        /// Rename faction name. Required authority.
        /// </summary>
        public void ModifyName(string newName)
        {
            Bean<FactionMan>.Instance.CommitRename(this.FactionId, newName);
        }

        /// <summary>
        /// Modify bulletin content. Required authority.
        /// </summary>
        public void ModifyBulletin(string newText)
        {
            Bean<FactionMan>.Instance.CommitModifyBulletin(this.FactionId, newText);
        }

        /// <summary>
        /// Notify all members. Required authoiry.
        /// </summary>
        public void Notify(string message)
        {
            Bean<FactionMan>.Instance.CommitSendMessage(this.FactionId, message);
        }

        /// <summary>
        /// Set conditions. Required authority.
        /// </summary>
        public void SetRecruitConditions(FactionRecruitConditions conditions)
        {
            Bean<FactionMan>.Instance.CommitRecruitConditionSet(this.FactionId, conditions);
        }

        /// <summary>
        /// Ratify a pending application of faction. Required authority.
        /// </summary>
        public void ReplyToApplication(DataFactionApplicant applicant, bool approve)
        {
            Bean<FactionMan>.Instance.CommitApplicationReply(applicant, approve);
        }

        /// <summary>
        /// Make a master. Required authority.
        /// </summary>
        public void MakeMaster(long playerId)
        {
            // Identical to AbortAbdication except for the final argument, which is false here and
            // true there.
            Bean<FactionMan>.Instance.CommitChangeHierarchy(this.FactionId, playerId, (int)FactionMemberHierarchy.Master, false);
        }

        /// <summary>
        /// Abort a pending abdication of the master. Required authority.
        /// </summary>
        public void AbortAbdication(long playerId)
        {
            Bean<FactionMan>.Instance.CommitChangeHierarchy(this.FactionId, playerId, (int)FactionMemberHierarchy.Master, true);
        }

        /// <summary>
        /// Make a vice master. Required authority.
        /// </summary>
        public void MakeViceMaster(long playerId)
        {
            Bean<FactionMan>.Instance.CommitChangeHierarchy(this.FactionId, playerId, (int)FactionMemberHierarchy.ViceMaster, false);
        }

        /// <summary>
        /// Make a courtesan. Required authority.
        /// </summary>
        public void MakeCourtesan(long playerId)
        {
            Bean<FactionMan>.Instance.CommitChangeHierarchy(this.FactionId, playerId, (int)FactionMemberHierarchy.Courtesan, false);
        }

        /// <summary>
        /// Make a regular member. Required authority.
        /// </summary>
        public void MakeRegularMember(long playerId)
        {
            Bean<FactionMan>.Instance.CommitChangeHierarchy(this.FactionId, playerId, (int)FactionMemberHierarchy.Regular, false);
        }

        /// <summary>
        /// Expelles a regular member.
        /// </summary>
        public void Expel(long playerId)
        {
            Bean<FactionMan>.Instance.CommitExpel(this.FactionId, playerId);
        }

        /// <summary>
        /// Editing remarks of core members.
        /// </summary>
        public void EditRemarks(long playerId, string remarks)
        {
            // The only member-management request here sent without FactionId.
            Bean<FactionMan>.Instance.CommitEditRemarks(playerId, remarks);
        }

        /// <summary>
        /// 发布招募公告。
        /// </summary>
        public void BroadcastRecruit(string text)
        {
            // Includes the sender's role id, name and VIP level along with the text.
            Bean<FactionMan>.Instance.CommitBroadcastRecruit(
                Bean<RoleMan>.Instance.GetRole().id,
                Bean<RoleMan>.Instance.GetRole().name,
                Bean<VIPMan>.Instance.GetVIPLevelWithSetting(),
                text
            );
        }

        /// <summary>
        /// Donate.
        /// </summary>
        public void Donate(FactionDonationLevel level)
        {
            Bean<FactionMan>.Instance.CommitDonate(FactionId, level);
        }

        /// <summary>
        /// The ordinal is the reward's bit. On success, OnAcquiredDonationReward marks it in the
        /// local bitmask.
        /// </summary>
        public void AcquireReward(FactionDonationRewardBitmask ordinal)
        {
            Bean<FactionMan>.Instance.CommitAcquireDonationReward(ordinal);
        }

        /// <summary>
        /// 升级工会设施。
        /// </summary>
        public void UpgradeFacility(FactionFacilityType type)
        {
            if (!this.IsDecentMemberOfFaction) return;
            // The faction's facility table must hold an entry for this type, since its level is
            // read without a null check.
            var facility = this.MyFaction.Facilities[type];
            // Requests the next level, e.g. a facility at level 3 is asked to go to level 4.
            Bean<FactionMan>.Instance.CommitUpgradeFacility(this.FactionId, (int)type, facility.Level + 1);
        }

        /// <summary>
        /// 检查指定的奖励是否提供给当前工会中的当前角色领取。
        /// 角色没有工会时返回 false。
        /// </summary>
        public bool IsDonationRewardAvailable(FactionDonationRewardBitmask ordinal)
        {
            if (!this.IsDecentMemberOfFaction) return false;
            // Bit test against the faction's unlocked rewards. Example: availability 0b0101 with
            // ordinal 0b0100 gives a nonzero result, so the reward is available.
            return (this.MyFaction.RewardAvailability & ordinal) != 0;
        }

        /// <summary>
        /// 检查指定的奖励是否被当前角色领取。
        /// </summary>
        public bool IsDonationRewardAcquired(FactionDonationRewardBitmask ordinal)
        {
            // Reads the role's own bitmask without a membership check. OnDayBegin resets the
            // bitmask only while a faction is held.
            return (data.DonationRewardAcquisitionBitmask & ordinal) != 0;
        }

        /// <summary>
        /// 获取和指定次序对应的工会捐献的奖励。
        /// </summary>
        public ConfBonus[] GetReward(FactionDonationRewardBitmask ordinal)
        {
            // Linear scan returning the first matching entry's bonuses. It returns null when there
            // is no faction or no entry has that order, and skips null entries.
            var rewards = this.Rewards;
            int count = rewards == null ? 0 : rewards.Length;
            for (int i = 0; i < count; ++i) {
                var r = rewards[i];
                if (r == null) continue;
                if (r.order != ordinal) continue;
                return r.bonuses;
            }
            return null;
        }

        /// <summary>
        /// 工会等级。
        /// </summary>
        public int GetFactionLevel()
        {
            // 0 stands for no faction.
            if (!this.IsDecentMemberOfFaction || this.MyFaction == null) {
                return 0;
            } else {
                return this.MyFaction.Level;
            }
        }

        /// <summary>
        /// 指定的设施的等级。
        /// </summary>
        public int GetFacilityLevel(FactionFacilityType facilityType)
        {
            // Each missing piece (faction, facility table, facility entry) yields level 0.
            if (!this.IsDecentMemberOfFaction) {
                return 0;
            } else if (this.MyFaction.Facilities == null) {
                return 0;
            }

            var factionFacility = this.MyFaction.Facilities[facilityType];
            if (factionFacility == null) {
                return 0;
            } else {
                return factionFacility.Level;
            }
        }

        /// <summary>
        /// 提示玩家当前的离开公会惩罚。
        /// </summary>
        public void ShowMessagePenaltyInEffect()
        {
            ShowMessagePenaltyInEffect(this.RemainingPenaltyCooldown);
        }

        /// <summary>
        /// 以给定的剩余时间提示离开公会惩罚。
        /// </summary>
        public void ShowMessagePenaltyInEffect(long time)
        {
            // The remaining time is formatted to text first and then placed into the localized
            // cooldown message.
            string t = TimeUtil.FormatTimeSpanDetailSecondSignificant(time);
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            // A pooled builder may still hold earlier text, so it is emptied before use and
            // returned to the pool after the string is taken.
            sb.Length = 0;
            sb.AppendFormat(FactionStrings.Membership.WaitForCooldown, t);
            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(sb.ToString());
            ObjectPool<StringBuilder>.Dealloc(sb);
        }

        /// <summary>
        /// 处理加载了数据的调试指令。
        /// </summary>
        public void HandleDebugCommandFactionRoleData(object sender, FactionRoleEventArgs e)
        {
            // Only debug-command senders are accepted, so this route cannot stand in for a normal
            // role-data reply.
            if (sender == null || e == null)        return;
            if (!(sender is TaskDebugCommand))      return;
            this.OnFetchFactionRoleData(sender, e);
        }

        /// <summary>
        /// 加入了公会。
        /// 状态改变后触发此事件。
        /// </summary>
        protected virtual void OnGainedMembership()
        {
            // Member, facility and applicant fetches are sent before listeners are told, so
            // listeners run before those replies arrive.
            FetchMemberData();
            FetchFacilityData();
            FetchAdministrativeData();

            if (GainedMembership != null) {
                GainedMembership();
            }
        }

        /// <summary>
        /// 退出了公会。
        /// 状态改变后触发此事件。
        /// </summary>
        protected virtual void OnLostMembership()
        {
            if (LostMembership != null) {
                LostMembership();
            }
            // Stamped after listeners run, so IsChangedFactionToday read during the event still
            // reflects the previous leave time.
            data.LastLeaveFactionAt = Bean<TimeMan>.Instance.Now;
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedInfo()
        {
            // Each protected On* raiser below checks its delegate for null before invoking, so
            // having no subscribers is harmless.
            if (UpdatedInfo != null) {
                UpdatedInfo();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedFunds()
        {
            if (UpdatedFunds != null) {
                UpdatedFunds();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedRecruit()
        {
            if (UpdatedRecruit != null) {
                UpdatedRecruit();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedRecruitConditions()
        {
            if (UpdatedRecruitConditions != null) {
                UpdatedRecruitConditions();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedDonation()
        {
            if (UpdatedDonation != null) {
                UpdatedDonation();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedFacilities()
        {
            if (UpdatedFacilities != null) {
                UpdatedFacilities();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnUpdatedLogs()
        {
            if (UpdatedLogs != null) {
                UpdatedLogs();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnSetMemberRemarks()
        {
            if (SetMemberRemarks != null) {
                SetMemberRemarks();
            }
        }

        /// <summary>
        /// 数据已经改变的事件。
        /// </summary>
        protected virtual void OnSentRecruit()
        {
            if (SentRecruit != null) {
                SentRecruit();
            }
        }

        /// <summary>
        /// 日期变化的事件。
        /// </summary>
        protected virtual void OnDateChange()
        {
            if (DateChange != null) {
                DateChange();
            }
        }

        /// <summary>
        /// Fire chat data event.
        /// </summary>
        protected virtual void OnFetchedChatData(FactionChatEventArgs e)
        {
            if (FetchedChatData != null) {
                FetchedChatData(this, e);
            }
        }

        /// <summary>
        /// Fire faction role data fetched event.
        /// </summary>
        protected virtual void OnFetchedRoleData(FactionRoleEventArgs e)
        {
            if (FetchedRoleData != null) {
                FetchedRoleData(this, e);
            }
        }

        /// <summary>
        /// Donation reward acquired event.
        /// </summary>
        protected virtual void OnAcquiredDonationReward(int reward)
        {
            if (AcquiredDonationReward != null) {
                AcquiredDonationReward(reward);
            }
        }

        /// <summary>
        /// Donation successfully event.
        /// </summary>
        protected virtual void OnDonated(FactionDonationEventArgs e)
        {
            if (Donated != null) {
                Donated(this, e);
            }
        }

        /// <summary>
        /// Application status updated event.
        /// </summary>
        protected virtual void OnUpdatedApplicationStatus(FactionApplicationEventArgs e)
        {
            if (UpdatedApplicationStatus != null) {
                UpdatedApplicationStatus(this, e);
            }
        }

        /// <summary>
        /// Faction member list update event.
        /// </summary>
        protected virtual void OnUpdatedMembers()
        {
            if (UpdatedMembers != null) {
                UpdatedMembers();
            }
        }

        /// <summary>
        /// Faction applicant list update event.
        /// </summary>
        protected virtual void OnUpdatedApplicants(FactionApplicantsEventArgs e)
        {
            if (UpdatedApplicants != null) {
                UpdatedApplicants(this, e);
            }
        }


        /// <summary>
        /// 设置新的数据实例。
        /// </summary>
        private void SetData(DataLocalUserFactionRun newData)
        {
            // Order matters. The setter detects a join or leave and locates the member entry,
            // Patch then copies the other fields, and AssureMembership builds an entry if the
            // member list lacked one.
            if (newData == null) return;
            this.MyFaction = newData.Faction;
            this.data.Patch(newData);
            this.AssureMembership(newData);
        }

        /// <summary>
        /// 异步消息回调。玩家进入游戏（登录）。
        /// </summary>
        private void OnUserOnline()
        {
            // Prevents a second poller if the online signal repeats.
            if (this.dataStatusEnquerer != null) return;
            this.dataStatusEnquerer = new DataStatusEnquerer(this);
            this.dataStatusEnquerer.Begin();
        }

        /// <summary>
        /// 异步消息回调。玩家退出游戏（登出）。
        /// </summary>
        private void OnUserOffline(RejectReason reason)
        {
            // Stops ticks only; a request already in flight can still deliver its answer.
            if (this.dataStatusEnquerer == null) return;
            this.dataStatusEnquerer.End();
            this.dataStatusEnquerer = null;
        }

        /// <summary>
        /// 异步消息回调。此时玩家主角的数据已经被填写。
        /// 说明这是第一次进入游戏。
        /// 这次Http拉取是独立的，和可能进行的 Tcp 连接无关。
        /// </summary>
        private void OnRoleBasicLoginSuccess(NetRoleData income)
        {
            // Seeds the penalty clock from login data so RemainingPenaltyCooldown works before any
            // faction fetch.
            data.LastQuitFactionAt = income.role.lastQuitFactionAt;
        }

        /// <summary>
        /// 异步消息回调。收到调试指令RSP。
        /// 此时 Http 请求拉取的角色数据已经生效。
        /// </summary>
        private void OnDebugCommanSuccess(NetRoleData income)
        {
            data.LastQuitFactionAt = income.role.lastQuitFactionAt;
        }

        /// <summary>
        /// 异步消息回调。玩家登出游戏。
        /// </summary>
        private void OnUserLogout()
        {
            // Clears stored data and the shared authority instances; no membership events are
            // raised here.
            data.Clear();
            DataFactionMemberAuthorities.ClearCachedInstances();
        }

        ///// 以下是网络收包回调方法。

        /// <summary>
        /// 得到网络数据已就绪的信号。
        /// 获取角色所在公会数据，以及角色的公会申请记录。
        /// </summary>
        private void OnFactionDataReady(object sender, FactionEventArgs e)
        {
            if (e == null) return;
            // Stops and drops the poller whether the signal came from it or from the push task.
            if (this.dataStatusEnquerer != null) {
                this.dataStatusEnquerer.End();
                this.dataStatusEnquerer = null;
            }
            FetchRoleData();
            // A positive id means the player belongs to a faction, so its info is fetched.
            // Otherwise application records are fetched and any held faction is dropped.
            if (e.FactionId > 0) {
                FetchBasicInfo();
            } else {
                FetchApplicationRecords();
                // Assigning null goes through the setter, which clears membership and flags and
                // fires LostMembership.
                if (MyFaction != null) {    MyFaction = null;   }
            }
        }

        /// <summary>
        /// 网络收包回调方法。得到和公会金币、领取活跃奖励、离开公会等账号有关的数据。
        /// </summary>
        public void OnFetchFactionRoleData(object sender, FactionRoleEventArgs e)
        {
            if (e == null) return;
            // Replaces local faction money with the server amount by subtracting the current value
            // and adding the new one. Example: local 120 and server 200 gives −120 then +200,
            // ending at 200.
            Bean<RoleMan>.Instance.AddMoney(MoneyType.FACTIONMONEY, -Bean<RoleMan>.Instance.FactionMoney);
            Bean<RoleMan>.Instance.AddMoney(MoneyType.FACTIONMONEY, e.Base.FactionMoney);
            // The server's obtained-awards value becomes the reward bitmask tested by
            // IsDonationRewardAcquired.
            data.DonationRewardAcquisitionBitmask = (FactionDonationRewardBitmask)e.Donation.ObtainedAwards;
            data.LastDonatedAt = e.Donation.LastDonatedAt;
            data.LastLeaveFactionAt = e.Base.LastLeaveFactionAt;
            this.OnFetchedRoleData(e);
        }

        /// <summary>
        /// 网络收包回调方法。得到我的工会申请记录。
        /// </summary>
        private void OnFetchApplicationRecords(object sender, FactionApplicationRecordsEventArgs e)
        {
            // Records are added one by one; null entries are skipped.
            if (e == null || e.Records == null) return;
            int count = e.Records.Count;
            for (int i = 0; i < count; ++i) {
                DataFactionApplyRecord record = e.Records[i];
                if (record == null) continue;
                data.AddApplicationRecord(record.FactionId, record.Time);
            }
        }

        /// <summary>
        /// 网络收包回调方法。初始得到工会基本数据。
        /// </summary>
        private void OnFetchInitialFactionData(object sender, FactionEventArgs e)
        {
            if (e == null) return;
            if (e.Faction == null) return;
            // OnGainedMembership runs once per call either way. When no faction was held, the
            // setter fires it; when one already was, it fires here so fresh data triggers the
            // follow-up fetches again.
            bool wasMember = this.IsDecentMemberOfFaction;
            this.MyFaction = e.Faction;
            if (wasMember && this.IsDecentMemberOfFaction) {
                this.OnGainedMembership();
            }
            // Belonging to a faction ends pending applications and the quit penalty, so both are
            // reset.
            if (this.IsDecentMemberOfFaction) {
                data.ClearApplicationRecords();
                data.LastQuitFactionAt = 0;
            }
        }

        /// <summary>
        /// 网络收包回调方法。加载所属的聊天室中的最近发表的聊天内容。
        /// </summary>
        private void OnFetchedChatData(object sender, FactionChatEventArgs e)
        {
            // Forwards to the protected raiser, which passes this instance as sender.
            this.OnFetchedChatData(e);
        }

        /// <summary>
        /// 网络收包回调方法。玩家申请工会被通过，或者玩家被踢出工会。
        /// </summary>
        private void OnFactionStatusChange(object sender, FactionEventArgs e)
        {
            if (e == null) return;
            // A null faction, as on membership loss, runs the setter's leave path. A non-null
            // faction runs the join path when none was held.
            this.MyFaction = e.Faction;
            if (e.Faction != null) {
                data.ClearApplicationRecords();
                data.LastQuitFactionAt = 0;
            }
        }

        /// <summary>
        /// 角色主动退出公会。达到惩罚生效等级时，记录退出时间以计算惩罚。
        /// </summary>
        private void OnSubjectivelyQuitFaction()
        {
            // Quits below the configured level leave no penalty. Example: with the threshold at
            // 20, a level 15 role quits freely, while a level 25 role starts the cooldown now.
            if (Bean<RoleMan>.Instance.GetLevel() < Bean<FactionMan>.Instance.PenaltyEffectiveFromLevel) return;
            data.LastQuitFactionAt = Bean<TimeMan>.Instance.Now;
        }

        /// <summary>
        /// 网络收包回调方法。工会推送了一组版本号。
        /// </summary>
        private void OnFactionVersionsSync(object sender, FactionSyncEventArgs e)
        {
            if (e == null) return;
            // Hands the pushed identifier, latest version and operations to VersionSyncMan in one
            // parameter object.
            Bean<VersionSyncMan>.Instance.UpdateIfNecessary(new VersionSyncParams() {
                Identifier = e.Identifier,
                LatestVersion = e.LatestVersion,
                Operations = e.Operations,
            });

        }

        /// <summary>
        /// 工会申请已发出；若直接加入了工会则更新工会数据。
        /// </summary>
        private void OnApplied(object sender, FactionEventArgs e)
        {
            if (e == null) return;
            // No faction in the reply means the application is pending and is recorded. A faction
            // means the player joined directly, so the records are cleared before the setter runs.
            if (e.Faction == null) {
                data.AddApplicationRecord(e.FactionId);
            } else {
                data.ClearApplicationRecords();
                this.MyFaction = e.Faction;
            }
        }

        /// <summary>
        /// 工会成员申请被取消。
        /// </summary>
        private void OnCancelled(object sender, FactionEventArgs e)
        {
            if (e != null) {
                // Removes the local record for that faction id.
                data.CancelApplication(e.FactionId);
            }
        }

        /// <summary>
        /// 网络收包回调方法。当前角色的公会申请结果。
        /// </summary>
        private void OnApplicationStatusChange(object sender, FactionApplicationEventArgs e)
        {
            OnUpdatedApplicationStatus(e);
        }

        /// <summary>
        /// Faction getting basic info via fetching work.
        /// </summary>
        private void OnUpdatedFactionInfo(object sender, FactionEventArgs e)
        {
            if (e == null || e.Faction == null)  return;
            // Updates for a faction are ignored until a faction is held locally; the same guard
            // appears in the handlers below.
            if (this.MyFaction == null) return;

            // Only the parts selected by PatchOption are copied. UpdatedFunds fires only when the
            // Funds bit is set, while UpdatedInfo always fires.
            this.MyFaction.Patch(e.Faction, e.PatchOption);
            OnUpdatedInfo();

            if ((e.PatchOption & DataFaction.PatchOption.Funds) != 0) {
                this.OnUpdatedFunds();
            }
        }

        /// <summary>
        /// Faction getting recruit info via fetching work.
        /// </summary>
        private void OnUpdatedFactionRecruit(object sender, FactionEventArgs e)
        {
            if (e == null || e.Faction == null) return;
            if (this.MyFaction == null) return;
            this.MyFaction.Patch(e.Faction, e.PatchOption);
            OnUpdatedRecruit();
        }

        /// <summary>
        /// Faction getting member info via fetching work.
        /// </summary>
        private void OnUpdatedMembers(object sender, FactionMembersEventArgs e)
        {
            if (e == null)          return;
            if (this.MyFaction == null) return;
            // NeedClear turns the reply into a full replacement. Otherwise entries are inserted or
            // updated and listed removals are applied.
            if (e.NeedClear) {
                this.MyFaction.Members.Clear();
            }
            this.MyFaction.Members.InsertOrUpdate(e.Members);
            this.MyFaction.Members.Remove(e.MembersToRemove);
            // The player's entry or rank may have changed, so membership and flags are relocated
            // before listeners run.
            LocateMyMembership();
            OnUpdatedMembers();
        }

        /// <summary>
        /// Faction getting applicant info via fetching work.
        /// </summary>
        private void OnUpdatedApplicants(object sender, FactionApplicantsEventArgs e)
        {
            if (e == null || e.Applicants == null)  return;
            if (this.MyFaction == null) return;
            // The applicant list is replaced wholesale, not merged.
            this.MyFaction.Applicants = e.Applicants;
            OnUpdatedApplicants(e);
            // An admitted applicant is added to the member list too, and members listeners are
            // notified after applicants listeners.
            if (e.MemberAdmitted != null) {
                var list = new List<DataFactionMember>();
                list.Add(e.MemberAdmitted);
                this.MyFaction.Members.InsertOrUpdate(list);
                OnUpdatedMembers();
            }
        }

        /// <summary>
        /// Faction recruit conditions set.
        /// </summary>
        private void OnSetRecruitConditions(object sender, FactionEventArgs e)
        {
            if (e == null || e.Faction == null || e.Faction.RecruitConditions == null)   return;
            if (this.MyFaction == null) return;
            // Only the conditions object is replaced; the rest of the faction is untouched.
            this.MyFaction.RecruitConditions = e.Faction.RecruitConditions;
            OnUpdatedRecruitConditions();
        }

        /// <summary>
        /// Faction getting facility info via fetching work.
        /// </summary>
        private void OnUpdatedFacilities(object sender, FactionFacilitiesEventArgs e)
        {
            if (e == null)          return;
            if (this.MyFaction == null) return;

            // Facilities are patched only when present, and funds only when flagged. Both events
            // fire regardless, even if nothing changed.
            if (e.Facilities != null) {
                this.MyFaction.Facilities.Patch(e.Facilities);
            }
            if (e.UpdateFunds) {
                this.MyFaction.Funds = e.Funds;
            }

            OnUpdatedFacilities();
            OnUpdatedFunds();
        }

        /// <summary>
        /// Faction getting donation info via fetching work.
        /// </summary>
        private void OnUpdatedDonation(object sender, FactionDonationEventArgs e)
        {
            if (e == null)          return;
            if (this.MyFaction == null) return;
            // Overwrites today's faction-wide totals; the player's own donation level is not
            // touched here.
            this.MyFaction.DonationProgressToday = e.DonationProgressToday;
            this.MyFaction.DonorCountToday = e.DonorCountToday;
            OnUpdatedDonation();
        }

        /// <summary>
        /// Faction getting main hall upgrade history via fetching work.
        /// </summary>
        private void OnUpdatedMainHallUpgradeHistory(object sender, FactionMainHallUpgradeHistoryEventArgs e)
        {
            if (e == null || this.MyFaction == null)  return;
            // Passes upgrade finish times to the main hall; no event is raised afterwards.
            this.MyFaction.Facilities.MainHall.DeduceLevelInDonationCalculation(e.MainHallUpgradeFinishTimes);
        }

        /// <summary>
        /// Faction donation succeed event.
        /// </summary>
        private void OnDonated(object sender, FactionDonationEventArgs e)
        {
            if (e == null)          return;
            if (this.MyFaction == null) return;
            this.MyFaction.DonationProgressToday = e.DonationProgressToday;
            this.MyFaction.DonorCountToday = e.DonorCountToday;
            // Goes through the private setter, so the player's DonationValue grows by the level's
            // progress difference.
            this.MyDonationToday = e.Level;
            // Applies the item cost and the bonus returned with the donation.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(e.Cost);
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(e.Bonus);
            // Stamped with local time, which makes HasDonatedToday true immediately.
            data.LastDonatedAt = Bean<TimeMan>.Instance.Now;
            this.MyFaction.Funds = e.Funds;
            // Raised in this order: Donated, then UpdatedDonation, then UpdatedFunds.
            OnDonated(e);
            OnUpdatedDonation();
            OnUpdatedFunds();
        }

        /// <summary>
        /// Faction reward acquiring succeed event.
        /// </summary>
        private void OnAcquiredDonationReward(object sender, FactionDonationRewardEventArgs e)
        {
            if (e == null)      return;
            // The reward bit is set before listeners are notified, so they see the reward as
            // acquired.
            data.MarkDonationRewardConsumed((FactionDonationRewardBitmask)e.Ordinal);
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(e.CostOrBonus);
            OnAcquiredDonationReward(e.Ordinal);
        }

        /// <summary>
        /// Faction member remark set event.
        /// </summary>
        private void OnSetMemberRemarks(object sender, FactionMemberRemarksEventArgs e)
        {
            if (e == null)          return;
            if (this.MyFaction == null) return;
            // The member must exist in the local list, because the found entry is used without a
            // null check.
            var m = this.MyFaction.Members.Find(e.PlayerId);
            m.Remarks = e.Remarks;
            OnSetMemberRemarks();
        }

        /// <summary>
        /// Tell our faction oh we have sent notification.
        /// </summary>
        private void OnSentNotification()
        {
            // Raised directly without touching local data.
            if (SentNotification != null) {
                SentNotification();
            }
        }

        /// <summary>
        /// Faction logs.
        /// </summary>
        private void OnUpdatedLogs(object sender, FactionEventArgs e)
        {
            if (e == null || e.Faction == null)          return;
            if (this.MyFaction == null) return;
            // Applies the PatchOption-selected parts of the faction, then notifies log listeners.
            this.MyFaction.Patch(e.Faction, e.PatchOption);
            OnUpdatedLogs();
        }

        /// <summary>
        /// Recruit sent.
        /// </summary>
        private void OnSentRecruit(long sentAt)
        {
            // Requires a held faction; the advertised time comes from the reply.
            this.MyFaction.LastAdvertisedAt = sentAt;
            this.OnSentRecruit();
        }

        /// <summary>
        /// On new day.
        /// </summary>
        private void OnDayBegin(int uid)
        {
            // Without a faction nothing resets, including the role's reward bitmask.
            if (!this.IsDecentMemberOfFaction) return;
            this.MyFaction.DonationProgressToday = 0;
            this.MyFaction.DonorCountToday = 0;
            // Faction totals, members' previous-day records and claimed rewards are reset before
            // listeners hear of the date change.
            this.MyFaction.Members.ClearYesterdaysDonationRecord();
            data.DonationRewardAcquisitionBitmask = FactionDonationRewardBitmask.None;
            OnDateChange();
        }


        /// <summary>
        /// Update local faction data with new debug commands rsp.
        /// </summary>
        private void UpdateDebugData(DataLocalUserFactionRun debugData)
        {
            if (debugData == null) return;
            // With no faction held, the setter takes the debug faction (possibly null) and runs
            // the join path. Otherwise the faction, its facilities and its members are patched in
            // place.
            if (this.MyFaction == null) {
                this.MyFaction = debugData.Faction;
            } else if (debugData.Faction != null) {
                this.MyFaction.Patch(debugData.Faction, DataFaction.PatchOption.All);
                this.MyFaction.Facilities.Patch(debugData.Faction.Facilities);
                this.MyFaction.Members.Patch(debugData.Faction.Members);
            }
            // The rest of the debug data is copied, and then a member entry is built if still
            // missing.
            data.Patch(debugData);
            this.AssureMembership(debugData);
        }

        /// <summary>
        /// Generate role member data as current role is not there when requested.
        /// </summary>
        private void AssureMembership(DataLocalUserFactionRun netData)
        {
            // Membership only matters while a faction is held.
            if (!this.IsDecentMemberOfFaction) return;

            // An empty list is not searched, since no entry could be found there.
            if (!this.MyFaction.Members.Empty) {
                LocateMyMembership();
            }

            // A located entry wins. Otherwise one is built from the network membership's rank and
            // donation value, and its join time is copied. Example: a ViceMaster with 50 donation
            // produces a local entry with those values and the ViceMaster flag.
            if (data.Membership != null) return;
            DataFactionMember m = netData.Membership;
            if (m != null) {
                this.ForgeMyMembership(m.MemberAuthorities.Hierarchy, m.DonationValue);
                data.Membership.LastJoinTime = m.LastJoinTime;
            }
        }

        /// <summary>
        /// Check membership.
        /// </summary>
        private void LocateMyMembership()
        {
            // data.Faction must be non-null here; both callers ensure a faction is held first.
            long roleId = Bean<UserMan>.Instance.GetRoleId();
            this.data.Membership = this.data.Faction.Members.Find(roleId);
            var hierarchy = FactionMemberHierarchy.Regular;
            // Rank comes from the entry's authorities. If they are missing, the faction master's
            // id is matched; otherwise the rank is Regular.
            if (this.data.Membership != null && this.data.Membership.MemberAuthorities != null) {
                hierarchy = this.data.Membership.MemberAuthorities.Hierarchy;
            } else if (this.data.Faction.Master != null && this.data.Faction.Master.PlayerId == roleId) {
                hierarchy = FactionMemberHierarchy.Master;
            }
            this.SetHierarchy(hierarchy);
        }

        /// <summary>
        /// Generate a new member data of myself.
        /// </summary>
        private void ForgeMyMembership(FactionMemberHierarchy hierarchy, int donationValue)
        {
            long roleId = Bean<UserMan>.Instance.GetRoleId();
            DataFactionMember membership = new DataFactionMember(roleId);
            // Authority objects come from a per-rank source that logout clears via
            // ClearCachedInstances.
            membership.MemberAuthorities = DataFactionMemberAuthorities.GetMemberAuthorities(hierarchy);
            membership.DonationValue = donationValue;
            this.data.Membership = membership;
            this.SetHierarchy(hierarchy);
        }

        /// <summary>
        /// Set membership.
        /// </summary>
        private void SetHierarchy(FactionMemberHierarchy hierarchy)
        {
            // For the four known ranks exactly one flag is true; any other value leaves all four
            // false.
            this.IsMaster = hierarchy == FactionMemberHierarchy.Master;
            this.IsViceMaster = hierarchy == FactionMemberHierarchy.ViceMaster;
            this.IsCourtesan = hierarchy == FactionMemberHierarchy.Courtesan;
            this.IsRegular = hierarchy == FactionMemberHierarchy.Regular;
        }

        /// <summary>
        /// Set membership flags to false.
        /// </summary>
        private void ClearHierarchy()
        {
            bool d;
            // The chained assignment writes false to IsRegular, IsCourtesan and d, and d then
            // clears the other two.
            this.IsCourtesan = d = this.IsRegular = false;
            this.IsViceMaster = d;
            this.IsMaster = d;
        }

        /// <summary>
        /// 玩家点击了答复招募的请求。
        /// </summary>
        private void OnReplyInvitation(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            // The payload must split into exactly two parts: a numeric faction alias and a yes/no
            // token. Anything else is ignored silently.
            string[] split = VirtualUIMan.SplitData(url);
            if (split.Length != 2) return;
            int alias = 0;
            if (!Int32.TryParse(split[0], out alias)) return;

            // A locked faction module shows its prompt instead of answering.
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION)) {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_FACTION);
                return;
            }
            // Only accepting is blocked for current members, with a message that depends on
            // whether the alias is their own faction. A refusal is still sent.
            bool agree = FactionStrings.Invitation.Yes.Equals(split[1]);
            if (agree && this.IsDecentMemberOfFaction) {
                if (this.MyFaction.Alias == alias) {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(FactionStrings.Invitation.AlreadyMemberOfInvitingFaction);    // 你已经是XXX公会的成员！
                } else {
                    Singleton<VirtualUIMan>.Instance.ShowErrorMessage(FactionStrings.Invitation.AlreadyMemberOfFaction);    // 你已经属于一个公会，不能接受其它公会的招募。
                }
                return;
            }
            Bean<FactionMan>.Instance.CommitReplyInvitation(alias, agree);
        }

        /// <summary>
        /// 玩家点击了申请加入招募的请求。
        /// </summary>
        private void OnApplyToRecruitment(string url)
        {
            // The checks run in order: already a member, penalty (which shows its own message),
            // alias parse, then module lock. A player under penalty therefore sees the penalty
            // message even for an unparseable link.
            if (this.IsDecentMemberOfFaction) {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(FactionStrings.Invitation.AlreadyMemberOfFaction);    // 你已经属于一个公会，不能接受其它公会的招募。
                return;
            }
            if (CheckPenaltyInEffect(true)) {
                return;
            }
            int alias = 0;
            if (!Int32.TryParse(url, out alias)) {
                return;
            }

            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_FACTION)) {
                Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_FACTION);
                return;
            }
            // Opens the faction lookup for the parsed alias instead of applying directly.
            Singleton<VirtualUIMan>.Instance.FindFaction(alias);
        }

        /// <summary>
        /// 在公会内发送了邀请。
        /// </summary>
        private void OnSentInvitation()
        {
            // Confirmation only; no state changes.
            Singleton<VirtualUIMan>.Instance.ShowMessage(FactionStrings.Invitation.Sent);
        }

        /// <summary>
        /// 收到了玩家对公会的邀请的回应。
        /// </summary>
        private void OnSentInvitationReply(bool agreed)
        {
            // Picks the accepted or refused text from the reply flag.
            if (agreed) {
                Singleton<VirtualUIMan>.Instance.ShowMessage(FactionStrings.Invitation.Accepted);
            } else {
                Singleton<VirtualUIMan>.Instance.ShowMessage(FactionStrings.Invitation.Refused);
            }
        }


        /// <summary>
        /// A private used utility to support getting faction status.
        /// </summary>
        private class DataStatusEnquerer
        {
            /// <summary>
            /// Decides interval of transmission.
            /// </summary>
            private const long QueryInterval = 5; // seconds //

            /// <summary>
            /// Back reference used to deliver the ready signal to OnFactionDataReady.
            /// </summary>
            private LocalUserFactionMan man;
            /// <summary>
            /// Set at Begin and on every answer, so the first query waits a full interval and later
            /// ones are spaced from the last answer, not the last request.
            /// </summary>
            private long lastReceivedAnswerAt;
            /// <summary>
            /// Blocks overlapping requests while one is in flight.
            /// </summary>
            private bool isWaitingForAnswer;
            /// <summary>
            /// Set after a ready answer, so no further queries go out even before End detaches the
            /// tick.
            /// </summary>
            private bool finishing;


            public DataStatusEnquerer(LocalUserFactionMan man)
            {
                this.man = man;
            }


            /// <summary>
            /// Call to active this util.
            /// </summary>
            public void Begin()
            {
                // The interval is counted from activation.
                Bean<TimeMan>.Instance.SecondTickEvent += this.OnSecondTickEvent;
                lastReceivedAnswerAt = Bean<TimeMan>.Instance.Now;
            }

            /// <summary>
            /// Call to de-active this util.
            /// </summary>
            public void End()
            {
                // Only detaches the tick; the flags keep their values.
                Bean<TimeMan>.Instance.SecondTickEvent -= this.OnSecondTickEvent;
            }

            /// <summary>
            /// Event of TimeMan.
            /// </summary>
            private void OnSecondTickEvent()
            {
                // Runs every second, but at most one query per interval goes out.
                if (this.CheckShouldAskAgain()) {
                    this.CommitQuery();
                }
            }

            /// <summary>
            /// 如果本次请求到现在为止的时间间隔足以发送下一个请求，就返回 true。
            /// </summary>
            private bool CheckShouldAskAgain()
            {
                // No query is sent until a role exists.
                if (!Bean<UserMan>.Instance.HasRole()) {
                    return false;
                }

                if (isWaitingForAnswer) {
                    return false;
                }

                if (finishing) {
                    return false;
                }

                // Example: last answer at 100 with an interval of 5 gives a next query at 105; at
                // 104 the result is false and at 105 it is true.
                long nextQueryTime = lastReceivedAnswerAt + QueryInterval;
                return nextQueryTime <= Bean<TimeMan>.Instance.Now;
            }

            /// <summary>
            /// 发送 Http 请求检查是否有更新过的工会数据。
            /// </summary>
            private void CommitQuery()
            {
                // The flag is set after committing; RecvAnswer clears it.
                NetCommitTaskTools.CommitTask<TaskFactionDataStatusInquire>(new TaskFactionDataStatusInquire(), this.RecvAnswer);
                isWaitingForAnswer = true;
            }

            /// <summary>
            /// Http 请求的回调方法。
            /// </summary>
            private void RecvAnswer(NetworkTask t)
            {
                // The flag and timestamp are reset before the result is checked, so a null or
                // not-ready answer still allows the next query one interval later.
                isWaitingForAnswer = false;
                lastReceivedAnswerAt = Bean<TimeMan>.Instance.Now;
                var d = NetCommitTaskTools.Recv<TaskFactionDataStatusInquire, TaskFactionDataStatusInquire.Result>(t);
                if (d == null)     return;
                if (!d.Ready)       return;
                // Set before notifying, because OnFactionDataReady ends this poller and drops the
                // reference to it.
                finishing = true;
                man.OnFactionDataReady(this, new FactionEventArgs() { FactionId = d.FactionId });
            }

        }

    }

}
