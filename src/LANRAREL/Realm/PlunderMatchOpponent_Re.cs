/*
 * Carries three lists as protocol 19101: plundered_battle_records, roles and robots, each of a
 * different element type. MarshalField and UnmarshalField match one field name per call and return
 * false for names outside these three, so the order in which fields reach the stream is set by the
 * caller, not here. Each list uses the same layout of a compact count followed by its elements,
 * and a null list is written as count 0. AppendTo renders all three lists in declaration order
 * after the type and serial header.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Collections.Generic;

namespace LANRAREL.Realm
{
public class PlunderMatchOpponent_Re : Protocol
{
	public const int PROTOCOL_TYPE = 19101;
	
	public List<GPlunderLoseRecord> plundered_battle_records = new List<GPlunderLoseRecord>();
	public List<GSimplePlunderOpponent> roles = new List<GSimplePlunderOpponent>();
	public List<GSimpleRoleInfo> robots = new List<GSimpleRoleInfo>();
	
	public PlunderMatchOpponent_Re() : base(19101, 4096)
	{
	}

	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "plundered_battle_records")
		{
			// The three lists are guarded the same way. Changing one branch's count or element
			// encoding without the matching UnmarshalField branch would leave the reader at the
			// wrong position for whatever follows.
			if (plundered_battle_records != null)
			{
				__os__.compact_uint32((uint)plundered_battle_records.Count);
				for (int i=0; i < plundered_battle_records.Count; ++i)
				{
					__os__.marshal(plundered_battle_records[i]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName == "roles")
		{
			if (roles != null)
			{
				__os__.compact_uint32((uint)roles.Count);
				for (int i=0; i < roles.Count; ++i)
				{
					__os__.marshal(roles[i]);
				}
			}
			else
			{
				__os__.compact_uint32(0);
			}
			return true;
		}
		if (fieldName == "robots")
		{
			if (robots != null)
			{
				__os__.compact_uint32((uint)robots.Count);
				for (int i=0; i < robots.Count; ++i)
				{
					__os__.marshal(robots[i]);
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
		if (fieldName == "plundered_battle_records")
		{
			uint __len__ = __os__.uncompact_uint32();
			// The count read from the stream sets both the list capacity and the number of records
			// read; a count of 0 yields an empty list.
			plundered_battle_records = new List<GPlunderLoseRecord>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GPlunderLoseRecord val = new GPlunderLoseRecord();
				// A fresh instance is passed to unmarshal, and the returned object, cast back to
				// the element type, is what gets stored.
				val = (GPlunderLoseRecord)__os__.unmarshal(val);
				plundered_battle_records.Add(val);
			}
			return true;
		}
		if (fieldName == "roles")
		{
			uint __len__ = __os__.uncompact_uint32();
			roles = new List<GSimplePlunderOpponent>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GSimplePlunderOpponent val = new GSimplePlunderOpponent();
				val = (GSimplePlunderOpponent)__os__.unmarshal(val);
				roles.Add(val);
			}
			return true;
		}
		if (fieldName == "robots")
		{
			uint __len__ = __os__.uncompact_uint32();
			robots = new List<GSimpleRoleInfo>((int)__len__);
			for (uint i=0; i < __len__; ++i)
			{
				GSimpleRoleInfo val = new GSimpleRoleInfo();
				val = (GSimpleRoleInfo)__os__.unmarshal(val);
				robots.Add(val);
			}
			return true;
		}
		return false;
	}

	public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
	{
		sb.Append("{PlunderMatchOpponent_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",plundered_battle_records:");
		if (plundered_battle_records != null)
		{
			sb.Append('[');
			for (int i = 0; i < plundered_battle_records.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(plundered_battle_records[i]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append(",roles:");
		if (roles != null)
		{
			sb.Append('[');
			for (int i = 0; i < roles.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(roles[i]);
			}
			sb.Append("]");
		}
		else
		{
			sb.Append("null");
		}
		sb.Append(",robots:");
		if (robots != null)
		{
			sb.Append('[');
			for (int i = 0; i < robots.Count; ++i)
			{
				if (i != 0) {
					sb.Append(',');
				}
				sb.AppendEx(robots[i]);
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
