/*
 * Request message with one long, version, marshalled and unmarshalled under the name version as a
 * 64-bit value and printed by AppendTo.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionRoutineDungeonGet : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 21553;
		public long version = 0;
		public FactionRoutineDungeonGet() : base(21553, 1280)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(version);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				// unmarshal_long pairs with the long overload that MarshalField selects for
				// version, so write and read use the same width.
				version = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionRoutineDungeonGet:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",version:").Append(version);
			sb.Append("}}");
			return sb;
		}
	}

}
