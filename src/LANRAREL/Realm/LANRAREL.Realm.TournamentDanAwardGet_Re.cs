/*
 * Carries one GCostOrBonusResult, award, through an OctetsStream by name. AppendTo renders it with
 * AppendEx inside the type and serial wrapper.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TournamentDanAwardGet_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21709;
		public GCostOrBonusResult award = new GCostOrBonusResult();
		
		public TournamentDanAwardGet_Re()
			:base(PROTOCOL_TYPE, 4096)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "award")
				{ __os__.marshal(award); return true; }
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// The current award object is handed to the stream, and the returned object, cast
			// back, replaces the field.
			if (fieldName == "award")
				{ award = (GCostOrBonusResult)__os__.unmarshal(award); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentDanAwardGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",award:").AppendEx(award);
			sb.Append("}}");
			return sb;
		}
	}
}
