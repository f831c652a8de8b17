/*
 * Request with one int field, element, which MarshalField writes and UnmarshalField reads under
 * that name. Both return false for any other name.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainPlaneSkillLevelUp : Protocol
	{
		public new const int PROTOCOL_TYPE = 10541;

		public int element = 0;
		public CaptainPlaneSkillLevelUp() : base(10541, 512)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "element")
			{
				__os__.marshal(element);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "element")
			{
				// The read uses unmarshal_int to mirror the int written by MarshalField.
				element = __os__.unmarshal_int();
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CaptainPlaneSkillLevelUp:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",element:").Append(element);

			sb.Append("}}");			
			return sb;
		}		
	}
}
