/*
 * Defines message type 11500 with a single 64-bit uuid field; both hooks are keyed by field name,
 * map the name uuid to a long write or read, and decline every other name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChangeCardPutOn : Protocol
	{
		public const int PROTOCOL_TYPE = 11500;

		public long uuid = 0;

		public ChangeCardPutOn() : base(11500, 2048) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Returning true marks the name as handled here; any other name falls through to false
			// with nothing written.
			if (fieldName == "uuid") { __os__.marshal(uuid); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "uuid") { uuid = __os__.unmarshal_long(); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChangeCardPutOn:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",uuid:").Append(uuid);
			sb.Append("}}");
			return sb;
		}
	}
}
