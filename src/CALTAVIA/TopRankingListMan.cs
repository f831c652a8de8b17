/*
 * Fetches and caches leaderboard data. CommitRankingList serves a list from the DataRun ranks
 * cache while it is younger than Config.rankinglist.expire_time_seconds. Otherwise it sends a
 * TaskTopRankingList through NetworkMan, and RecvRankingList stores the reply before notifying the
 * C# and Lua listeners. OnInit must run before any commit, because it sets the network reference
 * and hooks logout to clear the cache. Own-rank queries go through TaskTopTableSelfGet. Client
 * ranking types are translated to server byte codes, and unlisted types fall back to Lua.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class TopRankingListMan : Bean<TopRankingListMan>
	{
		private NetworkMan net;
		/// <summary>
		/// None is the "unset" marker; the getter replaces it on first read.
		/// </summary>
		private RankingType curRankingType = RankingType.None;

		public FFAction<DataRank> onPlayerInfoRet = null;
		public FFAction<List<DataRank>> onTopRankingListRet = null;
		public bool IsGUITopRankingListShowing { get; set; }
		public FFAction OnRankingTypeChanged = null;
		public Action<RankingType, DataRank> OnRequestMyrank = null;
		public Action<int, DataRank> OnRequestMyrankLUA = null;
		public RankingType CurRankingType { 
			get {
				if (curRankingType == RankingType.None) {
					// Defaults to the first sub-item of the first configured ranking list item, so
					// the config must hold at least one item with one sub-item.
					RankingType type = Config.rankinglist.rankingListItems [0].subItems [0];
					CurRankingType = type;
				}
				return curRankingType;
			} 
			set {
				curRankingType = value;
			} 
		}
		/// <summary>
		/// Set only when a server reply is received; a cache hit in CommitRankingList leaves it
		/// unchanged.
		/// </summary>
		public int MyRankInList { get; set; }

		public Action<int, DataRankList> OnRecvRankingListLUA = null;

		public string noValueFieldStr = "-";

		public int ActivityID = 0;

		public enum RankServerType {
			Local,
			World,
		}

		public TopRankingListMan()
		{
		}

		public override void OnInit()
		{
			// CommitRankingList sends through this field, so OnInit has to run first.
			net = Bean<NetworkMan>.Instance;

			// On logout the cached ranks are dropped, so the next role never sees the previous
			// role's lists.
			Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
		}

		public void BroadcastRankingTypeChanged()
		{
			if (OnRankingTypeChanged != null) {
				OnRankingTypeChanged();
			}
		}

		public void RecvRoleLogout()
		{
			Singleton<DataRun>.Instance.ranks.Clear ();
		}

		public int NumOfNewIndicator()
		{
			return 0;
		}

		/// <summary>
		/// Missing data counts as expired. Example: with an expiry of 300, data.time 1000 and Now
		/// 1200, the age of 200 is under 300, so the data is not expired; at Now 1300 the age of
		/// 300 is not under 300, so it is expired.
		/// </summary>
		public bool IsRankDataExpired (RankingType rankingType)
		{
			DataRankList data = Singleton<DataRun>.Instance.ranks.GetRankData(rankingType);
			if (data != null) {
				long time = Bean<TimeMan>.Instance.Now - data.time;
				if (time < Config.rankinglist.expire_time_seconds)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Returns null when the cache answered, with the callbacks already fired synchronously;
		/// otherwise it returns the sent task. Passing forceCommitEvenHasValidCachedRankData as
		/// true skips the cache check.
		/// </summary>
		public NetworkCommitTask CommitRankingList (RankingType rankType, int activityId = 0, int topN = 0, 
		                                            int extraId = 0, bool forceCommitEvenHasValidCachedRankData = false)
		{
			DataRankList data = Singleton<DataRun>.Instance.ranks.GetRankData(rankType);
			if (data != null) {
				long time = Bean<TimeMan>.Instance.Now - data.time;
				if (time < Config.rankinglist.expire_time_seconds && !forceCommitEvenHasValidCachedRankData) {
					if (onPlayerInfoRet != null) {
						// A cache hit fires the same three callbacks as a network reply, but
						// without the side calls to CrystalTransportMan and WorshipMan.
						onPlayerInfoRet(data.my);
					}
					if (onTopRankingListRet != null) {
						onTopRankingListRet(data.rank_list);
					}
					if (OnRecvRankingListLUA!=null) OnRecvRankingListLUA((int)rankType, data);
					return null;
				}
			}

			// The stored version for this type is reset just before it is read back into
			// rankVersion for the request.
			Singleton<DataRun>.Instance.ranks.SetVersion(rankType, 0);
			RankingType globalRankingType;
			RankingType localRankingType;
			// The request has both a global and a local slot. A local type fills the local slot
			// and puts RankingGlobalEnd in the global one; any other type uses the global slot
			// with None as the local.
			if (IsLocalRankingType(rankType)) {
				localRankingType = rankType;
				globalRankingType = RankingType.RankingGlobalEnd;
			} else {
				localRankingType = RankingType.None;
				globalRankingType = rankType;
			}

			int rankVersion = Singleton<DataRun>.Instance.ranks.GetVersion(rankType);
			TaskTopRankingList task = new TaskTopRankingList(Bean<UserMan>.Instance.GetRoleId(), Bean<LocalUserFactionMan>.Instance.FactionId, rankVersion, 
			                                                 globalRankingType, localRankingType, activityId, topN, extraId);
			
			// The handler is attached before SyncCommit, so the reply cannot arrive without
			// RecvRankingList being registered.
			task.OnFinish(RecvRankingList);
			net.SyncCommit(task);
			return task;
		}

		public bool IsLocalRankingType (RankingType type)
		{
			// RankingFactionBossMemberPerformance is the only type routed through the local slot.
			return type == RankingType.RankingFactionBossMemberPerformance;
		}

		public void RequestMyRank (RankingType type, Action<int> callback, int activityId = 0)
		{
			// The callback gets only the numeric rank, and only when the task is accepted and
			// returns a TaskTopTableSelfGet.Result; on failure it is never called.
			TaskTopTableSelfGet task = new TaskTopTableSelfGet(type, 0);
			task.OnFinish((NetworkTask o) => {
				if (task != null && task.IsAccpeted) {
					TaskTopTableSelfGet.Result result = task.GetResult() as TaskTopTableSelfGet.Result;
					if (result != null) {
						callback(result.myRank.rank);
					}
				}
			});
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

        /// <summary>
        /// Unlike the callback overload, this one broadcasts the whole myRank record to both the C#
        /// and the Lua listeners, keyed by ranking type.
        /// </summary>
        public void RequestMyRank(RankingType rankingType, int activityId)
        {
            TaskTopTableSelfGet task = new TaskTopTableSelfGet(rankingType, activityId);
            task.OnFinish((NetworkTask o) => {
                if (task != null && task.IsAccpeted) {
                    TaskTopTableSelfGet.Result result = task.GetResult()
                        as TaskTopTableSelfGet.Result;
                    if (result != null) {
                        if (OnRequestMyrank != null)
                            OnRequestMyrank(rankingType, result.myRank);

                        if (OnRequestMyrankLUA != null)
                            OnRequestMyrankLUA((int)rankingType, result.myRank);
                    }
                }
            });
            Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		/// <summary>
		/// Maps a client ranking type to the byte code the server expects. The six Fortune types
		/// all share code 23, so the server does not tell them apart by this byte. Example:
		/// RankingWorldGemScore gives 55.
		/// </summary>
		public byte ConvertGlobalRankTypeAtServer (RankingType globalType)
		{
			switch (globalType) {
			case RankingType.RankingArena:
				return 0;
			case RankingType.RankingPower:
				return 5;
			case RankingType.RankingLevel:
				return 4;
			case RankingType.RankingTower:
				return 1;
			case RankingType.RankingFaction:
				return 19;
			case RankingType.RankingDungeonStar:
				return 8;
			case RankingType.RankingCaptain:
				return 9;
			case RankingType.RankingCrossServerBattleAsync:
				return 10;
			case RankingType.RankingHeroFightPower:
				return 11;
			case RankingType.RankingCrystalTransport:
				return 12;
			case RankingType.RankingFactionBoss:
				return 13;
			case RankingType.RankingHeroTrial:
				return 14;
			case RankingType.RankingFactionWarPlayerTodayScore:
				return 15;
			case RankingType.RankingFactionWarPlayerAccumulateScore:
				return 16;
			case RankingType.RankingFactionWarFactionAccumulateScore:
				return 17;
			case RankingType.RankingGlobalEnd:
				return 18;
			case RankingType.RankingEndlessChallengeStar:
				return 21;
			case RankingType.RankingTournament:
				return 22;
			case RankingType.RankingFortuneNormalDrawHero:
			case RankingType.RankingFortuneEliteDrawHero:
			case RankingType.RankingFortuneNormalLuckyBoard:
			case RankingType.RankingFortuneEliteLuckyBoard:
			case RankingType.RankingFortuneJoycardNormal:
			case RankingType.RankingFortuneJoycardElite:
				return 23;
			case RankingType.RankingWorldBoss:
				return 24;
			case RankingType.RankingGemScore:
				return 25;
			case RankingType.RankingEquipmentScore:
				return 26;
			case RankingType.RankingFlowerSentTotal:
				return 27;
			case RankingType.RankingFlowerSentWeekly:
				return 28;
			case RankingType.RankingFlowerReceivedTotal:
				return 29;
			case RankingType.RankingFlowerReceivedWeekly:
				return 30;
			case RankingType.RankingCaptainPrestige1:
				return 31;
			case RankingType.RankingCaptainPrestige2:
				return 32;
			case RankingType.RankingCaptainPrestige3:
				return 33;
			case RankingType.RankingCaptainPrestige4:
				return 34;
			case RankingType.RankingTournamentCrossServer:
				return 35;
			case RankingType.RankingEliteTournament:
				return 38;
			case RankingType.RankingTopArena:
				return 39;
			case RankingType.RankingCrossServerBoss:
				return 40;
			case RankingType.RankingStock:
				return 41;
			case RankingType.RankingPotentialScore:
				return 42;
			case RankingType.RankingWorldPower:
				return 43;
			case RankingType.RankingWorldLevel:
				return 44;
			case RankingType.RankingWorldHeroFightPower:
				return 45;
			case RankingType.RankingWorldFactionFightPower:
				return 46;
			case RankingType.RankingWorldCrystalTransport:
				return 47;
			case RankingType.RankingWorldFlowerSentTotal:
				return 48;
			case RankingType.RankingWorldFlowerReceivedTotal:
				return 49;
			case RankingType.RankingWorldCaptainPrestigeTotal:
				return 50;
			case RankingType.RankingWorldCaptainPrestige1:
				return 51;
			case RankingType.RankingWorldCaptainPrestige2:
				return 52;
			case RankingType.RankingWorldCaptainPrestige3:
				return 53;
			case RankingType.RankingWorldCaptainPrestige4:
				return 54;
			case RankingType.RankingWorldGemScore:
				return 55;
			case RankingType.RankingWorldEquipmentScore:
				return 56;
			case RankingType.RankingWroldPotentialScore:
				return 57;
			case RankingType.RankingWorldZoneTopTournament:
				return 58;
			default:
				// Types not listed here are resolved by the Lua function
				// FF.TopRankingListMan.ConvertGlobalRankTypeAtServer, and its numeric result is
				// cast to byte.
				return (byte)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.TopRankingListMan", "ConvertGlobalRankTypeAtServer", new System.Object[] { globalType });
			}
		}

		/// <summary>
		/// Every input, listed or not, yields 0.
		/// </summary>
		public byte ConvertLocalRankTypeAtServer (RankingType localType)
		{
			switch (localType) {
			case RankingType.RankingFactionBossMemberPerformance:
				return 0;
			default:
				break;
			}
			return 0;
		}

		private void RecvRankingList(NetworkTask task)
		{
			TaskTopRankingList listTask = task as TaskTopRankingList;
			if (listTask != null && listTask.IsAccpeted) {
				DataRankList rankList = task.GetResult() as DataRankList;
				// The reply is first merged into the cache, and the cached entry is then read
				// back, so listeners see the stored data rather than the raw reply.
				Singleton<DataRun>.Instance.ranks.UpdateRankList(((TaskTopRankingList)task).RankType, rankList);
				DataRankList datas = Singleton<DataRun>.Instance.ranks.GetRankData(((TaskTopRankingList)task).RankType);
				if (datas != null) {
					MyRankInList = datas.my.rank;
					if (onTopRankingListRet != null)
						onTopRankingListRet(datas.rank_list);
					if (onPlayerInfoRet != null)
						onPlayerInfoRet(datas.my);
					// Crystal transport lists are also pushed to CrystalTransportMan so that it
					// can update its faction rank.
					if (listTask.RankType == RankingType.RankingCrystalTransport) {
						Bean<CrystalTransportMan>.Instance.UpdateFactionRank(datas);
					}
					Bean<WorshipMan>.Instance.RecvTopList(listTask.RankType, datas.rank_list);
					// For short requests (TopN under 10, which includes the default 0) of a type
					// that Config.worshipconst lists as a data source, time is zeroed. Now minus 0
					// then exceeds the expiry, so the next CommitRankingList refetches instead of
					// serving the short list.
					if (10 > listTask.TopN) {
						DataSource[] sources = Config.worshipconst.data_sources;
						for (int i=0; i!=sources.Length; ++i) {
							if (listTask.RankType == sources[i].type) {
								datas.time = 0;
								break;
							}
						}
					}
				}

				// Lua receives the raw reply rather than the merged cache entry, and it is
				// notified even when the cache read returned null.
				if (OnRecvRankingListLUA!=null) OnRecvRankingListLUA((int)listTask.RankType, rankList);
			} else {
				// On a rejected or mistyped task both C# callbacks get null, and the Lua listener
				// is not notified.
				if (onPlayerInfoRet != null)
					onPlayerInfoRet(null);
				if (onTopRankingListRet != null)
					onTopRankingListRet(null);
			}
		}
	}
}
