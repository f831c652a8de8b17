/*
 * Fetches the friend list with an empty FriendListGet request and finishes with the reply's
 * friendList converted to DataFriend objects by NetDataUtil.ToDataFriends.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	///<summary>
	///获取好友列表
	///</summary>
	public class TaskFriendListGet : NetworkCommitTask
	{
		public TaskFriendListGet()
		{
		}

		protected override void RemoteTaskBegin()
		{
			this.Send(new LANRAREL.Realm.FriendListGet());
		}

		void OnFriendListGet_Re(LANRAREL.Realm.FriendListGet_Re/*接收到的协议*/ p)
		{
			var result = new Result();
			result.Friends = NetDataUtil.ToDataFriends(p.friendList);
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public List<DataFriend> Friends { get; set; }
		}
	}
}
