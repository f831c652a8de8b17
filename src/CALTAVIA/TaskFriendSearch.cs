/*
 * Searches for players by a keyword: the constructor keeps the text, RemoteTaskBegin puts it in a
 * FriendSearch request, and the reply's searchResults become DataRemotePlayer entries in
 * Result.Players.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	///<summary>
	///查找好友
	///</summary>
	public class TaskFriendSearch : NetworkCommitTask
	{
		private string keyWord;

		public TaskFriendSearch(string searchWord)
		{
			this.keyWord = searchWord;
		}

		protected override void RemoteTaskBegin()
		{
			var req = new LANRAREL.Realm.FriendSearch();
			req.keyword = keyWord;
			this.Send(req);
		}

		void OnFriendSearch_Re(LANRAREL.Realm.FriendSearch_Re/*接收到的协议*/ p)
		{			
			var result = new Result();
			result.Players = NetDataUtil.ToDataRemotePlayerList(p.searchResults);
			this.SetFinishAccept(result);
		}

		public class Result
		{
			public List<DataRemotePlayer> Players { get; set; }
		}
	}
}
