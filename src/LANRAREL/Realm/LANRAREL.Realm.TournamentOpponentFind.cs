/*
 * Has no fields: both serialization hooks return false for any name. AppendTo prints only the type
 * and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentOpponentFind:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21703;
		
		public TournamentOpponentFind()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Nothing to write, so no field name is handled.
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentOpponentFind:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
