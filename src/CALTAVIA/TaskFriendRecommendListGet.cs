/*
 * Fetches recommended friends: the flag from the constructor is forwarded as isLoginRequest, and
 * the reply's recommendTime plus its recommendList, converted by NetDataUtil.ToFriendRecommends,
 * make up Result.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <exclude />
	///<summary>
	///获取推荐好友列表
	///</summary>
	public class TaskFriendRecommendListGet : NetworkCommitTask
	{
		/// <summary>
		/// Read by RemoteTaskBegin when the request is built, so the value set before the task
		/// begins is the one sent.
		/// </summary>
		public bool IsLoginRequest;

		public TaskFriendRecommendListGet(bool islogin)
		{
			IsLoginRequest = islogin;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.FriendRecommendListGet();
			req.isLoginRequest = IsLoginRequest;
			this.Send(req);
		}

		void OnFriendRecommendListGet_Re(LANRAREL.Realm.FriendRecommendListGet_Re/*接收到的协议*/ p)
		{
			var result = new Result();
			result.recommendTime = p.recommendTime;
			result.Recommends = NetDataUtil.ToFriendRecommends(p.recommendList);
			this.SetFinishAccept(result);
		}

		public class Result
		{
            public long recommendTime;
			public List<DataRemotePlayer> Recommends { get; set; }
		}
	}
}
