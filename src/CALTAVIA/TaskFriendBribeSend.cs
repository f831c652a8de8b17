/*
 * Sends gift money to a list of friends: the constructor builds a FriendBribeSend request and
 * splits the player ids into its current-server and other-server lists, and the reply finishes the
 * task with the updated friends plus the ids that were sent.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	///<summary>
	///赠送礼金
	///</summary>
	public class TaskFriendBribeSend : NetworkCommitTask
	{
		private LANRAREL.Realm.FriendBribeSend p;

		public TaskFriendBribeSend(IList<PlayerId> playerIdList)
		{
			this.p = new LANRAREL.Realm.FriendBribeSend();
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIdList, this.p.sendOutUuids, this.p.sendOutUuidsNew);
		}

		protected override void RemoteTaskBegin()
		{
			this.Send(p);
		}

		void OnFriendBribeSend_Re(LANRAREL.Realm.FriendBribeSend_Re/*接收到的协议*/ p)
		{
			var result = new Result();
			result.Friends = NetDataUtil.ToDataFriends(p.successFriends);
            // this.p is the request (the parameter p is the reply), so SentIdList holds every id
            // put into the request.
            result.SentIdList = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.sendOutUuids, this.p.sendOutUuidsNew);
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public List<DataFriend> Friends { get; set; }
			public List<PlayerId> SentIdList { get; set; }// 记录了成功操作好友的Id
		}
	}
}
