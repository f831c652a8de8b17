/*
 * Carries a faction id, an int alias and an accept flag under protocol type 19714, and serializes
 * and prints them by field name.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FactionMemberAcceptInvite : LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 19714;

		public long factionid = (long)0; 
		public int alias = 0; 
		/// <summary>
		/// Defaults to false, so a message whose flag is never set marshals as false.
		/// </summary>
		public bool accept = false; 
		public FactionMemberAcceptInvite () : base(PROTOCOL_TYPE, 128)
		{
		}		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			// Each name picks one typed write: long for factionid, int for alias, bool for accept.
			// UnmarshalField uses the matching typed reads.
			if (fieldName == "factionid")
			{
				__os__.marshal(factionid);
				return true;
			}
			if (fieldName == "alias")
			{
				__os__.marshal(alias);
				return true;
			}
			if (fieldName == "accept")
			{
				__os__.marshal(accept);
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
			if(fieldName == "alias")
			{
				alias = __os__.unmarshal_int();
				return true;
			}
			if(fieldName == "accept")
			{
				accept = __os__.unmarshal_bool();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FactionMemberAcceptInvite:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",factionid:").Append(factionid);
			sb.Append(",alias:").Append(alias);
			// With factionid 5, alias 1 and accept true this part prints
			// ,factionid:5,alias:1,accept:True.
			sb.Append(",accept:").Append(accept);
			sb.Append("}}");
			return sb;
		}
	}
}
