/*
 * Carries one GFactionGamblingPacket under protocol type 21257, serialized and printed by the
 * field name "packet".
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingPacketSendNotify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21257;

		public GFactionGamblingPacket packet = new GFactionGamblingPacket(); 
		public FactionGamblingPacketSendNotify () : base(PROTOCOL_TYPE, 4096)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "packet")
			{
				__os__.marshal(packet);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "packet")
			{
				// The current packet object is passed to unmarshal, and the returned object, cast
				// to GFactionGamblingPacket, replaces it.
				packet = (GFactionGamblingPacket)__os__.unmarshal(packet);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingPacketSendNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The nested packet is rendered through AppendEx inside the usual type-and-serial
			// wrapper.
			sb.Append(",packet:").AppendEx(packet);
			sb.Append("}}");
			return sb;
		}
	}
}
