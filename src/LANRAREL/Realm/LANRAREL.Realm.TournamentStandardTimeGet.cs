/*
 * Has no fields: both serialization hooks return false for any name. AppendTo prints only the type
 * and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentStandardTimeGet:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21725;
		
		public TournamentStandardTimeGet()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// No field names exist here, so every name falls through to false.
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentStandardTimeGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
