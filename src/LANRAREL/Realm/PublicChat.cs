/*
 * Carries a public chat message as protocol 10012: the sender's server id, role id and name,
 * vip_level, chat_channel, msg_type, a list of string arguments, the text, a url and an Octets
 * payload. MarshalField and UnmarshalField each handle one of these ten names per call and return
 * false for any other. Scalars use typed int, long, String or Octets calls, while msg_args goes
 * out as a compact count followed by each string.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PublicChat : Protocol
{
	public const int PROTOCOL_TYPE = 10012;
	
	public int src_serverid = 0;
	public long src_roleid = 0;
	public string src_rolename = "";
	public int vip_level = 0;
	public int chat_channel = 0;
	/// <summary>
	/// Nothing in this class ties msg_args to msg_type or msg; they are marshalled as independent
	/// fields.
	/// </summary>
	public int msg_type = 0;
	public List<string> msg_args = new List<string>();
	public string msg = "";
	public string url = "";
	/// <summary>
	/// data is replaced with a new Octets on read rather than filled.
	/// </summary>
	public Octets data = new Octets();
	
	public PublicChat() : base(10012, 4096)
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
		if (fieldName == "vip_level")
		{
			__os__.marshal(vip_level);
			return true;
		}
		if (fieldName == "chat_channel")
		{
			__os__.marshal(chat_channel);
			return true;
		}
		if (fieldName == "msg_type")
		{
			__os__.marshal(msg_type);
			return true;
		}
		if (fieldName == "msg_args")
		{
			// A null msg_args is written as count 0 and therefore reads back as an empty list. For
			// ["a","b"] the stream holds count 2, then the two strings.
			if (msg_args != null)
			{
				__os__.compact_uint32((uint)msg_args.Count);
				for (int i=0; i < msg_args.Count; ++i)
				{
					__os__.marshal(msg_args[i]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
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
		if (fieldName == "vip_level")
		{
			vip_level = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "chat_channel")
		{
			chat_channel = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "msg_type")
		{
			msg_type = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "msg_args")
		{
			uint __len__ = __os__.uncompact_uint32();
			msg_args = new List<string>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				// Each argument is read with unmarshal_String, the same call used for msg and url,
				// and appended in stream order, so argument positions are kept.
				string val = "";
				val = __os__.unmarshal_String();
				msg_args.Add(val);
			}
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

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PublicChat:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",src_serverid:").Append(src_serverid);
		sb.Append(",src_roleid:").Append(src_roleid);
		sb.Append(",src_rolename:").AppendEx(src_rolename);
		sb.Append(",vip_level:").Append(vip_level);
		sb.Append(",chat_channel:").Append(chat_channel);
		sb.Append(",msg_type:").Append(msg_type);
		// Arguments print as a bracketed, comma-joined list via AppendEx; only a local null list
		// prints as null.
		sb.Append(",msg_args:");
		if (msg_args != null)
		{
			sb.Append('[');
			for (int i = 0; i < msg_args.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(msg_args[i]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append(",msg:").AppendEx(msg);
		sb.Append(",url:").AppendEx(url);
		sb.Append(",data:").AppendEx(data);
		sb.Append("}}");
		return sb;
	}
}
}
