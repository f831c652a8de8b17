using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// The meaning of both parameters depends on operate.
	/// </summary>
	public class DataRoomOperate
	{
		public RoomOperateType operate;
		//参数1 id
		public long parameter1;
		//参数二 id
		public long parameter2;
		//参数3 serverId
		public int serverId;
	}
}
