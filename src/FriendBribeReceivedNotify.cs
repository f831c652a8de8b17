/*
 * Converts a notice carrying a version string and one GFriend to and from an OctetsStream, and
 * prints it. Fields are handled by name, and unknown names return false.
 */
using System.Collections.Generic;using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendBribeReceivedNotify: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19422;
	public string version = "";
	public GFriend fromFriend = new GFriend();
	public FriendBribeReceivedNotify() : base(PROTOCOL_TYPE, 1024) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "version") {
			__os__.marshal(version);
			return true;
		} else if (fieldName == "fromFriend") {
			__os__.marshal(fromFriend);
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "version") {
			// The version is replaced by the string read from the stream.
			version = __os__.unmarshal_String();
			return true;
		} else if (fieldName == "fromFriend") {
			// The existing fromFriend is passed to unmarshal, and the returned object is stored.
			fromFriend = (GFriend)__os__.unmarshal(fromFriend);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendBribeReceivedNotify:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",version:").AppendEx(version);
		sb.Append(",fromFriend:").AppendEx(fromFriend);
		sb.Append("}}");
		return sb;
	}
}}
