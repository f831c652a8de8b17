/*
 * Has no fields of its own: both serialization hooks return false for every name. AppendTo prints
 * only the type and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentMessageGet:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21716;
		
		public TournamentMessageGet()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// With no fields, no name is claimed here.
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentMessageGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append("}}");
			return sb;
		}
	}
}
