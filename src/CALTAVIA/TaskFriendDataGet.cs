/*
 * Fetches the player's full friend data and records its version. The task sends an empty
 * FriendDataGet request; the handler stores the reply's version and protocol on the
 * VersionSyncTask base, saves that version in VersionSyncMan under the "friend" key, then copies
 * or converts each reply field into Result before finishing.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	///<summary>
	///获取好友数据
	///</summary>
	public class TaskFriendDataGet : VersionSyncTask
	{
		/// <summary>
		/// Fields marked NoToLua carry that attribute; the flower and gift fields below do not.
		/// Their initial values (flowerSendConfId 1, counters 0, an empty giftHistories list) only
		/// matter for a Result not filled by the handler, since OnFriendDataGet_Re overwrites each
		/// of them.
		/// </summary>
		public class Result
		{
			[NoToLua]
			public List<DataFriendApp> applicants;
			[NoToLua]
			public List<DataFriend> friends;
			[NoToLua]
			public int hasGetGiftCount;
			[NoToLua]
			public Dictionary<int, String> commonSentenceMap;
			[NoToLua]
			public List<DataRemotePlayer> recentContacts;
			[NoToLua]
			public List<DataRemotePlayer> blacklist;
			[NoToLua]
			public List<LANRAREL.IO.Protocol> offlineMessages;
			[NoToLua]
			public int helpFarmFriendCount;
			public List<GFlowerHistory> flowerHistories;
			public long lastSendFreeFlowerTime = 0;
			public int flowerSendConfId = 1;
			public int flowerReceivedTotal = 0;
			public int flowerReceivedWeekly = 0;
			public int flowerSentTotal = 0;
			public int flowerSentWeekly = 0;
			public int giftClosenessWeek = 0;
			public int giftClosenessTotal = 0;
			public List<GGiftReceiveHistory> giftHistories = new List<GGiftReceiveHistory>();
		}

		protected override void RemoteTaskBegin()
		{
			this.Send(new LANRAREL.Realm.FriendDataGet());
		}

		void OnFriendDataGet_Re(LANRAREL.Realm.FriendDataGet_Re/*接收到的协议*/ p)
		{
			// Version is stored first because SetLocalVersion below reads this.Version rather than
			// the reply.
			this.Version = p.version; 
			this.ReceiveProtocol=p;
			VersionSyncMan.Instance.SetLocalVersion("friend", this.Version);
			var result = new Result();
			result.friends = NetDataUtil.ToDataFriends(p.friendList);
			result.applicants = NetDataUtil.ToDataFriendApps(p.friendApplicantList);
			// Some fields are renamed on the way: bribeCount becomes hasGetGiftCount here, and
			// wormKillCount becomes helpFarmFriendCount below.
			result.hasGetGiftCount = p.bribeCount;
			result.commonSentenceMap = p.commonSentenceMap;
			result.recentContacts = NetDataUtil.ToDataRemotePlayerList(p.recentContacts);
			result.blacklist = NetDataUtil.ToDataRemotePlayerList(p.blackList);
			result.offlineMessages = p.offlineMessages;
			result.helpFarmFriendCount = p.wormKillCount;
			result.lastSendFreeFlowerTime = p.lastSendFreeFlowerTime;
			result.flowerReceivedTotal = p.flowerReceivedTotal;
			result.flowerReceivedWeekly = p.flowerReceivedWeekly;
			result.flowerSentTotal = p.flowerSentTotal;
			result.flowerSentWeekly = p.flowerSentWeekly;
			result.flowerHistories = p.flowerHistories;
			result.flowerSendConfId = p.flowerSendConfId;
			result.giftClosenessWeek = p.giftClosenessWeek;
			result.giftClosenessTotal = p.giftClosenessTotal;
			result.giftHistories = p.giftHistories;
			this.SetFinishAccept(result);
		}
	}
}
