/*
 * Sends a room operation by flattening the DataRoomOperate into an operation byte, two long
 * parameters and a target server id. The result rebuilds a DataRoomOperate from the reply's
 * operation and parameters. Its server id comes from this request, not from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskDuplicateRoomOperate : NetworkCommitTask
	{
		public class Result
		{
			public DataRoomOperate operate;
		}

		public readonly byte operate = 0;
		public readonly long parameter1 = 0;
		public readonly long parameter2 = 0;
		public readonly int serverId = 0;

		public TaskDuplicateRoomOperate(DataRoomOperate inOperate)
		{
			// Only operation codes that fit in a byte reach the server unchanged.
			this.operate = (byte)inOperate.operate;
			this.parameter1 = inOperate.parameter1;
			this.parameter2 = inOperate.parameter2;
			this.serverId = inOperate.serverId;
		}
		protected override void RemoteTaskBegin()
		{
			var setup = new RoomOperate()
			{
				operate = this.operate,
				parameter1 = this.parameter1,
				parameter2 = this.parameter2,
				targetServerId = this.serverId
			};

			Send(setup, true, false);
		}

		private void OnRoomOperate_Re(RoomOperate_Re p)
		{
			var result = new Result()
			{
				operate = NetDataUtil.ToRoomOperate(p.operate, p.parameter1, p.parameter2, serverId),
			};
			SetFinishAccept(result);
		}
	}
}
