/*
 * Request with no fields of its own: both field methods return false for every name, and AppendTo
 * prints only the protocol type and serial from the base.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class BountyMissionRefresh : Protocol
	{
		public new const int PROTOCOL_TYPE = 10800;

		public BountyMissionRefresh() : base(10800, 128)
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

			sb.Append("{BountyMissionRefresh:{");	
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());

			sb.Append("}}");			
			return sb;
		}		
	}
}
