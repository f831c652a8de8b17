/*
 * Reply that carries an int retcode and a GRoleData structure. The structure is marshalled and
 * read as a nested whole.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleDelete_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10006;

	public int retcode = 0;
	/// <summary>
	/// Created at construction, so marshalling it never meets null unless the field is reassigned.
	/// </summary>
	public GRoleData roledata = new GRoleData();

	public RoleDelete_Re() : base(PROTOCOL_TYPE, 128)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "retcode")
		{
			__os__.marshal(retcode);
			return true;
		}
		else if (fieldName == "roledata")
		{
			__os__.marshal(roledata);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "retcode")
		{
			retcode = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "roledata")
		{
			// The cast result of unmarshal replaces the current roledata.
			roledata = (GRoleData)__os__.unmarshal(roledata);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleDelete_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",retcode:").Append(retcode);
		// The nested role data is printed through AppendEx after the retcode.
		ProtocolExtension.AppendEx(sb.Append(",roledata:"), (MarshalData)roledata);
		sb.Append("}}");
		return sb;
	}
}
}
