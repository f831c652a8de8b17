/*
 * Reply to RoleCreate that carries an int retcode and a long roleid. Both are written, read and
 * printed as plain numbers.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleCreate_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10004;

	public int retcode = 0; 
	public long roleid = 0;
	

	public RoleCreate_Re() : base(PROTOCOL_TYPE, 4096)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "retcode")
		{
			__os__.marshal(retcode);
			return true;
		}
		else if (fieldName == "roleid")
		{
			// roleid is written with the long overload. The read side pairs it with
			// unmarshal_long.
			__os__.marshal(roleid);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "retcode")
		{
			// retcode is read with unmarshal_int to match marshal(int).
			retcode = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "roleid")
		{
			roleid = __os__.unmarshal_long();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleCreate_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",retcode:").Append(retcode);
		sb.Append(",roleid:").Append(roleid);
		sb.Append("}}");
		return sb;
	}
}
}
