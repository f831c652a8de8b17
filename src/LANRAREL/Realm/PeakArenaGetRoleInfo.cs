/*
 * Declares a message with type 22178 that carries an int serverId and a long target. Its field
 * handlers write or read each field by name and return false for any other name, and AppendTo
 * prints both fields after the type and serial.
 */
using System.Text;

using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class PeakArenaGetRoleInfo : LANRAREL.IO.Protocol
	{
		public  const int PROTOCOL_TYPE = 22178;

		public int serverId = 0;
		public long target = 0;

		public PeakArenaGetRoleInfo() : base(PROTOCOL_TYPE, 1024) { }
	
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				__os__.marshal(serverId);
				return true;
			}
			else if (fieldName == "target") {
				__os__.marshal(target);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				serverId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "target") {
				// Read with unmarshal_long, which matches the long overload that MarshalField uses
				// for target.
				target = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{PeakArenaGetRoleInfo:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",serverId:").Append(serverId);
			sb.Append(",target:").Append(target);
			sb.Append("}}");
			return sb;
		}
	}

}
