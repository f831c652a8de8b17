/*
 * Protocol message of type 21010 with no fields: both hooks reject every name, and its counterpart
 * by name, FactionBossRoomRequest_Re (21011), carries a room id.
 */
namespace LANRAREL.Realm
{
	public class FactionBossRoomRequest : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21010;

		public FactionBossRoomRequest() : base(PROTOCOL_TYPE, 1024)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			return false;
		}
		/// <summary>
		/// The output holds only type and serial.
		/// </summary>
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionBossRoomRequest:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}

	}

}
