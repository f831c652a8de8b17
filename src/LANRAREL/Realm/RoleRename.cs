/*
 * Request that carries one string, role_name. It is written, read and printed by field name, and
 * printed through AppendEx.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleRename : Protocol
{
	public const int PROTOCOL_TYPE = 10026;

	
	public string role_name = "";

	public RoleRename() : base(PROTOCOL_TYPE, 1024)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "role_name")
		{
			__os__.marshal(role_name);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "role_name")
		{
			// The name is read with unmarshal_String to match the string overload used when
			// writing.
			role_name = __os__.unmarshal_String();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleRename:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		ProtocolExtension.AppendEx(sb.Append(",role_name:"), role_name);
		sb.Append("}}");
		return sb;
	}
}
}
