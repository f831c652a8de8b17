/*
 * Carries a private message as protocol 10011: source and destination server id, role id and role
 * name, the text, a url string and an Octets payload. Each call of MarshalField or UnmarshalField
 * handles one of these nine names with the matching typed call (int, long, String or Octets) and
 * returns false for any other. The read for each name mirrors its write, so changing one field's
 * type means changing both methods.
 */
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
public class PrivateChat : Protocol
{
	public const int PROTOCOL_TYPE = 10011;
	
	/// <summary>
	/// The src_ and dst_ fields form two parallel triples with the same types: int server id, long
	/// role id, string role name.
	/// </summary>
	public int src_serverid = 0;
	public long src_roleid = 0;
	public string src_rolename = "";
	public int dst_serverid = 0;
	public long dst_roleid = 0;
	public string dst_rolename = "";
	public string msg = "";
	public string url = "";
	/// <summary>
	/// data starts as an empty Octets, and UnmarshalField replaces it rather than filling it.
	/// </summary>
	public Octets data = new Octets();
	
	public PrivateChat() : base(10011, 4096)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "src_serverid")
		{
			__os__.marshal(src_serverid);
			return true;
		}
		if (fieldName == "src_roleid")
		{
			__os__.marshal(src_roleid);
			return true;
		}
		if (fieldName == "src_rolename")
		{
			__os__.marshal(src_rolename);
			return true;
		}
		if (fieldName == "dst_serverid")
		{
			__os__.marshal(dst_serverid);
			return true;
		}
		if (fieldName == "dst_roleid")
		{
			__os__.marshal(dst_roleid);
			return true;
		}
		if (fieldName == "dst_rolename")
		{
			__os__.marshal(dst_rolename);
			return true;
		}
		if (fieldName == "msg")
		{
			__os__.marshal(msg);
			return true;
		}
		if (fieldName == "url")
		{
			__os__.marshal(url);
			return true;
		}
		if (fieldName == "data")
		{
			__os__.marshal(data);
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "src_serverid")
		{
			src_serverid = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "src_roleid")
		{
			src_roleid = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "src_rolename")
		{
			src_rolename = __os__.unmarshal_String();
			return true;
		}
		if (fieldName == "dst_serverid")
		{
			dst_serverid = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "dst_roleid")
		{
			dst_roleid = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "dst_rolename")
		{
			dst_rolename = __os__.unmarshal_String();
			return true;
		}
		if (fieldName == "msg")
		{
			msg = __os__.unmarshal_String();
			return true;
		}
		if (fieldName == "url")
		{
			url = __os__.unmarshal_String();
			return true;
		}
		if (fieldName == "data")
		{
			data = __os__.unmarshal_Octets();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Numbers go through plain Append while strings and data go through AppendEx, so the text form
	/// of those fields depends on that extension.
	/// </summary>
	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PrivateChat:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",src_serverid:").Append(src_serverid);
		sb.Append(",src_roleid:").Append(src_roleid);
		sb.Append(",src_rolename:").AppendEx(src_rolename);
		sb.Append(",dst_serverid:").Append(dst_serverid);
		sb.Append(",dst_roleid:").Append(dst_roleid);
		sb.Append(",dst_rolename:").AppendEx(dst_rolename);
		sb.Append(",msg:").AppendEx(msg);
		sb.Append(",url:").AppendEx(url);
		sb.Append(",data:").AppendEx(data);
		sb.Append("}}");
		return sb;
	}
}
}
