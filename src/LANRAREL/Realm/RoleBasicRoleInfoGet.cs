/*
 * Request that names a role in two forms: a long roleId and a structured GServerRoleId, roleIdNew.
 * Both are always marshalled, read and printed. This class does not choose between them.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleBasicRoleInfoGet : Protocol
{
	public const int PROTOCOL_TYPE = 19430;

	
	public long roleId = 0;
	public GServerRoleId roleIdNew = new GServerRoleId();

	public RoleBasicRoleInfoGet() : base(PROTOCOL_TYPE, 1024)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roleId")
		{
			// roleId uses the long overload, so the reader must use unmarshal_long.
			__os__.marshal(roleId);
			return true;
		}
		else if (fieldName == "roleIdNew")
		{
			__os__.marshal(roleIdNew);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roleId")
		{
			roleId = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "roleIdNew")
		{
			// The nested id is read into the existing instance's slot, and unmarshal's result is
			// cast back to GServerRoleId.
			roleIdNew = (GServerRoleId)__os__.unmarshal(roleIdNew);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleBasicRoleInfoGet:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleId:").Append(roleId);
		// The nested id is printed through AppendEx, while the long id is appended as a plain
		// number.
		ProtocolExtension.AppendEx(sb.Append(",roleIdNew:"), (MarshalData)roleIdNew);
		sb.Append("}}");
		return sb;
	}
}
}
