/*
 * Deletes one friend: the constructor splits the player id into the FriendDelete request's uuids
 * and serverRoleIds lists, and the reply finishes the task with two recombined id lists, one for
 * what the reply reports as deleted and one for what was asked.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	///<summary>
	///删除好友
	///</summary>
	public class TaskFriendDelete : NetworkCommitTask
	{
		private LANRAREL.Realm.FriendDelete p;

		public TaskFriendDelete(PlayerId playerId)
		{
			this.p = new LANRAREL.Realm.FriendDelete();
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerId, this.p.uuids, this.p.serverRoleIds);
		}

		protected override void RemoteTaskBegin()
		{
			this.Send(p);
		}

		void OnFriendDelete_Re(LANRAREL.Realm.FriendDelete_Re/*接收到的协议*/ p)
		{
			var result = new Result();
            // SuccIds comes from the reply's success lists and SentIds from this.p, the request;
            // comparing them shows which requested ids were not deleted.
            result.SuccIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(p.successIds, p.successIdsNew);
            result.SentIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.uuids, this.p.serverRoleIds);
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public List<PlayerId> SuccIds { get; set; } // 成功删除的好友
            public List<PlayerId> SentIds { get; set; } // 记录了请求删除的id
		}
	}
}
