/*
 * Sends protocol 19100 with a robot flag and a list of treasure ids, read and written per field
 * name through an OctetsStream. The two field methods handle "receive_robots" and "treasure_ids"
 * and return false for any other name. The id list goes out as a compact count followed by each
 * int.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PlunderMatchOpponent : Protocol
{
	public const int PROTOCOL_TYPE = 19100;
	
	public bool receive_robots = false;
	public List<int> treasure_ids = new List<int>();
	
	public PlunderMatchOpponent() : base(19100, 128)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "receive_robots")
		{
			__os__.marshal(receive_robots);
			return true;
		}
		if (fieldName == "treasure_ids")
		{
			// Null is written as count 0, so a null list arrives as an empty list on the other
			// side.
			if (treasure_ids != null)
			{
				__os__.compact_uint32((uint)treasure_ids.Count);
				for (int i=0; i < treasure_ids.Count; ++i)
				{
					__os__.marshal(treasure_ids[i]);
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
		if (fieldName == "receive_robots")
		{
			receive_robots = __os__.unmarshal_bool();
			return true;
		}
		if (fieldName == "treasure_ids")
		{
			uint __len__ = __os__.uncompact_uint32();
			treasure_ids = new List<int>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				int val = 0;
				val = __os__.unmarshal_int();
				treasure_ids.Add(val);
			}
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PlunderMatchOpponent:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",receive_robots:").Append(receive_robots);
		// Ids are plain ints, so they are appended directly; ids 5, 7, 9 render as [5,7,9], with a
		// comma only before each element after the first.
		sb.Append(",treasure_ids:");
		if (treasure_ids != null)
		{
			sb.Append('[');
			for (int i = 0; i < treasure_ids.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.Append(treasure_ids[i]);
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
