/*
 * Request that carries a role name, an invite code and the appearance choices for a new role: a
 * career int, a sex byte, and int ids for hair, hair colour, face, skin, clothes and voice.
 * Writing, reading and printing are each keyed by the same field-name strings. The read call
 * follows the C# type: unmarshal_String for the two strings, unmarshal_byte for sex, and
 * unmarshal_int for the rest. The reply is RoleCreate_Re, with protocol number 10004.
 */
namespace LANRAREL.Realm
{
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleCreate : Protocol
{
	public const int PROTOCOL_TYPE = 10003;

	
	public string rolename = "";
	public string invite_code = "";
	public int career = 0; //职业
	/// <summary>
	/// sex is a byte, unlike the bool used by RoleNameObtain.boy. Its write overload and
	/// unmarshal_byte must stay paired.
	/// </summary>
	public byte sex = 0;  //性别
	public int hair_id = 0;     //发型
	public int haircolor_id = 0;    //发色
	public int face_id = 0;     //脸型
	public int skin_id = 0;  //肤色
	public int clothes_id = 0;   //服装
	public int voice_id = 0; //声音

	public RoleCreate() : base(PROTOCOL_TYPE, 512)
	{
	}
	/// <summary>
	/// Each branch writes exactly one value and returns true. A name with no branch returns false
	/// and writes nothing.
	/// </summary>
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "rolename")
		{
			__os__.marshal(rolename);
			return true;
		}
		else if (fieldName == "invite_code")
		{
			__os__.marshal(invite_code);
			return true;
		}
		else if (fieldName == "career")
		{
			__os__.marshal(career);
			return true;
		}
		else if (fieldName == "sex")
		{
			__os__.marshal(sex);
			return true;
		}
		else if (fieldName == "hair_id")
		{
			__os__.marshal(hair_id);
			return true;
		}
		else if (fieldName == "haircolor_id")
		{
			__os__.marshal(haircolor_id);
			return true;
		}
		else if (fieldName == "face_id")
		{
			__os__.marshal(face_id);
			return true;
		}
		else if (fieldName == "skin_id")
		{
			__os__.marshal(skin_id);
			return true;
		}
		else if (fieldName == "clothes_id")
		{
			__os__.marshal(clothes_id);
			return true;
		}
		else if (fieldName == "voice_id")
		{
			__os__.marshal(voice_id);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each read assigns straight to the field, replacing its default. Unread fields keep their
	/// initial values: empty strings or zero.
	/// </summary>
	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "rolename")
		{
			rolename = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "invite_code")
		{
			invite_code = __os__.unmarshal_String();
			return true;
		}
		else if (fieldName == "career")
		{
			career = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "sex")
		{
			sex = __os__.unmarshal_byte();
			return true;
		}
		else if (fieldName == "hair_id")
		{
			hair_id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "haircolor_id")
		{
			haircolor_id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "face_id")
		{
			face_id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "skin_id")
		{
			skin_id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "clothes_id")
		{
			clothes_id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "voice_id")
		{
			voice_id = __os__.unmarshal_int();
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleCreate:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// The two strings are printed through AppendEx. The numeric fields follow as plain
		// appends.
		ProtocolExtension.AppendEx(sb.Append(",rolename:"), rolename);
		ProtocolExtension.AppendEx(sb.Append(",invite_code:"), invite_code);
		sb.Append(",career:").Append(career);
		// The sex byte is printed as a decimal number, for example "sex:1".
		sb.Append(",sex:").Append(sex);
		sb.Append(",hair_id:").Append(hair_id);
		sb.Append(",haircolor_id:").Append(haircolor_id);
		sb.Append(",face_id:").Append(face_id);
		sb.Append(",skin_id:").Append(skin_id);
		sb.Append(",clothes_id:").Append(clothes_id);
		sb.Append(",voice_id:").Append(voice_id);
		sb.Append("}}");
		return sb;
	}
}
}
