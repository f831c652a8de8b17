/*
 * Carries a long fund and a GFacilities value under protocol type 19675, marshalling,
 * unmarshalling and printing them by field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionFacilityUpgrade_Re : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19675;

		public long fund = (long)0; 
		/// <summary>
		/// Uses the same GFacilities type as FactionFacilitiesGet_Re, so both messages carry the
		/// same nested structure.
		/// </summary>
		public GFacilities info = new GFacilities(); 
		public FactionFacilityUpgrade_Re () : base(PROTOCOL_TYPE, 0)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "fund")
			{
				__os__.marshal(fund);
				return true;
			}
			if (fieldName == "info")
			{
				__os__.marshal(info);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "fund")
			{
				// fund is read as a long, matching its long write in MarshalField.
				fund = __os__.unmarshal_long();
				return true;
			}
			if(fieldName == "info")
			{
				info = (GFacilities)__os__.unmarshal(info);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionFacilityUpgrade_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",fund:").Append(fund);
			sb.Append(",info:").AppendEx(info);
			sb.Append("}}");
			return sb;
		}
	}
}
