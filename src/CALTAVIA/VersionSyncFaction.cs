/*
 * Defines one version-sync unit per piece of faction data: base info with chat, event logs,
 * facilities, members, restaurant messages and seats, and routine dungeon progress, chapters and
 * rewards. Each unit gives a protocol type number and an identifier string, builds a request
 * protocol and a network task, and handles its typed reply in OnReceiveProtocol. Most replies are
 * converted and raised as events; the restaurant replies instead go straight to a
 * FactionRestaurantMan singleton. Two units keep a virgin flag so the first sync after creation or
 * going offline runs whatever the version says. The members unit passes state from the received
 * task to its reply handler through fields it sets around base.ReceiveTask.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class VersionSyncFactionBase : VersionSyncUnit<FactionBaseInfoGet_Re>
	{
		public override int ProtocolType
		{
			get
			{
				return 19653;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return "FactionBase";
			}
		}

        public event Action<object, FactionEventArgs> UpdateFactionBaseInfo;
        public event Action<object, FactionChatEventArgs> UpdateFactionChatData;

		/// <summary>
		/// True from construction until GetTask builds the first task. While true, ShouldSync
		/// returns true and GetTask sends a task without a version. OnUserOffline sets it back to
		/// true.
		/// </summary>
		bool virgin;
		public VersionSyncFactionBase()
		{
			virgin = true;
		}

		public override Protocol GetSendProtocol()
		{
			return new FactionBaseInfoGet();
		}

		/// <summary>
		/// Forces a sync while virgin. ShouldSync does not clear the flag, so repeated calls keep
		/// returning true until GetTask runs.
		/// </summary>
		public override bool ShouldSync(string currentVersion)
		{
			return (virgin || base.ShouldSync(currentVersion));
		}

		/// <summary>
		/// The first task after construction or going offline carries no version and clears virgin.
		/// Every later task carries LastSyncedVersionValue.
		/// </summary>
		public override NetworkTask GetTask ()
		{
			if (virgin) {
				virgin = false;
				return new TaskFactionBaseInfoGet ();
			} else {
				return new TaskFactionBaseInfoGet(LastSyncedVersionValue);
			}
		}

		public override void OnReceiveProtocol (FactionBaseInfoGet_Re pr)
		{
			// Tagged with PatchOption.BaseInfo so listeners can tell which part of the faction
			// data this conversion fills.
			OnUpdateFactionBaseInfo (new FactionEventArgs {
				Faction = NetDataUtil.ToDataFaction(pr.info),
				PatchOption = DataFaction.PatchOption.BaseInfo
			});
            var chats = NetDataUtil.ToDataChatItemDataList(pr.factionChats);
            // Chat is raised only when the converted list is non-null and has at least one item,
            // so a reply with no chats raises just the base-info event.
            if (null != chats && 0 < chats.Count)
            {
                OnUpdateFactionChatData(new FactionChatEventArgs
                {
                    ChatData = chats
                });
            }
		}

		public override void OnUserOffline ()
		{
			virgin = true;
		}

        /// <summary>
        /// Raises the event with this unit as sender. With no subscribers it does nothing.
        /// </summary>
        protected virtual void OnUpdateFactionBaseInfo(FactionEventArgs e)
        {
            if (null != UpdateFactionBaseInfo)
            {
                UpdateFactionBaseInfo(this, e);
            }
        }

        protected virtual void OnUpdateFactionChatData(FactionChatEventArgs e)
        {
            if (null != UpdateFactionChatData)
            {
                UpdateFactionChatData(this, e);
            }
        }
    }

	public class VersionSyncFactionEvents : VersionSyncUnit<FactionEventsGet_Re>
	{
		public override int ProtocolType
		{
			get
			{
				return 19661;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return "FactionEvents";
			}
		}

        public event Action<object, FactionEventArgs> UpdateLogs;

		/// <summary>
		/// Cleared by the first ShouldSync call, which returns true without asking the base.
		/// OnUserOffline sets it again after running the base's offline handling.
		/// </summary>
		bool virgin;
		public VersionSyncFactionEvents()
		{
			virgin = true;
		}

		public override Protocol GetSendProtocol()
		{
			return new FactionEventsGet();
		}

		public override bool ShouldSync(string currentVersion)
		{
			if (virgin)
			{
				virgin = false;
				return true;
			}
			return base.ShouldSync(currentVersion);
		}

		public override NetworkTask GetTask ()
		{
			// Every task carries LastSyncedVersion, including the first one forced by virgin. This
			// differs from VersionSyncFactionBase, whose first task has no version.
			return new TaskFactionEventsGet(LastSyncedVersion);
		}

		public override void OnReceiveProtocol (FactionEventsGet_Re pr)
		{
			// Converted with the same ToDataFaction call as base info, but tagged
			// PatchOption.Logs.
			OnUpdateLogs (new FactionEventArgs {
				Faction = NetDataUtil.ToDataFaction(pr.events),
				PatchOption = DataFaction.PatchOption.Logs
			});
		}

		public override void OnUserOffline ()
		{
			base.OnUserOffline ();
			virgin = true;
		}

        protected virtual void OnUpdateLogs(FactionEventArgs e)
        {
            if (null != UpdateLogs)
            {
                UpdateLogs(this, e);
            }
        }
    }

	public class VersionSyncFactionFacilities : VersionSyncUnit<FactionFacilitiesGet_Re>
	{
		public override int ProtocolType
		{
			get
			{
				return 19657;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return "FactionFacilities";
			}
		}

        public event Action<object, FactionFacilitiesEventArgs> UpdateFacilities;
        public event Action<object, FactionMainHallUpgradeHistoryEventArgs> UpdateMainHallUpgradeHistory;
        public event Action<object, FactionDonationEventArgs> UpdateDonation;

		/// <summary>
		/// This unit has no virgin flag, so the base ShouldSync alone decides when it syncs, and
		/// its task takes no version.
		/// </summary>
		public override Protocol GetSendProtocol()
		{
			return new FactionFacilitiesGet();
		}

		public override NetworkTask GetTask ()
		{
			return new TaskFactionFacilitiesGet ();
		}

		public override void OnReceiveProtocol (FactionFacilitiesGet_Re pr)
		{
			// One reply feeds three events in this order: the facility collection, the main hall
			// upgrade finish times as an array, and then today's donation total and donor count.
			OnUpdateFacilities (new FactionFacilitiesEventArgs {
				Facilities = NetDataUtil.ToFactionFacilityCollection(pr.info)
			});
			OnUpdateFactionMainHallUpgradeHistory (new FactionMainHallUpgradeHistoryEventArgs {
				MainHallUpgradeFinishTimes = pr.info.upgrade_finished_time.ToArray()
			});
			OnUpdateDonation (new FactionDonationEventArgs {
				DonationProgressToday = pr.info.total_donate_value,
				DonorCountToday = pr.info.total_donator_count
			});
		}

        protected virtual void OnUpdateFacilities(FactionFacilitiesEventArgs e)
        {
            if (null != UpdateFacilities)
            {
                UpdateFacilities(this, e);
            }
        }

        protected virtual void OnUpdateFactionMainHallUpgradeHistory(FactionMainHallUpgradeHistoryEventArgs e)
        {
            if (null != UpdateMainHallUpgradeHistory)
            {
                UpdateMainHallUpgradeHistory(this, e);
            }
        }

        protected virtual void OnUpdateDonation(FactionDonationEventArgs e)
        {
            if (null != UpdateDonation)
            {
                UpdateDonation(this, e);
            }
        }
    }

	public class VersionSyncFactionMembers : VersionSyncUnit<FactionMembersGet_Re>
	{
		public override int ProtocolType
		{
			get
			{
				return 19655;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return "FactionMembers";
			}
		}

        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or invoke it
        /// directly as well as add handlers.
        /// </summary>
        public System.Action<object, FactionMembersEventArgs> UpdateMembers;

		public override Protocol GetSendProtocol()
		{
			return new FactionMembersGet();
		}

		public override NetworkTask GetTask ()
		{
			// FillIdLists fills both lists by ref: a receives the ids to fetch and d the ids to
			// delete. Either list may come back null.
			List<long> a = null;
			List<long> d = null;
			FillIdLists (ref a, ref d);

			// This branch handles deletions with nothing to fetch. It raises UpdateMembers at once
			// with an empty pooled list and returns null instead of a task. For example, a empty
			// and d = [5, 7] removes 5 and 7 locally. With a = [3] and d = [5], the task carries
			// LastNotifiedVersion and both lists.
			if ((null == a || 0 >= a.Count) && (null != d && 0 < d.Count))
			{
				OnUpdateMembers(new FactionMembersEventArgs {
					Members = TempList<DataFactionMember>.Alloc(),
					MembersToRemove = d
				});
				return null;
			}

			return new TaskFactionMembersGet (LastNotifiedVersion, a, d);
		}

		/// <summary>
		/// These fields hold the received task's DeleteIds and NeedClear only while
		/// base.ReceiveTask runs. If OnReceiveProtocol runs inside that call, it can copy them into
		/// the event.
		/// </summary>
		List<long> deleteIds;
		bool needClear;
		public override void ReceiveTask (NetworkTask t)
		{
			var task = t as TaskFactionMembersGet;
			if (null == task)
			{
				// A task of any other type passes through with needClear and deleteIds unchanged
				// from their reset values.
				base.ReceiveTask (t);
			}
			else
			{
				needClear = task.NeedClear;
				deleteIds = task.DeleteIds;
				base.ReceiveTask (t);
				// Reset after the base returns, so a reply handled outside this window reports no
				// clear and no deletions.
				needClear = false;
				deleteIds = null;
			}
		}

		public override void OnReceiveProtocol (FactionMembersGet_Re pr)
		{
			// A null reply raises nothing.
			if (null == pr)
			{
				return;
			}
			OnUpdateMembers(new FactionMembersEventArgs {
				Members = NetDataUtil.ToDataFactionMemberList(pr.members),
				MembersToRemove = deleteIds,
				NeedClear = needClear
			});
		}

		protected void OnUpdateMembers(FactionMembersEventArgs e)
		{
            if (null != UpdateMembers)
			{
                UpdateMembers(this, e);
			}
		}
	}

	public class VersionSyncFactionRestaurantMessage : VersionSyncUnit<FactionRestaurantMessagesGet_Re>
	{
		public override int ProtocolType
		{
			get
			{
				return 19761;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return "FactionRestaurantMessage";
			}
		}

		public override Protocol GetSendProtocol()
		{
			return new FactionRestaurantMessagesGet();
		}

		public override NetworkTask GetTask()
		{
			// The message task carries LastSyncedVersion. The reply goes straight to the
			// restaurant manager, and no event is raised.
			return new TaskGetRestaurantMessage (LastSyncedVersion);
		}

		public override void OnReceiveProtocol(FactionRestaurantMessagesGet_Re p)
		{
			Bean<FactionRestaurantMan>.Instance.RefreshMessages (p.messages);
		}
	}

	public class VersionSyncFactionRestaurantSeat : VersionSyncUnit<FactionRestaurantSeatsGet_Re>
	{
		public override int ProtocolType
		{
			get
			{
				return 19763;
			}
		}

		public override string UnitIdentifier
		{
			get
			{
				return "FactionRestaurantSeat";
			}
		}

		public override Protocol GetSendProtocol()
		{
			return new FactionRestaurantSeatsGet();
		}

		public override NetworkTask GetTask()
		{
			// Unlike the message unit, the seat task carries no version.
			return new TaskGetRestaurantSeat();
		}

		public override void OnReceiveProtocol(FactionRestaurantSeatsGet_Re p)
		{
			Bean<FactionRestaurantMan>.Instance.PushSeats (p.seats);
		}
	}

	public class VersionSyncFactionRoutineDungeon : VersionSyncUnit<FactionRoutineDungeonGet_Re>
	{
		public override int ProtocolType
		{
			get { return 21554; }
		}

		public override string UnitIdentifier
		{
			get { return "FactionRoutineDungeon"; }
		}

		public override Protocol GetSendProtocol()
		{
			return new LANRAREL.Realm.FactionRoutineDungeonGet ();
		}

		public override NetworkTask GetTask()
		{
			return new TaskFactionRoutineDungeonGet (LastSyncedVersion);
		}

		public override void OnReceiveProtocol (FactionRoutineDungeonGet_Re pr)
		{
			// The converted list is disposed as soon as the event returns. A handler that keeps
			// progress data must copy it and not hold the list.
			using (var temp = NetDataUtil.ToDataFactionRoutineDungeonProgressList (pr.dungeonhistories)) {
				OnUpdateProgress (new FactionRoutineDungeonProgressEventArgs { Dungeons = temp });
			}
		}

		public event EventHandler<FactionRoutineDungeonProgressEventArgs> UpdateProgress;
		private void OnUpdateProgress(FactionRoutineDungeonProgressEventArgs e)
		{
			if( null != UpdateProgress )
			{
				UpdateProgress( this, e );
			}
		}
	}

	public class VersionSyncFactionRoutineDungeonChapter : VersionSyncUnit<FactionRoutineChapterGet_Re>
	{
		/// <summary>
		/// The type of its own reply, FactionRoutineChapterGet_Re, not the progress unit's.
		/// </summary>
		public override int ProtocolType
		{
			get { return 21552; }
		}

		public override string UnitIdentifier
		{
			get { return "FactionRoutineDungeonChapter"; }
		}

		public override Protocol GetSendProtocol()
		{
			return new FactionRoutineChapterGet ();
		}

		public override NetworkTask GetTask()
		{
			return new TaskFactionRoutineDungeonChaptersGet ();
		}

		public override void OnReceiveProtocol (FactionRoutineChapterGet_Re pr)
		{
			var e = new FactionRoutineDungeonChapterEventArgs ();
			e.MostAdvancedChapterId = pr.max_chapter;
			e.StartingChapterId = pr.today_start_chapter;
			e.CurrentChapterId = pr.current_chapter;
			// A difficult value of 0 sets ResetToLastChapter, and any other value clears it. For
			// example, difficult = 2 gives false.
			e.ResetToLastChapter = (0 == pr.difficult);
			OnUpdateChapter (e);
		}

		public event EventHandler<FactionRoutineDungeonChapterEventArgs> UpdateChapter;
		private void OnUpdateChapter(FactionRoutineDungeonChapterEventArgs e)
		{
			if( null != UpdateChapter )
			{
				UpdateChapter( this, e );
			}
		}
	}

	public class VersionSyncFactionRoutineDungeonRewards : VersionSyncUnit<FactionRoutineDungeonRewardGet_Re>
	{
		public override int ProtocolType
		{
			get { return 21556; }
		}

		public override string UnitIdentifier
		{
			get { return "FactionRoutineDungeonRewards"; }
		}

		public override Protocol GetSendProtocol()
		{
			return new FactionRoutineDungeonRewardGet ();
		}

		public override bool ShouldSync (string currentVersion)
		{
			// Rewards are never synced unless IsDecentMemberOfFaction is true. Only then does the
			// base version check decide.
			if( false == Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction )
			{
				return false;
			}
			return base.ShouldSync (currentVersion);
		}

		public override NetworkTask GetTask()
		{
			return new TaskFactionRoutineDungeonRewardsGet ();
		}

		public override void OnReceiveProtocol (FactionRoutineDungeonRewardGet_Re pr)
		{
			var e = new FactionRoutineDungeonRewardsEventArgs ();
			// The reward list is turned into a point-reward status before the event is raised.
			e.RewardStatus = NetDataUtil.ToFactionRoutineDungeonPointRewardStatus (pr.rewards);
			OnUpdateRewards (e);
		}

		public event EventHandler<FactionRoutineDungeonRewardsEventArgs> UpdateRewards;
		private void OnUpdateRewards(FactionRoutineDungeonRewardsEventArgs e)
		{
			if( null != UpdateRewards )
			{
				UpdateRewards( this, e );
			}
		}
	}
}
