/*
 * Reply that carries a list of role name strings. The list is encoded as a compact unsigned count
 * followed by each string. A null list is sent as count zero, and decoding always builds a new
 * list.
 */
namespace LANRAREL.Realm
{

using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RoleNameObtain_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10014;

	
	public List<string> role_names = new List<string>();

	public RoleNameObtain_Re() : base(PROTOCOL_TYPE, 4096)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "role_names")
		{
			// A null list still writes a zero count, so the reader always finds a count.
			if (role_names != null)
			{
				// Example: ["a","b"] is written as count 2, then the two strings in order.
				__os__.compact_uint32((uint)role_names.Count);
				for (int i = 0; i < role_names.Count; ++i)
					__os__.marshal(role_names[i]);
			}
			else
			{
				__os__.compact_uint32((uint)0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "role_names")
		{
			uint __len__ = __os__.uncompact_uint32();
			// A new list sized from the count replaces the old one. Zero gives an empty list.
			role_names = new List<string>((int)__len__);
			for (uint i = 0; i < __len__; ++i)
			{
				string __v__ = "";
				__v__ = __os__.unmarshal_String();
				role_names.Add(__v__);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RoleNameObtain_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",role_names:");
		if (role_names != null)
		{
			sb.Append('[');
			for (int __i__ = 0; __i__ < role_names.Count; ++__i__)
			{
				if (__i__ != 0)
					sb.Append(',');
				// Each name is printed through AppendEx, with commas between entries.
				ProtocolExtension.AppendEx(sb, role_names[__i__]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
}
}
