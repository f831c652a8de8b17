/*
 * Request that carries a long roleid and an int delay. Both are written, read and printed as plain
 * numbers.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleDelete : Protocol
{
	public const int PROTOCOL_TYPE = 10005;

	
	public long roleid = 0;
	public int delay = 0;

	public RoleDelete() : base(PROTOCOL_TYPE, 128)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roleid")
		{
			// roleid uses the long overload and is read back with unmarshal_long.
			__os__.marshal(roleid);
			return true;
		}
		else if (fieldName == "delay")
		{
			__os__.marshal(delay);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "roleid")
		{
			roleid = __os__.unmarshal_long();
			return true;
		}
		else if (fieldName == "delay")
		{
			// delay is an int on both sides.
			delay = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleDelete:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",roleid:").Append(roleid);
		sb.Append(",delay:").Append(delay);
		sb.Append("}}");
		return sb;
	}
}
}
