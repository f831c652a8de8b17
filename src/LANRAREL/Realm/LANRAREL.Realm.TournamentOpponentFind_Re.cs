/*
 * Carries a bool flag and a GTournamentOpponent through an OctetsStream by field name. Each known
 * name moves its field with the call for its type and returns true. Other names return false.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TournamentOpponentFind_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21704;
		public bool skipable = false;
		public GTournamentOpponent opponent = new GTournamentOpponent();
		
		public TournamentOpponentFind_Re()
			:base(PROTOCOL_TYPE, 2048)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "skipable")
				{ __os__.marshal(skipable); return true; }
			else if (fieldName == "opponent")
				{ __os__.marshal(opponent); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// skipable uses unmarshal_bool to match the bool write. The opponent object is
			// replaced by whatever the stream returns for it.
			if (fieldName == "skipable")
				{ skipable = __os__.unmarshal_bool(); return true; }
			else if (fieldName == "opponent")
				{ opponent = (GTournamentOpponent)__os__.unmarshal(opponent); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentOpponentFind_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// StringBuilder.Append(bool) writes True or False, so this part reads skipable:True or
			// skipable:False.
			sb.Append(",skipable:").Append(skipable);
			sb.Append(",opponent:").AppendEx(opponent);
			sb.Append("}}");
			return sb;
		}
	}
}
