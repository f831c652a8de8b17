/*
 * Carries one GFactionGamblingPacketHistory record under protocol type 21258. The same record type
 * is also a field of FactionGamblingPacketGet_Re.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingPacketGetNotify : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21258;

		public GFactionGamblingPacketHistory record = new GFactionGamblingPacketHistory(); 
		public FactionGamblingPacketGetNotify () : base(PROTOCOL_TYPE, 4096)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "record")
			{
				__os__.marshal(record);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "record")
			{
				// The existing record is handed to unmarshal, and the returned object, cast back
				// to GFactionGamblingPacketHistory, becomes the field.
				record = (GFactionGamblingPacketHistory)__os__.unmarshal(record);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingPacketGetNotify:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The nested record is rendered by AppendEx between the serial and the closing braces.
			sb.Append(",record:").AppendEx(record);
			sb.Append("}}");
			return sb;
		}
	}
}
