/*
 * Carries one int, danId, through an OctetsStream when asked for that name, returning false for
 * any other name. AppendTo prints it after the type and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentDanAwardGet:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21708;
		public int danId = 0;
		
		public TournamentDanAwardGet()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// danId is the only field this message moves. Every other name, including an empty
			// string, returns false.
			if (fieldName == "danId")
				{ __os__.marshal(danId); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "danId")
				{ danId = __os__.unmarshal_int(); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentDanAwardGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",danId:").Append(danId);
			sb.Append("}}");
			return sb;
		}
	}
}
