/*
 * Reply that carries one GRoleData structure. It is marshalled and read as a nested whole and
 * printed through AppendEx.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleDataRefresh_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10008;

	  
	public GRoleData roledata = new GRoleData();
	

	public RoleDataRefresh_Re() : base(PROTOCOL_TYPE, 1024)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roledata")
		{
			__os__.marshal(roledata);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roledata")
		{
			// The existing roledata is passed to unmarshal, and the cast result replaces the
			// field.
			roledata = (GRoleData)__os__.unmarshal(roledata);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleDataRefresh_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		ProtocolExtension.AppendEx(sb.Append(",roledata:"), (MarshalData)roledata);
		sb.Append("}}");
		return sb;
	}
}
}
