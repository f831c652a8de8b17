/*
 * Defines reply message 20007, whose only field is an award of type GCostOrBonusResult, written
 * and read as one nested object under the name award and rendered by AppendTo through
 * ProtocolExtension.AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class ChargeFirstAwardGet_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 20007;

		public GCostOrBonusResult award = new GCostOrBonusResult();

		public ChargeFirstAwardGet_Re() : base(20007, 4096) {}
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "award") { __os__.marshal(award); return true; }
			else return false;
		}
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			// The current award instance is handed to unmarshal, and the returned object, cast
			// back to GCostOrBonusResult, replaces the field.
			if (fieldName == "award") { award = (GCostOrBonusResult)(__os__.unmarshal(award)); return true; }
			else return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{ChargeFirstAwardGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			ProtocolExtension.AppendEx(sb.Append(",award:"), award);
			sb.Append("}}");
			return sb;
		}
	}

}
