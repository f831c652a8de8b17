/*
 * Message with twelve fields: string ids and credentials, a byte force flag, and int channel and
 * sdkType values. Reading and writing are both keyed by field name, and the stream call follows
 * the field's C# type: marshal overloads for writing, unmarshal_String, unmarshal_byte or
 * unmarshal_int for reading. Strings default to empty and are printed through AppendEx, while
 * numbers are appended directly. Its protocol number, 12, lies outside the 10000s range used by
 * the other messages here.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class Response : Protocol
{
	public const int PROTOCOL_TYPE = 12;

	
	public string uuid = "";
	public string response = "";
	/// <summary>
	/// force is a byte, so it is read with unmarshal_byte. If its type changes, the read call must
	/// change to match, for example unmarshal_int for an int.
	/// </summary>
	public byte force = 0;
	public string username = "";
	public string os = ""; // 操作系统
	public int channel = 0; // 渠道标志
	public string uid = "";
	public string token = "";
	public int sdkType = 0; // SDK类型
	public string extra_0 = "";
	public string extra_1 = "";
	public string extra_2 = "";

	public Response() : base(PROTOCOL_TYPE, 1024)
	{
	}
	/// <summary>
	/// Adding a field means adding a branch with the same name string here, in UnmarshalField and
	/// in AppendTo. A name missing from either side is not sent or not read.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "uuid")
		{
			__os__.marshal(uuid);
			return true;
		}
		else if (fieldName == "response")
		{
			__os__.marshal(response);
			return true;
		}
		else if (fieldName == "force")
		{
			__os__.marshal(force);
			return true;
		}
		else if (fieldName == "username")
		{
			__os__.marshal(username);
			return true;
		}
		else if (fieldName == "os")
		{
			__os__.marshal(os);
			return true;
		}
		else if (fieldName == "channel")
		{
			__os__.marshal(channel);
			return true;
		}
		else if (fieldName == "uid")
		{
			__os__.marshal(uid);
			return true;
		}
		else if (fieldName == "token")
		{
			__os__.marshal(token);
			return true;
		}
		else if (fieldName == "sdkType")
		{
			__os__.marshal(sdkType);
			return true;
		}
		else if (fieldName == "extra_0")
		{
			__os__.marshal(extra_0);
			return true;
		}
		else if (fieldName == "extra_1")
		{
			__os__.marshal(extra_1);
			return true;
		}
		else if (fieldName == "extra_2")
		{
			__os__.marshal(extra_2);
			return true;
		}
		// A name with no matching branch is reported as not handled and leaves the stream
		// unchanged.
		return false;
	}

	/// <summary>
	/// Read branches mirror the write branches one for one. channel and sdkType are ints, force is
	/// a byte, and the rest are strings.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "uuid")
		{
			uuid = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "response")
		{
			response = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "force")
		{
			force = __os__.unmarshal_byte();
			return true;
		}
		else if (fieldName == "username")
		{
			username = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "os")
		{
			os = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "channel")
		{
			channel = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "uid")
		{
			uid = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "token")
		{
			token = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "sdkType")
		{
			sdkType = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "extra_0")
		{
			extra_0 = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "extra_1")
		{
			extra_1 = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "extra_2")
		{
			extra_2 = __os__.unmarshal_String();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{Response:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// String fields are printed through AppendEx. Numeric fields below use
		// StringBuilder.Append directly.
		ProtocolExtension.AppendEx(sb.Append(",uuid:"), uuid);
		ProtocolExtension.AppendEx(sb.Append(",response:"), response);
		// The byte is printed as a decimal number, so force 1 appears as "force:1".
		sb.Append(",force:").Append(force);
		ProtocolExtension.AppendEx(sb.Append(",username:"), username);
		ProtocolExtension.AppendEx(sb.Append(",os:"), os);
		sb.Append(",channel:").Append(channel);
		ProtocolExtension.AppendEx(sb.Append(",uid:"), uid);
		ProtocolExtension.AppendEx(sb.Append(",token:"), token);
		sb.Append(",sdkType:").Append(sdkType);
		ProtocolExtension.AppendEx(sb.Append(",extra_0:"), extra_0);
		ProtocolExtension.AppendEx(sb.Append(",extra_1:"), extra_1);
		ProtocolExtension.AppendEx(sb.Append(",extra_2:"), extra_2);
		sb.Append("}}");
		return sb;
	}
}
}
