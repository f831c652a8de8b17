/*
 * Defines a protocol message with no fields: MarshalField and UnmarshalField return false for
 * every name, so this class writes and reads nothing itself, and AppendTo shows only type and
 * serial.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FactionApplicantsGet : Protocol
	{
		public new const int PROTOCOL_TYPE = 19658;

		public FactionApplicantsGet()
			: base(19658, 64)
		{
		}

		protected override bool MarshalField(String fieldName, OctetsStream __os__)
		{
			return false;		}

		protected override bool UnmarshalField(String fieldName, OctetsStream __os__)
		{
			return false;		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionApplicantsGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
