/*
 * Defines protocol type 21251 with no body fields. The hooks accept no names, and the text form
 * holds just the type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionGamblingSync : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21251;

		public FactionGamblingSync () : base(PROTOCOL_TYPE, 1024)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// No field name is recognised, so this always returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionGamblingSync:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
