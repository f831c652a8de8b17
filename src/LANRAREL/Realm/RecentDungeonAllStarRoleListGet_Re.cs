/*
 * Reply that carries a dungeon id and a list of GDungeonAllStarRole entries. The list goes out as
 * a compact unsigned count followed by each entry in order, and reading rebuilds it from that
 * count, so the write and read branches must change together. A null list is sent as count zero
 * and comes back as an empty list, not null.
 */
namespace LANRAREL.Realm
{

using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

public class RecentDungeonAllStarRoleListGet_Re : Protocol
{
	public const int PROTOCOL_TYPE = 10627;

	
	public int dungeon_id = 0;
	
	public List<GDungeonAllStarRole> ranks = new List<GDungeonAllStarRole>();

	public RecentDungeonAllStarRoleListGet_Re() : base(PROTOCOL_TYPE, 4096)
	{
	}
	protected override bool MarshalField(string fieldName, OctetsStream __os__)
	{
		if (fieldName == "dungeon_id")
		{
			__os__.marshal(dungeon_id);
			return true;
		}
		else if (fieldName == "ranks")
		{
			// A null list is written as an empty one, so the reader still finds a count where it
			// expects one.
			if (ranks != null)
			{
				// The count comes before the entries because the reader needs it to know how many
				// to read. For example, three entries produce count 3 followed by three marshalled
				// GDungeonAllStarRole values.
				__os__.compact_uint32((uint)ranks.Count);
				for (int i = 0; i < ranks.Count; ++i)
					__os__.marshal(ranks[i]);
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
		if (fieldName == "dungeon_id")
		{
			dungeon_id = __os__.unmarshal_int();
			return true;
		}
		else if (fieldName == "ranks")
		{
			uint __len__ = __os__.uncompact_uint32();
			// A new list, sized from the decoded count, replaces whatever ranks held before, so
			// entries are never appended to old data.
			ranks = new List<GDungeonAllStarRole>((int)__len__);
			for (uint i = 0; i < __len__; ++i)
			{
				GDungeonAllStarRole __v__ = new GDungeonAllStarRole();
				// unmarshal is given a fresh instance, and its result is cast back and stored.
				// Each list slot therefore holds its own object.
				__v__ = (GDungeonAllStarRole)__os__.unmarshal(__v__);
				ranks.Add(__v__);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb)
	{
		sb.Append("{RecentDungeonAllStarRoleListGet_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",dungeon_id:").Append(dungeon_id);
		sb.Append(",ranks:");
		// The text form tells a null list ("null") apart from an empty one ("[]").
		if (ranks != null)
		{
			sb.Append('[');
			for (int __i__ = 0; __i__ < ranks.Count; ++__i__)
			{
				if (__i__ != 0)
					sb.Append(',');
				ProtocolExtension.AppendEx(sb, (MarshalData)ranks[__i__]);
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
