/*
 * Protocol message of type 19664 carrying a faction name string and an int badge, each moved by
 * string key. It passes 2048 as the base constructor's second argument, larger than the 1024 used
 * by the faction boss messages.
 */
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionCreate : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19664;

		//value
		public string name = "";
		public int badge = 0;

		public FactionCreate() : base(PROTOCOL_TYPE, 2048)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "name")
			{
				__os__.marshal(name);
				return true;
			}
			if (fieldName == "badge")
			{
				__os__.marshal(badge);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "name")
			{
				// Read with unmarshal_String to mirror marshal(string); the default empty string
				// is replaced by whatever was sent.
				name = __os__.unmarshal_String();
				return true;
			}
			if (fieldName == "badge")
			{
				badge = __os__.unmarshal_int();
				return true;
			}
			return false;
		}
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{FactionCreate:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// The name goes through AppendEx rather than Append, the same helper used here for
			// nested objects and byte buffers.
			sb.Append(",name:").AppendEx(name);
			sb.Append(",badge:").Append(badge);
			sb.Append("}}");
			return sb;
		}

	}

}
