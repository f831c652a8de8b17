/*
 * Request with one long field, captain_uuid, which both field methods handle by name. Any other
 * name returns false.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class CaptainReborn : Protocol
	{
		public new const int PROTOCOL_TYPE = 10520;

		public long captain_uuid = 0;
		public CaptainReborn() : base(10520, 512)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "captain_uuid")
			{
				__os__.marshal(captain_uuid);
				return true;
			}

			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "captain_uuid")
			{
				// The read uses unmarshal_long to match the long written by MarshalField.
				captain_uuid = __os__.unmarshal_long();
				return true;
			}

			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{CaptainReborn:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",captain_uuid:").Append(captain_uuid);

			sb.Append("}}");			
			return sb;
		}		
	}
}
