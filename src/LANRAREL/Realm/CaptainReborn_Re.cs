/*
 * Response holding a single GCostOrBonusResult, costOrBonusResult, written and read as one nested
 * record under its field name. AppendTo renders it after the type and serial.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainReborn_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10521;

		public GCostOrBonusResult costOrBonusResult = new GCostOrBonusResult();
		public CaptainReborn_Re() : base(10521, 20480)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "costOrBonusResult")
			{
				__os__.marshal(costOrBonusResult);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "costOrBonusResult")
			{
				// The current instance is passed to unmarshal, and the returned value, cast back
				// to GCostOrBonusResult, replaces the field.
				costOrBonusResult = (GCostOrBonusResult)__os__.unmarshal(costOrBonusResult);
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CaptainReborn_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			
			sb.Append(",costOrBonusResult:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, costOrBonusResult);


			sb.Append("}}");			
			return sb;
		}		
	}
}
