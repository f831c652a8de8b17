/*
 * Reply that carries one GBasicRoleInfo structure. It is marshalled and read as a nested whole and
 * printed through AppendEx.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleBasicRoleInfoGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 19431;

	
	public GBasicRoleInfo roleInfo = new GBasicRoleInfo();
	

	public RoleBasicRoleInfoGet_Re() : base(PROTOCOL_TYPE, 4096)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roleInfo")
		{
			__os__.marshal(roleInfo);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roleInfo")
		{
			// unmarshal receives the current roleInfo, and its cast result replaces the field.
			roleInfo = (GBasicRoleInfo)__os__.unmarshal(roleInfo);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleBasicRoleInfoGet_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// The nested info is printed in its own text form after the "roleInfo:" label.
		ProtocolExtension.AppendEx(sb.Append(",roleInfo:"), (MarshalData)roleInfo);
		sb.Append("}}");
		return sb;
	}
}
}
