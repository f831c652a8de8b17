/*
 * Has no fields: both serialization hooks return false for any name. AppendTo prints only the type
 * and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentSync:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21701;
		
		public TournamentSync()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// With nothing to marshal, no name is claimed.
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentSync:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
