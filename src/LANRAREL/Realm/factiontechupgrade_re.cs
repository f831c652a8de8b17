/*
 * Reply message with two nested objects, info of type GRoleFactionTech and cost of type
 * GCostOrBonusResult, each marshalled as a whole under its field name. UnmarshalField passes the
 * existing instance to unmarshal and stores the cast result back. AppendTo prints both through
 * ProtocolExtension.AppendEx, info first.
 */
using System.Text;
namespace LANRAREL.Realm
{
	public class FactionTechUpgrade_Re : LANRAREL.IO.Protocol
	{
		public new const int PROTOCOL_TYPE = 19751;
		public GRoleFactionTech info = new GRoleFactionTech();
		public GCostOrBonusResult cost = new GCostOrBonusResult();
		public FactionTechUpgrade_Re() : base(19751, 2048)
		{
		}
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				__os__.marshal(info);
				return true;
			}
			else if (fieldName == "cost")
			{
				__os__.marshal(cost);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				// The cast expects unmarshal to return a GRoleFactionTech. Any other object type
				// here raises InvalidCastException.
				info = (GRoleFactionTech)__os__.unmarshal(info);
				return true;
			}
			else if (fieldName == "cost")
			{
				cost = (GCostOrBonusResult)__os__.unmarshal(cost);
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionTechUpgrade_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",info:"), info);
			// cost is labelled and appended after info, so the output reads ,info:...,cost:...}}.
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",cost:"), cost);
			sb.Append("}}");
			return sb;
		}
	}

}
