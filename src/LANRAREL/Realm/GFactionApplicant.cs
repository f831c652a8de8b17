/*
 * Holds an applicant's role id, a nested GSimpleRoleInfo, a last apply time and an online flag,
 * and moves each field by name to and from an OctetsStream. AppendTo prints the same four fields
 * as text, with the nested info handed to ProtocolExtension.AppendEx.
 */
namespace LANRAREL.Realm
{
	using System;
	using System.Text;
	using LANRAREL.Common;
public class GFactionApplicant : LANRAREL.Common.MarshalData {
	public long roleid = 0L;
	public LANRAREL.Realm.GSimpleRoleInfo info = new LANRAREL.Realm.GSimpleRoleInfo();
	public long last_apply_time = 0L;
	public bool online = false;

	public GFactionApplicant() {
	}

	public override int GetDataType() {
		return 90;
	}

	protected override bool MarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "roleid") {
			__os__.marshal(roleid);
			return true;
		}
		else if(fieldName == "info") {
			__os__.marshal(info);
			return true;
		}
		else if(fieldName == "last_apply_time") {
			__os__.marshal(last_apply_time);
			return true;
		}
		else if(fieldName == "online") {
			__os__.marshal(online);
			return true;
		} else return false;
	}

	protected override bool UnmarshalField(String fieldName, OctetsStream __os__) {
		if(fieldName == "roleid") {
			roleid = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "info") {
			// The current info object is passed in, and the returned one, cast back to
			// GSimpleRoleInfo, replaces it.
			info = (GSimpleRoleInfo)__os__.unmarshal(info);
			return true;
		}
		else if(fieldName == "last_apply_time") {
			last_apply_time = __os__.unmarshal_long();
			return true;
		}
		else if(fieldName == "online") {
			online = __os__.unmarshal_bool();
			return true;
		} else return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb) {
		sb.Append("{GFactionApplicant:{");
		sb.Append("roleid:").Append(roleid);
		sb.Append(",info:");
		LANRAREL.IO.ProtocolExtension.AppendEx(sb, info);
		sb.Append(",last_apply_time:").Append(last_apply_time);
		// StringBuilder.Append(bool) prints True or False, so this shows online:True or
		// online:False.
		sb.Append(",online:").Append(online);
		sb.Append("}}");
		return sb;
	}

}
}
