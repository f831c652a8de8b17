/*
 * Carries one GFacilities value, info, under protocol type 19657, and writes, reads and prints it
 * by field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionFacilitiesGet_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19657;

		public GFacilities info = new GFacilities(); 
		public FactionFacilitiesGet_Re () : base(PROTOCOL_TYPE, 0)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "info")
			{
				__os__.marshal(info);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "info")
			{
				// The current info is passed to unmarshal, and the returned object, cast to
				// GFacilities, replaces it. A result of another type would throw
				// InvalidCastException at the cast.
				info = (GFacilities)__os__.unmarshal(info);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionFacilitiesGet_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",info:").AppendEx(info);
			sb.Append("}}");
			return sb;
		}
	}
}
