/*
 * Carries one GRoleFactionData value under protocol type 10017. The value is written, read and
 * printed through the field-name hooks of LANRAREL.IO.Protocol, and each hook handles only the
 * name "roleFactionData".
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionDataGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 10017;

		public GRoleFactionData roleFactionData = new GRoleFactionData(); 
		public FactionDataGet_Re () : base(PROTOCOL_TYPE, 409600)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Only the exact name "roleFactionData" is handled. C# string equality is ordinal and
			// case-sensitive, so any other spelling falls through to false.
			if (fieldName == "roleFactionData")
			{
				__os__.marshal(roleFactionData);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "roleFactionData")
			{
				// The current object is passed to unmarshal, and whatever comes back, cast to
				// GRoleFactionData, replaces the field.
				roleFactionData = (GRoleFactionData)__os__.unmarshal(roleFactionData);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionDataGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",roleFactionData:").AppendEx(roleFactionData);
			sb.Append("}}");
			return sb;
		}
	}
}
