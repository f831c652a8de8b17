/*
 * Replies with protocol 25404, carrying the same type and heroUuid fields as PutOffPatch plus a
 * list of GItem. The field methods handle these three names and return false for others. items
 * goes out as a compact count followed by each GItem and is read back into a new list of that
 * size.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PutOffPatch_Re : Protocol
{
	public const int PROTOCOL_TYPE = 25404;
	
	public int type = 0;
	public long heroUuid = 0;
	public List<GItem> items = new List<GItem>();
	
	public PutOffPatch_Re() : base(25404, 10240)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "type")
		{
			__os__.marshal(type);
			return true;
		}
		if (fieldName == "heroUuid")
		{
			__os__.marshal(heroUuid);
			return true;
		}
		if (fieldName == "items")
		{
			// A null items list is sent as count 0 and becomes an empty list on read.
			if (items != null)
			{
				__os__.compact_uint32((uint)items.Count);
				for (int i=0; i < items.Count; ++i)
				{
					__os__.marshal(items[i]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}

	protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "type")
		{
			type = __os__.unmarshal_int();
			return true;
		}
		if (fieldName == "heroUuid")
		{
			heroUuid = __os__.unmarshal_long();
			return true;
		}
		if (fieldName == "items")
		{
			uint __len__ = __os__.uncompact_uint32();
			items = new List<GItem>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GItem val = new GItem();
				// Each GItem is built fresh and passed to unmarshal, and the cast result is added.
				val = (GItem)__os__.unmarshal(val);
				items.Add(val);
			}
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PutOffPatch_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// As in PutOffPatch, the output has two type keys: the protocol type first and the field
		// second.
		sb.Append(",type:").Append(type);
		sb.Append(",heroUuid:").Append(heroUuid);
		sb.Append(",items:");
		if (items != null)
		{
			sb.Append('[');
			for (int i = 0; i < items.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(items[i]);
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
