/*
 * Carries one room notification: an operation type, two generic parameters, a player, role info
 * and member ids.
 */
using UnityEngine;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class DataRoomNotify
	{
		//命令类型
		public RoomNotifyType operate;
		//参数1
		public long parameter1;
		//参数2
		public long parameter2;
		public PlayerId playerId1;
		public GRoleInfo roleInfo;
		public List<PlayerId> members;
	}
}
