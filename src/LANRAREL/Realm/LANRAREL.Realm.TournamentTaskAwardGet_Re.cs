/*
 * Carries one GCostOrBonusResult, award, through an OctetsStream by name. AppendTo renders it with
 * AppendEx inside the type and serial wrapper.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TournamentTaskAwardGet_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 21713;
		public GCostOrBonusResult award = new GCostOrBonusResult();
		
		public TournamentTaskAwardGet_Re()
			:base(PROTOCOL_TYPE, 4906)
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
			// The existing award is passed to the stream, and the returned object, cast back,
			// replaces the field.
			if (fieldName == "award")
				{ award = (GCostOrBonusResult)__os__.unmarshal(award); return true; }
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TournamentTaskAwardGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",award:").AppendEx(award);
			sb.Append("}}");
			return sb;
		}
	}
}
