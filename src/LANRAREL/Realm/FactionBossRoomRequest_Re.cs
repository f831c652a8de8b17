/*
 * Protocol message of type 21011 carrying one long, roomId, moved by the long overloads of
 * OctetsStream under the key roomId and printed after type and serial.
 */
namespace LANRAREL.Realm
{
	public class FactionBossRoomRequest_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21011;

		//value
		public long roomId = 0L;

		public FactionBossRoomRequest_Re() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomId")
			{
				__os__.marshal(roomId);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomId")
			{
				// Read as a long to match the long written by MarshalField; FactionBossRoom.roomId
				// uses the same long type.
				roomId = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossRoomRequest_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roomId:").Append(roomId);
			sb.Append("}}");
			return sb;
		}

	}

}
