/*
 * Request with one bool field, boy. It is written with the bool overload and read with
 * unmarshal_bool. The text form prints it the way .NET formats a bool, as "True" or "False".
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleNameObtain : Protocol
{
	public const int PROTOCOL_TYPE = 10013;

	
	public bool boy = false;

	public RoleNameObtain() : base(PROTOCOL_TYPE, 512)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "boy")
		{
			__os__.marshal(boy);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "boy")
		{
			// The read must stay unmarshal_bool to match marshal(bool).
			boy = __os__.unmarshal_bool();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleNameObtain:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",boy:").Append(boy);
		sb.Append("}}");
		return sb;
	}
}
}
