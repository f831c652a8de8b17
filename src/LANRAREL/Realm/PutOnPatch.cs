/*
 * Sends protocol 25401 with an int type, a long heroUuid and a list of long ids, on_uuids.
 * MarshalField and UnmarshalField each handle one of these names per call and return false for
 * others. on_uuids goes out as a compact count followed by each long.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PutOnPatch : Protocol
{
	public const int PROTOCOL_TYPE = 25401;
	
	public int type = 0;
	public long heroUuid = 0;
	public List<long> on_uuids = new List<long>();
	
	public PutOnPatch() : base(25401, 2048)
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
		if (fieldName == "on_uuids")
		{
			// A null on_uuids list is written as count 0, so the reader sees an empty list. Ids 11
			// and 12 are written as count 2, then 11, then 12.
			if (on_uuids != null)
			{
				__os__.compact_uint32((uint)on_uuids.Count);
				for (int i=0; i < on_uuids.Count; ++i)
				{
					__os__.marshal(on_uuids[i]);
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
		if (fieldName == "on_uuids")
		{
			uint __len__ = __os__.uncompact_uint32();
			on_uuids = new List<long>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				long val = 0;
				val = __os__.unmarshal_long();
				on_uuids.Add(val);
			}
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PutOnPatch:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		// The first type key is the protocol type; the second is the type field.
		sb.Append(",type:").Append(type);
		sb.Append(",heroUuid:").Append(heroUuid);
		sb.Append(",on_uuids:");
		if (on_uuids != null)
		{
			sb.Append('[');
			for (int i = 0; i < on_uuids.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				// Ids are longs and append directly, for example [11,12].
				sb.Append(on_uuids[i]);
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
