/*
 * Holds a packet's owner, cash and status values together with a list of
 * GFactionGamblingPacketHistory entries, and serializes them one named field at a time through an
 * OctetsStream. Each scalar maps to a marshal and unmarshal call that matches its C# type, with
 * opened handled as a bool. The history list is written as a compact count followed by each nested
 * entry. Nothing here ties be_opened_count to the history length, or cashRemained to the entries'
 * cash values; each field is written and read on its own. AppendTo prints all fields in
 * declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionGamblingPacket : MarshalData
{
	public long id=0;
	public long roleId=0;
	public string roleName="";
	public int cashRemained=0;
	public long deadTime=0;
	public int qualityId=0;
	public bool opened=false;
	public int be_opened_count=0;
	public List<GFactionGamblingPacketHistory> packetOpenHistories=new List<GFactionGamblingPacketHistory>();

	public GFactionGamblingPacket()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 137;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("id") == 0)
			{
				__os__.marshal(id);
				return true;
			}
			if(fieldName.CompareTo("roleId") == 0)
			{
				__os__.marshal(roleId);
				return true;
			}
			if(fieldName.CompareTo("roleName") == 0)
			{
				__os__.marshal(roleName);
				return true;
			}
			if(fieldName.CompareTo("cashRemained") == 0)
			{
				__os__.marshal(cashRemained);
				return true;
			}
			if(fieldName.CompareTo("deadTime") == 0)
			{
				__os__.marshal(deadTime);
				return true;
			}
			if(fieldName.CompareTo("qualityId") == 0)
			{
				__os__.marshal(qualityId);
				return true;
			}
			if(fieldName.CompareTo("opened") == 0)
			{
				// opened goes through the bool overload and is read back with unmarshal_bool, so
				// both sides must agree on its type.
				__os__.marshal(opened);
				return true;
			}
			if(fieldName.CompareTo("be_opened_count") == 0)
			{
				__os__.marshal(be_opened_count);
				return true;
			}
			if(fieldName.CompareTo("packetOpenHistories") == 0)
			{
				// A null history list is written as count 0 and read back as an empty list.
				if(packetOpenHistories != null)
				{
					__os__.compact_uint32((uint)packetOpenHistories.Count);
					for(int __i0=0; __i0<packetOpenHistories.Count; ++__i0)
					{
						__os__.marshal(packetOpenHistories[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
		}
		// Unknown or null names return false and leave the stream untouched.
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("id") == 0)
			{
				id = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("roleId") == 0)
			{
				roleId = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("roleName") == 0)
			{
				roleName = __os__.unmarshal_String();
				return true;
			}
			if(fieldName.CompareTo("cashRemained") == 0)
			{
				cashRemained = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("deadTime") == 0)
			{
				deadTime = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("qualityId") == 0)
			{
				qualityId = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("opened") == 0)
			{
				opened = __os__.unmarshal_bool();
				return true;
			}
			if(fieldName.CompareTo("be_opened_count") == 0)
			{
				be_opened_count = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("packetOpenHistories") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				// The old list is replaced by one sized from the count; a count above int.MaxValue
				// turns negative in the cast and throws.
				packetOpenHistories = new List<GFactionGamblingPacketHistory>((int)__size0);
				for(uint __i0=0; __i0<__size0; __i0++)
				{
					// Each history entry is a fresh instance, and the reference unmarshal returns
					// is what gets added.
					GFactionGamblingPacketHistory __v0 = new GFactionGamblingPacketHistory();
					__v0 = (GFactionGamblingPacketHistory)__os__.unmarshal((MarshalData)__v0);
					packetOpenHistories.Add(__v0);
				}
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionGamblingPacket:{");
		sb.Append("id:").Append(id);
		sb.Append(",roleId:").Append(roleId);
		sb.Append(",roleName:").AppendEx(roleName);
		sb.Append(",cashRemained:").Append(cashRemained);
		sb.Append(",deadTime:").Append(deadTime);
		sb.Append(",qualityId:").Append(qualityId);
		// StringBuilder.Append of a bool writes True or False.
		sb.Append(",opened:").Append(opened);
		sb.Append(",be_opened_count:").Append(be_opened_count);
		sb.Append(",packetOpenHistories:");
		if(packetOpenHistories != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<packetOpenHistories.Count; ++__i0)
			{
				if(__i0 != 0) sb.Append(',');
				// Entries are comma separated, and their text comes from AppendEx.
				sb.AppendEx(packetOpenHistories[__i0]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}

}
}
