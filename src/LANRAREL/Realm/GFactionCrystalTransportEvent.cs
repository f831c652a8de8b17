/*
 * Holds one record made of a timestamp, an integer event type and two open lists of longs and
 * strings, and moves it to and from an OctetsStream one named field at a time. MarshalField and
 * UnmarshalField mirror each other: each matches the field name, writes or reads that one value,
 * and returns true, or returns false for a null or unknown name. The values carry no name or tag
 * on the wire, so the reader must ask for fields in the same order the writer used. AppendTo
 * renders the same four fields as nested brace text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;


namespace LANRAREL.Realm
{
public class GFactionCrystalTransportEvent : MarshalData
{
	public long time=0;
	public int event_type=0;
	public List<long> longs=new List<long>();
	public List<string> strings=new List<string>();

	public GFactionCrystalTransportEvent()
	{
	}

	/// <summary>
	/// 数据类型
	/// </summary>
	public override int GetDataType()
	{
		// A fixed number for this type; it does not depend on any field value.
		return 131;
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
			if(fieldName.CompareTo("longs") == 0)
			{
				// A null list is written as count 0, so after a round trip the reader gets an
				// empty list, not null.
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
		// Returning false tells the caller that the name matched none of the four fields.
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
			if(fieldName.CompareTo("longs") == 0)
			{
				uint __size0 = __os__.uncompact_uint32();
				// The count is cast to int for the capacity; a count above int.MaxValue turns
				// negative and the List constructor throws ArgumentOutOfRangeException. Each read
				// replaces the whole list instead of appending to it.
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
		sb.Append("{GFactionCrystalTransportEvent:{");
		sb.Append("time:").Append(time);
		sb.Append(",event_type:").Append(event_type);
		sb.Append(",longs:");
		if(longs != null)
		{
			sb.Append('[');
			for(int __i0=0; __i0<longs.Count; ++__i0)
			{
				// The comma goes before every element but the first, so a list holding 3 and 7
				// prints as [3,7].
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
