/*
 * Carries a faction id, a facility number and a level under protocol type 19674, each handled by
 * name in the marshal, unmarshal and print hooks.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionFacilityUpgrade : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19674;

		/// <summary>
		/// factionid is a long, while facility and level are ints. The typed reads in
		/// UnmarshalField must stay paired with these types.
		/// </summary>
		public long factionid = (long)0; 
		public int facility = 0; 
		public int level = 0; 
		public FactionFacilityUpgrade () : base(PROTOCOL_TYPE, 128)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Each field name selects exactly one write. The checks are independent ifs that
			// return early, so their order does not change which field is written.
			if (fieldName == "factionid")
			{
				__os__.marshal(factionid);
				return true;
			}
			if (fieldName == "facility")
			{
				__os__.marshal(facility);
				return true;
			}
			if (fieldName == "level")
			{
				__os__.marshal(level);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if(fieldName == "factionid")
			{
				factionid = __os__.unmarshal_long();
				return true;
			}
			if(fieldName == "facility")
			{
				facility = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "level")
			{
				level = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionFacilityUpgrade:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			// For factionid 7, facility 2 and level 3 this gives
			// {FactionFacilityUpgrade:{type:19674,serial:N,factionid:7,facility:2,level:3}}.
			sb.Append(",factionid:").Append(factionid);
			sb.Append(",facility:").Append(facility);
			sb.Append(",level:").Append(level);
			sb.Append("}}");
			return sb;
		}
	}
}
