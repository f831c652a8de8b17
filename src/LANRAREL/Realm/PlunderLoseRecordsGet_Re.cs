/*
 * Holds a list of GPlunderLoseRecord entries as protocol 19109 and moves it to and from an
 * OctetsStream one named field at a time. MarshalField and UnmarshalField act only on the name
 * "plunder_lose_record" and return false for any other. Both use the same layout: a compact count,
 * then each record in list order.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PlunderLoseRecordsGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 19109;
	
	public List<GPlunderLoseRecord> plunder_lose_record = new List<GPlunderLoseRecord>();
	
	public PlunderLoseRecordsGet_Re() : base(19109, 0)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "plunder_lose_record")
		{
			// A null list goes out as count 0, so the receiving side rebuilds it as an empty list,
			// not null. AppendTo still shows a local null as "null".
			if (plunder_lose_record != null)
			{
				__os__.compact_uint32((uint)plunder_lose_record.Count);
				for (int i=0; i < plunder_lose_record.Count; ++i)
				{
					__os__.marshal(plunder_lose_record[i]);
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
		if (fieldName == "plunder_lose_record")
		{
			uint __len__ = __os__.uncompact_uint32();
			plunder_lose_record = new List<GPlunderLoseRecord>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GPlunderLoseRecord val = new GPlunderLoseRecord();
				val = (GPlunderLoseRecord)__os__.unmarshal(val);
				plunder_lose_record.Add(val);
			}
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PlunderLoseRecordsGet_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",plunder_lose_record:");
		if (plunder_lose_record != null)
		{
			sb.Append('[');
			for (int i = 0; i < plunder_lose_record.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(plunder_lose_record[i]);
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
