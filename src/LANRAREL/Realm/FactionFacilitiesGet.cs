/*
 * Defines protocol type 19656 with no fields of its own. Both field hooks decline every name, and
 * the text form shows only the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionFacilitiesGet : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19656;

		public FactionFacilitiesGet () : base(PROTOCOL_TYPE, 64)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Returns false for any name because this message has no body fields.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionFacilitiesGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
