/*
 * Converts a notice carrying a role id, a closeness value and a version string to and from an
 * OctetsStream, and prints it. Each field is handled by name, and unknown names return false.
 */
using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendClosenessNotify: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 23009;
	public long roleId = 0;
	public int closeness = 0;
	public string version = "";
	public FriendClosenessNotify() : base(PROTOCOL_TYPE, 1024) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "roleId") {
			// The roleId is written as a long and the closeness as an int.
			__os__.marshal(roleId);
			return true;
		} else if (fieldName == "closeness") {
			__os__.marshal(closeness);
			return true;
		} else if (fieldName == "version") {
			__os__.marshal(version);
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "roleId") {
			// Each read uses the same width its field was written with, a long for roleId and an
			// int for closeness. A mismatch would shift every later field.
			roleId = __os__.unmarshal_long();
			return true;
		} else if (fieldName == "closeness") {
			closeness = __os__.unmarshal_int();
			return true;
		} else if (fieldName == "version") {
			version = __os__.unmarshal_String();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendClosenessNotify:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleId:").Append(roleId);
		sb.Append(",closeness:").Append(closeness);
		// The numbers are appended directly, while the version string goes through AppendEx.
		sb.Append(",version:").AppendEx(version);
		sb.Append("}}");
		return sb;
	}
}}
