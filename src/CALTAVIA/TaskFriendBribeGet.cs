/*
 * Collects gift money from one or more friends. Both public constructors chain to the private one
 * so the FriendBribeGet request and its two id lists exist before NetDataUtil splits the given
 * player ids into current-server and other-server lists. The reply's friends, used count and bonus
 * are returned with the ids that were asked for.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	///<summary>
	///收取礼金
	///</summary>
	public class TaskFriendBribeGet : NetworkCommitTask
	{
		private LANRAREL.Realm.FriendBribeGet p;

		/// <summary>
		/// Shared through this() by both public constructors; without it the request and its lists
		/// would not exist when the split runs.
		/// </summary>
		private TaskFriendBribeGet()
			: base()
		{
			this.p = new LANRAREL.Realm.FriendBribeGet();
		}

		public TaskFriendBribeGet(PlayerId playerId)
			: this()
		{
			NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerId, this.p.bribeFromUuids, this.p.bribeFromUuidsNew);
		}

		public TaskFriendBribeGet(IList<PlayerId> playerIdList)
			: this()
		{
			NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIdList, this.p.bribeFromUuids, this.p.bribeFromUuidsNew);
		}

		protected override void RemoteTaskBegin()
		{
			this.Send(p);
		}

		/// <summary>
		/// The parameter p shadows the field: here p is the reply, while this.p is the request that
		/// was sent.
		/// </summary>
		void OnFriendBribeGet_Re(LANRAREL.Realm.FriendBribeGet_Re/*接收到的协议*/ p)
		{
			var result = new Result();
			result.Friends = NetDataUtil.ToDataFriends(p.successFriends);
			result.HasGetGiftCount = p.usedBribeCount;
			result.Bonus = p.bribeContent;
            // Rebuilt from the request's two lists, so this holds every id asked for, not only
            // those the reply reports as successful.
            result.SentRoleIdList = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.bribeFromUuids, this.p.bribeFromUuidsNew);
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public List<DataFriend> Friends { get; set; }
			public int HasGetGiftCount { get; set; }
			public LANRAREL.Realm.GCostOrBonusResult Bonus { get; set; }
			public List<PlayerId> SentRoleIdList { get; set; }
		}
	}
}
