/*
 * Request with no fields of its own: MarshalField and UnmarshalField return false for every field
 * name, and AppendTo prints only the protocol type and serial from the base.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BountyMissionGet : Protocol
	{
		public new const int PROTOCOL_TYPE = 10808;

		public BountyMissionGet() : base(10808, 128)
		{
			
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			return false;
		}

		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{

			sb.Append("{BountyMissionGet:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());

			sb.Append("}}");			
			return sb;
		}		
	}
}
