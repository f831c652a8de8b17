/*
 * Response with an int level and a GCostOrBonusResult result, each converted to and from an
 * OctetsStream under its field name. AppendTo prints level directly and renders result through
 * ProtocolExtension.AppendEx.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainPlaneSkillLevelUp_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 10542;

		public int level = 0;
		public GCostOrBonusResult result = new GCostOrBonusResult();
		public CaptainPlaneSkillLevelUp_Re() : base(10542, 20480)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}

			if (fieldName == "result")
			{
				__os__.marshal(result);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}

			if (fieldName == "result")
			{
				// The existing result object is given to unmarshal, and the returned object, cast
				// to GCostOrBonusResult, becomes the new field value.
				result = (GCostOrBonusResult)__os__.unmarshal(result);
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CaptainPlaneSkillLevelUp_Re:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",level:").Append(level);
			
			sb.Append(",result:");
			LANRAREL.IO.ProtocolExtension.AppendEx(sb, result);


			sb.Append("}}");			
			return sb;
		}		
	}
}
