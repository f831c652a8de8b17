/*
 * Stores one event entry: a timestamp, an integer type, the acting role's id and name, and open
 * lists of longs and strings. The layout matches GFactionCrystalTransportEvent with roleid and
 * rolename added. MarshalField and UnmarshalField handle one named field per call against an
 * OctetsStream, and return false for unrecognized names. Lists travel as a compact count followed
 * by the elements, so a null list is written as count 0 and read back as empty. AppendTo prints
 * every field in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionEvent : MarshalData
{
	public long time=0;
	public int event_type=0;
	public long roleid=0;
	public string rolename="";
	public List<long> longs=new List<long>();
	public List<string> strings=new List<string>();

	public GFactionEvent()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		return 89;
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("time") == 0)
			{
				__os__.marshal(time);
				return true;
			}
			if(fieldName.CompareTo("event_type") == 0)
			{
				__os__.marshal(event_type);
				return true;
			}
			if(fieldName.CompareTo("roleid") == 0)
			{
				__os__.marshal(roleid);
				return true;
			}
			if(fieldName.CompareTo("rolename") == 0)
			{
				__os__.marshal(rolename);
				return true;
			}
			if(fieldName.CompareTo("longs") == 0)
			{
				// A null longs list is written as count 0, which the reader turns into an empty
				// list.
				if(longs != null)
				{
					__os__.compact_uint32((uint)longs.Count);
					for(int __i0=0; __i0<longs.Count; ++__i0)
					{
						__os__.marshal(longs[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
			if(fieldName.CompareTo("strings") == 0)
			{
				if(strings != null)
				{
					__os__.compact_uint32((uint)strings.Count);
					for(int __i0=0; __i0<strings.Count; ++__i0)
					{
						__os__.marshal(strings[__i0]);
					}
				} else {
					__os__.compact_uint32(0);
				}
				return true;
			}
		}
		// False tells the caller that the name matched none of the six fields.
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if(fieldName != null)
		{
			if(fieldName.CompareTo("time") == 0)
			{
				time = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("event_type") == 0)
			{
				event_type = __os__.unmarshal_int();
				return true;
			}
			if(fieldName.CompareTo("roleid") == 0)
			{
				roleid = __os__.unmarshal_long();
				return true;
			}
			if(fieldName.CompareTo("rolename") == 0)
			{
				rolename = __os__.unmarshal_String();
				return true;
			}
			if(fieldName.CompareTo("longs") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				// The list is rebuilt with the count as its capacity; a count above int.MaxValue
				// turns negative in the cast and the constructor throws.
				longs = new List<long>((int)__size0);
				for(uint __i0=0; __i0<__size0; __i0++)
				{
				    long __v0=0;
					__v0 = __os__.unmarshal_long();
					longs.Add(__v0);
				}
				return true;
			}
			if(fieldName.CompareTo("strings") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				// Strings are read one after another, so the stream must hold exactly the counted
				// number of string values.
				strings = new List<string>((int)__size0);
				for(uint __i0=0; __i0<__size0; __i0++)
				{
				    string __v0="";
					__v0 = __os__.unmarshal_String();
					strings.Add(__v0);
				}
				return true;
			}
		}
		return false;
	}

	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{GFactionEvent:{");
		sb.Append("time:").Append(time);
		sb.Append(",event_type:").Append(event_type);
		sb.Append(",roleid:").Append(roleid);
		sb.Append(",rolename:").AppendEx(rolename);
		sb.Append(",longs:");
		if(longs != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<longs.Count; ++__i0)
			{
				if(__i0 != 0) sb.Append(',');
				sb.Append(longs[__i0]);
			}
			sb.Append(']');
		} else {
			sb.Append("null");
		}
		sb.Append(",strings:");
		if(strings != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<strings.Count; ++__i0)
			{
				// The comma is skipped for index 0, so two strings print as [x,y].
				if(__i0 != 0) sb.Append(',');
				sb.AppendEx(strings[__i0]);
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
