/*
 * Carries one int, taskId, through an OctetsStream when asked for that name, returning false for
 * any other name. AppendTo prints it after the type and serial.
 */
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class TournamentTaskAwardGet:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21712;
		public int taskId = 0;
		
		public TournamentTaskAwardGet()
			:base(PROTOCOL_TYPE, 1024)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// taskId is the only field this message moves.
			if (fieldName == "taskId")
				{ __os__.marshal(taskId); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "taskId")
				{ taskId = __os__.unmarshal_int(); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentTaskAwardGet:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",taskId:").Append(taskId);
			sb.Append("}}");
			return sb;
		}
	}
}
